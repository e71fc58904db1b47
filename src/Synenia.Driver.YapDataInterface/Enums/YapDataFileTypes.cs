/*
 * Lists the input file formats as seven distinct values, 0 to 6, and gives each of six of them
 * several alias names. An alias shares the value of its base member, so code comparing values
 * treats both as the same format, and Enum.Parse maps any declared alias to that value. The name
 * check in YapDaneRefleksja.Przeksztalc is case-sensitive, so spellings such as YapNET and YAPNET
 * are accepted only because each is declared.
 */
namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Format pliku danych (interfejs wejściowy). Pozostałe nazwy używane w plikach to aliasy.
    /// </summary>
    public enum YapDataFileTypes
    {
        /// <summary>
        /// Zero is the default of the type, so an unset format reads as NotExist.
        /// </summary>
        NotExist = 0,
        YapNETCSV = 1,
        YAPCSV_Sm_Eth = 2,
        YapDScalePelroRoCSV = 3,
        YapDScale3600LORBEVIKCSV = 4,
        YapDScale3600LORBEVIK2CSV = 5,
        YapDScale3600INSCSV = 6,

        /// <summary>
        /// On writing, NazwaWartosci returns the first field with a matching value. When fields
        /// come back in declaration order, reading YAP_PPD and writing it back gives YapNETCSV.
        /// </summary>
        YapNET = YapNETCSV, YapNet = YapNETCSV, Yapnet = YapNETCSV, YAPNET = YapNETCSV, YAP_NET = YapNETCSV, YAP = YapNETCSV, YAP_PPD = YapNETCSV,

        YapSmEth = YAPCSV_Sm_Eth, yapSmEth = YAPCSV_Sm_Eth, SmEth = YAPCSV_Sm_Eth, SM_ETH = YAPCSV_Sm_Eth, SMEth = YAPCSV_Sm_Eth, SMEthernet = YAPCSV_Sm_Eth,
        YAPSMETH = YAPCSV_Sm_Eth, YAP_SM_ETH = YAPCSV_Sm_Eth, TXT_YP = YAPCSV_Sm_Eth,

        YapPelroRo = YapDScalePelroRoCSV, PelroRo_V1 = YapDScalePelroRoCSV, PelroRo_Version1 = YapDScalePelroRoCSV, SYVADEX_XLSX_V1 = YapDScalePelroRoCSV,

        YapBraritoXml = YapDScale3600LORBEVIKCSV, Brarito_DigiScales = YapDScale3600LORBEVIKCSV, Brarito_Digi = YapDScale3600LORBEVIKCSV,
        YapDigiScales = YapDScale3600LORBEVIKCSV, Brarito = YapDScale3600LORBEVIKCSV, YapBrarito = YapDScale3600LORBEVIKCSV, BraritoMig = YapDScale3600LORBEVIKCSV,
        BraritoOut = YapDScale3600LORBEVIKCSV, YAPDATATRANSLATOR = YapDScale3600LORBEVIKCSV, EditorFood = YapDScale3600LORBEVIKCSV,
        BRARITO_IMP_MTD = YapDScale3600LORBEVIKCSV, BRARITO_PMS = YapDScale3600LORBEVIKCSV, CarefourTxt = YapDScale3600LORBEVIKCSV,

        YapBraritoJson = YapDScale3600LORBEVIK2CSV, Brarito_PCScale = YapDScale3600LORBEVIK2CSV,

        YapBraritoTxt = YapDScale3600INSCSV, Brarito_InScales = YapDScale3600INSCSV, Brarito_In = YapDScale3600INSCSV, Alveno = YapDScale3600INSCSV,
        Brarito_V1 = YapDScale3600INSCSV, OldBrarito = YapDScale3600INSCSV, UNI = YapDScale3600INSCSV, YapShoper = YapDScale3600INSCSV,
        BraritoWin = YapDScale3600INSCSV, BraritoIn = YapDScale3600INSCSV, YAPTRANSLATOR = YapDScale3600INSCSV, EADB = YapDScale3600INSCSV,
        BRARITO_HTP = YapDScale3600INSCSV, BRARITO_SM_ETH = YapDScale3600INSCSV, CarefourBin = YapDScale3600INSCSV
    }
}
