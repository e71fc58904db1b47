using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.LogStatus
{
    /// <summary>
    /// Pozycja logu statusu dla systemu sklepu: błąd wymiany danych z urządzeniem.
    /// </summary>
    public interface IYapLogStatus
    {
        /// <summary>Adres urządzenia.</summary>
        string Adres { get; set; }

        /// <summary>Nazwa urządzenia.</summary>
        string Nazwa { get; set; }

        /// <summary>Typ danych, którego dotyczy pozycja.</summary>
        YapDataTypes Typ { get; set; }

        /// <summary>Opis błędu.</summary>
        string Opis { get; set; }
    }
}
