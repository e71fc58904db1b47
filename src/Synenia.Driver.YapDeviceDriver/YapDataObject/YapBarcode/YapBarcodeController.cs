/*
 * Converts barcode definitions between device barcode files (YapDigiBarcodeFormatFile with its
 * fields) and YapNET barcode objects, choosing the direction by the data file type given to the
 * constructor. Read takes the barcode list from a Hashtable keyed by data type, builds YapNET
 * barcodes through a data interface controller, and sets them on the output when it is an
 * IYapNET_File. Write goes the other way: it parses the stored enum names back into device enums
 * and, for Code128 barcodes, builds an AI code file for each field. The SmEth, Alveno and
 * DigiScales types throw in both directions. Progress goes to the shared log controller, and
 * conversion errors during Write are added to the caller's error list instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapBarcode;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapText;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapBarcode
{
   internal class YapBarcodeController : IYapBarcodeController
   {
      const String _LogUserInfoRead       = "Lista barcode odczytana.";
      const String _LogUserInfoWriteStart = "Generowanie barcode.";
      const String _LogUserInfoWriteEnd   = "Lista barcode wygenerowana.";

      private YapDataFileTypes     _DataFileType;
      private List<String>         _ErrorList;
      private YapLogController     _LogController;
      private YapArgs              _YapArgs;
      private IYapDataInterfaceController _YapDataInterfaceController;

      private YapTextController _YapTextController;

      private String _FileName = String.Empty;
        


      /// <summary>
      /// The error list is kept by reference, so errors added by WriteFromUNI show up in the list
      /// the caller passed in.
      /// </summary>
      public YapBarcodeController( YapLogController LogController, String FileName, YapDataFileTypes DataFileType, List<String> ErrorList, YapArgs YapArgs )
      {
         _LogController = LogController;
         _FileName      = FileName;
         _DataFileType  = DataFileType;
         _ErrorList     = ErrorList;
         _YapArgs       = YapArgs;

         _YapTextController = new YapTextController( _LogController, _FileName, _DataFileType, _ErrorList, _YapArgs );
      }

      private void YapDataInterfaceControllerInitialize()
      {
         if( _YapDataInterfaceController == null )
         {
            _YapDataInterfaceController = new YapDataInterfaceController( _YapArgs );
         }
      }
        
      /// <summary>
      /// Selects the reader by _DataFileType; every type except YapNet ends in an exception.
      /// </summary>
      public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
      {
         switch( _DataFileType )
         {
            case YapDataFileTypes.YapNet:
               ReadToYapNet( DataListIn, DataOut );
               break;
            case YapDataFileTypes.yapSmEth:
               ReadToSmEth( DataListIn, DataOut );
               break;
            case YapDataFileTypes.Alveno:
            case YapDataFileTypes.YapDigiScales:
               ReadToBrarito( DataListIn, DataOut );
               break;
            default:
               throw new Exception( "Nieznany typ obiektu: " + _DataFileType.ToString() + "." );
         }

         // This line runs only when the selected reader returns, so a failed read leaves no "read"
         // entry in the log.
         _LogController.LogAplikacjaDodaj( EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", _LogUserInfoRead );
      }

      /// <summary>
      /// Appends device files to DataListOut; a type with no matching case adds nothing but still
      /// writes both completion log entries.
      /// </summary>
      public void Write( List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
      {
         _LogController.LogAplikacjaDodaj( EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart );

         switch( _DataFileType )
         {
            case YapDataFileTypes.YapNet:
               WriteFromYapNET( DataListOut, DataIn );
               break;
            case YapDataFileTypes.yapSmEth:
               WriteFromYapSmEth( DataListOut, DataIn );
               break;
            case YapDataFileTypes.Alveno:
            case YapDataFileTypes.YapDigiScales:
               WriteFromLanvovo( DataListOut, DataIn );
               break;
         }

         // The count is the whole of DataListOut, so entries already in the list before the call
         // are counted too.
         _LogController.LogAplikacjaDodaj( EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji." );
         _LogController.LogAplikacjaDodaj( EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd );
      }

      private void ReadToBrarito( Hashtable DataListIn, IYapDataObjectFile DataOut )
      {
         throw new Exception( "Odczyt barcode nie jest obługiwany.");
      }

      private void ReadToSmEth( Hashtable DataListIn, IYapDataObjectFile DataOut )
      {
         throw new Exception( "Odczyt barcode nie jest obługiwany." );
      }

      /// <summary>
      /// Builds one IYapNET barcode per device barcode file, with one item per barcode field, and
      /// keeps the field order.
      /// </summary>
      private void ReadToYapNet( Hashtable DataListIn, IYapDataObjectFile DataOut )
      {
         List<IYapNETBarcode>             aNETList    = new List<IYapNETBarcode>();
         List<YapDigiAbstractFile>        aBarcodeFileList = new List<YapDigiAbstractFile>();
         YapDigiBarcodeFormatFile         aYapBarcode = null;
         // Used only as a factory: GenerujObiekt creates the empty YapNET barcode and barcode item
         // objects that are filled in below.
         IYapDataInterfaceController      aYapDataInterfaceController = new YapDataInterfaceController( _YapArgs );
         IYapNETBarcode                   aYapNETBarcode;
         IYapNETBarcodeItem               aYapNETBarcodeLine;

         // Without the BarCodeList key the list stays empty, and an IYapNET_File output still
         // receives an empty barcode list.
         if( DataListIn.ContainsKey( YapDataTypes.BarCodeList ) )
         {
            aBarcodeFileList = (List<YapDigiAbstractFile>)DataListIn[YapDataTypes.BarCodeList]; 
         }

         foreach( YapDigiAbstractFile aItem in aBarcodeFileList )
         {
            // Each entry must be a YapDigiBarcodeFormatFile; any other entry throws
            // InvalidCastException, which nothing here catches, so Read fails.
            aYapBarcode = (YapDigiBarcodeFormatFile)aItem;

            aYapNETBarcode          = (IYapNETBarcode)aYapDataInterfaceController.DataControler.GenerujObiekt( YapNETObjectTypes.YapNetObjBarcode );
            aYapNETBarcode.Number   = aYapBarcode.BarcodeNumber;
            aYapNETBarcode.Name     = aYapBarcode.BarcodeName.Text;
            // The enum is stored by its name (for example Code128 becomes "Code128"), and
            // WriteFromUNI parses that name back with Enum.Parse.
            aYapNETBarcode.Type     = aYapBarcode.BarcodeType.ToString();

            foreach( YapDigiBarcodeField aBarcodeField in aYapBarcode.BarcodeFields )
            {
               aYapNETBarcodeLine                   = (IYapNETBarcodeItem)aYapDataInterfaceController.DataControler.GenerujObiekt( YapNETObjectTypes.YapNetObjBarcodeItem );
               aYapNETBarcodeLine.AiCodeLinkedNumber= aBarcodeField.AICodeLinkedNumber;
               aYapNETBarcodeLine.StatusField       = aBarcodeField.StatusField.ToString();

               aYapNETBarcode.ItemList.Add( aYapNETBarcodeLine );
            }

            aNETList.Add( aYapNETBarcode );
         }

         // An output that is not an IYapNET_File gets nothing, and the built list is discarded
         // without an error.
         if( DataOut is IYapNET_File )
         {
            ((IYapNET_File)DataOut).BarCodeList = aNETList;
         }
      }

      /// <summary>
      /// One try block surrounds the whole loop. The first failure stops all remaining barcodes,
      /// while the barcodes already added stay in DataListOut. The barcode that was being built is
      /// lost, because it is added only after all its fields are converted.
      /// </summary>
      private void WriteFromUNI( List<YapDigiAbstractFile> DataListOut, List<IYapNETBarcode> DataListIn )
      {
         String aActualObejctName = String.Empty;
         IYapNETBarcode aLoopBarcodeItem = null;
         YapDigiBarcodeField aYapBarcodeField = null;
         YapDigiBarcodeFormatFile aYapBarcodeFormatFile = null;

         try
         {
            foreach( IYapNETBarcode aBarcode in DataListIn )
            {
               // Remembered so that the catch block can name the barcode that failed.
               aLoopBarcodeItem = aBarcode;

               aYapBarcodeFormatFile               = new YapDigiBarcodeFormatFile();
               aYapBarcodeFormatFile.BarcodeName   = new YapDigiDeviceString( aBarcode.Name, YapFontSizeTypes.Dwuwymiarowa );
               aYapBarcodeFormatFile.BarcodeNumber = aBarcode.Number;
               // Enum.Parse throws when the string names no member of YapBarcodeTypes (and throws
               // on null). The catch below turns that into an error list entry.
               aYapBarcodeFormatFile.BarcodeType   = (YapBarcodeTypes)Enum.Parse( typeof( YapBarcodeTypes ), aBarcode.Type );

               foreach( IYapNETBarcodeItem aBarcodeItem in aBarcode.ItemList )
               {
                  aYapBarcodeField                        = new YapDigiBarcodeField();
                  aYapBarcodeField.AICodeLinkedNumber     = aBarcodeItem.AiCodeLinkedNumber;
                  aYapBarcodeField.StatusField            = (YapBarcodeFieldStatusTypes)Enum.Parse( typeof( YapBarcodeFieldStatusTypes ), aBarcodeItem.StatusField );
                  // The field is added before any AI code data is attached. Fields of non-Code128
                  // barcodes, and Code128 fields without Code128Field data, therefore stay in the
                  // list with no AiCodeFile.
                  aYapBarcodeFormatFile.BarcodeFields.Add( aYapBarcodeField );

                  // A new AI code file is created for every field, but it is attached only in the
                  // Code128 branch when the data is present.
                  YapDigiAICodeFile   aYapAiCodeFile  = new YapDigiAICodeFile();
                  YapDigiAICodeField  aYapAiCodeProp  = null;

                  if( aYapBarcodeFormatFile.BarcodeType == YapBarcodeTypes.Code128 )
                  {
                     // Missing Code128 data gives only a warning in the log, and conversion goes
                     // on with the next field.
                     if( aBarcodeItem.Code128Field == null )
                     {
                        _LogController.LogAplikacjaDodaj( EventLogEntryType.Warning, DateTime.Now, "", "", "", "Brak wymaganych danych dla kodu Code128 - AICode. Kod: " + aBarcode.Number.ToString() );
                     }
                     else
                     {
                        // The AI code file takes the barcode's own name and number, so every field
                        // of one barcode gets an AI code file with the same name and number.
                        aYapAiCodeFile.AICodeName = new YapDigiDeviceString( aBarcode.Name, YapFontSizeTypes.Dwuwymiarowa );
                        aYapAiCodeFile.AICodeNumber = aBarcode.Number;

                        // FieldDefault becomes the file's main AICode entry. Each entry of
                        // ItemList then becomes one AICodeFields entry, in the same order.
                        aYapAiCodeProp              = new YapDigiAICodeField();
                        aYapAiCodeProp.DataDigits   = aBarcodeItem.Code128Field.FieldDefault.DataDigits;
                        aYapAiCodeProp.DataSource   = (YapAICodeDataSourceTypes)Enum.Parse( typeof( YapAICodeDataSourceTypes ), aBarcodeItem.Code128Field.FieldDefault.DataSource );
                        aYapAiCodeProp.DataType     = (YapAICodeDataTypes)Enum.Parse( typeof( YapAICodeDataTypes ), aBarcodeItem.Code128Field.FieldDefault.DataType );
                        aYapAiCodeProp.DataFlag     = aBarcodeItem.Code128Field.FieldDefault.DataFlag;
                        aYapAiCodeProp.DataPreset   = aBarcodeItem.Code128Field.FieldDefault.DataPreset;
                        aYapAiCodeProp.DataSize     = (YapAICodeDataSizeTypes)Enum.Parse( typeof( YapAICodeDataSizeTypes ), aBarcodeItem.Code128Field.FieldDefault.DataSize );

                        aYapAiCodeFile.AICode = aYapAiCodeProp;


                        foreach( IYapNETAiCodeItem aAiDataField in aBarcodeItem.Code128Field.ItemList )
                        {
                           aYapAiCodeProp              = new YapDigiAICodeField();
                           aYapAiCodeProp.DataDigits   = aAiDataField.DataDigits;
                           aYapAiCodeProp.DataSource   = (YapAICodeDataSourceTypes)Enum.Parse( typeof( YapAICodeDataSourceTypes ), aAiDataField.DataSource );
                           aYapAiCodeProp.DataType     = (YapAICodeDataTypes)Enum.Parse( typeof( YapAICodeDataTypes ), aAiDataField.DataType );
                           aYapAiCodeProp.DataFlag     = aAiDataField.DataFlag;
                           aYapAiCodeProp.DataPreset   = aAiDataField.DataPreset;
                           aYapAiCodeProp.DataSize     = (YapAICodeDataSizeTypes)Enum.Parse( typeof( YapAICodeDataSizeTypes ), aAiDataField.DataSize );
                           aYapAiCodeFile.AICodeFields.Add( aYapAiCodeProp );
                        }
                        
                        aYapBarcodeField.AiCodeFile = aYapAiCodeFile;
                     }
                  }
               }

               DataListOut.Add( aYapBarcodeFormatFile );
            }
         }
         catch( Exception aException )
         {
            // For example, a barcode with Number 7 and an unknown Type adds the entry "Błąd
            // generowania listy AiCode: <message> Barcode: 7".
            _ErrorList.Add( "Błąd generowania listy AiCode: " + aException.Message + " Barcode: " + ( aLoopBarcodeItem != null ? aLoopBarcodeItem.Number.ToString() : String.Empty ) );
         }
      }

      private void WriteFromYapNET( List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn )
      {
         // The cast to IYapNET_File is outside WriteFromUNI's try block, so a different input type
         // throws out of Write.
         WriteFromUNI( DataListOut, ((IYapNET_File)(DataIn)).BarCodeList );
      }

      private void WriteFromLanvovo( List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn )
      {
         throw new Exception( "Zapis barcode nie jest obługiwany." );
      }

      private void WriteFromYapSmEth( List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn )
      {
         throw new Exception( "Odczyt barcode nie jest obługiwany." );
      }
   }
}
