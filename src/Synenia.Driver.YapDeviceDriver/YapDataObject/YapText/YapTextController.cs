/*
 * Converts lists of user texts between device text files and data-interface label objects, with
 * the format chosen by the file type given to the constructor. Read and Write each switch on that
 * type, send the work to a per-format routine, and write log entries around it. ReadAll builds
 * label objects keyed by text number from the digi text files it receives, and the YapNET writer
 * turns UserText1 to UserText20 label fields back into digi text files. The data-interface
 * controller is created on first use, and writer errors go into the caller's shared error list
 * instead of being thrown.
 */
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

using Synenia.YapLog;
using System.Windows.Forms;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapText
{
    partial class YapTextController : IYapTextController
    {
        /// <summary>
        /// Fixed messages written to the application log by Read and Write.
        /// </summary>
        private const string _LogUserInfoRead = "Lista tekstow odczytana.";
        private const string _LogUserInfoWriteStart = "Generowanie listy tekstów.";
        private const string _LogUserInfoWriteEnd = "Lista tekstów wygenerowana.";

        string _FileName = string.Empty;

        /// <summary>
        /// Chosen once in the constructor; it picks the branch in both Read and Write.
        /// </summary>
        YapDataFileTypes _DataFileType;
        /// <summary>
        /// The list is owned by the caller and kept by reference, so messages added here are
        /// visible to the caller after Write returns.
        /// </summary>
        List<string> _ErrorList;
        YapLogController _LogController;
        YapArgs _YapArgs;

        /// <summary>
        /// Stays null until YapDataInterfaceControllerInitialize first runs, which happens in
        /// ReadAll.
        /// </summary>
        IYapDataInterfaceController _YapDataInterfaceController;

        /// <summary>
        /// Only stores the references it receives and checks none of them, so a null logger or
        /// error list fails later at first use.
        /// </summary>
        public YapTextController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
        {
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;
        }

        /// <summary>
        /// A file type not in the switch throws before anything is logged, so the read log entry is
        /// written only after a successful dispatch.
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
        /// Returns an empty table when DaneIn has no TextList entry, yet the interface controller
        /// is still created. The TextList entry must hold a List of YapDigiAbstractFile, or the
        /// cast throws.
        /// </summary>
        public Hashtable ReadAll(Hashtable DaneIn)
        {
            Hashtable ret = new Hashtable();

            List<YapDigiAbstractFile> abstractFileList = new List<YapDigiAbstractFile>();
            if (DaneIn.ContainsKey(YapDataInterface.Enums.YapDataTypes.TextList))
            {
                abstractFileList = (List<YapDigiAbstractFile>)DaneIn[YapDataInterface.Enums.YapDataTypes.TextList];
            }

            YapDigiTextFile yapDigiTextFile = null;
            IYapDataTextAndFontLabel item = null;

            // Must run before the loop because GenerujObiekt is called on the lazily created
            // controller.
            YapDataInterfaceControllerInitialize();

            foreach (YapDigiAbstractFile yapDigiAbstractFile in abstractFileList)
            {
                item = (IYapDataTextAndFontLabel)_YapDataInterfaceController.GenerujObiekt(YapDataInterfaceObjectTypes.TextListAnd);

                // Each entry must really be a YapDigiTextFile; any other subtype throws
                // InvalidCastException, and the exception leaves the method.
                yapDigiTextFile = (YapDigiTextFile)yapDigiAbstractFile;
                item.LabelNumber = yapDigiTextFile.TextLabelNumber.ToString();
                item.Number = yapDigiTextFile.TextNumber;

                // Emptied before filling so the label carries only the texts of this file,
                // whatever the new object already held.
                item.TextList.Clear();
                IYapDataTextAndFont text;
                foreach (YapDigiDeviceString yapDigiDeviceString in yapDigiTextFile.TextNames)
                {
                    text = (IYapDataTextAndFont)_YapDataInterfaceController.GenerujObiekt(YapDataInterfaceObjectTypes.TextAndFont);

                    // The font is stored as the enum member's name, which WriteFromYapNET reads
                    // back with Enum.Parse, so the round trip keeps the font size.
                    text.Font = yapDigiDeviceString.FontSize.ToString();
                    text.Text = yapDigiDeviceString.Text;
                    item.TextList.Add(text);
                }

                // Hashtable.Add throws ArgumentException if two files share a TextNumber, and the
                // whole ReadAll call then fails.
                ret.Add(item.Number, item);
            }

            return ret;
        }


        /// <summary>
        /// The count logged at the end is the size of the whole DataListOut, so it includes any
        /// items that were already in the list before the call.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> DataListOut, YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
        {

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart);

            // An SMEthernet write throws out of this method, so neither closing log line is
            // written. A file type not listed falls through with no work, and both closing log
            // lines are still written.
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

        #region YapNET

        /// <summary>
        /// Exceptions thrown inside are caught and added to _ErrorList instead of propagating.
        /// Processing stops at the first failing item, and the text files already appended stay in
        /// DataListOut.
        /// </summary>
        private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
        {
            YapDigiTextFile textFile;
            string nazwaPola = "";

            try
            {
                // Only the Texts data type is handled; any other type throws, and the catch below
                // turns it into an error-list entry.
                switch (DataIn.Type)
                {
                    case YapDataInterface.Enums.YapDataTypes.Texts:
                        {
                            List<IYapNETLabelItem> labelItems = new List<IYapNETLabelItem>();

                            // The label source is chosen by DataIn.DaneInterface, not by
                            // _DataFileType, and only the first label of LabelList is read. An
                            // empty LabelList throws and is reported through the catch.
                            if(DataIn.DaneInterface == YapDataFileTypes.Yapnet)
                            {
                                labelItems = ((IYapNET_File)DataIn).LabelList[0].ItemsList;
                            }

                            // When DaneInterface is neither YapNET nor a Brarito type, labelItems
                            // stays empty and nothing is added.
                            if (DataIn.DaneInterface == YapDataFileTypes.BraritoMig ||
                                DataIn.DaneInterface == YapDataFileTypes.BraritoWin)
                            {
                                labelItems = ((IYapLanvovo_File)DataIn).LabelList[0].ItemsList;
                            }

                            foreach (IYapNETLabelItem item in labelItems)
                            {
                                textFile = new YapDigiTextFile();

                                int numerTextu = -1;
                                bool Add = false;
                                // Enum.Parse throws if FieldName is not a YapFieldNames member,
                                // which ends the loop through the catch. Valid members other than
                                // UserText1 to UserText20 leave Add false and are skipped. For
                                // example, "UserText3" gives TextNumber 3.
                                switch ((YapFieldNames)(Enum.Parse(typeof(YapFieldNames), item.FieldName)))
                                {
                                    case YapFieldNames.UserText1:
                                        numerTextu = 1;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText2:
                                        numerTextu = 2;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText3:
                                        numerTextu = 3;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText4:
                                        numerTextu = 4;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText5:
                                        numerTextu = 5;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText6:
                                        numerTextu = 6;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText7:
                                        numerTextu = 7;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText8:
                                        numerTextu = 8;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText9:
                                        numerTextu = 9;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText10:
                                        numerTextu = 10;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText11:
                                        numerTextu = 11;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText12:
                                        numerTextu = 12;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText13:
                                        numerTextu = 13;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText14:
                                        numerTextu = 14;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText15:
                                        numerTextu = 15;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText16:
                                        numerTextu = 16;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText17:
                                        numerTextu = 17;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText18:
                                        numerTextu = 18;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText19:
                                        numerTextu = 19;
                                        Add = true;
                                        break;
                                    case YapFieldNames.UserText20:
                                        numerTextu = 20;
                                        Add = true;
                                        break;
                                };


                                if (Add)
                                {
                                    textFile.TextNumber = numerTextu;
                                    // A user text field with no texts produces no file, so that
                                    // text number is missing from DataListOut.
                                    if (item.TextList.Count > 0)
                                    {
                                        foreach (IYapDataTextAndFont textObject in item.TextList)
                                        {
                                            // The font string must parse to a YapFontSizeTypes
                                            // member, such as the name ReadAll stores; otherwise
                                            // the exception ends the loop.
                                            textFile.TextNames.Add(new YapDigiDeviceString(textObject.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), textObject.Font)));
                                        }

                                        DataListOut.Add(textFile);
                                    }
                                }
                            }

                            break;

                        }
                    default:
                        throw new Exception("Nieznany typ danych dla generowania listy tekstów: " + DataIn.Type.ToString());
                };

            }
            catch (Exception ex)
            {
                // The message names the target file type and the exception text.
                _ErrorList.Add("Błąd generowania listy tekstów: (" + _DataFileType.ToString() + "):(" + nazwaPola + "): " + ex.Message);
            }

        }
        #endregion

        /// <summary>
        /// Text writing is not supported for SMEthernet, and this exception is not caught by Write.
        /// </summary>
        private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
        {
            throw new Exception("Zapis tekstów nie jest dostępny.");
        }

        #region Lanvovo

        /// <summary>
        /// Brarito files share the YapNET writer, which casts DataIn to IYapLanvovo_File when
        /// DaneInterface is a Brarito type.
        /// </summary>
        private void WriteFromLanvovo(List<YapDigiAbstractFile> DataListOut, YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
        {
            WriteFromYapNET(DataListOut, DataIn);
        }
        #endregion

        /// <summary>
        /// Builds the controller once with the stored YapArgs and reuses it on later calls.
        /// </summary>
        private void YapDataInterfaceControllerInitialize()
        {
            if (_YapDataInterfaceController == null)
            {
                _YapDataInterfaceController = new YapDataInterface.YapDataInterfaceController(_YapArgs);
            }
        }

    }
}
