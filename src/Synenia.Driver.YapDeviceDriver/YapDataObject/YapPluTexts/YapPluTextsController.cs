/*
 * Converts lists of PLU texts between the YapNET data object and device text-file objects,
 * choosing the path by the data file type fixed at construction. Read takes text files from a
 * hashtable and stores them as PluTextsList on a YapNET file. Write turns that list back into
 * YapDigiTextFile objects and appends them to a list the caller supplies. Only the YapNET type is
 * converted in either direction: the SmEth and Brarito branches throw, and Write ignores any other
 * type. Write failures during conversion are collected as messages in the shared error list
 * instead of being thrown, and both directions add information entries to the application log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapText;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPluTexts
{
    /// <summary>
    /// Each instance serves one file name and one data file type; Read and Write branch on that
    /// type on every call.
    /// </summary>
    class YapPluTextsController : IYapPluTextsController
    {
        const string _LogUserInfoRead = "Lista tekstów dla PLU odczytana.";
        const string _LogUserInfoWriteStart = "Generowanie listy tekstów dla PLU.";
        const string _LogUserInfoWriteEnd = "Lista tekstów dla PLU wygenerowana.";

        private string _FileName = string.Empty;
        private YapDataFileTypes _DataFileType = YapDataFileTypes.NotExist;
        private List<string> _ErrorList = null;
        private YapLogController _LogController = null;
        private YapArgs _YapArgs = null;
        private IYapDataInterfaceController _YapDataInterfaceController = null;
        private YapTextController _YapTextController = null;

        /// <summary>
        /// Stores the caller's error list by reference, so messages added by WriteFromUNI appear in
        /// it; the same list and arguments go to the YapTextController created here.
        /// </summary>
        public YapPluTextsController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
        {
            this._LogController = LogController;
            this._FileName = FileName;
            this._DataFileType = DataFileType;
            this._ErrorList = ErrorList;
            this._YapArgs = YapArgs;
            this._YapTextController = new YapTextController(this._LogController, this._FileName, this._DataFileType, this._ErrorList, this._YapArgs);
        }

        private void YapDataInterfaceControllerInitialize()
        {
            if (this._YapDataInterfaceController == null)
            {
                this._YapDataInterfaceController = new YapDataInterfaceController(this._YapArgs);
            }
        }

        #region Read

        /// <summary>
        /// Dispatches on the file type. The log entry is written only after the branch returns, so
        /// a throwing branch leaves no read entry.
        /// </summary>
        public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            switch (this._DataFileType)
            {
                case YapDataFileTypes.YapNET:
                    {
                        this.ReadToYapNet(DataListIn, DataOut);
                        break;
                    }

                case YapDataFileTypes.YapSmEth:
                    {
                        this.ReadToSmEth(DataListIn, DataOut);
                        break;
                    }

                case YapDataFileTypes.Brarito:
                case YapDataFileTypes.OldBrarito:
                    {
                        this.ReadToBrarito(DataListIn, DataOut);
                        break;
                    }

                default:
                    {
                        // Any type with no case here, including NotExist, stops the read with an
                        // exception that names the type.
                        throw new Exception("Nieznany typ obiektu: " + this._DataFileType.ToString() + ".");
                    }
            }

            this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", _LogUserInfoRead);
        }

        private void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt tekstów dla PLU nie jest obługiwany.");
        }

        private void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt tekstów dla PLU nie jest obługiwany.");
        }


        /// <summary>
        /// Each text file object becomes one IYapNETPluTexts carrying its TextNumber and, in order,
        /// one text-and-font entry per device string. A missing ClassYapDigiTextFile key yields an
        /// empty list, which is still stored on the output. An entry that is not a YapDigiTextFile
        /// throws InvalidCastException.
        /// </summary>
        private void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            List<IYapNETPluTexts> PluTextsListOut = new List<IYapNETPluTexts>();
            List<YapDigiAbstractFile> TextFileList = new List<YapDigiAbstractFile>();
            if (DataListIn.ContainsKey(YapDataTypes.ClassYapDigiTextFile))
            {
                TextFileList = (List<YapDigiAbstractFile>)DataListIn[YapDataTypes.ClassYapDigiTextFile];
            }

            IYapDataInterfaceController YapDataInterfaceController = new YapDataInterfaceController(this._YapArgs);

            IYapDataTextAndFont FontType = null;

            foreach (YapDigiAbstractFile FileObject in TextFileList)
            {
                IYapNETPluTexts Item = (IYapNETPluTexts)YapDataInterfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.PluText);
                
                Item.TextNumber = ((YapDigiTextFile)FileObject).TextNumber;
                foreach (YapDigiDeviceString iText in ((YapDigiTextFile)FileObject).TextNames)
                {
                    FontType = (IYapDataTextAndFont)YapDataInterfaceController.DataControler.GenerujObiekt(YapDataInterfaceObjectTypes.FontType);
                    // The font is stored as the enum's string form, which WriteFromUNI parses back
                    // into YapFontSizeTypes with Enum.Parse.
                    FontType.Font = iText.FontSize.ToString();
                    FontType.Text = iText.Text;

                    Item.TextList.Add(FontType);
                }

                PluTextsListOut.Add(Item);
            }

            // When DataOut is not a YapNET file, the built list is dropped without error.
            if (DataOut is IYapNET_File)
            {
                ((IYapNET_File)DataOut).PluTextsList = PluTextsListOut;
            }
        }


        #endregion

        #region Write

        /// <summary>
        /// Logs a start entry, converts, then logs the size of DataListOut and an end entry. The
        /// count covers the whole list, including entries it held before this call. A type with no
        /// case here leaves the list untouched and is not reported as an error.
        /// </summary>
        public void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", _LogUserInfoWriteStart);

            switch (this._DataFileType)
            {
                case YapDataFileTypes.YapNET:
                    {
                        WriteFromYapNET(DataListOut, DataIn);
                        break;
                    }

                case YapDataFileTypes.YapSmEth:
                    {
                        WriteFromYapSmEth(DataListOut, DataIn);
                        break;
                    }

                case YapDataFileTypes.Brarito:
                case YapDataFileTypes.OldBrarito:
                    {
                        WriteFromLanvovo(DataListOut, DataIn);
                        break;
                    }
            }
            this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
            this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", _LogUserInfoWriteEnd);
        }

        /// <summary>
        /// Appends one YapDigiTextFile per input item, always with label number Labelnumber0, and
        /// one device string per text entry, with its font parsed as a YapFontSizeTypes name or
        /// number. The first failure ends the loop. Items already appended stay in DataListOut, the
        /// failing item is not added, and the remaining items are skipped. Instead of an exception,
        /// one message carrying that item's TextNumber goes to the error list.
        /// </summary>
        private void WriteFromUNI(List<YapDigiAbstractFile> DataListOut, List<IYapNETPluTexts> DataListIn)
        {
            string ErrorType = string.Empty;
            IYapNETPluTexts CurrentPluTexts = null;
            int RowNumber = -1;
            try
            {
                YapDigiTextFile Item = null;

                foreach (IYapNETPluTexts iPluTexts in DataListIn)
                {
                    CurrentPluTexts = iPluTexts;
                    Item = new YapDigiTextFile();
                    Item.TextLabelNumber = YapLabelTypes.Labelnumber0;
                    Item.TextNumber = iPluTexts.TextNumber;

                    YapDigiDeviceString TextData = null;

                    foreach (IYapDataTextAndFont iText in iPluTexts.TextList)
                    {
                        try
                        {
                            TextData = new YapDigiDeviceString();
                            TextData.FontSize = (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), iText.Font);
                            TextData.Text = iText.Text;
                            Item.TextNames.Add(TextData);
                        }
                        catch (Exception ex)
                        {
                            // Wraps a font parse failure, keeping the original as the inner
                            // exception; the outer catch below turns it into an error-list entry.
                            throw new Exception("Blad (" + RowNumber.ToString() + "): " + ex.Message, ex);
                        }
                    }

                    DataListOut.Add(Item);
                }

            }
            catch (Exception ex)
            {
                this._ErrorList.Add("Błąd generowania listy tekstów dla plu (UNI): " + ex.Message + " Tekst: " + CurrentPluTexts.TextNumber.ToString());
            }
        }

        private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            // The cast sits outside WriteFromUNI's try block, so a DataIn that is not a YapNET
            // file throws InvalidCastException to the caller instead of being recorded in the
            // error list.
            this.WriteFromUNI(DataListOut, ((IYapNET_File)DataIn).PluTextsList);
        }

        private void WriteFromLanvovo(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            throw new Exception("Zapis tekstów dla PLU nie jest obługiwany.");
        }

        private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
        {
            throw new Exception("Odczyt tekstów dla PLU nie jest obługiwany.");
        }



        #endregion
    }
}
