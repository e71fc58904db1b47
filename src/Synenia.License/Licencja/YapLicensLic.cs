/*
 * Holds the licence data and the list of data-interface kinds. The public interface is what
 * callers see. Its implementation is internal with an internal constructor, so instances are
 * created only inside this assembly, by the controller that reads and checks the licence file. A
 * new instance starts with every flag false, strings empty, an empty MAC list and a device count
 * of 0. The one exception is the time limit, which defaults to the local date at construction, in
 * yyyy-MM-dd form.
 */
using System;
using System.Collections.Generic;

namespace Synenia.License.Licencja {
    /// <summary>
    /// The controller joins every property here except Opis and Aktywna into the string whose RSA
    /// signature it checks. Changing how any signed property is formatted therefore makes existing
    /// licence files fail verification.
    /// </summary>
    public interface IYapLicencja {
        String Opis                         { get; set; }

        /// <summary>
        /// In the shown code this becomes true at only one point: after the signature, expiry and
        /// hardware-id checks have all passed.
        /// </summary>
        Boolean Aktywna                     { get; set; }
        
        Boolean CzyKontrahentInstalacjaAdresNadpisac    { get; set; }
        Boolean CzyOgraniczenieCzasuDzialania           { get; set; }
        Boolean CzyOgraniczenieYapMAC                   { get; set; }
        Boolean CzyOgraniczenieYapUrzadzeniaIlosc       { get; set; }

        YapLicencjaDaneInterfaceTyp DataInterfaceTyp    { get; set; }
        /// <summary>
        /// An empty value turns off the hardware check. Any other value must equal the CPU serial
        /// followed by the HDD serial, as read on the running machine.
        /// </summary>
        String HardwareID                               { get; set; }

        String KontrahentInstalacjaAdresLinia1          { get; set; }
        String KontrahentInstalacjaAdresLinia2          { get; set; }

        String KontrahentNazwa                          { get; set; }
        String KontrahentNIP                            { get; set; }

        /* RRRR-MM-DD ISO 8601 */
        String OgraniczenieCzas                         { get; set; }
        /// <summary>
        /// When CzyOgraniczenieYapMAC is set, the entries are upper-cased after the signature
        /// check, so the signed string uses the casing stored in the file.
        /// </summary>
        List<String> OgraniczenieYapMACLista            { get; set; }
        Int32 OgraniczenieYapUrzadzeniaIlosc            { get; set; }
    }

    [Serializable]
    internal class YapLicencja : IYapLicencja {
        /// <summary>
        /// These defaults describe a licence that is inactive and has no limits; the controller
        /// fills in every signed field from the XML.
        /// </summary>
        private Boolean _Aktywna                        = false;

        private Boolean _CzyKontrahentInstalcjaAdresNadpisac = false;

        private Boolean _CzyOgraniczenieCzasuDzialania  = false;
        private Boolean _CzyOgraniczenieYapMAC          = false;
        private Boolean _CzyOgraniczenieYapUrzadzeniaIlosc = false;

        private YapLicencjaDaneInterfaceTyp _DataInterfaceTyp = YapLicencjaDaneInterfaceTyp.Unknown;
        private String _HardwareID                      = string.Empty;

        private String _KontrahentInstalacjaAdresLinia1 = string.Empty;
        private String _KontrahentInstalacjaAdresLinia2 = string.Empty;

        private String _KontrahentNazwa                 = string.Empty;
        private String _KontrahentNIP                   = string.Empty;

        /// <summary>
        /// This is evaluated once per instance when it is created, using the local clock, so two
        /// instances made on different days get different defaults.
        /// </summary>
        private String _OgraniczenieCzas                = DateTime.Now.ToString("yyyy-MM-dd");
        /// <summary>
        /// It starts as an empty list rather than null, because the reader calls Clear on it and
        /// the signing routine loops over it.
        /// </summary>
        private List<String> _OgraniczenieYapMACLista    = new List<String>();
        private Int32 _OgraniczenieYapUrzadzeniaIlosc   = 0;

        private String _Opis                            = "";

        internal YapLicencja() {

        }

        public Boolean Aktywna {
            get { return this._Aktywna; }
            set { this._Aktywna = value; }
        }

        public Boolean CzyKontrahentInstalacjaAdresNadpisac {
            get { return this._CzyKontrahentInstalcjaAdresNadpisac; }
            set { this._CzyKontrahentInstalcjaAdresNadpisac = value; }
        }

        public Boolean CzyOgraniczenieCzasuDzialania {
            get { return this._CzyOgraniczenieCzasuDzialania; }
            set { this._CzyOgraniczenieCzasuDzialania = value; }
        }

        public Boolean CzyOgraniczenieYapMAC {
            get { return this._CzyOgraniczenieYapMAC; }
            set { this._CzyOgraniczenieYapMAC = value; }
        }

        public Boolean CzyOgraniczenieYapUrzadzeniaIlosc    {
            get { return this._CzyOgraniczenieYapUrzadzeniaIlosc; }
            set { this._CzyOgraniczenieYapUrzadzeniaIlosc = value; }
        }

        public YapLicencjaDaneInterfaceTyp DataInterfaceTyp {
            get { return this._DataInterfaceTyp; }
            set { this._DataInterfaceTyp = value; }
        }

        public String HardwareID {
            get { return this._HardwareID; }
            set { this._HardwareID = value; }
        }

        public String KontrahentInstalacjaAdresLinia1 {
            get { return this._KontrahentInstalacjaAdresLinia1; }
            set { this._KontrahentInstalacjaAdresLinia1 = value; }
        }

        public String KontrahentInstalacjaAdresLinia2 {
            get { return this._KontrahentInstalacjaAdresLinia2; }
            set { this._KontrahentInstalacjaAdresLinia2 = value; }
        }


        public String KontrahentNazwa {
            get { return this._KontrahentNazwa; }
            set { this._KontrahentNazwa = value; }
        }

        public String KontrahentNIP {
            get { return this._KontrahentNIP; }
            set { this._KontrahentNIP = value; }
        }

        /// <summary>
        /// The controller accepts either yyyy-MM-dd or dd.MM.yyyy here. It tells them apart by
        /// checking for dots at index 2 and index 5, and it throws on any other form.
        /// </summary>
        public String OgraniczenieCzas {
            get { return this._OgraniczenieCzas; }
            set { this._OgraniczenieCzas = value; }
        }

        /// <summary>
        /// The setter replaces the list reference. The signing routine iterates over this list, so
        /// it must not be set to null.
        /// </summary>
        public List<String> OgraniczenieYapMACLista {
            get { return this._OgraniczenieYapMACLista; }
            set { this._OgraniczenieYapMACLista = value; }
        }

        public Int32 OgraniczenieYapUrzadzeniaIlosc {
            get { return this._OgraniczenieYapUrzadzeniaIlosc; }
            set { this._OgraniczenieYapUrzadzeniaIlosc = value; }
        }

        public String Opis {
            get { return this._Opis; }
            set { this._Opis = value; }
        }
    }

    /// <summary>
    /// The signed string uses the member name, not the number, and the reader parses the name from
    /// the DataInterface element. Renaming a member therefore breaks existing licence files.
    /// </summary>
    [Serializable]
    public enum YapLicencjaDaneInterfaceTyp {
        /// <summary>
        /// This is the default for a new licence object; it is also what an element containing "0"
        /// parses to.
        /// </summary>
        Unknown         = 0,
        YapNET          = 1,
        SM_ETH          = 2,
        Brarito_V1    = 3,
        Brarito_V2    = 4,
        Brarito_V3    = 5,
        PelroRo_V1  = 6,
    }
}
