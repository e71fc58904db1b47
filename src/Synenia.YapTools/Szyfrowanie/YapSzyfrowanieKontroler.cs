/*
 * Checks a base64 RSA signature over text with the XML public key given to the constructor. Each
 * call loads that key into a new provider, which is disposed afterwards, and verifies against the
 * SHA1 hash of the text's ASCII bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Synenia.YapTools.Szyfrowanie
{
    public enum YapSzyfrowanieTyp
    {
        RSA
    }

    public class YapSzyfrowanieKontroler
    {
        string _KluczPubliczny;

        public YapSzyfrowanieKontroler(string KluczPubliczny)
        {
            _KluczPubliczny = KluczPubliczny;
        }

        /// <summary>
        /// Weryfikacja podpisu (base64) danych: RSA, SHA1 z bajtów ASCII.
        /// </summary>
        public bool Weryfikuj(YapSzyfrowanieTyp Typ, string Dane, string Podpis)
        {
            // Any value other than RSA, such as an integer cast to the enum, throws before the
            // signature is read.
            if (Typ != YapSzyfrowanieTyp.RSA)
            {
                throw new Exception("Nieobsługiwany typ szyfrowania: " + Typ.ToString());
            }
            byte[] PodpisBajty;
            try
            {
                PodpisBajty = Convert.FromBase64String(Podpis);
            }
            catch (FormatException)
            {
                // A signature that is not valid base64 gives false, not an exception.
                return false;
            }
            using (RSACryptoServiceProvider RSACrypt = new RSACryptoServiceProvider())
            {
                RSACrypt.FromXmlString(_KluczPubliczny);
                return RSACrypt.VerifyData(Encoding.ASCII.GetBytes(Dane), "SHA1", PodpisBajty);
            }
        }
    }
}
