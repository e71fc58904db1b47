/*
 * Maps XML documents onto objects by reflection: each child element names a member of the object
 * it sits in, a text-only element becomes a value, and an element with children becomes a nested
 * object or a list. Czytaj checks the root name against the object's class name and then recurses
 * through Wypelnij and Ustaw, with UstawObiekt and UstawListe creating the nested instances.
 * Zapisz and ZapiszListe go the other way through ZapiszElement and share Pisz for directory
 * creation and writer settings. Errors carry the line number recorded when the document was
 * loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDataInterface.IO
{
    /// <summary>
    /// Pliki XML interfejsu Brarito (C4): element główny nazwany jak klasa pliku, nazwy elementów to nazwy składowych.
    /// Element z samym tekstem to wartość (jak w CSV: lista "a|b", tekst z czcionką "czcionka:tekst");
    /// element z elementami podrzędnymi to obiekt zagnieżdżony albo lista, której elementy podrzędne są pozycjami
    /// (tworzonymi jako klasa typu elementu listy; nazwa pozycji dowolna, np. nazwa klasy albo Item).
    /// </summary>
    internal static class YapPlikXml
    {
        #region Publiczne składowe obiektu

        /// <summary>
        /// Czyta plik do obiektu; zwraca element główny (np. do odczytu parametrów).
        /// </summary>
        public static XElement Czytaj(string Plik, object Obiekt)
        {
            if (!File.Exists(Plik))
            {
                throw new Exception("Brak pliku danych: " + Plik + ".");
            }
            XDocument Dokument;
            try
            {
                // SetLineInfo records the positions that Linia reads back for error messages.
                Dokument = XDocument.Load(Plik, LoadOptions.SetLineInfo);
            }
            catch (XmlException ex)
            {
                throw YapDaneRefleksja.Blad(Plik, ex.LineNumber, "błędny XML: " + ex.Message);
            }
            XElement Korzen = Dokument.Root;
            string NazwaKlasy = YapDaneRefleksja.NazwaKlasy(Obiekt.GetType());
            // Only the local name is compared, so any namespace on the root is ignored.
            if (Korzen.Name.LocalName != NazwaKlasy)
            {
                throw YapDaneRefleksja.Blad(Plik, Linia(Korzen), "nieznany typ pliku: element główny " + Korzen.Name.LocalName + " (oczekiwano " + NazwaKlasy + ")");
            }
            Wypelnij(Plik, Korzen, Obiekt);
            return Korzen;
        }

        /// <summary>
        /// Zapisuje obiekt z obiektami zagnieżdżonymi; element główny nazwany jak klasa obiektu.
        /// </summary>
        public static void Zapisz(string Plik, object Obiekt)
        {
            Pisz(Plik, delegate (XmlWriter Pisarz) { ZapiszElement(Pisarz, YapDaneRefleksja.NazwaKlasy(Obiekt.GetType()), Obiekt); });
        }

        /// <summary>
        /// Zapisuje listę obiektów jako elementy podrzędne elementu NazwaKorzenia.
        /// </summary>
        public static void ZapiszListe(string Plik, IEnumerable Obiekty, string NazwaKorzenia)
        {
            // The root name is chosen by the caller, so Czytaj accepts this file only when
            // NazwaKorzenia equals the target object's class name.
            Pisz(Plik, delegate (XmlWriter Pisarz)
            {
                Pisarz.WriteStartElement(NazwaKorzenia);
                foreach (object Obiekt in Obiekty)
                {
                    if (Obiekt != null)
                    {
                        ZapiszElement(Pisarz, YapDaneRefleksja.NazwaKlasy(Obiekt.GetType()), Obiekt);
                    }
                }
                Pisarz.WriteEndElement();
            });
        }

        static void Pisz(string Plik, Action<XmlWriter> Tresc)
        {
            // GetFullPath ensures a relative name still yields a directory to create.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Plik)));
            XmlWriterSettings Ustawienia = new XmlWriterSettings();
            Ustawienia.Indent = true;
            // Writes no byte order mark, matching the CSV writer.
            Ustawienia.Encoding = new UTF8Encoding(false);
            // Disposing the writer at the end of the using block flushes and closes the file.
            using (XmlWriter Pisarz = XmlWriter.Create(Plik, Ustawienia))
            {
                Pisarz.WriteStartDocument();
                Tresc(Pisarz);
                Pisarz.WriteEndDocument();
            }
        }

        public static int Linia(XElement Element)
        {
            // The cast works on elements loaded by Czytaj; IXmlLineInfo reports 0 when no line
            // information was recorded.
            return ((IXmlLineInfo)Element).LineNumber;
        }

        #endregion

        #region Prywatne metody

        static void Wypelnij(string Plik, XElement Element, object Obiekt)
        {
            // Children are applied in document order, and every child must name an existing member
            // of the object's class.
            foreach (XElement Dziecko in Element.Elements())
            {
                PropertyInfo Wlasciwosc = YapDaneRefleksja.Skladowa(Obiekt.GetType(), Dziecko.Name.LocalName);
                if (Wlasciwosc == null)
                {
                    throw YapDaneRefleksja.Blad(Plik, Linia(Dziecko), "nieznana składowa '" + Dziecko.Name.LocalName + "' klasy " + Obiekt.GetType().Name);
                }
                try
                {
                    Ustaw(Plik, Dziecko, Obiekt, Wlasciwosc);
                }
                catch (Exception ex)
                {
                    // A message with this prefix is taken as already located by a deeper Wypelnij
                    // and is rethrown unchanged. This keeps it from being wrapped again at each
                    // nesting level and keeps the innermost line number.
                    if (ex.Message.StartsWith("Błąd pliku "))
                    {
                        throw;
                    }
                    throw YapDaneRefleksja.Blad(Plik, Linia(Dziecko), "wartość " + (Dziecko.HasElements ? "" : "'" + Dziecko.Value + "' ") + "składowej " + Wlasciwosc.Name + " (" + YapDaneRefleksja.NazwaTypu(Wlasciwosc.PropertyType) + ") nie daje się przekształcić: " + ex.Message);
                }
            }
        }

        static void Ustaw(string Plik, XElement Element, object Obiekt, PropertyInfo Wlasciwosc)
        {
            Type Typ = Wlasciwosc.PropertyType;
            switch (YapDaneRefleksja.Rodzaj(Typ))
            {
                case YapRodzajSkladowej.Wartosc:
                    // A value member given child elements is read as an object when it holds text
                    // with a font, or item by item when it is a list of values.
                    if (!Element.HasElements)
                    {
                        YapDaneRefleksja.UstawWartosc(Obiekt, Wlasciwosc, Element.Value, false);
                    }
                    else if (YapDaneRefleksja.CzyTekstICzcionka(Typ))
                    {
                        UstawObiekt(Plik, Element, Obiekt, Wlasciwosc);
                    }
                    else if (YapDaneRefleksja.ElementListy(Typ) != null)
                    {
                        UstawListe(Plik, Element, Obiekt, Wlasciwosc);
                    }
                    else
                    {
                        throw new Exception("oczekiwano wartości, a nie elementów podrzędnych");
                    }
                    break;
                case YapRodzajSkladowej.Obiekt:
                    UstawObiekt(Plik, Element, Obiekt, Wlasciwosc);
                    break;
                case YapRodzajSkladowej.ListaObiektow:
                    UstawListe(Plik, Element, Obiekt, Wlasciwosc);
                    break;
                default:
                    // Any other kind of member cannot be filled from an element, so its presence
                    // in the file is an error.
                    throw new Exception("składowa nie jest czytana z pliku");
            }
        }

        static void UstawObiekt(string Plik, XElement Element, object Obiekt, PropertyInfo Wlasciwosc)
        {
            object Istniejacy = Wlasciwosc.GetValue(Obiekt, null);
            // A read-only member that already holds an instance is filled in place; otherwise a
            // new instance replaces the current value.
            if (!Wlasciwosc.CanWrite && Istniejacy != null)
            {
                Wypelnij(Plik, Element, Istniejacy);
                return;
            }
            object Nowy = YapDaneRefleksja.Utworz(Wlasciwosc.PropertyType);
            Wypelnij(Plik, Element, Nowy);
            Wlasciwosc.SetValue(Obiekt, Nowy, null);
        }

        static void UstawListe(string Plik, XElement Element, object Obiekt, PropertyInfo Wlasciwosc)
        {
            Type TypElementu = YapDaneRefleksja.ElementListy(Wlasciwosc.PropertyType);
            // Plain value items are always parsed from their text; text-with-font items can be
            // written either as text or as an object.
            bool ElementWartosc = YapDaneRefleksja.CzyWartosc(TypElementu) && !YapDaneRefleksja.CzyTekstICzcionka(TypElementu);
            IList Lista = YapDaneRefleksja.Lista(Obiekt, Wlasciwosc);
            // Each list element fills its list from position 0, so items are counted only within
            // this element.
            int Pozycja = 0;
            foreach (XElement ElementPozycji in Element.Elements())
            {
                object Nowy;
                // For a text-with-font list, "<Item>abc</Item>" is parsed from its text, while an
                // item that has child elements or empty text is built as an object.
                if (ElementWartosc || (!ElementPozycji.HasElements && YapDaneRefleksja.CzyTekstICzcionka(TypElementu) && ElementPozycji.Value != ""))
                {
                    Nowy = YapDaneRefleksja.Przeksztalc(ElementPozycji.Value, TypElementu, false);
                }
                else
                {
                    Type Klasa = null;
                    try
                    {
                        // The item's element name is tried as a subclass name, and lookup failures
                        // are ignored so that the fallback below applies.
                        Klasa = YapDaneRefleksja.KlasaWgNazwy(ElementPozycji.Name.LocalName);
                    }
                    catch (Exception)
                    {
                    }
                    if (Klasa == null || !TypElementu.IsAssignableFrom(Klasa))
                    {
                        // This fallback also covers generic names such as Item, and names of
                        // classes that do not fit the list's element type.
                        Klasa = YapDaneRefleksja.KlasaDlaTypu(TypElementu);
                    }
                    Nowy = Activator.CreateInstance(Klasa);
                    Wypelnij(Plik, ElementPozycji, Nowy);
                }
                YapDaneRefleksja.DodajDoListy(Lista, Nowy, ref Pozycja);
            }
        }

        static void ZapiszElement(XmlWriter Pisarz, string Nazwa, object Obiekt)
        {
            Pisarz.WriteStartElement(Nazwa);
            foreach (PropertyInfo Wlasciwosc in YapDaneRefleksja.Skladowe(Obiekt.GetType()))
            {
                YapRodzajSkladowej Rodzaj = YapDaneRefleksja.Rodzaj(Wlasciwosc.PropertyType);
                object Wartosc = Wlasciwosc.GetValue(Obiekt, null);
                bool Lista = YapDaneRefleksja.ElementListy(Wlasciwosc.PropertyType) != null;
                // Null members, members of the Pomijana kind and read-only single values are
                // skipped, because reading could not set them back.
                if (Wartosc == null || Rodzaj == YapRodzajSkladowej.Pomijana || (!Wlasciwosc.CanWrite && !Lista && Rodzaj == YapRodzajSkladowej.Wartosc))
                {
                    continue;
                }
                if (Lista)
                {
                    // Empty lists are omitted, so reading leaves such a list as it is.
                    if (((IList)Wartosc).Count == 0)
                    {
                        continue;
                    }
                    Pisarz.WriteStartElement(Wlasciwosc.Name);
                    foreach (object Element in (IList)Wartosc)
                    {
                        if (Element == null)
                        {
                            continue;
                        }
                        if (YapDaneRefleksja.CzyWartosc(Element.GetType()) && !(Element is IYapDataTextAndFont))
                        {
                            // Plain value items are all named Item, since UstawListe ignores the
                            // names of value items.
                            Pisarz.WriteElementString("Item", YapDaneRefleksja.Tekst(Element, false));
                        }
                        else
                        {
                            // Object items are named by their class, so UstawListe can recreate
                            // the same subclass through KlasaWgNazwy.
                            ZapiszElement(Pisarz, YapDaneRefleksja.NazwaKlasy(Element.GetType()), Element);
                        }
                    }
                    Pisarz.WriteEndElement();
                }
                else if (Rodzaj == YapRodzajSkladowej.Wartosc && !(Wartosc is IYapDataTextAndFont))
                {
                    Pisarz.WriteElementString(Wlasciwosc.Name, YapDaneRefleksja.Tekst(Wartosc, false));
                }
                else
                {
                    // Nested objects and text-with-font values are written as an element named
                    // after the member, holding that value's own member elements.
                    ZapiszElement(Pisarz, Wlasciwosc.Name, Wartosc);
                }
            }
            Pisarz.WriteEndElement();
        }

        #endregion
    }
}
