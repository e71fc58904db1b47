/*
 * Provides the shared reflection layer that file readers and writers use to map data objects to
 * text. It finds data classes in this assembly's DataObjects namespace by short or full name and
 * resolves interface-typed members to a concrete class. It lists readable properties and
 * classifies each as a value, a nested object, an object list or a skipped member. Values go to
 * and from text through Przeksztalc and Tekst, and with Zakodowane the CSV separators are
 * percent-escaped. Both type caches are static, built on first use and guarded by one lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDataInterface.IO
{
    /// <summary>
    /// Rodzaj składowej obiektu danych z punktu widzenia plików wejściowych.
    /// </summary>
    internal enum YapRodzajSkladowej
    {
        /// <summary>Wartość zapisana tekstem (liczba, tekst, enum, lista tekstów, tekst z czcionką, obrazek).</summary>
        Wartosc,
        /// <summary>Pojedynczy zagnieżdżony obiekt danych.</summary>
        Obiekt,
        /// <summary>Lista obiektów danych.</summary>
        ListaObiektow,
        /// <summary>Składowa nieczytana z pliku (np. Hashtable): zostaje taka, jaką utworzył konstruktor.</summary>
        Pomijana
    }

    /// <summary>
    /// Wspólny rdzeń czytników i zapisu plików: klasy obiektów danych, składowe i przekształcanie wartości.
    /// </summary>
    internal static class YapDaneRefleksja
    {
        #region Prywatne pola

        /// <summary>
        /// CzyTypDanych matches this namespace itself or anything below it after a dot, so a
        /// namespace such as ...DataObjectsX does not count.
        /// </summary>
        const string PrzestrzenDanych = "Synenia.Driver.YapDataInterface.DataObjects";

        /// <summary>
        /// Guards both dictionaries, which are not thread-safe on their own: the name map is built
        /// lazily and the interface map is filled during lookups.
        /// </summary>
        static readonly object _Blokada = new object();
        /// <summary>
        /// Keyed by both short and full name. A short name mapped to more than one class marks that
        /// name as ambiguous.
        /// </summary>
        static Dictionary<string, List<Type>> _KlasyPoNazwie;
        /// <summary>
        /// Maps an interface or abstract type to the class chosen for it. A type with no
        /// unambiguous class is never stored, so each call searches for it again.
        /// </summary>
        static readonly Dictionary<Type, Type> _KlasyInterfejsow = new Dictionary<Type, Type>();

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// A trailing period in the cause is trimmed before one is appended, so Blad("a.csv", 12,
        /// "x.") ends in "linia 12: x." with a single period.
        /// </summary>
        public static Exception Blad(string Plik, int Linia, string Przyczyna)
        {
            return new Exception("Błąd pliku " + Plik + ", linia " + Linia.ToString() + ": " + Przyczyna.TrimEnd('.') + ".");
        }

        /// <summary>
        /// Klasa obiektu danych o podanej nazwie (krótkiej albo pełnej); null gdy brak.
        /// </summary>
        public static Type KlasaWgNazwy(string Nazwa)
        {
            // Unknown names give null, but a short name shared by two classes throws, and the
            // caller must then use the full name. Full names never collide, because they contain
            // dots that short names lack.
            lock (_Blokada)
            {
                Dictionary<string, List<Type>> Klasy = KlasyPoNazwie();
                if (!Klasy.ContainsKey(Nazwa))
                {
                    return null;
                }
                if (Klasy[Nazwa].Count > 1)
                {
                    throw new Exception("nazwa klasy " + Nazwa + " jest niejednoznaczna, należy podać pełną nazwę (z przestrzenią nazw)");
                }
                return Klasy[Nazwa][0];
            }
        }

        /// <summary>
        /// Nazwa klasy do pliku: krótka, a gdy niejednoznaczna, pełna.
        /// </summary>
        public static string NazwaKlasy(Type Klasa)
        {
            lock (_Blokada)
            {
                Dictionary<string, List<Type>> Klasy = KlasyPoNazwie();
                // For a data class, the written name reads back through KlasaWgNazwy to the same
                // class. A shared short name, or a type missing from the map, is written in full.
                return (Klasy.ContainsKey(Klasa.Name) && Klasy[Klasa.Name].Count == 1) ? Klasa.Name : Klasa.FullName;
            }
        }

        /// <summary>
        /// Klasa tworzona dla składowej typu Typ (interfejs: klasa o nazwie bez "I" albo jedyna klasa, która go implementuje).
        /// </summary>
        public static Type KlasaDlaTypu(Type Typ)
        {
            // Concrete types are returned unchanged, without the data-class test.
            if (!Typ.IsInterface && !Typ.IsAbstract)
            {
                return Typ;
            }
            lock (_Blokada)
            {
                if (_KlasyInterfejsow.ContainsKey(Typ))
                {
                    return _KlasyInterfejsow[Typ];
                }
                List<Type> Kandydaci = new List<Type>();
                // Candidates are public, non-abstract data classes with a parameterless
                // constructor that implement or derive from Typ.
                foreach (Type Klasa in typeof(YapDaneRefleksja).Assembly.GetTypes())
                {
                    if (CzyKlasaDanych(Klasa) && Typ.IsAssignableFrom(Klasa))
                    {
                        Kandydaci.Add(Klasa);
                    }
                }
                Type Wynik = null;
                foreach (Type Klasa in Kandydaci)
                {
                    // A name match wins over the count, so for IYapNETPlu the class YapNETPlu is
                    // chosen even if other classes implement the interface. If several candidates
                    // match by name, the loop keeps the last one.
                    if (Typ.IsInterface && Typ.Name.Length > 1 && Klasa.Name == Typ.Name.Substring(1))
                    {
                        Wynik = Klasa;
                    }
                }
                // A single implementing class is enough only when no name matched. Abstract types
                // rely on this rule alone.
                if (Wynik == null && Kandydaci.Count == 1)
                {
                    Wynik = Kandydaci[0];
                }
                if (Wynik == null)
                {
                    throw new Exception("Brak jednoznacznej klasy danych dla typu " + Typ.FullName);
                }
                // The ContainsKey check above runs under the same lock, so Add never meets a
                // duplicate key.
                _KlasyInterfejsow.Add(Typ, Wynik);
                return Wynik;
            }
        }

        public static object Utworz(Type Typ)
        {
            // Classes resolved from interfaces always have a parameterless constructor. A concrete
            // type passed straight through may lack one, and then Activator throws.
            return Activator.CreateInstance(KlasaDlaTypu(Typ));
        }

        /// <summary>
        /// Publiczna właściwość instancji o podanej nazwie (bez indekserów); null gdy brak.
        /// </summary>
        public static PropertyInfo Skladowa(Type Klasa, string Nazwa)
        {
            // A linear search over Skladowe, so its filtering applies here too. Names are compared
            // case-sensitively.
            foreach (PropertyInfo Wlasciwosc in Skladowe(Klasa))
            {
                if (Wlasciwosc.Name == Nazwa)
                {
                    return Wlasciwosc;
                }
            }
            return null;
        }

        /// <summary>
        /// Publiczne właściwości instancji do odczytu (bez indekserów), w kolejności deklaracji; przy przesłonięciu tylko najbliższa.
        /// </summary>
        public static List<PropertyInfo> Skladowe(Type Klasa)
        {
            List<PropertyInfo> Wynik = new List<PropertyInfo>();
            List<string> Nazwy = new List<string>();
            foreach (PropertyInfo Wlasciwosc in Klasa.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Write-only properties and indexers are dropped, and a name already seen is
                // skipped. When a hidden base property shares a name, only the one GetProperties
                // lists first is kept.
                if (Wlasciwosc.CanRead && Wlasciwosc.GetIndexParameters().Length == 0 && !Nazwy.Contains(Wlasciwosc.Name))
                {
                    Nazwy.Add(Wlasciwosc.Name);
                    Wynik.Add(Wlasciwosc);
                }
            }
            return Wynik;
        }

        public static YapRodzajSkladowej Rodzaj(Type Typ)
        {
            // Values are tested first, so List<IYapDataTextAndFont> and List<int> count as one
            // value each, not as object lists or skipped members. A Hashtable is neither a generic
            // list nor in the data namespace, so it ends as Pomijana.
            if (CzyWartosc(Typ))
            {
                return YapRodzajSkladowej.Wartosc;
            }
            Type Element = ElementListy(Typ);
            if (Element != null)
            {
                // A list whose elements are neither values nor data types, such as List<object>,
                // is skipped.
                return CzyTypDanych(Element) ? YapRodzajSkladowej.ListaObiektow : YapRodzajSkladowej.Pomijana;
            }
            return CzyTypDanych(Typ) ? YapRodzajSkladowej.Obiekt : YapRodzajSkladowej.Pomijana;
        }

        /// <summary>
        /// Typ elementu listy (tablica, IList&lt;T&gt;, List&lt;T&gt;); null gdy to nie lista.
        /// </summary>
        public static Type ElementListy(Type Typ)
        {
            if (Typ == typeof(string))
            {
                return null;
            }
            if (Typ.IsArray)
            {
                return Typ.GetElementType();
            }
            // This case needs its own check because GetInterfaces on an interface type lists only
            // its base interfaces, not the type itself.
            if (Typ.IsGenericType && Typ.GetGenericTypeDefinition() == typeof(IList<>))
            {
                return Typ.GetGenericArguments()[0];
            }
            // Covers List<T> and other classes implementing IList<T>; the first IList<> found
            // decides the element type.
            foreach (Type Interfejs in Typ.GetInterfaces())
            {
                if (Interfejs.IsGenericType && Interfejs.GetGenericTypeDefinition() == typeof(IList<>))
                {
                    return Interfejs.GetGenericArguments()[0];
                }
            }
            return null;
        }

        public static bool CzyTekstICzcionka(Type Typ)
        {
            // Accepts the interface itself or any concrete implementer. Another interface that
            // extends IYapDataTextAndFont does not count as text with font.
            return Typ == typeof(IYapDataTextAndFont) || (!Typ.IsInterface && typeof(IYapDataTextAndFont).IsAssignableFrom(Typ));
        }

        /// <summary>
        /// Lista, do której dołącza się obiekty danych; przy braku listy (null) tworzy ją, gdy składowa ma set.
        /// </summary>
        public static IList Lista(object Obiekt, PropertyInfo Wlasciwosc)
        {
            // Works for both List<T> and arrays, since both implement IList.
            IList Wynik = (IList)Wlasciwosc.GetValue(Obiekt, null);
            // A null array cannot be created because its length is unknown, and a null read-only
            // list cannot be stored, so both reach the exception below.
            if (Wynik == null && Wlasciwosc.CanWrite && !Wlasciwosc.PropertyType.IsArray)
            {
                Wynik = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(ElementListy(Wlasciwosc.PropertyType)));
                Wlasciwosc.SetValue(Obiekt, Wynik, null);
            }
            if (Wynik == null)
            {
                throw new Exception("Lista " + Wlasciwosc.Name + " nie jest utworzona");
            }
            return Wynik;
        }

        /// <summary>
        /// Dodaje element do listy; lista stałej długości (tablica) jest wypełniana kolejno od pozycji Pozycja.
        /// </summary>
        public static void DodajDoListy(IList Docelowa, object Element, ref int Pozycja)
        {
            // The caller owns Pozycja, and it advances for growable lists too, so it counts the
            // items added. For a ten-slot array, items fill slots 0 to 9 and an eleventh throws
            // "lista ma tylko 10 pozycji".
            if (Docelowa.IsFixedSize)
            {
                if (Pozycja >= Docelowa.Count)
                {
                    throw new Exception("lista ma tylko " + Docelowa.Count.ToString() + " pozycji");
                }
                Docelowa[Pozycja] = Element;
            }
            else
            {
                Docelowa.Add(Element);
            }
            Pozycja++;
        }

        /// <summary>
        /// Ustawia składową-wartość z tekstu. Pusta wartość pola nietekstowego nie zmienia składowej.
        /// Zakodowane: tekst z pliku CSV (%3B = ';', %7C = '|', %25 = '%', %0A, %0D).
        /// </summary>
        public static void UstawWartosc(object Obiekt, PropertyInfo Wlasciwosc, string Tekst, bool Zakodowane)
        {
            Type Typ = Wlasciwosc.PropertyType;
            // An empty field leaves numbers, bools, dates, enums and text-with-font members at
            // their current value. A string becomes "" and a value list becomes empty.
            if (Tekst == "" && Typ != typeof(string) && ElementListy(Typ) == null)
            {
                return;
            }
            object Wartosc = Przeksztalc(Tekst, Typ, Zakodowane);
            if (Wlasciwosc.CanWrite)
            {
                // A writable member, list or not, has its whole value replaced by the parsed one.
                Wlasciwosc.SetValue(Obiekt, Wartosc, null);
            }
            else if (Wartosc is IList)
            {
                // A read-only list is refilled in place. A growable list is cleared first. A
                // fixed-size one is overwritten from slot 0, keeps its later slots and throws if
                // the text has more items than slots.
                IList Docelowa = Lista(Obiekt, Wlasciwosc);
                if (!Docelowa.IsFixedSize)
                {
                    Docelowa.Clear();
                }
                int Pozycja = 0;
                foreach (object Element in (IList)Wartosc)
                {
                    DodajDoListy(Docelowa, Element, ref Pozycja);
                }
            }
            else
            {
                throw new Exception("składowej " + Wlasciwosc.Name + " nie można ustawić");
            }
        }

        /// <summary>
        /// Tekst z pliku na wartość typu Typ.
        /// </summary>
        public static object Przeksztalc(string Tekst, Type Typ, bool Zakodowane)
        {
            Type Element = ElementListy(Typ);
            if (Element != null)
            {
                IList Wynik = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(Element));
                // Empty text gives an empty list, not a list holding one empty element.
                if (Tekst != "")
                {
                    // Splitting happens before each part is decoded, so with Zakodowane an escaped
                    // %7C stays inside its element as a literal '|'. For example, "F1:a|F2:b"
                    // gives two text-with-font items.
                    foreach (string Czesc in Tekst.Split('|'))
                    {
                        Wynik.Add(Przeksztalc(Czesc, Element, Zakodowane));
                    }
                }
                if (Typ.IsArray)
                {
                    // The array is copied from the temporary list and has exactly as many elements
                    // as there were parts.
                    Array Tablica = Array.CreateInstance(Element, Wynik.Count);
                    Wynik.CopyTo(Tablica, 0);
                    return Tablica;
                }
                return Wynik;
            }
            if (CzyTekstICzcionka(Typ))
            {
                // Only the first colon splits, so the font cannot contain ':' but the text can:
                // "F2:12:30" gives font F2 and text 12:30.
                int Dwukropek = Tekst.IndexOf(':');
                if (Dwukropek < 0)
                {
                    throw new Exception("tekst z czcionką zapisuje się jako czcionka:tekst");
                }
                IYapDataTextAndFont TekstICzcionka = (IYapDataTextAndFont)Utworz(Typ);
                TekstICzcionka.Font = Dekoduj(Tekst.Substring(0, Dwukropek), Zakodowane);
                TekstICzcionka.Text = Dekoduj(Tekst.Substring(Dwukropek + 1), Zakodowane);
                return TekstICzcionka;
            }
            string Wartosc = Dekoduj(Tekst, Zakodowane);
            Type TypBazowy = Nullable.GetUnderlyingType(Typ) ?? Typ;
            if (TypBazowy == typeof(string))
            {
                return Wartosc;
            }
            // Only nullable types accept blank text as null. A blank value for a non-nullable
            // type, such as spaces, fails parsing below.
            if (Wartosc.Trim() == "" && TypBazowy != Typ)
            {
                return null;
            }
            if (TypBazowy == typeof(bool))
            {
                // Trimmed and case-insensitive: " TRUE " gives true and "0" gives false, while
                // anything else, such as "yes", throws.
                switch (Wartosc.Trim().ToLowerInvariant())
                {
                    case "true":
                    case "1":
                        return true;
                    case "false":
                    case "0":
                        return false;
                    default:
                        throw new FormatException("oczekiwano true/false/1/0");
                }
            }
            if (TypBazowy.IsEnum)
            {
                long Liczba;
                // Accepts a number or a declared name, aliases included. Enum.IsDefined matches
                // names case-sensitively, so for YapDataFileTypes "Yapnet" is accepted and
                // "yapnet" throws.
                if (!long.TryParse(Wartosc.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out Liczba) && !Enum.IsDefined(TypBazowy, Wartosc.Trim()))
                {
                    throw new FormatException("nieznana wartość " + TypBazowy.Name + " (nazwa albo liczba)");
                }
                return Enum.Parse(TypBazowy, Wartosc.Trim());
            }
            try
            {
                if (TypBazowy == typeof(DateTime))
                {
                    // Invariant culture reads the yyyy-MM-dd HH:mm:ss form that Tekst writes.
                    return DateTime.Parse(Wartosc, CultureInfo.InvariantCulture);
                }
                if (typeof(Image).IsAssignableFrom(TypBazowy))
                {
                    // GDI+ needs the source stream to stay open for the image's lifetime. The
                    // decoded image is therefore copied into a new Bitmap, and the stream and the
                    // first image are disposed.
                    using (MemoryStream Strumien = new MemoryStream(Convert.FromBase64String(Wartosc.Trim())))
                    using (Image Obraz = Image.FromStream(Strumien))
                    {
                        return new Bitmap(Obraz);
                    }
                }
                // Uses invariant culture, so the decimal separator is '.', and "1.5" for a decimal
                // gives 1.5.
                return Convert.ChangeType(Wartosc.Trim(), TypBazowy, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Any parse or overflow error, for example "300" for a byte, becomes a
                // FormatException naming the expected form. The original exception is dropped.
                if (TypBazowy == typeof(DateTime))
                {
                    throw new FormatException("oczekiwano daty rrrr-MM-dd gg:mm:ss");
                }
                if (typeof(Image).IsAssignableFrom(TypBazowy))
                {
                    throw new FormatException("oczekiwano obrazka zapisanego w base64");
                }
                throw new FormatException("oczekiwano liczby (" + TypBazowy.Name + ", separator dziesiętny: kropka)");
            }
        }

        /// <summary>
        /// Czy składowa jest zapisywana jako wartość (w CSV w kolumnie, w XML tekstem elementu).
        /// </summary>
        public static bool CzyWartosc(Type Typ)
        {
            if (CzyProsta(Typ) || CzyTekstICzcionka(Typ))
            {
                return true;
            }
            Type Element = ElementListy(Typ);
            // A list counts as a value when its elements do, so a List<int> is written in one
            // field as 1|2|3.
            return Element != null && (CzyProsta(Element) || CzyTekstICzcionka(Element));
        }

        /// <summary>
        /// Wartość składowej jako tekst do pliku (odwrotność Przeksztalc). Zakodowane: dla CSV.
        /// </summary>
        public static string Tekst(object Wartosc, bool Zakodowane)
        {
            if (Wartosc == null)
            {
                // Null becomes "", which UstawWartosc reads back as no change for non-string
                // members.
                return "";
            }
            if (Wartosc is IYapDataTextAndFont)
            {
                IYapDataTextAndFont TekstICzcionka = (IYapDataTextAndFont)Wartosc;
                // Font and text are escaped separately around the colon, matching the first-colon
                // split in Przeksztalc.
                return Koduj(TekstICzcionka.Font, Zakodowane) + ":" + Koduj(TekstICzcionka.Text, Zakodowane);
            }
            if (Wartosc is IList && !(Wartosc is string))
            {
                List<string> Czesci = new List<string>();
                foreach (object Element in (IList)Wartosc)
                {
                    // Each element is rendered on its own, so with Zakodowane a '|' inside an
                    // element becomes %7C and does not split it on reading.
                    Czesci.Add(Tekst(Element, Zakodowane));
                }
                return string.Join("|", Czesci.ToArray());
            }
            if (Wartosc is bool)
            {
                return (bool)Wartosc ? "true" : "false";
            }
            if (Wartosc is DateTime)
            {
                // Seconds precision, so milliseconds are lost on a round trip.
                return ((DateTime)Wartosc).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (Wartosc is Enum)
            {
                return NazwaWartosci((Enum)Wartosc);
            }
            if (Wartosc is Image)
            {
                using (MemoryStream Strumien = new MemoryStream())
                {
                    ((Image)Wartosc).Save(Strumien, ImageFormat.Png);
                    // Base64 output needs no escaping, because its alphabet contains none of ';',
                    // '|' or '%'.
                    return Convert.ToBase64String(Strumien.ToArray());
                }
            }
            // Everything else is formatted in invariant culture and escaped when Zakodowane, so
            // 1.5m becomes "1.5".
            return Koduj(Convert.ToString(Wartosc, CultureInfo.InvariantCulture), Zakodowane);
        }

        /// <summary>
        /// Nazwa typu do komunikatów (List&lt;IYapDataTextAndFont&gt; zamiast List`1).
        /// </summary>
        public static string NazwaTypu(Type Typ)
        {
            if (!Typ.IsGenericType)
            {
                return Typ.Name;
            }
            List<string> Argumenty = new List<string>();
            foreach (Type Argument in Typ.GetGenericArguments())
            {
                Argumenty.Add(NazwaTypu(Argument));
            }
            // Strips the arity suffix and recurses, so Dictionary<string, List<int>> becomes
            // Dictionary<String, List<Int32>>.
            return Typ.Name.Substring(0, Typ.Name.IndexOf('`')) + "<" + string.Join(", ", Argumenty.ToArray()) + ">";
        }

        /// <summary>
        /// Nazwa wartości wyliczenia: pierwsza zadeklarowana nazwa tej wartości (nie alias), a gdy brak, liczba.
        /// </summary>
        public static string NazwaWartosci(Enum Wartosc)
        {
            // Returns the first public static field whose value equals Wartosc. An alias such as
            // Ethernet (0) is therefore written as Eth when GetFields lists Eth first, and an
            // undefined value such as 9 is written as "9".
            foreach (FieldInfo Pole in Wartosc.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (Pole.GetValue(null).Equals(Wartosc))
                {
                    return Pole.Name;
                }
            }
            return Convert.ToInt64(Wartosc, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region Prywatne metody

        /// <summary>
        /// Called only under _Blokada, from KlasaWgNazwy and NazwaKlasy. The map is filled once, on
        /// first use.
        /// </summary>
        static Dictionary<string, List<Type>> KlasyPoNazwie()
        {
            if (_KlasyPoNazwie == null)
            {
                _KlasyPoNazwie = new Dictionary<string, List<Type>>();
                foreach (Type Typ in typeof(YapDaneRefleksja).Assembly.GetTypes())
                {
                    if (CzyKlasaDanych(Typ))
                    {
                        // Each class is registered under its short and its full name. Two classes
                        // with the same short name share one key and one list.
                        foreach (string Klucz in new string[] { Typ.Name, Typ.FullName })
                        {
                            if (!_KlasyPoNazwie.ContainsKey(Klucz))
                            {
                                _KlasyPoNazwie.Add(Klucz, new List<Type>());
                            }
                            _KlasyPoNazwie[Klucz].Add(Typ);
                        }
                    }
                }
            }
            return _KlasyPoNazwie;
        }

        static bool CzyKlasaDanych(Type Typ)
        {
            // IsPublic is false for nested types, so a nested class never counts as a data class,
            // even a public one.
            return Typ.IsClass && !Typ.IsAbstract && Typ.IsPublic && CzyTypDanych(Typ) && Typ.GetConstructor(Type.EmptyTypes) != null;
        }

        static bool CzyTypDanych(Type Typ)
        {
            // Interfaces qualify too, which lets interface-typed members be classified as Obiekt
            // or ListaObiektow.
            return (Typ.IsInterface || Typ.IsClass) && Typ.Namespace != null && (Typ.Namespace == PrzestrzenDanych || Typ.Namespace.StartsWith(PrzestrzenDanych + "."));
        }

        static bool CzyProsta(Type Typ)
        {
            Type TypBazowy = Nullable.GetUnderlyingType(Typ) ?? Typ;
            // Nullable is unwrapped first. Decimal, DateTime and any Image type are listed
            // explicitly because they are not primitives.
            return TypBazowy.IsPrimitive || TypBazowy.IsEnum || TypBazowy == typeof(string) || TypBazowy == typeof(decimal) || TypBazowy == typeof(DateTime) || typeof(Image).IsAssignableFrom(TypBazowy);
        }

        static string Koduj(string Tekst, bool Zakodowane)
        {
            // Null always yields "", whether or not encoding is on.
            if (!Zakodowane || Tekst == null)
            {
                return Tekst ?? "";
            }
            // '%' is escaped first so that the escapes added after it are not escaped again:
            // "a;b%" becomes "a%3Bb%25".
            return Tekst.Replace("%", "%25").Replace(";", "%3B").Replace("|", "%7C").Replace("\n", "%0A").Replace("\r", "%0D");
        }

        static string Dekoduj(string Tekst, bool Zakodowane)
        {
            // Text without '%' is returned as it is, without building a new string.
            if (!Zakodowane || Tekst.IndexOf('%') < 0)
            {
                return Tekst;
            }
            StringBuilder Wynik = new StringBuilder();
            int i = 0;
            while (i < Tekst.Length)
            {
                // Codes are matched case-insensitively. An unknown code such as %41, or a '%'
                // followed by fewer than two characters, is copied unchanged.
                string Kod = (Tekst[i] == '%' && i + 3 <= Tekst.Length) ? Tekst.Substring(i, 3).ToUpperInvariant() : "";
                switch (Kod)
                {
                    // Decoding is a single pass, so "%253B" becomes "%3B", not ';'.
                    case "%25":
                        Wynik.Append('%');
                        i += 3;
                        break;
                    case "%3B":
                        Wynik.Append(';');
                        i += 3;
                        break;
                    case "%7C":
                        Wynik.Append('|');
                        i += 3;
                        break;
                    case "%0A":
                        Wynik.Append('\n');
                        i += 3;
                        break;
                    case "%0D":
                        Wynik.Append('\r');
                        i += 3;
                        break;
                    default:
                        Wynik.Append(Tekst[i]);
                        i++;
                        break;
                }
            }
            return Wynik.ToString();
        }

        #endregion
    }
}
