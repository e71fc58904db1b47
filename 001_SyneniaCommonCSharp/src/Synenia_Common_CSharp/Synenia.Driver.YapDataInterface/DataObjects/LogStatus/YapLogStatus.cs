using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.LogStatus
{
    /// <summary>
    /// Pozycja logu statusu dla systemu sklepu: błąd wymiany danych z urządzeniem.
    /// </summary>
    public class YapLogStatus : IYapLogStatus
    {
        #region Konstruktory

        public YapLogStatus()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string Adres { get; set; } = "";

        public string Nazwa { get; set; } = "";

        public YapDataTypes Typ { get; set; }

        public string Opis { get; set; } = "";

        #endregion
    }
}
