// Zastępnik (stand-in) typów wyliczeniowych z pakietu producenta Synenia.Net.Plugins.SmEth.Api
// (usługa sieciowa YapNET), używanych przez SmEthPlu. Tylko wartości, których używa
// YapPluToYapNETController po nazwie; pozostałe wartości przychodzą jako liczby
// (rzutowanie z int albo Enum.Parse cyfr z pliku), co daje się przeliczyć bez nazw.
namespace Synenia.Net.Plugins.SmEth.Api.Models
{
    public enum SmEthPluAction
    {
        None = 0,
        Delete = 1
    }

    /// <summary>
    /// Rozmiar czcionki: Enum.Parse numeru czcionki z pliku ("0" dla pustych linii)
    /// </summary>
    public enum SmEthFontSize
    {
    }

    public enum SmEthWeightingMode
    {
        Piece = 0,
        KilogramPerPiece = 1
    }

    /// <summary>
    /// Format kodu kreskowego: rzutowanie z BarCodeTypAsInt
    /// </summary>
    public enum SmEthBarcodeFormat
    {
    }

    /// <summary>
    /// Prawa strona kodu kreskowego: Enum.Parse ostatniej cyfry BarCodeDane
    /// </summary>
    public enum SmEthBarcodeRightSideData
    {
    }

    /// <summary>
    /// Jednostka: Enum.Parse SymbolJednostki (numer albo nazwa jak w YapQuantitySymbolTypes)
    /// </summary>
    public enum SmEthUnit
    {
        KgUnit = 0,
        PieceUnit = 1
    }
}
