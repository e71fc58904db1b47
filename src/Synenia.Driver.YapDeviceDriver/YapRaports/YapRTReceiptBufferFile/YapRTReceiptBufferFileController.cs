using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.YapLog;
using Synenia.YapTools;


namespace Synenia.Driver.YapDeviceDriver.YapRaports.YapRTReceiptBufferFile
{
    /// <summary>
    /// Copies receipt buffer records from the device files into a YapNET report on the output file,
    /// one field at a time.
    /// </summary>
    class YapRTReceiptBufferFileController : IYapRTReceiptBufferFileController
    {
        #region Prywatne pola

        const string _LogUserInfoRead = "Raport odczytany.";
        const string _LogUserInfoWriteStart = "Generowanie listy XXX.";
        const string _LogUserInfoWriteEnd = "Lista XXX wygenerowana.";


        string _FileName = string.Empty;
        YapDataFileTypes _DataFileType;
        List<string> _ErrorList;
        YapLogController _LogController;
        YapArgs _YapArgs;

        #endregion

        #region Konstruktory

        /// <param name="LogController">Kontroler logów z aktualnymi danymi</param>
        /// <param name="FileName">Nazwa pliku</param>
        /// <param name="DataFileType">Typ pliku</param>
        /// <param name="ErrorList">Lista wykrytych błędów</param>
        /// <param name="YapArgs">Parametry uruchomienia aplikacji</param>
        public YapRTReceiptBufferFileController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
        {
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;
        }

        #endregion

        #region Publiczne metody obiektu

        /// <summary>
        /// The order matches the playlist reader: the log entry follows only a successful read, and
        /// any exception skips it.
        /// </summary>
        public void Read(Hashtable DataListIn, Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
        {
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNet:
                    ReadToYapNet(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.SmEth:
                    ReadToSmEth(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.BraritoIn:
                case YapDataFileTypes.BraritoOut:
                    ReadToBrarito(DataListIn, DataOut);
                    break;
                default:
                    throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");
            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);
        }
        #endregion

        #region Prywatne metody obiektu

        /// <summary>
        /// Unlike the playlist report, Brarito files are not handled here and always throw.
        /// </summary>
        void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Raporty nie są obsługiwane.");
        }

        void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Raporty nie są obsługiwane.");
        }
        /// <summary>
        /// DataOut must implement IYapNET_File. The closing cast is direct, so any other type,
        /// including Lanvovo, throws InvalidCastException after the loop has run.
        /// </summary>
        void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            YapNETRTReceiptBufferFile Raport = new YapNETRTReceiptBufferFile();
            YapDigiRTReceiptBufferFile DigiObject = null;
            YapNETRTReceiptBufferFileItem NetObject = null;
            YapNETRTReceiptBufferFile Data = new YapNETRTReceiptBufferFile();

            List<YapDigiAbstractFile> lista = new List<YapDigiAbstractFile>();

            // Without this key the loop runs zero times, and an empty report is assigned.
            if (DataListIn.ContainsKey(YapDataTypes.YapDigiRTReceiptBufferFile))
            {
                lista = (List<YapDigiAbstractFile>)DataListIn[YapDataTypes.YapDigiRTReceiptBufferFile];
            }

            foreach (YapDigiAbstractFile item in lista)
            {
                NetObject = new YapNETRTReceiptBufferFileItem();
                Data.Items.Add(NetObject);
                // Each entry must be a YapDigiRTReceiptBufferFile. Another type throws
                // InvalidCastException, and the report is never assigned.
                DigiObject = (YapDigiRTReceiptBufferFile)item;
                NetObject.ActualPrice = DigiObject.ActualPrice;
                NetObject.ClerkNumber = DigiObject.ClerkNumber;
                NetObject.DepartmentNumber = DigiObject.DepartmentNumber;
                // Source and target names differ in casing here (EanData to EANData, IpAddress to
                // IPAddress), so a rename has to be checked on both sides.
                NetObject.EANData = DigiObject.EanData;
                NetObject.GroupTotalAmount = DigiObject.GroupTotalAmount;
                NetObject.IPAddress = DigiObject.IpAddress;
                NetObject.ItemPriceAfterTotalRounding = DigiObject.ItemPriceAfterTotalRounding;
                NetObject.ItemStatus = DigiObject.ItemStatus;
                NetObject.MainGroupNumber = DigiObject.MainGroupNumber;
                NetObject.NominalPrice = DigiObject.NominalPrice;
                NetObject.PluNumber = DigiObject.PluNumber;
                NetObject.PriceAfterDiscountAndTax = DigiObject.PriceAfterDiscountAndTax;
                NetObject.PriceAfterSubtotalDiscount = DigiObject.PriceAfterSubtotalDiscount;
                NetObject.PriceAfterUpOverride = DigiObject.PriceAfterUpOverride;
                NetObject.PrintingClerkNumber = DigiObject.PrintingClerkNumber;
                NetObject.Profit = DigiObject.Profit;
                NetObject.Quantity = DigiObject.Quantity;
                NetObject.ReceiptOrLabel = DigiObject.ReceiptOrLabel;
                NetObject.RecordNumber = DigiObject.RecordNumber;
                NetObject.ScaleNumber = DigiObject.ScaleNumber;
                NetObject.StoreNumber = DigiObject.StoreNumber;
                // A null transaction time is stored as DateTime.MinValue. Consumers see that value
                // instead of null and must not read it as a real timestamp.
                NetObject.TransactionDateTime = DigiObject.TransactionDateTime ?? DateTime.MinValue;
                NetObject.UnitPrice = DigiObject.UnitPrice;
                NetObject.UnitPriceAfterDiscount = DigiObject.UnitPriceAfterDiscount;
                NetObject.UnitPriceDiscountAmount = DigiObject.UnitPriceDiscountAmount;
                NetObject.Weight = DigiObject.Weight;
            }

            ((IYapNET_File)DataOut).ReportData = Data;
        }
        #endregion
    }
}
