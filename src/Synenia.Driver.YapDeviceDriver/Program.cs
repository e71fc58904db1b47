using System;
using System.Configuration;
using System.Windows.Forms;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver
{
    static class Program
    {
        /// <summary>
        /// Start sterownika: typ pliku danych i okno z ustawień, parametry z linii poleceń i ustawień.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Enum.Parse is case-sensitive and throws when TypPlikuDanych is missing or names no
            // known type, so the driver stops before anything runs.
            YapDataFileTypes Typ = (YapDataFileTypes)Enum.Parse(typeof(YapDataFileTypes), ConfigurationManager.AppSettings["TypPlikuDanych"]);
            // A missing Okno setting converts to false.
            bool Okno = Convert.ToBoolean(ConfigurationManager.AppSettings["Okno"]);

            YapDeviceDriverController Sterownik = new YapDeviceDriverController(new YapArgs(args));
            Sterownik.Execute(Typ, Okno);

            // For every other type, Main returns right after Execute and the process ends.
            if (Typ == YapDataFileTypes.YapDScale3600LORBEVIKCSV || Typ == YapDataFileTypes.YapDScale3600LORBEVIK2CSV || Typ == YapDataFileTypes.YapDScale3600INSCSV)
            {
                // usługa C4: katalog wejściowy przetwarza zegar sterownika, proces działa do zatrzymania
                Application.Run();
            }
        }
    }
}
