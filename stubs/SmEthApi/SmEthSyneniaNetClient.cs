// Zastępnik (stand-in) klienta usługi sieciowej YapNET z pakietu producenta
// Synenia.Net.Plugins.SmEth.Api. Send wysyła żądanie
// jako JSON (Newtonsoft.Json) metodą HTTP POST pod adres usługi podany w konstruktorze;
// gdy usługa odpowie statusem błędu, rzuca Exception z treścią odpowiedzi.
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Synenia.Net.Plugins.SmEth.Api.Models;

namespace Synenia.Net.Plugins.SmEth.Api.Client
{
    public class SmEthSyneniaNetClient
    {
        #region Prywatne pola

        private string _Adres = string.Empty;

        #endregion

        #region Konstruktory

        public SmEthSyneniaNetClient(string Adres)
        {
            _Adres = Adres;
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Wysłanie żądania aktualizacji PLU do usługi YapNET (JSON, HTTP POST)
        /// </summary>
        /// <param name="Request"></param>
        public void Send(SmEthUpdateRequest Request)
        {
            byte[] _Dane = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Request));

            HttpWebRequest _WebRequest = (HttpWebRequest)WebRequest.Create(_Adres);
            _WebRequest.Method = "POST";
            _WebRequest.ContentType = "application/json; charset=utf-8";
            _WebRequest.ContentLength = _Dane.Length;

            using (Stream _Strumien = _WebRequest.GetRequestStream())
            {
                _Strumien.Write(_Dane, 0, _Dane.Length);
            }

            try
            {
                using (HttpWebResponse _WebResponse = (HttpWebResponse)_WebRequest.GetResponse())
                {
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                HttpWebResponse _WebResponse = (HttpWebResponse)ex.Response;
                string _Odpowiedz;
                using (StreamReader _Czytnik = new StreamReader(_WebResponse.GetResponseStream(), Encoding.UTF8))
                {
                    _Odpowiedz = _Czytnik.ReadToEnd();
                }
                _WebResponse.Close();

                throw new Exception("Usługa YapNET zwróciła błąd " + (int)_WebResponse.StatusCode + ": " + _Odpowiedz);
            }
        }

        #endregion
    }
}
