/*
 * Converts label print formats in both directions between device print-format files and
 * interchange label objects, taking the path set by the data file type given at construction. Read
 * takes a hashtable of device files and turns each print format and its fields into a label
 * object. It fills text fields from texts read through the text controller and passes the label
 * list to the output file object. Write does the reverse: it builds device print-format files and
 * their text files from the labels of an input file object and appends them to the caller's list.
 * Write failures go into the shared error list instead of being thrown, while read failures and
 * unsupported types throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapLabels
{
   /// <summary>
   /// Holds the settings for one conversion; the same file name, file type, error list and
   /// arguments are passed on to the text controller, so both report against the same source.
   /// </summary>
   internal class YapPrintFormatController:IYapPrintFormatController
   {
      /// <summary>
      /// Log texts written after a read and at the start and end of a write, each as an information
      /// entry with the file name.
      /// </summary>
      private const string _LogUserInfoRead = "Lista etykiet odczytana.";
      private const string _LogUserInfoWriteStart = "Generowanie listy etykiet.";
      private const string _LogUserInfoWriteEnd = "Lista etykiet wygenerowana.";

      private string _FileName = string.Empty;
      /// <summary>
      /// Selects the branch taken by both Read and Write; it is set only in the constructor.
      /// </summary>
      private Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes _DataFileType;
      /// <summary>
      /// Owned by the caller and shared with the text controller; write errors are appended here
      /// instead of being thrown.
      /// </summary>
      private List<string> _ErrorList;
      private Synenia.YapLog.YapLogController _LogController;
      Synenia.YapTools.YapArgs _YapArgs;

      /// <summary>
      /// Created on first use by YapDataInterfaceControllerInitialize, so ReadForUNI must call that
      /// before generating any objects.
      /// </summary>
      Synenia.Driver.YapDataInterface.IYapDataInterfaceController _YapDataInterfaceController;
      /// <summary>
      /// Reads the label texts that ReadForUNI attaches to Text fields.
      /// </summary>
      Synenia.Driver.YapDeviceDriver.YapDataObject.YapText.YapTextController _YapTextController;
      // Wymiary etykiet z przecinkiem dziesiętnym niezależnie od ustawień regionalnych systemu.
      static readonly System.Globalization.CultureInfo _Kultura = new System.Globalization.CultureInfo("pl-PL");
      

      /// <summary>
      /// Konstruktor kontrolera obiektów danych.
      /// </summary>
      /// <param name="LogController">Kontroler logów.</param>
      /// <param name="FileName">Nazwa pliku źródłowego.</param>
      /// <param name="DataFileType">Typ pliku źródłowego.</param>
      /// <param name="ErrorList">Lista błędów.</param>
      public YapPrintFormatController(Synenia.YapLog.YapLogController LogController, string FileName, Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes DataFileType, List<string> ErrorList, Synenia.YapTools.YapArgs YapArgs)
      {
         _LogController = LogController;
         _FileName = FileName;
         _DataFileType = DataFileType;
         _ErrorList = ErrorList;

         _YapArgs = YapArgs;
         // Built once here with the same settings, so text and label reading report against the
         // same file and error list.
         _YapTextController = new YapText.YapTextController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs);

      }

      void YapDataInterfaceControllerInitialize()
      {
         // Lazy creation keeps one instance for the lifetime of this controller; later calls reuse
         // it.
         if (_YapDataInterfaceController == null) _YapDataInterfaceController = new Synenia.Driver.YapDataInterface.YapDataInterfaceController(_YapArgs);
      }

      /// <summary>
      /// Odczytuje listę obiektów rejestrów i wkłada do pliku.
      /// </summary>
      /// <param name="DataListIn">Lista obiektów wejściowych.</param>
      /// <param name="DataOut">Lista rejestrów.</param>
      public void Read(Hashtable DataListIn, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
      {

         // YapNET, UNI and Brarito all end in ReadForUNI; YapSmEth and any unlisted type throw, so
         // no read entry is logged for them.
         switch (_DataFileType)
         {
            case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNET:
               ReadToYapNet(DataListIn, DataOut);
               break;
            case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapSmEth:
               ReadToSmEth(DataListIn, DataOut);
               break;
            case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.Brarito:
            case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.UNI:
               ReadToBrarito(DataListIn, DataOut);
               break;
            default:
               throw (new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + "."));
         }

         // Reached only when the conversion did not throw.
         _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);

      }
      /// <summary>
      /// Zapisuje listę obiektów z pliku.
      /// </summary>
      /// <param name="DataListOut">Lista obiektów.</param>
      /// <param name="DataIn">Plik danych.</param>
      public void Write(List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DataListOut, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
      {

         _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart);

         // YapNET labels come from an IYapNET_File and UNI and Brarito labels from an
         // IYapLanvovo_File. YapSmEth throws, and an unlisted type writes nothing but still logs
         // both closing messages.
         switch (_DataFileType)
         {
            case YapDataInterface.Enums.YapDataFileTypes.YapNET:
               WriteFromYapNET(DataListOut, DataIn);
               break;
            case YapDataInterface.Enums.YapDataFileTypes.YapSmEth:
               WriteFromYapSmEth(DataListOut, DataIn);
               break;
            case YapDataInterface.Enums.YapDataFileTypes.UNI:
            case YapDataInterface.Enums.YapDataFileTypes.Brarito:
               WriteFromLanvovo(DataListOut, DataIn);
               break;
            default:
               break;
         }

         // The count covers the whole output list, including any files the caller placed there
         // before the call. It is logged even when WriteFromUNI stopped early on an error.
         _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
         _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd);
      }

      

      #region Odczytuje wybrany typ

      /// <summary>
      /// Brarito and UNI share the conversion used for YapNET.
      /// </summary>
      private void ReadToBrarito(Hashtable DataListIn, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
      {
         ReadForUNI(DataListIn, DataOut);
      }

      private void ReadToSmEth(Hashtable DataListIn, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
      {
         // Reading print formats is not supported for YapSmEth; the exception leaves Read before
         // its log entry.
         throw new Exception("Odczyt etykiet nie jest obługiwany.");
      }

      private void ReadToYapNet(Hashtable DataListIn, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
      {
         ReadForUNI(DataListIn, DataOut);
      }

      /// <summary>
      /// Builds one label per print-format file stored under the PrintFormatType key, converting
      /// each device field into a label item and attaching texts to Text fields.
      /// </summary>
      private void ReadForUNI(Hashtable DataListIn, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
      {

         Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNETLabel YapNETLabel;
         Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items.IYapNETLabelItem YapNETLabelItem;

         // Texts are read before the loop so Text fields can be filled as they are met; the result
         // is looked up by text number below.
         Hashtable DataTextListHashtable = _YapTextController.ReadAll(DataListIn);

         Synenia.Driver.YapDigiFiles.YapDigiPrintFormatFile PrintFormatFileFromDigiDevice = null;
         List<Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNETLabel> LabelList = new List<Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNETLabel>();
         IList<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DigiFileList = new List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile>();

         // Without a PrintFormatType entry the empty list is used, so no labels are built and
         // DataOut is left untouched. A stored value that is not a List of device files makes the
         // cast throw.
         if (DataListIn.ContainsKey(Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PrintFormatType))
         {
            DigiFileList = (List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile>)DataListIn[Synenia.Driver.YapDataInterface.Enums.YapDataTypes.PrintFormatType];
         }

         //Tworzenie obiektu danych
         YapDataInterfaceControllerInitialize();

         foreach (Synenia.Driver.YapDigiFiles.YapDigiAbstractFile DigiFile in DigiFileList)//wsyztskie etykiety z pliku źródłowego
         {
            // Each entry must be a print-format file; any other device file type makes this cast
            // throw.
            PrintFormatFileFromDigiDevice = (Synenia.Driver.YapDigiFiles.YapDigiPrintFormatFile)DigiFile;

            //Tworzenie obiektu danych.
            YapNETLabel = (Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNETLabel)_YapDataInterfaceController.DataControler.GenerujObiekt(Synenia.Driver.YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.YapNETLabelNeu);
            // The label is added before it is filled; the list holds the reference, so the
            // assignments below still show up in it.
            LabelList.Add(YapNETLabel);

            // Numbers become text with the current culture, so the decimal separator depends on
            // system settings. WriteFromUNI accepts either a dot or a comma when parsing them
            // back.
            YapNETLabel.Height = PrintFormatFileFromDigiDevice.PrintFormatHeight.ToString();
            YapNETLabel.Width = PrintFormatFileFromDigiDevice.PrintFormatWidth.ToString();
            YapNETLabel.GAP = PrintFormatFileFromDigiDevice.GAP.ToString();

            // The label number is the name of the label type enum value, which WriteFromUNI parses
            // back with Enum.Parse.
            YapNETLabel.LabelNumber = PrintFormatFileFromDigiDevice.LabelType.ToString();

            foreach (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField field in PrintFormatFileFromDigiDevice.Fields)
            {
               YapNETLabelItem = (Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items.IYapNETLabelItem)_YapDataInterfaceController.DataControler.GenerujObiekt(Synenia.Driver.YapDataInterface.DataObjects.YapNET.YapNETObjectTypes.LabelItem);
               // Device fields carry no alignment, so every item gets Left.
               YapNETLabelItem.Alignment = "Left";
               // Device angle values map to degrees; an unknown value ends the whole read with an
               // exception.
               switch (field.Angle)
               {
                  case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Angle0:
                     YapNETLabelItem.Angle = 0;
                     break;
                  case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Angle90:
                     YapNETLabelItem.Angle = 90;
                     break;
                  case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Angle180:
                     YapNETLabelItem.Angle = 180;
                     break;
                  case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Angle270:
                     YapNETLabelItem.Angle = 270;
                     break;
                  default:
                     throw (new Exception("Nieznany kąt obrotu: " + field.Angle.ToString()));
               }
               YapNETLabelItem.FieldName = field.Fieldname.ToString();
               YapNETLabelItem.Font = field.CharacterSize.ToString();
               YapNETLabelItem.FrameHeight = field.Height;
               YapNETLabelItem.FrameWidth = field.Width;
               YapNETLabelItem.X = field.X;
               YapNETLabelItem.Y = field.Y;
               YapNETLabelItem.Status = field.Status.ToString();
               YapNETLabelItem.FrameBorder = field.ThicknessFrame; ;
               YapNETLabelItem.CharSeparator = field.CharSeparator;
               YapNETLabelItem.WordWrap = field.WordWrap;
               YapNETLabelItem.PrintCharSeparatorAtLineEnd = field.PrintCharSeparatorAtLineEnd;
               YapNETLabelItem.IgnoreLinefeed = field.IgnoreLinefeed;
               YapNETLabelItem.ImageNumber = field.ImageNumber.ToString();
               YapNETLabelItem.NumberOfDigits = field.NumberDigits.ToString();
               Synenia.Driver.YapDataInterface.DataObjects.IYapDataTextAndFontLabel yapDataTextAndFontLabel = null;

               bool AddLabelItem = true;
               // Field names starting with Text mark text fields. A name shorter than four
               // characters makes Substring throw.
               if (field.Fieldname.ToString().Substring(0, 4) == "Text")
               {

                  int TextNumber = field.TextNumber;

                  // A zero text number falls back to the digits after Text in the field name, so
                  // Text12 gives 12; a non-numeric suffix makes Convert throw.
                  if (TextNumber == 0)
                  {
                     TextNumber = Convert.ToInt32(field.Fieldname.ToString().Substring(4, field.Fieldname.ToString().Length - 4));
                  }

                  // The lookup uses the int number as a boxed key; a number that is not in the
                  // table leaves the item without texts.
                  if (DataTextListHashtable.ContainsKey(TextNumber))
                  {
                     yapDataTextAndFontLabel = (Synenia.Driver.YapDataInterface.DataObjects.IYapDataTextAndFontLabel)DataTextListHashtable[TextNumber];
                  }

                  if (yapDataTextAndFontLabel != null && yapDataTextAndFontLabel.TextList.Count > 0)
                  {
                     foreach (Synenia.Driver.YapDataInterface.DataObjects.IYapDataTextAndFont DataTextAndFont in yapDataTextAndFontLabel.TextList)
                     {
                        YapNETLabelItem.TextList.Add(DataTextAndFont);
                     }
                  }
                  // A text field left with no texts is not added to the label, so the label keeps
                  // only text fields that have something to print. Other fields are always added.
                  if (YapNETLabelItem.TextList.Count == 0)
                  {
                     AddLabelItem = false;
                  }
               }

               // Barcode settings are carried over by enum name, so the device and interface enums
               // need matching member names or Enum.Parse throws.
               YapNETLabelItem.BarcodeSegmentType = (Synenia.Driver.YapDataInterface.Enums.YapBarcodeSegmentTypes)Enum.Parse(typeof(Synenia.Driver.YapDataInterface.Enums.YapBarcodeSegmentTypes), field.BarcodeSegments.ToString());
               YapNETLabelItem.BarcodeSizesType = (Synenia.Driver.YapDataInterface.Enums.YapBarcodeSizesTypes)Enum.Parse(typeof(Synenia.Driver.YapDataInterface.Enums.YapBarcodeSizesTypes), field.BarcodeSize.ToString());
               YapNETLabelItem.CharMargin = field.CharMargin;
               YapNETLabelItem.LineMargin = field.LineMargin;
               YapNETLabelItem.FontPriority = field.FontPriority.ToString();
               YapNETLabelItem.Linerless = field.Linerless;

               if (AddLabelItem)
               {
                  YapNETLabel.ItemsList.Add(YapNETLabelItem);
               }
            }

            // The same list is assigned on every pass, so after the loop DataOut holds all labels;
            // only IYapNET_File outputs receive it.
            if (DataOut is Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)
            {
               ((Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)(DataOut)).LabelList = LabelList;
            }

         }
      }

      #endregion

      #region Zapisuje wybrany typ

      /// <summary>
      /// Turns each label into a device print-format file with its fields and text files and
      /// appends it to DataListOut. The first exception stops the whole run: labels already
      /// converted stay in the output, the rest are skipped, and the message goes to the error list
      /// with the label number.
      /// </summary>
      private void WriteFromUNI(List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DataListOut, List<Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNETLabel> DataListIn)
      {
         Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNETLabel YapNETLabel = null;
         // Holds the last text number seen across all items and labels, starting at -1, and is not
         // reset per item. It is used as the file number and as the tag in the wrapped error
         // message.
         int TextFileNumber = -1;

         try
         {

            Synenia.Driver.YapDigiFiles.YapDigiPrintFormatFile PrintFormatFile;
            Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField field;
            foreach (var YapNETLabel_in in DataListIn)
            {

               YapNETLabel = YapNETLabel_in;

               PrintFormatFile = new Synenia.Driver.YapDigiFiles.YapDigiPrintFormatFile();

               // LabelNumber must be a name or a number of the label type enum, as ReadForUNI
               // produces.
               PrintFormatFile.LabelType = (Synenia.Driver.YapDigiFiles.Enums.YapLabelTypes)Enum.Parse(typeof(Synenia.Driver.YapDigiFiles.Enums.YapLabelTypes), YapNETLabel_in.LabelNumber); ;
               // Dots become commas and the value is parsed with the Polish culture, so both 50.5
               // and 50,5 give 50.5.
               PrintFormatFile.PrintFormatWidth = Convert.ToDouble(YapNETLabel_in.Width.Replace(".", ","), _Kultura);
               PrintFormatFile.PrintFormatHeight = Convert.ToDouble(YapNETLabel_in.Height.Replace(".", ","), _Kultura);
               PrintFormatFile.GAP = Convert.ToDouble(YapNETLabel_in.GAP.Replace(".", ","), _Kultura);

               PrintFormatFile.Name = YapNETLabel_in.Name;

               // BackFeed and PrePrint go through the same parse; an empty string throws
               // FormatException, which ends up in the error list.
               PrintFormatFile.BackFeed = Convert.ToDouble(YapNETLabel_in.BackFeed.Replace(".", ","), _Kultura);
               PrintFormatFile.UseBackFeed = YapNETLabel_in.UseBackFeed;
               PrintFormatFile.PrePrint = Convert.ToDouble(YapNETLabel_in.PrePrint.Replace(".", ","), _Kultura);

               foreach (var YapNETLabelItem in YapNETLabel_in.ItemsList)
               {
                  try
                  {
                     field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField();
                     // The field joins the file before it is filled; if a later step throws, the
                     // file is never added to DataListOut.
                     PrintFormatFile.Fields.Add(field);

                     // Only 0, 90, 180 and 270 degrees are accepted; any other angle throws and
                     // ends the run.
                     switch (YapNETLabelItem.Angle)
                     {
                        case 0:
                           field.Angle = Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Angle0;
                           break;
                        case 90:
                           field.Angle = Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Angle90;
                           break;
                        case 180:
                           field.Angle = Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Angle180;
                           break;
                        case 270:
                           field.Angle = Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapAngleTypes.Angle270;
                           break;
                        default:
                           throw (new Exception("Nieznany kąt obrotu: " + YapNETLabelItem.Angle.ToString()));
                     }

                     // Font, field name and status are parsed by enum name, reversing the ToString
                     // calls in ReadForUNI.
                     field.CharacterSize = (Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes)(Enum.Parse(typeof(Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes), YapNETLabelItem.Font));
                     field.Fieldname = (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames)(Enum.Parse(typeof(Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames), YapNETLabelItem.FieldName));
                     // Frame size and position go through text and back with the same dot-to-comma
                     // parse as the label dimensions.
                     field.Height = Convert.ToDouble(YapNETLabelItem.FrameHeight.ToString().Replace(".", ","), _Kultura);
                     field.Width = Convert.ToDouble(YapNETLabelItem.FrameWidth.ToString().Replace(".", ","), _Kultura);
                     field.X = Convert.ToDouble(YapNETLabelItem.X.ToString().Replace(".", ","), _Kultura);
                     field.Y = Convert.ToDouble(YapNETLabelItem.Y.ToString().Replace(".", ","), _Kultura);
                     field.Status = (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapStatusTypes)(Enum.Parse(typeof(Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapStatusTypes), YapNETLabelItem.Status));
                     field.ThicknessFrame = YapNETLabelItem.FrameBorder;
                     field.CharSeparator = YapNETLabelItem.CharSeparator;
                     field.WordWrap = YapNETLabelItem.WordWrap;
                     field.PrintCharSeparatorAtLineEnd = YapNETLabelItem.PrintCharSeparatorAtLineEnd;
                     field.IgnoreLinefeed = YapNETLabelItem.IgnoreLinefeed;
                     // An empty image number is written back as 0 on the input item itself before
                     // conversion. Convert.ToInt16 throws on values outside the short range.
                     if (YapNETLabelItem.ImageNumber == "")
                     {
                        YapNETLabelItem.ImageNumber = "0";
                     }
                     field.ImageNumber = Convert.ToInt16(YapNETLabelItem.ImageNumber);

                     if (YapNETLabelItem.NumberOfDigits == "")
                     {
                        YapNETLabelItem.NumberOfDigits = "0";
                     }
                     field.NumberDigits = Convert.ToInt16(YapNETLabelItem.NumberOfDigits);

                     bool IsTextField = false;
                     // Only Text1 to Text20 count as text fields, and each sets both its number
                     // and the flag; other names keep the previous number and leave the flag
                     // false.
                     switch (field.Fieldname)
                     {
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text1:
                           TextFileNumber = 1;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text2:
                           TextFileNumber = 2;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text3:
                           TextFileNumber = 3;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text4:
                           TextFileNumber = 4;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text5:
                           TextFileNumber = 5;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text6:
                           TextFileNumber = 6;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text7:
                           TextFileNumber = 7;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text8:
                           TextFileNumber = 8;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text9:
                           TextFileNumber = 9;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text10:
                           TextFileNumber = 10;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text11:
                           TextFileNumber = 11;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text12:
                           TextFileNumber = 12;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text13:
                           TextFileNumber = 13;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text14:
                           TextFileNumber = 14;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text15:
                           TextFileNumber = 15;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text16:
                           TextFileNumber = 16;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text17:
                           TextFileNumber = 17;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text18:
                           TextFileNumber = 18;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text19:
                           TextFileNumber = 19;
                           IsTextField = true;
                           break;
                        case Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldNames.Text20:
                           TextFileNumber = 20;
                           IsTextField = true;
                           break;
                     }

                     if (IsTextField)
                     {
                        field.TextNumber = TextFileNumber;
                     }

                     if (IsTextField)
                     {
                        // A device text file is built for each text field, but it is attached to
                        // the field only when the item has texts.
                        Synenia.Driver.YapDigiFiles.YapDigiTextFile TextFile = new Synenia.Driver.YapDigiFiles.YapDigiTextFile();
                        TextFile.TextNumber = TextFileNumber;

                        if (YapNETLabelItem.TextList.Count > 0)
                        {
                           foreach (var DataTextAndFont in YapNETLabelItem.TextList)
                           {
                              // Each text keeps its own font, parsed by name into the device font
                              // size enum.
                              TextFile.TextNames.Add(new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiDeviceString(DataTextAndFont.Text, (Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes)Enum.Parse(typeof(Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes), DataTextAndFont.Font)));
                           }
                           field.TextFile = TextFile;
                        }
                     }

                     field.BarcodeSegments = (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapBarcodeSegmentTypes)(Enum.Parse(typeof(Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapBarcodeSegmentTypes), YapNETLabelItem.BarcodeSegmentType.ToString()));
                     field.BarcodeSize = (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapBarcodeSizes)(Enum.Parse(typeof(Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapBarcodeSizes), YapNETLabelItem.BarcodeSizesType.ToString()));
                     field.CharMargin = YapNETLabelItem.CharMargin;
                     field.LineMargin = YapNETLabelItem.LineMargin;
                     field.FontPriority = (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldFontPriority)(Enum.Parse(typeof(Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapFieldFontPriority), YapNETLabelItem.FontPriority));
                     field.Linerless = YapNETLabelItem.Linerless;
                  }
                  catch (Exception e)
                  {
                     // The wrapped message carries the last text number seen, or -1 before any
                     // text field, so it is not always the number of the failing item.
                     throw new Exception("Blad (" + TextFileNumber.ToString() + "): " + e.Message, e);
                  }
               }
               // Reached only after all fields of the label converted without error.
               DataListOut.Add(PrintFormatFile);
            }
         }

         catch (Exception ex)
         {
            // Catching here lets Write reach its closing log entries; the message names the label
            // that was being converted when the failure happened.
            _ErrorList.Add("Błąd generowania listy etykiet (UNI): " + ex.Message + " Etykieta: " + YapNETLabel.LabelNumber);
         } 

         
      }

      void WriteFromYapNET(List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DataListOut, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
      {
         // DataIn must be an IYapNET_File; a wrong type throws here, outside the catch in
         // WriteFromUNI, and leaves Write.
         WriteFromUNI(DataListOut, ((Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)(DataIn)).LabelList);
      }

      void WriteFromLanvovo(List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DataListOut, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
      {
         // UNI and Brarito inputs must be IYapLanvovo_File objects, and the cast fails the same
         // way otherwise.
         WriteFromUNI(DataListOut, ((Synenia.Driver.YapDataInterface.DataObjects.Brarito.IYapLanvovo_File)DataIn).LabelList);
      }

      void WriteFromYapSmEth(List<Synenia.Driver.YapDigiFiles.YapDigiAbstractFile> DataListOut, Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DataIn)
      {
         // Writing labels for YapSmEth is not supported; the exception leaves Write before its
         // closing log entries.
         throw new Exception("Zapis etykiet nie jest obłsugiwany.");
      }

      #endregion
   }
}
