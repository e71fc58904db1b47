/*
 * Turns PLU records read from a scale back into Lanvovo file lists. ReadToSmEth always refuses.
 * ReadToBrarito takes the records stored under YapDataTypes.Plu and maps each one, depending on
 * the configured file type, to either an InScales item or a DigiScales item. Finally it assigns
 * the matching list to DataOut, but only when DataOut is a Lanvovo file. Fields are copied
 * directly or turned into text codes, so a maintainer changing either mapping should keep it in
 * step with the write side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlu
{
    internal partial class YapPluController
    {
        #region Odczyt

        /// <summary>
        /// Odczyt PLU do SmEth
        /// </summary>
        /// <param name="DataListIn"></param>
        /// <param name="DataOut"></param>
        private void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw (new Exception("Odczyt PLU nie jest obsługiwany."));
        }

        /// <summary>
        /// Odczyt PLU do Lanvovo: odwrotność WriteFromLanvovoDigiScales (DigiScales, PCScale) i WriteFromLanvovoInScales (InScales)
        /// </summary>
        /// <param name="DataListIn"></param>
        /// <param name="DataOut"></param>
        private void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            // When the key is missing, the list stays empty. An empty list is still assigned to
            // DataOut at the end, replacing whatever list it held.
            List<YapDigiAbstractFile> _PluList = new List<YapDigiAbstractFile>();
            if (DataListIn.ContainsKey(YapDataTypes.Plu))
            {
                _PluList = (List<YapDigiAbstractFile>)DataListIn[YapDataTypes.Plu];
            }

            List<IYapLanvovo_DigiScales_Plu> _DigiScalesPluList = new List<IYapLanvovo_DigiScales_Plu>();
            List<IYapLanvovo_InScales> _InScalesPluList = new List<IYapLanvovo_InScales>();

            YapDigiPluFile _DigiPluFile;
            foreach (YapDigiAbstractFile _DigiFile in _PluList)
            {
                // Each record under this key must be a YapDigiPluFile; any other type makes the
                // cast throw InvalidCastException.
                _DigiPluFile = (YapDigiPluFile)_DigiFile;

                //Nazwa produktu i składniki
                string _Nazwa = "";
                // Only the first commodity text becomes the name, and further text lines are
                // dropped. A PLU without texts gets an empty name.
                if (_DigiPluFile.CommodityTexts.Count > 0)
                {
                    _Nazwa = _DigiPluFile.CommodityTexts[0].Text;
                }
                List<string> _Skladniki = new List<string>();
                foreach (YapDigiDeviceString _DigiDeviceString in _DigiPluFile.Ingredients)
                {
                    _Skladniki.Add(_DigiDeviceString.Text);
                }

                // The file type alone picks the target shape, so each PLU lands in exactly one of
                // the two lists.
                if (_DataFileType == YapDataFileTypes.Brarito_InScales)
                {
                    IYapLanvovo_InScales _PluItem = new YapLanvovo_InScales();
                    _PluItem.ItemCode = _DigiPluFile.PLUNumber.ToString();
                    // Flags become text codes. Example: a weighted PLU marked for deleting gives
                    // StdUnitMeasure "1" and UpdateType "2"; an unweighted one not marked gives
                    // "0" and "0".
                    _PluItem.StdUnitMeasure = _DigiPluFile.IsWeighted ? "1" : "0";
                    _PluItem.UpdateType = _DigiPluFile.FlagForDeleting ? "2" : "0";
                    _PluItem.UnitPrice = _DigiPluFile.UnitPrice;
                    _PluItem.EanCode = _DigiPluFile.EANData;
                    // InScales takes its day count from UsedByDate, while the DigiScales branch
                    // below uses SellByDate.
                    _PluItem.NumberDays = _DigiPluFile.UsedByDate.ToString();
                    if (_DigiPluFile.Label1Format != YapLabelTypes.Unknown)
                    {
                        // The label number is the offset from Labelnumber0. Example: a format
                        // whose value is 3 above Labelnumber0 gives "3". Unknown leaves TypeLabel
                        // at its default.
                        _PluItem.TypeLabel = ((int)_DigiPluFile.Label1Format - (int)YapLabelTypes.Labelnumber0).ToString();
                    }
                    _PluItem.Pochodzenie = _DigiPluFile.BeefLabeling;
                    _PluItem.ItemName = _Nazwa;
                    _PluItem.Skladniki = _Skladniki;
                    _InScalesPluList.Add(_PluItem);
                }
                else
                {
                    IYapLanvovo_DigiScales_Plu _PluItem = new YapLanvovo_DigiScales_Plu();
                    _PluItem.KodPlu = _DigiPluFile.PLUNumber.ToString();
                    _PluItem.CzyWazony = _DigiPluFile.IsWeighted;
                    _PluItem.CzyKasowac = _DigiPluFile.FlagForDeleting;
                    _PluItem.Cena = _DigiPluFile.UnitPrice;
                    _PluItem.KodEAN = _DigiPluFile.EANData;
                    _PluItem.OkresPrzydatnosci = _DigiPluFile.SellByDate;
                    _PluItem.Pochodzenie = _DigiPluFile.BeefLabeling;
                    _PluItem.Nazwa = _Nazwa;
                    _PluItem.Skladniki = _Skladniki;
                    // Special messages are copied only into DigiScales items; InScales items have
                    // no field for them.
                    foreach (YapDigiDeviceString _DigiDeviceString in _DigiPluFile.SpecialMessages)
                    {
                        _PluItem.InformacjeDodatkowe.Add(_DigiDeviceString.Text);
                    }
                    _DigiScalesPluList.Add(_PluItem);
                }
            }

            // If DataOut is not a Lanvovo file, both built lists are discarded without an error.
            if (DataOut is IYapLanvovo_File)
            {
                // Only the list matching the file type is assigned, and the other list already in
                // DataOut is left untouched.
                if (_DataFileType == YapDataFileTypes.Brarito_InScales)
                {
                    ((IYapLanvovo_File)DataOut).InScalesPluList = _InScalesPluList;
                }
                else
                {
                    ((IYapLanvovo_File)DataOut).DigiScalesPluList = _DigiScalesPluList;
                }
            }
        }

        #endregion
    }
}
