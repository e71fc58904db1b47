using Synenia.Driver.YapDataInterface.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapBreed
{
    partial class YapBreedController : IYapBreedController
    {
        
        private const string _LogUserInfoRead = "Lista ras odczytana.";
        private const string _LogUserInfoWriteEnd = "Lista ras wygenerowana.";
        private const string _LogUserInfoWriteStart = "Generowanie listy ras.";

        string _FileName = string.Empty;
        YapDataFileTypes _DataFileType;

        List<string> _ErrorList;
        YapLog.YapLogController _LogController;

        YapArgs _YapArgs;

        /// <summary>
        /// ErrorList is shared with the caller, and write failures are appended to it rather than
        /// thrown.
        /// </summary>
        public YapBreedController(YapLog.YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
        {
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;
        }

        /// <summary>
        /// Every read target in this controller throws, so this method only ever ends in an
        /// exception.
        /// </summary>
        public void Read(Hashtable DataListIn, YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
        {
            switch (_DataFileType)
            {
                case YapDataFileTypes.Yapnet:
                    ReadToYapNet(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.SMEthernet:
                    ReadToSmEth(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.BraritoMig:
                case YapDataFileTypes.BraritoWin:
                    ReadToBrarito(DataListIn, DataOut);
                    break;
                default:
                    throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");

            };

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);

        }

        /// <summary>
        /// A file type not listed in the switch adds nothing but still writes both log entries. The
        /// count logged is of the whole list, including entries added before the call.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> DataListOut, YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
        {

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart);

            switch (_DataFileType)
            {
                case YapDataFileTypes.Yapnet:
                    WriteFromYapNET(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.SMEthernet:
                    WriteFromYapSmEth(DataListOut, DataIn);
                    break;
                case YapDataFileTypes.BraritoMig:
                case YapDataFileTypes.BraritoWin:
                    WriteFromLanvovo(DataListOut, DataIn);
                    break;
            };

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd);

        }

        /// <summary>
        /// The first result is cached. Later calls return the same list whatever DataIn they pass,
        /// until WriteFromYapNET replaces it.
        /// </summary>
        public List<YapDataInterface.DataObjects.IYapDataTextAndFont> ListAll(YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
        {
            if (_BreedList == null)
            {
                _BreedList = BreedList(DataIn);
            }

            return _BreedList;
        }

        List<YapDataInterface.DataObjects.IYapDataTextAndFont> _BreedList;

        /// <summary>
        /// DataIn must be an IYapNET_File, otherwise the cast throws. Each traceability item's
        /// Breed is passed to PositionTextOnListRead together with the list being built.
        /// </summary>
        private List<YapDataInterface.DataObjects.IYapDataTextAndFont> BreedList(IYapDataObjectFile DataIn)
        {
            List<IYapDataTextAndFont> ret = new List<IYapDataTextAndFont>();

            IYapNET_File file = (IYapNET_File)DataIn;

            foreach (IYapNETTraceabilityItem item in file.TraceabilityList)
            {
                YapTraceabilityToolController.PositionTextOnListRead(ret, item.Breed);
            }

            return ret;
        }
        #region YapNET

        private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
        {
            // Rebuilt on every write instead of reusing the cache. Because this sits outside the
            // try, a failing cast here propagates out of Write instead of reaching _ErrorList.
            _BreedList = BreedList(DataIn);

            YapDigiTraceabilityBreedFile itemWzor;
            string nazwaPola = "";

            try
            {
                switch (DataIn.Type)
                {
                    case YapDataInterface.Enums.YapDataTypes.Breeds:
                        {

                            // Breed numbers are 1-based positions in _BreedList, so the third
                            // breed gets BreedNumber 3.
                            int i = 1;

                            foreach (YapDataInterface.DataObjects.IYapDataTextAndFont traceabilityTextItem in _BreedList)
                            {
                                itemWzor = new YapDigiTraceabilityBreedFile();
                                // Font must be a YapFontSizeTypes name. A bad one stops the loop,
                                // and breeds added before it stay in DataListOut.
                                itemWzor.BreedName = new YapDigiDeviceString(traceabilityTextItem.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), traceabilityTextItem.Font));
                                itemWzor.BreedNumber = i;
                                DataListOut.Add(itemWzor);

                                i++;
                            }

                            break;

                        }
                    default:
                        // Only the Breeds data type is accepted. This throw is caught below and
                        // recorded as one error line.
                        throw new Exception("Nieznany typ danych dla generowania danych dla rasy: " + DataIn.Type.ToString());
                };

            }
            catch (Exception ex)
            {
                _ErrorList.Add("Błąd generowania listy ras: (" + _DataFileType.ToString() + "):(" + nazwaPola + "): " + ex.Message);
            }

        }
        #endregion

    }
}
