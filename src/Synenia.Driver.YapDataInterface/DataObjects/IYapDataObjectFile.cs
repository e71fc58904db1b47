using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects
{
    /// <summary>
    /// Dane jednego pliku interfejsu: polecenie, typ danych i format pliku.
    /// </summary>
    public interface IYapDataObjectFile
    {
        YapDataActionTypes Polecenie { get; set; }

        YapDataTypes Type { get; set; }

        /// <summary>
        /// Each implementing file class supplies its own default format here.
        /// </summary>
        YapDataFileTypes DaneInterface { get; set; }
    }
}
