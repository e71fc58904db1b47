/*
 * Produces the device system date and time entry from configuration parameters. Write selects a
 * routine by the data file type. YapNet, Alveno and DigiScales all pass the input's ConfigParams
 * and Type to one shared routine, and yapSmEth goes to its own writer. The shared routine adds one
 * YapDigiSystemFile, stamped with the current local time, only when the DateTime flag is set and
 * the input type is ConfigurationParamsDatetime. Its failures go to the caller's error list, while
 * an unknown file type throws from Write.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.YapLog;


namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapDateTime
{
   internal partial class YapDateTimeController : IYapDateTimeController
   {
      private YapDataFileTypes     _DataFileType;
      private YapLogController     _LogController;
      private List<String>         _ErrorList;
      
      private String _FileName = String.Empty;


      public YapDateTimeController( YapLogController LogController, String FileName, YapDataFileTypes DataFileType, List<String> ErrorList )
      {
         _LogController = LogController;
         _FileName      = FileName;
         _DataFileType  = DataFileType;
         _ErrorList     = ErrorList;
      }


      /// <summary>
      /// An unknown type throws before both completion log entries are written. The reported count
      /// includes entries already in DataOut.
      /// </summary>
      public void Write( List<YapDigiAbstractFile> DataOut, IYapDataObjectFile DataIn)
      {
         _LogController.LogAplikacjaDodaj( EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Generowanie daty i czasu." );

         switch( _DataFileType )
         {
            case YapDataFileTypes.YapNet:
               WriteFromYapNET(DataOut, DataIn);
               break;
            case YapDataFileTypes.yapSmEth:
               WriteFromSmEth(DataOut, DataIn);
               break;
            case YapDataFileTypes.YapDigiScales:
               WriteFromDigiScales(DataOut, DataIn);
               break;
            case YapDataFileTypes.Alveno:
               WriteFromInScales(DataOut, DataIn);
               break;
            default:
               throw new Exception("Nieznany typ danych: " + _DataFileType.ToString());
         }

         _LogController.LogAplikacjaDodaj( EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataOut.Count.ToString() + " nazw." );
         _LogController.LogAplikacjaDodaj( EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Lista wygenerowana." );
      }

      /// <summary>
      /// Alveno and DigiScales inputs must be IYapLanvovo_File; this cast runs outside the try
      /// block, so a wrong type throws from Write.
      /// </summary>
      private void WriteFromInScales( List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn )
      {
         this.WriteFromUNI( DataListOut, ((IYapLanvovo_File)DataIn).ConfigParams, DataIn.Type );
      }

      private void WriteFromDigiScales( List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn )
      {
         this.WriteFromUNI( DataListOut, ((IYapLanvovo_File)DataIn).ConfigParams, DataIn.Type );
      }

      private void WriteFromYapNET( List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn )
      {
         this.WriteFromUNI( DataListOut, ((IYapNET_File)DataIn).ConfigParams, DataIn.Type );
      } 

      /// <summary>
      /// When the DateTime flag is false, nothing is added and no error is recorded. When the flag
      /// is true and the type is ConfigurationParamsDatetime, exactly one entry is added.
      /// </summary>
      private void WriteFromUNI( List<YapDigiAbstractFile> DataListOut, IYapNETConfigParams ConfigParams, YapDataTypes DataType )
      {
         String aActualObejctName = String.Empty;

         try
         {
            // A null ConfigParams throws NullReferenceException here, inside the try, so it ends
            // up in the error list.
            if( ConfigParams.DateTime )
            {
               if( DataType == YapDataTypes.ConfigurationParamsDatetime )
               {
                  YapDigiSystemFile aYapSystemFile = new YapDigiSystemFile();

                  aYapSystemFile.SystemDateTime = DateTime.Now;

                  DataListOut.Add( aYapSystemFile );
               }
               else
               {
                  // The flag is set, but the data type is wrong. This throw is caught just below
                  // and becomes an error list entry.
                  throw new Exception("Nieznany typ danych dla generowania nazwy sklepu: " + DataType.ToString());
               }
            }
         }
         catch( Exception aException )
         {
            // aActualObejctName is never assigned, so the message reads, for example, "Błąd
            // generowania daty i czasu: (YapNet):(): <message>".
            _ErrorList.Add( "Błąd generowania daty i czasu: (" + _DataFileType.ToString() + "):(" + aActualObejctName + "): " + aException.Message );
         }
      }
   }
}
