/*
 * Reads and writes semicolon-separated UTF-8 data files in which a '#' header line names the
 * columns for later rows of the same class, and turns each data row into an object through
 * reflection. Czytaj walks the lines in order and keeps the latest header for each class. It
 * creates one object per data row and attaches it, through Dolacz and Przyjmij, to the nearest
 * object on a stack of open objects whose bottom entry is the file object. Zapisz writes objects
 * depth-first through ZapiszObiekt, so each child row follows its parent row. That order is what
 * lets Czytaj rebuild the same nesting, and a header must precede the rows it describes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDataInterface.IO
{
    /// <summary>
    /// Wiersz danych pliku CSV po odczycie: klasa, kolumny z nagłówka, wartości i utworzony obiekt.
    /// </summary>
    internal class YapWierszCsv
    {
        #region Publiczne składowe obiektu

        public Type Klasa { get; set; }

        /// <summary>
        /// Columns of the header in force when the row was read; every row read under that header
        /// shares this list instance.
        /// </summary>
        public List<PropertyInfo> Kolumny { get; set; }

        /// <summary>
        /// Raw field texts in column order, before conversion; this may be shorter than Kolumny
        /// when the row has fewer values than its header.
        /// </summary>
        public List<string> Wartosci { get; set; }

        /// <summary>
        /// The created object, or the file object itself for a row of the file's own class; it is
        /// already attached and populated.
        /// </summary>
        public object Obiekt { get; set; }

        #endregion
    }

    /// <summary>
    /// Pliki CSV interfejsów YapNET, Sm_Eth i PelroRo (UTF-8, separator ';').
    /// Linia "#KLASA;Składowa;Składowa..." nazywa kolumny kolejnych wierszy "KLASA;wartość;wartość...".
    /// Wiersz klasy pliku ustawia składowe obiektu pliku; każdy inny wiersz tworzy obiekt tej klasy i dołącza go
    /// do najbliższego otwartego obiektu, który ma składową go przyjmującą (lista o typie elementu, który klasa
    /// implementuje, a gdy takiej brak, pojedyncza składowa tego typu); dno stosu otwartych obiektów to plik.
    /// Wiersz "KLASA@Składowa;..." wskazuje składową rodzica wprost (gdy rodzic ma kilka składowych tego typu).
    /// </summary>
    internal static class YapPlikCsv
    {
        #region Prywatne pola

        /// <summary>
        /// Obiekt otwarty podczas czytania i zapełnienie jego list stałej długości.
        /// </summary>
        class YapOtwartyObiekt
        {
            public YapOtwartyObiekt(object Obiekt)
            {
                this.Obiekt = Obiekt;
                Pozycje = new Dictionary<string, int>();
            }

            public object Obiekt;
            /// <summary>
            /// Next insertion position per list member name, passed by ref to DodajDoListy so that
            /// successive children fill the list in order; a missing key means position 0.
            /// </summary>
            public Dictionary<string, int> Pozycje;
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Czyta plik do obiektu pliku. Wiersze (gdy nie null) dostają wszystkie wiersze danych.
        /// </summary>
        public static void Czytaj(string Plik, IYapDataObjectFile ObiektPliku, List<YapWierszCsv> Wiersze)
        {
            if (!File.Exists(Plik))
            {
                throw new Exception("Brak pliku danych: " + Plik + ".");
            }
            // Fields are later split on every ';' with no quoting, so a value cannot itself
            // contain ';' or a line break.
            string[] Linie = File.ReadAllLines(Plik, Encoding.UTF8);
            Type KlasaPliku = ObiektPliku.GetType();
            // Latest column list per class; a repeated header for a class replaces the columns
            // used by the rows that follow it.
            Dictionary<Type, List<PropertyInfo>> Naglowki = new Dictionary<Type, List<PropertyInfo>>();
            List<YapOtwartyObiekt> Stos = new List<YapOtwartyObiekt>();
            // The file object stays at the bottom of the stack and is never removed, so Dolacz
            // always has a last candidate parent.
            Stos.Add(new YapOtwartyObiekt(ObiektPliku));

            for (int i = 0; i < Linie.Length; i++)
            {
                // One-based number used in error messages; blank lines are skipped but still
                // counted.
                int NumerLinii = i + 1;
                if (Linie[i].Trim() == "")
                {
                    continue;
                }
                string[] Pola = Linie[i].Split(';');
                if (Pola[0].StartsWith("#"))
                {
                    // NazwaKlasyPola drops any '@Składowa' after the class name; each column name
                    // is trimmed and checked by Kolumna.
                    Type KlasaNaglowka = Klasa(Plik, NumerLinii, NazwaKlasyPola(Pola[0].Substring(1)), KlasaPliku);
                    List<PropertyInfo> Kolumny = new List<PropertyInfo>();
                    for (int j = 1; j < Pola.Length; j++)
                    {
                        Kolumny.Add(Kolumna(Plik, NumerLinii, KlasaNaglowka, Pola[j].Trim()));
                    }
                    Naglowki[KlasaNaglowka] = Kolumny;
                    continue;
                }

                string NazwaKlasy = NazwaKlasyPola(Pola[0]);
                // For a first field "A@B" this gives B, the parent member to attach to; it is null
                // when there is no '@'.
                string NazwaSkladowej = Pola[0].IndexOf('@') >= 0 ? Pola[0].Substring(Pola[0].IndexOf('@') + 1).Trim() : null;
                Type KlasaWiersza = Klasa(Plik, NumerLinii, NazwaKlasy, KlasaPliku);
                if (!Naglowki.ContainsKey(KlasaWiersza))
                {
                    throw YapDaneRefleksja.Blad(Plik, NumerLinii, "wiersz klasy " + NazwaKlasy + " przed jej nagłówkiem #" + NazwaKlasy);
                }
                List<PropertyInfo> KolumnyWiersza = Naglowki[KlasaWiersza];
                // A row may have fewer values than its header has columns, and the trailing
                // columns are then left untouched. For example, a three-column header accepts a
                // row with two values, but a row with four values throws.
                if (Pola.Length - 1 > KolumnyWiersza.Count)
                {
                    throw YapDaneRefleksja.Blad(Plik, NumerLinii, "więcej wartości (" + (Pola.Length - 1).ToString() + ") niż kolumn nagłówka (" + KolumnyWiersza.Count.ToString() + ")");
                }

                object Obiekt;
                // A row of the file's own class closes every open object, so the rows after it
                // attach to the file object again; its values go onto ObiektPliku rather than onto
                // a new instance.
                if (KlasaWiersza == KlasaPliku)
                {
                    Stos.RemoveRange(1, Stos.Count - 1);
                    Obiekt = ObiektPliku;
                }
                else
                {
                    // The new object is attached and pushed before its values are set;
                    // Activator.CreateInstance needs a parameterless constructor.
                    Obiekt = Activator.CreateInstance(KlasaWiersza);
                    Dolacz(Plik, NumerLinii, Stos, Obiekt, NazwaSkladowej);
                }

                List<string> Wartosci = new List<string>();
                for (int j = 1; j < Pola.Length; j++)
                {
                    PropertyInfo Wlasciwosc = KolumnyWiersza[j - 1];
                    try
                    {
                        YapDaneRefleksja.UstawWartosc(Obiekt, Wlasciwosc, Pola[j], true);
                    }
                    catch (Exception ex)
                    {
                        // The conversion error is rewrapped with the line, the raw text, the
                        // member name and its type.
                        throw YapDaneRefleksja.Blad(Plik, NumerLinii, "wartość '" + Pola[j] + "' składowej " + Wlasciwosc.Name + " (" + YapDaneRefleksja.NazwaTypu(Wlasciwosc.PropertyType) + ") nie daje się przekształcić: " + ex.Message);
                    }
                    Wartosci.Add(Pola[j]);
                }
                if (Wiersze != null)
                {
                    Wiersze.Add(new YapWierszCsv { Klasa = KlasaWiersza, Kolumny = KolumnyWiersza, Wartosci = Wartosci, Obiekt = Obiekt });
                }
            }
        }

        /// <summary>
        /// Zapisuje obiekty (z obiektami zagnieżdżonymi) tak, by Czytaj odtworzył je w obiekcie pliku.
        /// </summary>
        public static void Zapisz(string Plik, IEnumerable Obiekty)
        {
            List<string> Linie = new List<string>();
            Dictionary<Type, string> Naglowki = new Dictionary<Type, string>();
            // Null entries are skipped; top-level objects are written without '@', so reading
            // attaches them by type alone.
            foreach (object Obiekt in Obiekty)
            {
                if (Obiekt != null)
                {
                    ZapiszObiekt(Linie, Naglowki, Obiekt, null);
                }
            }
            // GetFullPath makes a relative name resolve against the current directory, so
            // GetDirectoryName yields a directory to create.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Plik)));
            // UTF8Encoding(false) writes no byte order mark; reading with Encoding.UTF8 accepts
            // files with or without one.
            File.WriteAllLines(Plik, Linie.ToArray(), new UTF8Encoding(false));
        }

        #endregion

        #region Prywatne metody

        /// <summary>
        /// Resolves a class name and turns lookup exceptions or unknown names into errors tagged
        /// with the line. Any file class other than the one being read is rejected, so a file of
        /// the wrong kind fails on its first header or row.
        /// </summary>
        static Type Klasa(string Plik, int NumerLinii, string Nazwa, Type KlasaPliku)
        {
            Type Wynik;
            try
            {
                Wynik = YapDaneRefleksja.KlasaWgNazwy(Nazwa);
            }
            catch (Exception ex)
            {
                throw YapDaneRefleksja.Blad(Plik, NumerLinii, ex.Message);
            }
            if (Wynik == null)
            {
                throw YapDaneRefleksja.Blad(Plik, NumerLinii, "nieznana klasa danych '" + Nazwa + "'");
            }
            if (Wynik != KlasaPliku && typeof(IYapDataObjectFile).IsAssignableFrom(Wynik))
            {
                throw YapDaneRefleksja.Blad(Plik, NumerLinii, "nieznany typ pliku: " + Nazwa + " (oczekiwano " + KlasaPliku.Name + ")");
            }
            return Wynik;
        }

        /// <summary>
        /// Accepts only value members that can be filled: writable ones, or read-only lists of
        /// values, which are filled in place.
        /// </summary>
        static PropertyInfo Kolumna(string Plik, int NumerLinii, Type KlasaNaglowka, string Nazwa)
        {
            PropertyInfo Wlasciwosc = YapDaneRefleksja.Skladowa(KlasaNaglowka, Nazwa);
            if (Wlasciwosc == null)
            {
                throw YapDaneRefleksja.Blad(Plik, NumerLinii, "nieznana składowa '" + Nazwa + "' klasy " + KlasaNaglowka.Name);
            }
            if (YapDaneRefleksja.Rodzaj(Wlasciwosc.PropertyType) != YapRodzajSkladowej.Wartosc)
            {
                throw YapDaneRefleksja.Blad(Plik, NumerLinii, "składowa " + Nazwa + " klasy " + KlasaNaglowka.Name + " nie jest wartością (obiekty zapisuje się osobnymi wierszami)");
            }
            if (!Wlasciwosc.CanWrite && YapDaneRefleksja.ElementListy(Wlasciwosc.PropertyType) == null)
            {
                throw YapDaneRefleksja.Blad(Plik, NumerLinii, "składowa " + Nazwa + " klasy " + KlasaNaglowka.Name + " jest tylko do odczytu");
            }
            return Wlasciwosc;
        }

        /// <summary>
        /// Zdejmuje ze stosu obiekty aż do pierwszego, który przyjmuje nowy obiekt (gdy podano składową: tą składową),
        /// dołącza go tam i odkłada na stos.
        /// </summary>
        static void Dolacz(string Plik, int NumerLinii, List<YapOtwartyObiekt> Stos, object Obiekt, string NazwaSkladowej)
        {
            // Tries parents from the top of the stack down. For example, with the stack [file, A,
            // B] and a new C that only A accepts, B refuses, A takes C, B is popped and the stack
            // becomes [file, A, C].
            for (int i = Stos.Count - 1; i >= 0; i--)
            {
                bool Przyjety;
                try
                {
                    Przyjety = Przyjmij(Stos[i], Obiekt, NazwaSkladowej);
                }
                catch (Exception ex)
                {
                    throw YapDaneRefleksja.Blad(Plik, NumerLinii, "nie można dołączyć obiektu " + Obiekt.GetType().Name + " do " + Stos[i].Obiekt.GetType().Name + ": " + ex.Message);
                }
                if (Przyjety)
                {
                    Stos.RemoveRange(i + 1, Stos.Count - i - 1);
                    Stos.Add(new YapOtwartyObiekt(Obiekt));
                    return;
                }
            }
            // This is reached only when even the file object has no member that accepts the
            // object.
            throw YapDaneRefleksja.Blad(Plik, NumerLinii, "żaden otwarty obiekt (ani plik " + Stos[0].Obiekt.GetType().Name + ") nie ma składowej "
                + (NazwaSkladowej != null ? NazwaSkladowej + " " : "") + "przyjmującej obiekt " + Obiekt.GetType().Name);
        }

        /// <summary>
        /// Dołącza obiekt do pierwszej listy rodzica o typie elementu, który obiekt implementuje, a gdy takiej brak,
        /// do pierwszej pojedynczej składowej tego typu; NazwaSkladowej (gdy nie null) zawęża wybór do tej składowej.
        /// </summary>
        static bool Przyjmij(YapOtwartyObiekt Rodzic, object Obiekt, string NazwaSkladowej)
        {
            // Lists are tried before single members, and within each pass members are taken in
            // Skladowe order, so the first match wins.
            Type KlasaObiektu = Obiekt.GetType();
            List<PropertyInfo> Skladowe = YapDaneRefleksja.Skladowe(Rodzic.Obiekt.GetType());
            foreach (PropertyInfo Wlasciwosc in Skladowe)
            {
                if ((NazwaSkladowej == null || Wlasciwosc.Name == NazwaSkladowej) && YapDaneRefleksja.Rodzaj(Wlasciwosc.PropertyType) == YapRodzajSkladowej.ListaObiektow
                    && YapDaneRefleksja.ElementListy(Wlasciwosc.PropertyType).IsAssignableFrom(KlasaObiektu))
                {
                    IList Lista = YapDaneRefleksja.Lista(Rodzic.Obiekt, Wlasciwosc);
                    // The position is kept per open parent and per member, so a new parent object
                    // starts its lists at position 0 again.
                    int Pozycja = Rodzic.Pozycje.ContainsKey(Wlasciwosc.Name) ? Rodzic.Pozycje[Wlasciwosc.Name] : 0;
                    YapDaneRefleksja.DodajDoListy(Lista, Obiekt, ref Pozycja);
                    Rodzic.Pozycje[Wlasciwosc.Name] = Pozycja;
                    return true;
                }
            }
            foreach (PropertyInfo Wlasciwosc in Skladowe)
            {
                if ((NazwaSkladowej == null || Wlasciwosc.Name == NazwaSkladowej) && YapDaneRefleksja.Rodzaj(Wlasciwosc.PropertyType) == YapRodzajSkladowej.Obiekt
                    && Wlasciwosc.CanWrite && Wlasciwosc.PropertyType.IsAssignableFrom(KlasaObiektu))
                {
                    // A single member needs a setter; a later child of the same type under the
                    // same parent overwrites the earlier one.
                    Wlasciwosc.SetValue(Rodzic.Obiekt, Obiekt, null);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Nazwa klasy z pierwszego pola wiersza lub nagłówka ("Klasa" albo "Klasa@Składowa").
        /// </summary>
        static string NazwaKlasyPola(string Pole)
        {
            int Malpa = Pole.IndexOf('@');
            return (Malpa >= 0 ? Pole.Substring(0, Malpa) : Pole).Trim();
        }

        /// <summary>
        /// Zapisuje wiersz obiektu (nagłówek, gdy kolumny klasy się zmieniły), a po nim jego obiekty zagnieżdżone;
        /// wiersz obiektu zagnieżdżonego zawsze podaje składową rodzica (Klasa@Składowa).
        /// </summary>
        static void ZapiszObiekt(List<string> Linie, Dictionary<Type, string> Naglowki, object Obiekt, string NazwaSkladowej)
        {
            Type KlasaObiektu = Obiekt.GetType();
            string NazwaKlasy = YapDaneRefleksja.NazwaKlasy(KlasaObiektu);
            List<string> Kolumny = new List<string>();
            List<string> Wartosci = new List<string>();
            // The column rules here mirror those in Kolumna, so every column written can be read
            // back.
            foreach (PropertyInfo Wlasciwosc in YapDaneRefleksja.Skladowe(KlasaObiektu))
            {
                if (YapDaneRefleksja.Rodzaj(Wlasciwosc.PropertyType) == YapRodzajSkladowej.Wartosc && (Wlasciwosc.CanWrite || YapDaneRefleksja.ElementListy(Wlasciwosc.PropertyType) != null))
                {
                    Kolumny.Add(Wlasciwosc.Name);
                    Wartosci.Add(YapDaneRefleksja.Tekst(Wlasciwosc.GetValue(Obiekt, null), true));
                }
            }
            string Naglowek = "#" + NazwaKlasy + (Kolumny.Count > 0 ? ";" + string.Join(";", Kolumny.ToArray()) : "");
            // A header is written only when a class's column line differs from the last one
            // written for it. For example, two objects of one class with the same columns share a
            // single header.
            if (!Naglowki.ContainsKey(KlasaObiektu) || Naglowki[KlasaObiektu] != Naglowek)
            {
                Linie.Add(Naglowek);
                Naglowki[KlasaObiektu] = Naglowek;
            }
            // Values are joined with ';' and are not escaped.
            Linie.Add(NazwaKlasy + (NazwaSkladowej != null ? "@" + NazwaSkladowej : "") + (Wartosci.Count > 0 ? ";" + string.Join(";", Wartosci.ToArray()) : ""));

            foreach (PropertyInfo Wlasciwosc in YapDaneRefleksja.Skladowe(KlasaObiektu))
            {
                YapRodzajSkladowej RodzajSkladowej = YapDaneRefleksja.Rodzaj(Wlasciwosc.PropertyType);
                object Wartosc = Wlasciwosc.GetValue(Obiekt, null);
                // Single nested objects are written only when their member has a setter, because
                // Przyjmij can only attach them through that setter. Lists are written even
                // without a setter, because Przyjmij adds their items to the existing list.
                if (Wartosc != null && RodzajSkladowej == YapRodzajSkladowej.Obiekt && Wlasciwosc.CanWrite)
                {
                    ZapiszObiekt(Linie, Naglowki, Wartosc, Wlasciwosc.Name);
                }
                if (Wartosc != null && RodzajSkladowej == YapRodzajSkladowej.ListaObiektow)
                {
                    foreach (object Element in (IList)Wartosc)
                    {
                        if (Element != null)
                        {
                            // Each item names its list member after '@', so Przyjmij picks that
                            // list even when the parent has several lists that could take it.
                            ZapiszObiekt(Linie, Naglowki, Element, Wlasciwosc.Name);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
