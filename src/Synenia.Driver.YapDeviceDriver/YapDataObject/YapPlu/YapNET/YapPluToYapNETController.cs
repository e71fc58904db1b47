/*
 * Converts the PLU records of an SmEth data file into an SmEthUpdateRequest and sends it to the
 * web service address held in that same file. The constructor keeps the file. SaveToYapNET reads
 * the shop number, the PLU list and the address from it, and PreparePluList maps each input record
 * field by field onto an SmEthPlu. Before mapping, the name and ingredient lists on the input
 * records are padded in place to fixed sizes, so a send changes the caller's objects. Any parse or
 * substring failure during mapping propagates out of SaveToYapNET before the client is created, so
 * nothing is sent for that request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Net.Plugins.SmEth.Api.Client;
using Synenia.Net.Plugins.SmEth.Api.Models;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlu.YapNET
{
    /// <summary>
    /// Each instance holds one input file for its lifetime, and every PLU in a request shares that
    /// file's ParametrT value, shop number and service address.
    /// </summary>
    class YapPluToYapNETController
    {
        /// <summary>
        /// Source of every value sent; SaveToYapNET does nothing while it is null, and
        /// PreparePluList is only reached after that check.
        /// </summary>
        private IYapSmEth_File _DataIn = null;

        /// <summary>
        /// Stores the file reference as given; a null argument is accepted and makes SaveToYapNET a
        /// no-op.
        /// </summary>
        public YapPluToYapNETController(IYapSmEth_File DataFile)
        {
            _DataIn = DataFile;
        }

        /// <summary>
        /// Builds one SmEthPlu per input record, in input order, and an empty list yields an empty
        /// result. Each item is added to the result before its fields are filled, but any exception
        /// thrown while filling leaves the method, so a partly filled list is never returned.
        /// </summary>
        private List<SmEthPlu> PreparePluList(List<IYapSmEth_Plu> PluList)
        {
            List<SmEthPlu> ret = new List<SmEthPlu>();

            SmEthPlu item = null;

            foreach (IYapSmEth_Plu pluDetail in PluList)
            {
                item = new SmEthPlu();
                ret.Add(item);

                // Only Akcja equal to 1 marks the PLU for deletion; any other value, such as 0 or
                // 2, leaves Action as None.
                item.Action = SmEthPluAction.None;
                // T is a file-level value put on every PLU, not read per record.
                item.T = this._DataIn.ParametrT;

                if (pluDetail.Akcja == 1)
                {
                    item.Action = SmEthPluAction.Delete;
                }

                item.PluNumber = pluDetail.NumerPlu;

                // Pads NazwaLista in place to four entries, each with font "0" and empty text, so
                // that indexes 0 to 3 below exist; entries past the fourth are ignored. Example: a
                // record with one name gains three blank entries, and the caller's list keeps them
                // after this call.
                while (pluDetail.NazwaLista.Count < 4)
                {
                    IYapDataTextAndFont nameItem = new YapDataTextAndFont();
                    nameItem.Font = "0";
                    nameItem.Text = "";
                    pluDetail.NazwaLista.Add(nameItem);
                }

                // Enum.Parse accepts either a member name or a numeric string, case-sensitively,
                // so the padding font "0" maps to enum value 0. Any other text throws
                // ArgumentException and aborts the whole request.
                item.PrintedName1Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.NazwaLista[0].Font);
                item.PrintedName1Text = pluDetail.NazwaLista[0].Text;
                item.PrintedName2Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.NazwaLista[1].Font);
                item.PrintedName2Text = pluDetail.NazwaLista[1].Text;
                item.PrintedName3Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.NazwaLista[2].Font);
                item.PrintedName3Text = pluDetail.NazwaLista[2].Text;
                item.PrintedName4Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.NazwaLista[3].Font);
                item.PrintedName4Text = pluDetail.NazwaLista[3].Text;

                // UnitPrice is sent as the text produced by ToString on the input value.
                item.UnitPrice = pluDetail.CenaJednostkowa.ToString();

                // Piece is the default; only a weighted record (CzyWazony true) switches to
                // KilogramPerPiece.
                item.WeightingMode = SmEthWeightingMode.Piece;
                if (pluDetail.CzyWazony)
                {
                    item.WeightingMode = SmEthWeightingMode.KilogramPerPiece;
                }

                item.LabelFormat = pluDetail.EtykietaTyp;
                // A plain cast from int does no range check, so an integer with no matching member
                // is passed through unchanged.
                item.BarcodeFormat = (SmEthBarcodeFormat)pluDetail.BarCodeTypAsInt;

                // Splits BarCodeDane: the last character becomes the right-side data selector and
                // everything before it becomes the EAN. Example: "12345678" gives Ean "1234567"
                // and rightSideData "8". A one-character value gives an empty Ean, and an empty
                // value makes Substring throw ArgumentOutOfRangeException.
                string rightSideData = pluDetail.BarCodeDane.Substring(pluDetail.BarCodeDane.Length - 1, 1);
                string ean = pluDetail.BarCodeDane.Substring(0, pluDetail.BarCodeDane.Length - 1);
                item.Ean = ean;

                // The last barcode character is parsed like the fonts, so a digit maps to the enum
                // value with that number, and a character that is neither a digit nor a member
                // name throws.
                item.BarcodeRightSideData = (SmEthBarcodeRightSideData)Enum.Parse(typeof(SmEthBarcodeRightSideData), rightSideData);

                item.GroupNumber = pluDetail.GrupaNumer;

                item.PrintSellByDate = pluDetail.CzyDrukowacSprzedazDoDnia;
                item.SellByDate = pluDetail.SprzedazDoDnia;
                item.SellByTime = pluDetail.SprzedazDoGodzinyAsInt;

                item.PrintUseByDate = pluDetail.CzyDrukowacSpozycDoDnia;
                item.UseByDate = pluDetail.SpozycDoDnia;

                item.PrintPackedDate = pluDetail.CzyDrukowacPakowanoDnia;
                item.PackedDate = pluDetail.PakowanoDnia;
                // Packed time is not taken from the record; it is always sent as null.
                item.PackedTime = null;

                item.Tare = pluDetail.TaraIlosc;

                // SymbolJednostki must match an SmEthUnit member name exactly (case-sensitive) or
                // be numeric; otherwise Enum.Parse throws.
                item.Unit = (SmEthUnit)Enum.Parse(typeof(SmEthUnit), pluDetail.SymbolJednostki);

                // Pads SkladnikiLista in place to 39 entries, one per ingredient slot, using the
                // same blank font "0" and empty text as the name padding; entries past the 39th
                // are not sent.
                while(pluDetail.SkladnikiLista.Count < 39)
                {
                    IYapDataTextAndFont skladnik = new YapDataTextAndFont();
                    skladnik.Font = "0";
                    skladnik.Text = "";
                    pluDetail.SkladnikiLista.Add(skladnik);
                }

                // List index i feeds slot i + 1, so index 0 fills Ingredients1 and index 38 fills
                // Ingredients39, for both the fonts here and the texts below.
                item.Ingredients1Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[0].Font);
                item.Ingredients2Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[1].Font);
                item.Ingredients3Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[2].Font);
                item.Ingredients4Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[3].Font);
                item.Ingredients5Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[4].Font);
                item.Ingredients6Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[5].Font);
                item.Ingredients7Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[6].Font);
                item.Ingredients8Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[7].Font);
                item.Ingredients9Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[8].Font);
                item.Ingredients10Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[9].Font);
                item.Ingredients11Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[10].Font);
                item.Ingredients12Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[11].Font);
                item.Ingredients13Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[12].Font);
                item.Ingredients14Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[13].Font);
                item.Ingredients15Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[14].Font);
                item.Ingredients16Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[15].Font);
                item.Ingredients17Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[16].Font);
                item.Ingredients18Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[17].Font);
                item.Ingredients19Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[18].Font);
                item.Ingredients20Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[19].Font);
                item.Ingredients21Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[20].Font);
                item.Ingredients22Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[21].Font);
                item.Ingredients23Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[22].Font);
                item.Ingredients24Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[23].Font);
                item.Ingredients25Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[24].Font);
                item.Ingredients26Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[25].Font);
                item.Ingredients27Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[26].Font);
                item.Ingredients28Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[27].Font);
                item.Ingredients29Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[28].Font);
                item.Ingredients30Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[29].Font);
                item.Ingredients31Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[30].Font);
                item.Ingredients32Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[31].Font);
                item.Ingredients33Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[32].Font);
                item.Ingredients34Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[33].Font);
                item.Ingredients35Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[34].Font);
                item.Ingredients36Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[35].Font);
                item.Ingredients37Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[36].Font);
                item.Ingredients38Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[37].Font);
                item.Ingredients39Font = (SmEthFontSize)Enum.Parse(typeof(SmEthFontSize), pluDetail.SkladnikiLista[38].Font);

                item.Ingredients1Text = pluDetail.SkladnikiLista[0].Text;
                item.Ingredients2Text = pluDetail.SkladnikiLista[1].Text;
                item.Ingredients3Text = pluDetail.SkladnikiLista[2].Text;
                item.Ingredients4Text = pluDetail.SkladnikiLista[3].Text;
                item.Ingredients5Text = pluDetail.SkladnikiLista[4].Text;
                item.Ingredients6Text = pluDetail.SkladnikiLista[5].Text;
                item.Ingredients7Text = pluDetail.SkladnikiLista[6].Text;
                item.Ingredients8Text = pluDetail.SkladnikiLista[7].Text;
                item.Ingredients9Text = pluDetail.SkladnikiLista[8].Text;
                item.Ingredients10Text = pluDetail.SkladnikiLista[9].Text;
                item.Ingredients11Text = pluDetail.SkladnikiLista[10].Text;
                item.Ingredients12Text = pluDetail.SkladnikiLista[11].Text;
                item.Ingredients13Text = pluDetail.SkladnikiLista[12].Text;
                item.Ingredients14Text = pluDetail.SkladnikiLista[13].Text;
                item.Ingredients15Text = pluDetail.SkladnikiLista[14].Text;
                item.Ingredients16Text = pluDetail.SkladnikiLista[15].Text;
                item.Ingredients17Text = pluDetail.SkladnikiLista[16].Text;
                item.Ingredients18Text = pluDetail.SkladnikiLista[17].Text;
                item.Ingredients19Text = pluDetail.SkladnikiLista[18].Text;
                item.Ingredients20Text = pluDetail.SkladnikiLista[19].Text;
                item.Ingredients21Text = pluDetail.SkladnikiLista[20].Text;
                item.Ingredients22Text = pluDetail.SkladnikiLista[21].Text;
                item.Ingredients23Text = pluDetail.SkladnikiLista[22].Text;
                item.Ingredients24Text = pluDetail.SkladnikiLista[23].Text;
                item.Ingredients25Text = pluDetail.SkladnikiLista[24].Text;
                item.Ingredients26Text = pluDetail.SkladnikiLista[25].Text;
                item.Ingredients27Text = pluDetail.SkladnikiLista[26].Text;
                item.Ingredients28Text = pluDetail.SkladnikiLista[27].Text;
                item.Ingredients29Text = pluDetail.SkladnikiLista[28].Text;
                item.Ingredients30Text = pluDetail.SkladnikiLista[29].Text;
                item.Ingredients31Text = pluDetail.SkladnikiLista[30].Text;
                item.Ingredients32Text = pluDetail.SkladnikiLista[31].Text;
                item.Ingredients33Text = pluDetail.SkladnikiLista[32].Text;
                item.Ingredients34Text = pluDetail.SkladnikiLista[33].Text;
                item.Ingredients35Text = pluDetail.SkladnikiLista[34].Text;
                item.Ingredients36Text = pluDetail.SkladnikiLista[35].Text;
                item.Ingredients37Text = pluDetail.SkladnikiLista[36].Text;
                item.Ingredients38Text = pluDetail.SkladnikiLista[37].Text;
                item.Ingredients39Text = pluDetail.SkladnikiLista[38].Text;
            }


            return ret;
        }

        /// <summary>
        /// Sends one update request for the whole file, putting the shop number and the mapped PLU
        /// list into it. A new client is built from the file's service address on each call. When
        /// no file was given, nothing happens and no error is raised.
        /// </summary>
        internal void SaveToYapNET()
        {
            if (this._DataIn != null)
            {
                SmEthUpdateRequest UpdateRequest = new SmEthUpdateRequest();
                UpdateRequest.ShopNumber = this._DataIn.SklepNumer;
                UpdateRequest.Plus = PreparePluList(this._DataIn.PluList);

                SmEthSyneniaNetClient client = new SmEthSyneniaNetClient(_DataIn.YapNETWEBServiceAddress);
                // Send is reached only after every PLU has been mapped, so a mapping exception
                // means no request for this file is sent at all.
                client.Send(UpdateRequest);
            }

        }
    }
}
