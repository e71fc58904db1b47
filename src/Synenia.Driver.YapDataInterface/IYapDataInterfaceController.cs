using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface
{
    /// <summary>
    /// Pliki danych sterownika: import, parametry odczytu, odpowiedzi odczytu, log statusu i stan wag.
    /// </summary>
    public interface IYapDataInterfaceController
    {
        /// <summary>Format pliku danych.</summary>
        YapDataFileTypes DaneTyp { get; set; }

        /// <summary>Plik danych; dla Sm_Eth i PelroRo pusty, wtedy Import bierze ARGS[0] i zwraca go tutaj.</summary>
        string DanePlik { get; set; }

        /// <summary>Obiekt pliku danych po Import albo ParametryOdczytaj.</summary>
        IYapDataObjectFile Dane { get; }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        IYapDataControler DataControler { get; }

        object GenerujObiekt(YapDataInterfaceObjectTypes Typ);

        /// <summary>
        /// Reads DanePlik according to DaneTyp and replaces Dane; throws for an unknown DaneTyp or
        /// a file that cannot be read.
        /// </summary>
        void Import();

        /// <summary>Czyta plik polecenia odczytu: zwraca typ danych, parametry (tekstem) i urządzenia.</summary>
        YapDataTypes ParametryOdczytaj(out List<string> Parametry, out List<object> Urzadzenia);

        /// <summary>Zapisuje odpowiedź odczytu jednej wagi (Dane.DeviceList: ta waga).</summary>
        void Eksport(IYapDataObjectFile Dane);

        /// <summary>
        /// Writes the whole list to one STATUS_ file in the output folder, in the syntax of
        /// DaneTyp.
        /// </summary>
        void LogStatusGeneruj(List<IYapLogStatus> Statusy);

        /// <summary>Sprawdza, które wagi odpowiadają, i zapamiętuje ich stan OnLine.</summary>
        void DeviceOnLineCheck();
    }
}
