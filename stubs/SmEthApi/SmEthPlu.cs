// Zastępnik (stand-in) modelu PLU z pakietu producenta Synenia.Net.Plugins.SmEth.Api
// (usługa sieciowa YapNET): jeden PLU Sm_Eth w żądaniu SmEthUpdateRequest.
// Tylko składowe, które ustawia YapPluToYapNETController.
namespace Synenia.Net.Plugins.SmEth.Api.Models
{
    public class SmEthPlu
    {
        #region Publiczne składowe obiektu

        public SmEthPluAction Action { get; set; }

        public int T { get; set; }

        public int PluNumber { get; set; }

        public SmEthFontSize PrintedName1Font { get; set; }

        public string PrintedName1Text { get; set; }

        public SmEthFontSize PrintedName2Font { get; set; }

        public string PrintedName2Text { get; set; }

        public SmEthFontSize PrintedName3Font { get; set; }

        public string PrintedName3Text { get; set; }

        public SmEthFontSize PrintedName4Font { get; set; }

        public string PrintedName4Text { get; set; }

        public string UnitPrice { get; set; }

        public SmEthWeightingMode WeightingMode { get; set; }

        public int LabelFormat { get; set; }

        public SmEthBarcodeFormat BarcodeFormat { get; set; }

        public string Ean { get; set; }

        public SmEthBarcodeRightSideData BarcodeRightSideData { get; set; }

        public int GroupNumber { get; set; }

        public bool PrintSellByDate { get; set; }

        public int SellByDate { get; set; }

        public int SellByTime { get; set; }

        public bool PrintUseByDate { get; set; }

        public int UseByDate { get; set; }

        public bool PrintPackedDate { get; set; }

        public int PackedDate { get; set; }

        public int? PackedTime { get; set; }

        public decimal Tare { get; set; }

        public SmEthUnit Unit { get; set; }

        public SmEthFontSize Ingredients1Font { get; set; }

        public SmEthFontSize Ingredients2Font { get; set; }

        public SmEthFontSize Ingredients3Font { get; set; }

        public SmEthFontSize Ingredients4Font { get; set; }

        public SmEthFontSize Ingredients5Font { get; set; }

        public SmEthFontSize Ingredients6Font { get; set; }

        public SmEthFontSize Ingredients7Font { get; set; }

        public SmEthFontSize Ingredients8Font { get; set; }

        public SmEthFontSize Ingredients9Font { get; set; }

        public SmEthFontSize Ingredients10Font { get; set; }

        public SmEthFontSize Ingredients11Font { get; set; }

        public SmEthFontSize Ingredients12Font { get; set; }

        public SmEthFontSize Ingredients13Font { get; set; }

        public SmEthFontSize Ingredients14Font { get; set; }

        public SmEthFontSize Ingredients15Font { get; set; }

        public SmEthFontSize Ingredients16Font { get; set; }

        public SmEthFontSize Ingredients17Font { get; set; }

        public SmEthFontSize Ingredients18Font { get; set; }

        public SmEthFontSize Ingredients19Font { get; set; }

        public SmEthFontSize Ingredients20Font { get; set; }

        public SmEthFontSize Ingredients21Font { get; set; }

        public SmEthFontSize Ingredients22Font { get; set; }

        public SmEthFontSize Ingredients23Font { get; set; }

        public SmEthFontSize Ingredients24Font { get; set; }

        public SmEthFontSize Ingredients25Font { get; set; }

        public SmEthFontSize Ingredients26Font { get; set; }

        public SmEthFontSize Ingredients27Font { get; set; }

        public SmEthFontSize Ingredients28Font { get; set; }

        public SmEthFontSize Ingredients29Font { get; set; }

        public SmEthFontSize Ingredients30Font { get; set; }

        public SmEthFontSize Ingredients31Font { get; set; }

        public SmEthFontSize Ingredients32Font { get; set; }

        public SmEthFontSize Ingredients33Font { get; set; }

        public SmEthFontSize Ingredients34Font { get; set; }

        public SmEthFontSize Ingredients35Font { get; set; }

        public SmEthFontSize Ingredients36Font { get; set; }

        public SmEthFontSize Ingredients37Font { get; set; }

        public SmEthFontSize Ingredients38Font { get; set; }

        public SmEthFontSize Ingredients39Font { get; set; }

        public string Ingredients1Text { get; set; }

        public string Ingredients2Text { get; set; }

        public string Ingredients3Text { get; set; }

        public string Ingredients4Text { get; set; }

        public string Ingredients5Text { get; set; }

        public string Ingredients6Text { get; set; }

        public string Ingredients7Text { get; set; }

        public string Ingredients8Text { get; set; }

        public string Ingredients9Text { get; set; }

        public string Ingredients10Text { get; set; }

        public string Ingredients11Text { get; set; }

        public string Ingredients12Text { get; set; }

        public string Ingredients13Text { get; set; }

        public string Ingredients14Text { get; set; }

        public string Ingredients15Text { get; set; }

        public string Ingredients16Text { get; set; }

        public string Ingredients17Text { get; set; }

        public string Ingredients18Text { get; set; }

        public string Ingredients19Text { get; set; }

        public string Ingredients20Text { get; set; }

        public string Ingredients21Text { get; set; }

        public string Ingredients22Text { get; set; }

        public string Ingredients23Text { get; set; }

        public string Ingredients24Text { get; set; }

        public string Ingredients25Text { get; set; }

        public string Ingredients26Text { get; set; }

        public string Ingredients27Text { get; set; }

        public string Ingredients28Text { get; set; }

        public string Ingredients29Text { get; set; }

        public string Ingredients30Text { get; set; }

        public string Ingredients31Text { get; set; }

        public string Ingredients32Text { get; set; }

        public string Ingredients33Text { get; set; }

        public string Ingredients34Text { get; set; }

        public string Ingredients35Text { get; set; }

        public string Ingredients36Text { get; set; }

        public string Ingredients37Text { get; set; }

        public string Ingredients38Text { get; set; }

        public string Ingredients39Text { get; set; }

        #endregion
    }
}
