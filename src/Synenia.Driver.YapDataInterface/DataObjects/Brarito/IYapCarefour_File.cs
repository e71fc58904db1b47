using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// Plik danych Carefour (obsługiwany przez YapLanvovo_File).
    /// </summary>
    public interface IYapCarefour_File : IYapDataObjectFile
    {
        /// <summary>
        /// The single ConfigParams property of YapLanvovo_File serves both this interface and
        /// IYapLanvovo_File.
        /// </summary>
        IYapNETConfigParams ConfigParams { get; set; }
    }
}
