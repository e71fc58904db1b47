using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDigiFiles;


namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapDateTime
{
   internal partial class YapDateTimeController
   {
      /// <summary>
      /// Builds a fresh parameter object instead of reading one from DataIn, so only the date-time
      /// flag is set and every other option keeps the value the constructor gives it.
      /// </summary>
      private void WriteFromSmEth( List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn )
      {
         // Plik Sm_Eth nie ma parametrów konfiguracji: datę i czas zleca sam typ danych pliku.
         IYapNETConfigParams aConfigParams = new YapNETConfigParams();
         aConfigParams.DateTime = true;
         this.WriteFromUNI( DataListOut, aConfigParams, DataIn.Type );
      }
   }
}
