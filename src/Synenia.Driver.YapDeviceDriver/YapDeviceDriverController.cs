/*
 * Drives one run of a device driver that pushes data files to networked devices or reads data back
 * from them, logging to a file log, an event log and an optional Windows Forms window. Execute
 * picks the event log source and command from the file type and arguments, then either runs one
 * Read or Write at once or, for the three scale types, starts a timer. On each tick
 * ControlerServiceAction calls ServiceActionExecute, which picks finished files from the input
 * directory, renames them to .LAST and sends each to Read or Write. Write imports the file and
 * calls YapDriverWykonajZapis per data type. YapDriverWykonajZapis converts the data per device
 * and starts one background thread per device through KomunikacjaDoUrzadzenia, then waits on
 * resetEvents. The steps share _DataInFileName, _DataObject, _YapDriverDeviceList, resetEvents,
 * _ErrorList and the thread counter, so a call has to finish before the next file is processed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDeviceDriver.GUI;
using Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarLabel;
using Synenia.Driver.YapDeviceDriver.YapDataObject;
using Synenia.Driver.YapDeviceDriver.YapDataObject.YapDevice;
using Synenia.License;
using Synenia.License.Licencja;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.YapTools.DziennikZdarzen;
using Synenia.YapTools.NET;

namespace Synenia.Driver.YapDeviceDriver
{
    public partial class YapDeviceDriverController
    {

        //---------------------------------------------------------------------------------------
        bool _FileListAlphabeticallyReadStatus = false;   // alfabetycznie lub czasowo odczyt plików
        //---------------------------------------------------------------------------------------

        string _HasloWeryfikacjaDLL = "Synenia" + System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString() + "zxcvbnm";

        /// <summary>
        /// Created only for the three scale file types in Execute. It starts at 5 ms so the first
        /// pass runs almost at once, and ControlerServiceAction then switches it to
        /// AktualizacjaInterwal seconds after that first pass.
        /// </summary>
        private System.Timers.Timer _UpdateTimer;
        /// <summary>
        /// The data object taken from _YapDataInterfaceController.Dane by Read or Write.
        /// YapDriverWykonajZapis reads and changes its Type and Polecenie, and its recursive calls
        /// depend on those changes being visible.
        /// </summary>
        private IYapDataObjectFile _DataObject;
        /// <summary>
        /// Set once per Execute call from its argument. It chooses the event log source and the
        /// window title, decides which input files are picked up, and selects the scale-specific
        /// branches in YapDriverWykonajZapis.
        /// </summary>
        private YapDataFileTypes _DataFileType;
        /// <summary>
        /// Taken from the imported data object in Write; when it is Unknown, no device update runs,
        /// but the status logs are still generated.
        /// </summary>
        private YapDataTypes _DataType;

        /// <summary>
        /// Loaded when first needed, either in KomunikacjaDoUrzadzenia or in YapDriverWykonajZapis,
        /// and then kept for the rest of the controller's life, so later license checks reuse the
        /// same data.
        /// </summary>
        private IYapLicencja _YapLicense;
        // Sygnalizacja zdarzenia zakończenie wątków
        ManualResetEvent[] resetEvents;
        /// <summary>
        /// Passed to YapDataObjectController when that controller is created, so the conversion
        /// code can add messages to this same list. ErrorReport reports and empties it, and
        /// YapDriverWykonajZapis also clears it before each device.
        /// </summary>
        private List<string> _ErrorList = new List<string>();
        /// <summary>
        /// Created on demand by DataObjectControllerInitialize with the file name current at that
        /// moment. Read and Write set it back to null at the end, so the next file gets a fresh
        /// controller that carries its own file name.
        /// </summary>
        IYapDataObjectController _YapDataObjectController;
        /// <summary>
        /// Created only when null, with the file name and interface current at that moment. Read
        /// and Write do not reset it, so it keeps the values passed on first creation.
        /// </summary>
        IYapDeviceController _YapDeviceController;
        /// <summary>
        /// Gates every GUI call in this class. Execute sets it per file type, and when it is false
        /// all user messages go only to the logs.
        /// </summary>
        private bool _UserGUIStatus;

        /// <summary>
        /// Created by the first GUIInitialize call. Code that assumes it exists relies on an
        /// earlier GUIInfoUserAdd having run while the GUI was enabled.
        /// </summary>
        private IYapGUIController _GUIController;
        /// <summary>
        /// The form returned by CreateGUI; GUIInitialize shows it again each time it runs.
        /// </summary>
        Form _GUIForm;
        /// <summary>
        /// Path of the command or data file being handled. In service mode it is reassigned for
        /// each file. Write may replace it for the Sm_Eth interface. It is passed to every log
        /// entry and to new controllers.
        /// </summary>
        private string _DataInFileName = string.Empty;
        /// <summary>
        /// Source name for the event log controller, chosen by the file type switch at the start of
        /// Execute.
        /// </summary>
        private string _EventLogname = string.Empty;
        private string _InfoText = "";
        /// <summary>
        /// Raised with Interlocked.Increment after each communication thread is started. Read, and
        /// YapDriverWykonajZapis in queue mode, busy-wait until it is back at zero; volatile makes
        /// each loop pass re-read the current value.
        /// </summary>
        volatile int _KomunikacjaWatekLicznik;
        /// <summary>
        /// Devices for the current operation. It is cleared at the start of Read and of every
        /// YapDriverWykonajZapis call, and its indexes line up with the progress bar list built for
        /// the same call.
        /// </summary>
        List<IYapDeviceTmp> _YapDriverDeviceList = new List<IYapDeviceTmp>();
        List<string> _YapDriverSupportedDeviceTypesList = new List<string>();
        /// <summary>
        /// File log controller, created in the constructor, so every method can log through it even
        /// before Execute runs.
        /// </summary>
        YapLogController _LogController;
        /// <summary>
        /// Created in Execute after the file type is known. VersionInfoAdd and the service and
        /// communication code log through it, so they must not run before Execute.
        /// </summary>
        YapDziennikZdarzenKontroler _LogEventControler;
        /// <summary>
        /// Guards the timer handler against running a second pass while one is still in progress.
        /// </summary>
        bool _ServiceActiveActionStatus = false;


        /// <summary>
        /// Counts service passes. With the threshold of 5 the counter runs 1..6, and the full
        /// online check runs and resets it on every sixth pass.
        /// </summary>
        private int _DeviceOnLineCheckCountCurrent = 0; //licznik do sprawdzenie dostępności komunikacji berz potrzeby wysyłania
        /// <summary>
        /// Threshold for the counter above; raising it lengthens the gap between the periodic
        /// online checks that run even when no files arrive.
        /// </summary>
        private int _DeviceOnLineCheckCount = 5;        //licznik do sprawdzenie dostępności komunikacji berz potrzeby wysyłania

        /// <summary>
        /// Parsed from the first argument for the YapNETCSV type, forced to WRITE for Sm_Eth and
        /// PelroRo, and left unchanged for the scale types. YapDriverWykonajZapis copies it into
        /// _DataObject.Polecenie when that field is Unknown.
        /// </summary>
        private YapDataInterface.Enums.YapDataActionTypes _CommandType;

        /// <summary>
        /// Startup parameters: raw arguments, input directory, update interval, upload wait time,
        /// queue flag and the event log source override.
        /// </summary>
        YapArgs _YapArgs;
        /// <summary>
        /// Created when first needed and reused across files, except that Read always replaces it.
        /// Callers set DaneTyp and DanePlik on it before each use because the instance is shared.
        /// </summary>
        IYapDataInterfaceController _YapDataInterfaceController;

        #region METODY PUBLICZNE

        #region constructors

        /// <summary>
        /// Only sets up logging and records the startup lines; no GUI, timer or device work starts
        /// here, so Execute must be called to do anything.
        /// </summary>
        public YapDeviceDriverController(YapArgs Parameters)
        {
            _YapArgs = Parameters;

            _LogController = new YapLogController();


            // _DataInFileName is still empty at this point, so the startup entries carry no file
            // name.
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Start sterownika");

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", VersionRead());
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Log: " + _LogController.LogPlikSciezkaOdczytaj);

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Start kontrolera LOG");

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Start kontrolera LOG DB");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Kasowonie archiwalnych logów DB");

            // Runs the enum table pass before the constructor logs that the update is finished.
            LogDBUpdateTypes();
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "LogDB Aktualizacja zakończona");

        }

        /// <summary>
        /// Returns true only when _ErrorList is empty. Each error goes to the file log and the user
        /// window. With the GUI on and errors present, it shows the device view and then the info
        /// view, 2 s each. Example: two errors give two log entries and two GUI lines, and the
        /// method returns false.
        /// </summary>
        bool ErrorReport()
        {
            bool Wynik = true;
            if (_ErrorList.Count > 0)
            {
                Wynik = false;
            }
            foreach (string ErrorInfo in _ErrorList)
            {
                _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _DataInFileName, "", "", ErrorInfo);
                GUIInfoUserAdd(ErrorInfo);
            }
            // The two Sleep calls block the calling thread for about 4 s, during which the window
            // does not process messages.
            if (_UserGUIStatus)
            {
                if (_ErrorList.Count > 0)
                {
                    _GUIController.ShowDevices();
                    System.Threading.Thread.Sleep(2000);
                    _GUIController.ShowUserInfo();
                    System.Threading.Thread.Sleep(2000);
                }
            }
            // Emptying the list makes the next device or data type start with no leftover errors.
            _ErrorList.Clear();
            return Wynik;
        }

        /// <summary>
        /// Builds a number-to-name Hashtable for three enums in turn, leaving out each enum's
        /// unknown member, and logs a start/ok pair for each table. The table is cleared between
        /// enums. Hashtable.Add throws ArgumentException on a repeated key, so two enum names
        /// sharing one numeric value would stop the constructor.
        /// </summary>
        private void LogDBUpdateTypes()
        {
            Hashtable LogDBTypes = new Hashtable();
            LogDBTypes.Clear();
            foreach (string EventLogEntryTypeName in Enum.GetNames(typeof(EventLogEntryType)))
            {
                // Enum.GetNames lists every name, including aliases, and each is parsed back to
                // its value so that the integer key can be taken.
                EventLogEntryType LogEntryType = (EventLogEntryType)Enum.Parse(typeof(EventLogEntryType), EventLogEntryTypeName);

                LogDBTypes.Add((int)LogEntryType, LogEntryType.ToString());
            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Tabela: Status start");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Tabela: Status ok");

            LogDBTypes.Clear();
            foreach (string CommandTypeName in Enum.GetNames(typeof(YapDataActionTypes)))
            {
                YapDataActionTypes CommandType = (YapDataActionTypes)Enum.Parse(typeof(YapDataActionTypes), CommandTypeName);
                // The Unknown member is left out of the command table.
                if (CommandType != YapDataActionTypes.Unknown)
                {
                    LogDBTypes.Add((int)CommandType, CommandType.ToString());
                }

            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Tabela: Command start");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Tabela: Command ok");

            LogDBTypes.Clear();
            foreach (string YapDeviceTypeName in Enum.GetNames(typeof(YapDeviceSupportedFileTypes)))
            {
                YapDeviceSupportedFileTypes YapDeviceType = (YapDeviceSupportedFileTypes)Enum.Parse(typeof(YapDeviceSupportedFileTypes), YapDeviceTypeName);
                // The unknown file type member is left out of the file type table.
                if (YapDeviceType != YapDeviceSupportedFileTypes.Nieznany)
                {
                    LogDBTypes.Add((int)YapDeviceType, YapDeviceType.ToString());
                }

            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Tabela: DataFile start");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Tabela: DataFile ok");
        }

        List<IYapLogStatus> ReadLogStatusList()
        {

            List<IYapLogStatus> LogStatusList = new List<IYapLogStatus>();

            return LogStatusList;
        }

        /// <summary>
        /// Returns the prefix plus the FileVersion of the executing assembly's file, or an empty
        /// string when no assembly is returned. The version comes from the file on disk at
        /// Assembly.Location.
        /// </summary>
        string VersionRead()
        {
            Assembly MyAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string Wynik = "";
            if (MyAssembly != null)
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(MyAssembly.Location);
                Wynik += "Wersja: " + fvi.FileVersion;

            }

            return Wynik;
        }
        /// <summary>
        /// Lists every DLL in the executing assembly's folder whose name matches the driver
        /// pattern. It returns one "name: V.&lt;FileVersion&gt;" entry for each, in the order
        /// Directory.GetFiles gives, or an empty list when none match.
        /// </summary>
        IList<string> VersionDLLRead()
        {
            IList<string> Wynik = new List<string>();
            string[] FileNameList = Directory.GetFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Synenia.Driver.*.dll");
            FileVersionInfo fvi = null;
            string VersionInfoTmp = "";
            foreach (string dll in FileNameList)
            {
                fvi = FileVersionInfo.GetVersionInfo(dll);
                VersionInfoTmp = Path.GetFileNameWithoutExtension(dll) + ": V." + fvi.FileVersion;
                Wynik.Add(VersionInfoTmp);
            }

            return Wynik;
        }

        /// <summary>
        /// Weryfikacja podpisu na podstawie klucza publicznego z zasobów
        /// </summary>
        bool WeryfikacjaDLL(String Haslo, String Klucz)
        {
            // Checks an RSA signature: Haslo is the signed text and Klucz the Base64 signature,
            // checked with a public key read from an embedded XML resource.
            string PublicKeyString = string.Empty;
            string ResourceName = "";

            ResourceName = "YapDeviceDriver.Publiczny.xml";

            // GetManifestResourceStream returns null when the resource name does not match, and
            // the StreamReader constructor then throws ArgumentNullException.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName);
            var MyStreamReader = new StreamReader(stream);
            PublicKeyString = MyStreamReader.ReadToEnd();
            MyStreamReader.Close();
            stream.Close();

            System.Security.Cryptography.RSACryptoServiceProvider RSACrypt = new RSACryptoServiceProvider();

            // FromXmlString loads the key parameters from the resource text; a public-only key is
            // enough for VerifyData.
            RSACrypt.FromXmlString(PublicKeyString);

            //Convert Data in String to an Array
            byte[] DataArray = Encoding.ASCII.GetBytes(Haslo);

            //Convert Signed Data Signature to an Array
            byte[] SignDataArr = Convert.FromBase64String(Klucz);

            //Verify The Signature and Returns the Result to SignVerified
            bool SignVerified = RSACrypt.VerifyData(DataArray, "SHA1", SignDataArr);

            // VerifyData hashes the ASCII bytes of Haslo with SHA1 and compares them with the
            // decoded signature. Encoding.ASCII turns any non-ASCII character into '?', and a
            // Klucz that is not valid Base64 makes FromBase64String throw FormatException.
            return SignVerified;
        }

        /// <summary>
        /// Runs in three steps: choose the event log source, then confirm the license step, then
        /// set the command and GUI mode and either execute one command or start the polling timer.
        /// </summary>
        public void Execute(YapDataInterface.Enums.YapDataFileTypes Typ, bool GUIStatus)
        {

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Start sterownika");

            _DataFileType = Typ;
            // This switch sits outside any try, so an unknown type throws straight to the caller
            // before the event log controller exists.
            switch (Typ)
            {
                case YapDataFileTypes.YapNETCSV:
                    _EventLogname = "YapNet";
                    break;
                case YapDataFileTypes.YAPCSV_Sm_Eth:
                    _EventLogname = "SMEth";
                    break;
                case YapDataFileTypes.YapDScalePelroRoCSV:
                    _EventLogname = "PelroRo";
                    break;
                case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                case YapDataFileTypes.YapDScale3600LORBEVIK2CSV:
                case YapDataFileTypes.YapDScale3600INSCSV:
                    // The three scale types use the event log source from the arguments when it is
                    // given, otherwise a fixed default.
                    if (_YapArgs.DziennikZdarzenWindows != null)
                    {
                        _EventLogname = _YapArgs.DziennikZdarzenWindows;
                    }
                    else
                    {
                        _EventLogname = "YapDRV";
                    }
                    break;
                default:
                    throw new Exception("Nieznany typ danych.");
            }
            // From here on _LogEventControler is usable; VersionInfoAdd and the service code need
            // it.
            _LogEventControler = new YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp.Aplikacja, _EventLogname);

            try
            {
                switch (_DataFileType)
                {
                    case YapDataFileTypes.YapNETCSV:
                        break;
                    case YapDataFileTypes.YAPCSV_Sm_Eth:
                        break;
                    case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                        break;
                    case YapDataFileTypes.YapDScale3600LORBEVIK2CSV:
                        break;
                    case YapDataFileTypes.YapDScale3600INSCSV:
                        break;
                    case YapDataFileTypes.YapDScalePelroRoCSV:
                        break;
                    default:
                        break;
                }
                // Reaching this line logs the license as valid; any exception thrown in this block
                // goes to the catch below instead.
                _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Licencja ważna.");


            }
            catch (Exception ex)
            {
                string TmpInformacja = "";
                // The message includes the current Environment.ExitCode and the exception message,
                // and is written to both logs before the process ends.
                TmpInformacja += "Błąd licencji (" + System.Environment.ExitCode.ToString() + "): " + ex.Message;
                if (_YapArgs.ARGS != null && _YapArgs.ARGS.Length > 2)
                {
                    String Parameter = _YapArgs.ARGS[1];
                }

                _LogEventControler.DodajInformacje(TmpInformacja);
                _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", TmpInformacja);
                // Environment.Exit ends the whole process with the current exit code, so the
                // return below it is never reached.
                System.Environment.Exit(System.Environment.ExitCode);
                return;
            }

            try
            {
                switch (Typ)
                {
                    case YapDataFileTypes.YapNETCSV:
                        // YapNETCSV needs at least two arguments: index 0 holds the command and
                        // index 1 the data file. With fewer, the array access throws
                        // IndexOutOfRangeException, which the catch below logs.
                        string[] CommandParameter = _YapArgs.ARGS;
                        string Command = CommandParameter[0];
                        string ParameterDataInFileName = CommandParameter[1];
                        // Only the first character of the command argument goes to Enum.Parse, so
                        // that character must be a member name or a number. Example: an argument
                        // starting with '1' parses to the member whose value is 1. An empty
                        // command throws.
                        _CommandType = (YapDataActionTypes)Enum.Parse(typeof(YapDataActionTypes), Command[0].ToString());
                        _DataInFileName = ParameterDataInFileName;

                        _UserGUIStatus = GUIStatus;


                        break;
                    case YapDataFileTypes.YAPCSV_Sm_Eth:
                        _CommandType = YapDataActionTypes.WRITE;
                        // Sm_Eth turns the GUI on when the second argument equals I=1 ignoring
                        // case, so i=1 also works; otherwise the GUIStatus argument decides.
                        if (_YapArgs.ARGS.Length > 1)
                        {
                            if (_YapArgs.ARGS[1].ToUpper() == "I=1")
                            {
                                _UserGUIStatus = true;
                            }
                        }
                        if (!_UserGUIStatus)
                        {
                            _UserGUIStatus = GUIStatus;
                        }
                        break;
                    case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                    case YapDataFileTypes.YapDScale3600LORBEVIK2CSV:
                    case YapDataFileTypes.YapDScale3600INSCSV:

                        // The scale types take GUI mode from the argument and keep _CommandType as
                        // it is, because the timer path chooses Read or Write from each file's
                        // name.
                        _UserGUIStatus = GUIStatus;


                        break;
                    case YapDataFileTypes.YapDScalePelroRoCSV:
                        // PelroRo does not apply GUIStatus, so _UserGUIStatus keeps its previous
                        // value, which is false on a new controller.
                        _CommandType = YapDataActionTypes.WRITE;


                        break;
                    default:
                        throw new Exception("Nieznany typ danych.");
                }


                // Must run after _LogEventControler is created, because VersionInfoAdd writes to
                // it.
                VersionInfoAdd();

                GUIInfoUserAdd("Uruchomienie aplikacji.");
                // Non-scale types run one command on this thread; the scale types instead start
                // the timer, and Execute continues to its closing lines while passes run on timer
                // threads.
                if ((_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIKCSV) && (_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIK2CSV) && (_DataFileType != YapDataFileTypes.YapDScale3600INSCSV))
                 {
                    _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Polecenie: " + _CommandType.ToString());
                    GUIInfoUserAdd("Polecenie: " + _CommandType.ToString());
                    // Lets the window repaint the new lines before the possibly long Read or Write
                    // begins.
                    Application.DoEvents();
                    switch (_CommandType)
                    {
                        // An Unknown command does nothing and the run ends normally.
                        case YapDataActionTypes.Unknown:
                            break;
                        case YapDataActionTypes.WRITE:
                            Write();
                            break;
                        case YapDataActionTypes.READ:
                            Read();
                            break;
                        default:
                            throw new Exception("Nieznane polecenie: " + _CommandType.ToString());
                    }
                }
                else
                {
                    // System.Timers.Timer raises Elapsed on a thread pool thread. The 5 ms first
                    // interval is the marker ControlerServiceAction uses to switch to the
                    // configured interval after the first pass.
                    _UpdateTimer = new System.Timers.Timer();
                    _UpdateTimer.Interval = 5;
                    _UpdateTimer.Elapsed += new ElapsedEventHandler(ControlerServiceAction);
                    _UpdateTimer.Enabled = true;
                    _LogEventControler.DodajInformacje("Przetwarzanie danych co: " + Convert.ToString(_YapArgs.AktualizacjaInterwal) + " sekund.");


                }
            }
            catch (Exception ex)
            {
                string ErrorInformation = string.Empty;
                ErrorInformation += "Błąd wykonania polecnia: " + ex.ToString();
                _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _DataInFileName, "", "", ErrorInformation);
                GUIInfoUserAdd(ErrorInformation);
                Application.DoEvents();
                System.Threading.Thread.Sleep(2500);
                if (Debugger.IsAttached)
                {
                    System.Console.WriteLine(ErrorInformation);
                }
                return;
            }
            // In service mode this runs right after the timer starts, so the closing message and
            // the automatic window close happen while polling continues in the background.
            GUIInfoUserAdd("Zakończenie działania aplikacji.");
            if (_UserGUIStatus)
            {
                GUICloseAutomatic();
            }
        }

        #endregion constructors

        #endregion METODY PUBLICZNE

        #region STEROWNIK
        /// <summary>
        /// Builds a version line from a fixed vendor prefix, a label per file type and VersionRead.
        /// It sends the line to the file log, the event log and the window status line, then logs
        /// each driver DLL version and a separator. PelroRo and any unlisted type get the default
        /// label.
        /// </summary>
        void VersionInfoAdd()
        {
            string VersionInfo = "";
            VersionInfo += "Synenia Plus Sp. z o.o. - ";
            switch (_DataFileType)
            {
                case YapDataFileTypes.YAPCSV_Sm_Eth:
                    VersionInfo += "Sm_Eth: " + VersionRead();
                    break;
                case YapDataFileTypes.YapNETCSV:
                    VersionInfo += "YapNET: " + VersionRead();
                    break;
                case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                    VersionInfo += "YapNETDriverService (Brarito_DigiScales): " + VersionRead();
                    break;
                case YapDataFileTypes.YapDScale3600LORBEVIK2CSV:
                    VersionInfo += "YapNETDriverService (Brarito_DigiScales2): " + VersionRead();
                    break;
                case YapDataFileTypes.YapDScale3600INSCSV:
                    VersionInfo += "YapNETDriverService (Brarito_InScale): " + VersionRead();
                    break;
                default:
                    VersionInfo += "Aplikacja nieznana - wersja: " + VersionRead();
                    break;
            }

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", VersionInfo);
            _LogEventControler.DodajInformacje(VersionInfo);
            GUIInfoUserApplicationStatusAdd(VersionInfo);

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Odczyt wersji plików: ");
            foreach (string LogDetailsTmp in VersionDLLRead())
            {
                _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", LogDetailsTmp);
            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "-----------------------");
        }

        /// <summary>
        /// Writes only a start/done pair of log lines; Read and Write call it at the start of each
        /// operation.
        /// </summary>
        void DeviceLogsClear()
        {

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Kasowanie starych statusów urządzeń.");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Kasowanie starych statusów urządzeń: OK.");
        }

        /// <summary>
        /// Timer handler. It skips the tick when a pass is already running, turns the timer off for
        /// the pass, and turns it back on in finally so a failed pass still schedules the next one.
        /// </summary>
        private void ControlerServiceAction(Object Source, ElapsedEventArgs e)
        {


            string Informacja = string.Empty;
            // A tick that arrives while the flag is set is dropped, not queued.
            if (!_ServiceActiveActionStatus)
            {
                _ServiceActiveActionStatus = true;
                try
                {
                    // Turning the timer off stops further Elapsed events from starting while
                    // ServiceActionExecute runs, however long a pass takes.
                    _UpdateTimer.Enabled = false;
                    Informacja = "";
                    Informacja += "Start cyklicznego przetwarzania danych.";
                    _LogEventControler.DodajInformacje("Aktualny plik log: " + _LogController.LogPlikSciezkaOdczytaj);
                    _LogEventControler.DodajInformacje(Informacja);
                    _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", Informacja);
                    ServiceActionExecute();
                    Informacja = "";
                    Informacja += "Przetwarzanie cykliczne danych zakończone.";
                    _LogEventControler.DodajInformacje(Informacja);
                    _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", Informacja);
                }
                finally
                {
                    _UpdateTimer.Enabled = true;
                    if (_UpdateTimer.Enabled)
                    {
                        // Interval is still 5 only after the first pass. Example:
                        // AktualizacjaInterwal 30 gives 30 * 1000 = 30000 ms. Convert.ToInt16
                        // throws OverflowException for values above 32767.
                        if (_UpdateTimer.Interval == 5)
                        {
                            _UpdateTimer.Enabled = false;
                            _UpdateTimer.Interval = Convert.ToInt16(_YapArgs.AktualizacjaInterwal) * 1000;
                            _UpdateTimer.Enabled = true;
                        }
                    }
                }
                // Skipped when ServiceActionExecute throws, because the exception leaves the
                // try/finally; that is why ServiceActionExecute clears the flag itself in its
                // catch.
                _ServiceActiveActionStatus = false;
            }
        }

        /// <summary>
        /// One polling pass: an occasional online check, listing the input directory, picking
        /// finished files, renaming them to .LAST and then reading or writing each one in turn.
        /// </summary>
        void ServiceActionExecute()
        {
            string Informacja = string.Empty;
            try
            {
                // Increments the pass counter and runs the full device online check only when the
                // threshold is passed.
                DeviceOnLineCheck();
                string[] FileNameList; 
				
                string InDirectory = _YapArgs.KatalogIn;


                // _FileListAlphabeticallyReadStatus is false by default, so the creation-time
                // branch is the normal path; the other branch takes Directory.GetFiles without
                // sorting.
                if (_FileListAlphabeticallyReadStatus)
                {
                    FileNameList = Directory.GetFiles(InDirectory, "*.*");
                }
                else

                {
                    DirectoryInfo ParentDirInfoTmp = new DirectoryInfo(InDirectory);
                    FileInfo[] FilesTmp = ParentDirInfoTmp.GetFiles();
                    // Sorts newest first, then the loop below fills the array from the end.
                    // Example: files created 10:00, 10:05 and 10:01 end up as 10:00, 10:01, 10:05,
                    // oldest first.
                    Array.Sort(FilesTmp, (f1, f2) => f2.CreationTime.CompareTo(f1.CreationTime));
                    FileNameList = new string[FilesTmp.Length];
                    FileInfo FileItem;
                    for (int i = 0; i < FilesTmp.Length; i++)
                    {
                        FileItem = FilesTmp[FilesTmp.Length - i - 1];
                        FileNameList[i] = FileItem.FullName;
                    }
                }


                List<string> HandshakesFileNameList = new List<string>();
                string FileName = "";
                // Only the three scale types pick any files; for every other type the list stays
                // empty and the pass does no file work.
                if (_DataFileType == YapDataFileTypes.YapDScale3600LORBEVIKCSV || _DataFileType == YapDataFileTypes.YapDScale3600LORBEVIK2CSV || _DataFileType == YapDataFileTypes.YapDScale3600INSCSV)
                {
                    if (FileNameList.Length != 0)
                    {
                        // Walks the list from the end, so in the creation-time branch the selected
                        // files are taken and later processed newest first.
                        for (int FindFileNameIndex = FileNameList.Length - 1; FindFileNameIndex >= 0; FindFileNameIndex--)
                        {
                            FileName = FileNameList[FindFileNameIndex];
                            // Files whose base name starts with REQ, in any case, are taken at
                            // once, with no extension filter and no size check.
                            if (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("REQ") == 0)
                            {
                                HandshakesFileNameList.Add(FileName);
                            }
                            else
                            {
                                // LORBEVIK takes, apart from .LOG files, its fixed text file or
                                // XML files whose base names start with one of six prefixes. &&
                                // binds tighter than ||, so each prefix is paired with the
                                // extension test. The extension test accepts any extension that
                                // begins with .XML.
                                if (_DataFileType == YapDataFileTypes.YapDScale3600LORBEVIKCSV)
                                {
                                    if (Path.GetExtension(FileName).ToUpper() != ".LOG")
                                    {
                                        if (Path.GetFileName(FileName).ToUpper() == "INSCALES.TXT" ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("CLR_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("PL_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("LAB_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("CFG_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("PLU_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("KYB_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0))
                                        {
                                            // Files still being uploaded are skipped: the length
                                            // is read, the thread sleeps FTPCzasUspieniaNaUpload
                                            // milliseconds, and the file is queued only if the
                                            // length has not changed. Each candidate costs one
                                            // full sleep, so ten candidates mean ten waits. A file
                                            // removed in between makes FileInfo.Length throw into
                                            // the outer catch.
                                            long LenBefore = new System.IO.FileInfo(FileName).Length;
                                            if (!(Debugger.IsAttached))
                                            {
                                                System.Threading.Thread.Sleep(_YapArgs.FTPCzasUspieniaNaUpload);
                                            }
                                            long LenAfter = new System.IO.FileInfo(FileName).Length;
                                            if (LenBefore == LenAfter)
                                            {
                                                HandshakesFileNameList.Add(FileName);
                                            }
                                        }
                                    }
                                }
                                else if (_DataFileType == YapDataFileTypes.YapDScale3600LORBEVIK2CSV)
                                {
                                    // Same selection as LORBEVIK except for the fixed text file
                                    // name this type accepts.
                                    if (Path.GetExtension(FileName).ToUpper() != ".LOG")
                                    {
                                        if (Path.GetFileName(FileName).ToUpper() == "INSCALES2.TXT" ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("CLR_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("PL_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("LAB_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("CFG_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("PLU_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("KYB_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0))
                                        {
                                            long LenBefore = new System.IO.FileInfo(FileName).Length;
                                            if (!(Debugger.IsAttached))
                                            {
                                                System.Threading.Thread.Sleep(_YapArgs.FTPCzasUspieniaNaUpload);
                                            }
                                            long LenAfter = new System.IO.FileInfo(FileName).Length;
                                            if (LenBefore == LenAfter)
                                            {
                                                HandshakesFileNameList.Add(FileName);
                                            }
                                        }
                                    }
                                }
                                else if (_DataFileType == YapDataFileTypes.YapDScale3600INSCSV)
                                {
                                    // The INS type compares the full file name, extension
                                    // included, with a fixed name, so only a file without an
                                    // extension matches. It also lets SCALEOK through the name
                                    // test.
                                    if (Path.GetExtension(FileName).ToUpper() != ".LOG")
                                    {
                                        if (Path.GetFileName(FileName).ToUpper() == "INSCALES" ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper() == "SCALEOK") ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("CLR_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("PL_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("LAB_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("CFG_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("PLU_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0) ||
                                            (Path.GetFileNameWithoutExtension(FileName).ToUpper().IndexOf("KYB_") == 0) && (Path.GetExtension(FileName).ToUpper().IndexOf(".XML") == 0))
                                        {
                                            long LenBefore = new System.IO.FileInfo(FileName).Length;
                                            if (!(Debugger.IsAttached))
                                            {
                                                System.Threading.Thread.Sleep(_YapArgs.FTPCzasUspieniaNaUpload);
                                            }
                                            long LenAfter = new System.IO.FileInfo(FileName).Length;
                                            // SCALEOK passes the name test and costs one wait, but
                                            // is never queued because of the extra name condition
                                            // here.
                                            if ((LenBefore == LenAfter) && Path.GetFileNameWithoutExtension(FileName).ToUpper() != "SCALEOK")
                                            {
                                                HandshakesFileNameList.Add(FileName);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (HandshakesFileNameList.Count > 0)
                {

                    string NewFileName = "";
                    string LastFileName = "";

                    for (int i = 0; i < HandshakesFileNameList.Count; i++)
                    {

                        // Files with these three base names keep their original path; every other
                        // selected file is renamed.
                        if (Path.GetFileNameWithoutExtension(HandshakesFileNameList[i]).ToUpper() != "SCALEOK" && Path.GetFileNameWithoutExtension(HandshakesFileNameList[i]).ToUpper() != "INSKLAD" && Path.GetFileNameWithoutExtension(HandshakesFileNameList[i]).ToUpper() != "SKLADOK")
                        {

                            // The target keeps the directory and uses the base name plus .last,
                            // all uppercased. Example: C:\in\plu_01.xml becomes C:\in\PLU_01.LAST.
                            // Later, YapDriverWykonajZapis turns LAST back into XML to match
                            // device file names.
                            LastFileName = Path.GetFileNameWithoutExtension(HandshakesFileNameList[i]) + ".last";

                            NewFileName = Path.Combine(Path.GetDirectoryName(HandshakesFileNameList[i]), LastFileName.ToUpper());
                            // File.Move throws IOException when the target exists, so an old .LAST
                            // file of the same name is removed first.
                            if (File.Exists(NewFileName))
                            {
                                File.Delete(NewFileName);
                            }

                            if (Debugger.IsAttached)
                            {
                                if (File.Exists(NewFileName))
                                {
                                    File.Delete(NewFileName);
                                }
                                File.Move(HandshakesFileNameList[i], NewFileName);
                            }
                            else
                            {
                                File.Move(HandshakesFileNameList[i], NewFileName);
                            }
                            // The list entry is swapped for the renamed path so the processing
                            // loop below opens the file where it now is.
                            HandshakesFileNameList[i] = NewFileName;
                        }
                    }
                    // Version details are logged again on every pass that found files, so each
                    // batch in the log starts with them.
                    VersionInfoAdd();
                    Informacja = "";
                    // Chooses the noun form for the count: 1 gives the singular, 2 to 4 one plural
                    // form, and 5 or more the other; zero cannot occur inside this branch.
                    if (HandshakesFileNameList.Count >= 5)
                    {
                        Informacja += "Znaleziono " + HandshakesFileNameList.Count.ToString() + " plików.";
                    }
                    else if (HandshakesFileNameList.Count == 1)
                    {
                        Informacja += "Znaleziono " + HandshakesFileNameList.Count.ToString() + " plik.";
                    }
                    else
                    {
                        Informacja += "Znaleziono " + HandshakesFileNameList.Count.ToString() + " pliki.";
                    }
                    _LogEventControler.DodajInformacje(Informacja);
                    _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", Informacja);
                    for (int i = 0; i < HandshakesFileNameList.Count; i++)
                    {
                        // _DataInFileName is set before the online check and before Read or Write,
                        // because both read the file path from this field.
                        _DataInFileName = HandshakesFileNameList[i];
                        // A file that disappeared after the rename step is skipped without any log
                        // entry.
                        if (File.Exists(_DataInFileName))
                        {
                            Informacja = "";
                            Informacja += "Przetwarzanie pliku: " + _DataInFileName + ".";
                            // Every file gets a full online check just before it is processed,
                            // whatever the pass counter says.
                            DeviceOnLineCheckExecute();
                            _LogEventControler.DodajInformacje(Informacja);
                            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", Informacja);
                            try
                            {
                                // The renamed name keeps its REQ prefix, so request files go to
                                // Read and all other selected files go to Write.
                                if (Path.GetFileNameWithoutExtension(_DataInFileName).ToUpper().IndexOf("REQ") == 0)
                                {
                                    Read();
                                }
                                else
                                {
                                    Write();
                                }
                            }
                            catch (Exception ex)
                            {
                                Informacja = "";
                                Informacja += "Błąd przetwarzania pliku: " + _DataInFileName + ":" + ex.Message;
                                if (ex.InnerException != null)
                                {
                                    Informacja += ": " + ex.InnerException.Message;
                                }

                                Informacja += ".";
                                _LogEventControler.DodajBlad(Informacja);
                                _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _DataInFileName, "", "", Informacja);
                            }
                            Informacja = "";
                            Informacja += "Przetwarzanie pliku: " + _DataInFileName + " zakończone.";
                            _LogEventControler.DodajInformacje(Informacja);
                            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", Informacja);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Clears the re-entrancy flag here because ControlerServiceAction's own reset is
                // skipped once this exception is thrown. Only the message is carried into the new
                // exception, so the original stack trace is lost.
                _ServiceActiveActionStatus = false;
                throw new Exception("Błąd przetwarzania danych: " + ex.Message);
            }

        }

        /// <summary>
        /// Example with the threshold at 5: calls one to five only count up, and the sixth call
        /// runs the check and resets the counter to 0.
        /// </summary>
        void DeviceOnLineCheck()
        {
            _DeviceOnLineCheckCountCurrent++;
            if (_DeviceOnLineCheckCountCurrent > _DeviceOnLineCheckCount)
            {
                _DeviceOnLineCheckCountCurrent = 0;
                DeviceOnLineCheckExecute();
            }
        }
        /// <summary>
        /// Reuses the shared interface controller, creating it if needed, and sets the type and the
        /// current file on it before every check because the same instance serves all files.
        /// </summary>
        void DeviceOnLineCheckExecute()
        {
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Sprawdzanie status urządzeń w sieci.");
            if (_YapDataInterfaceController == null)
            {
                _YapDataInterfaceController = new YapDataInterfaceController(_YapArgs);
            }
            _YapDataInterfaceController.DaneTyp = _DataFileType;
            _YapDataInterfaceController.DanePlik = _DataInFileName;
            _YapDataInterfaceController.DeviceOnLineCheck();
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Sprawdzanie status urządzeń zakończone.");
        }
        #endregion

        #region WYŚWIETLANIE KOMUNIKATÓW


        /// <summary>
        /// Does nothing without the GUI. It creates the controller and the form once, titled by
        /// file type; a type with no case here, PelroRo among them, throws. Each call then clears
        /// the message, the info lines and the progress bars and shows the form.
        /// </summary>
        void GUIInitialize()
        {
            if (_UserGUIStatus)
            {
                if (_GUIController == null)
                {
                    _GUIController = new YapGUIController();

                    string FormName = "";
                    switch (_DataFileType)
                    {
                        case YapDataFileTypes.YapNETCSV:
                            FormName = "YapDRV - sterownik";
                            break;
                        case YapDataFileTypes.YAPCSV_Sm_Eth:
                            FormName = "Synenia Plus - sterownik Sm_Eth";
                            break;
                        case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                            FormName = "Synenia Plus - sterownik C4 DigiScales";
                            break;
                        case YapDataFileTypes.YapDScale3600LORBEVIK2CSV:
                            FormName = "Synenia Plus - sterownik C4 DigiScales2";
                            break;
                        case YapDataFileTypes.YapDScale3600INSCSV:
                            FormName = "Synenia Plus - sterownik C4 InScales";
                            break;
                        default:
                            throw new Exception("Nieznany typ danych dla nazwy okna: " + _DataFileType.ToString());
                    }
                    _GUIForm = _GUIController.CreateGUI(FormName);
                }
                _GUIController.UserMessage("");
                _GUIController.UserInfoLineClear();
                _GUIController.DeviceProgressBarClear();
                _GUIController.ShowUserInfo();
                _GUIForm.Show();

            }

        }

        /// <summary>
        /// Closes the window through the GUI controller when the GUI is on and was created; nothing
        /// happens otherwise.
        /// </summary>
        void GUICloseAutomatic()
        {

            if (_UserGUIStatus)
            {
                if (_GUIController != null)
                {
                    _GUIController.CloseGUI(3);
                }

            }
        }

        /// <summary>
        /// Always returns a new top-docked progress control, even with the GUI off, so callers can
        /// set LabelInfo without checking; it is only added to the window when the GUI is on and
        /// exists.
        /// </summary>
        YapProgressBarAndLabelUC GUIInitializeYapProgressBar()
        {
            YapProgressBarAndLabelUC YapProgresBarTmp = new YapProgressBarAndLabelUC();

            YapProgresBarTmp.Dock = System.Windows.Forms.DockStyle.Top;
            if (_UserGUIStatus)
            {
                if (_GUIController != null)
                {
                    _GUIController.DeviceProgressBarAdd(YapProgresBarTmp);
                }

            }
            return YapProgresBarTmp;
        }

        /// <summary>
        /// The first call with the GUI on creates the window; later calls only add a line and bring
        /// the info view forward.
        /// </summary>
        void GUIInfoUserAdd(string Tekst)
        {

            if (_UserGUIStatus)
            {
                if (_GUIController == null)
                {
                    GUIInitialize();
                }
                _GUIController.UserInfoLineAdd(Tekst);
                _GUIController.ShowUserInfo();
            }


        }

        /// <summary>
        /// Same lazy window creation as GUIInfoUserAdd, but the text goes to the status message
        /// instead of the info lines.
        /// </summary>
        void GUIInfoUserApplicationStatusAdd(string Tekst)
        {
            if (_UserGUIStatus)
            {
                if (_GUIController == null)
                {
                    GUIInitialize();
                }
                _GUIController.UserMessage(Tekst);
            }
        }
        #endregion WYŚWIETLANIE KOMUNIKATÓW

        #region metody pomocnicze

        /// <summary>
        /// Handles a request file. It gets parameters and devices from the file and maps the data
        /// type to a device file type. It then fills the device list, starts one READ thread per
        /// device and busy-waits for them. Last, it deletes the request file and generates status
        /// logs.
        /// </summary>
        void Read()
        {

            _YapDriverDeviceList.Clear(); //czyszczę wcześniejsze urządzenia - od początku obsługuję urządzenia

            YapProgressBarAndLabelUC YapProgresBarTmp = null;

            DeviceLogsClear();

            // Read always replaces the shared interface controller, so any state left from an
            // earlier file is dropped.
            _YapDataInterfaceController = new YapDataInterfaceController(_YapArgs);
            _YapDataInterfaceController.DaneTyp = _DataFileType;
            _YapDataInterfaceController.DanePlik = _DataInFileName;

            _InfoText = "Odczyt parametrów z pliku: " + _DataInFileName + ".";
            GUIInfoUserAdd(_InfoText);
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", _InfoText);




            List<String> ParameterList;
            List<Object> DevicesList;
            // ParametryOdczytaj returns the data type and fills both out lists; the data type
            // decides the device file type in the switch below, and a type not listed throws.
            YapDataTypes DataType = _YapDataInterfaceController.ParametryOdczytaj(out ParameterList, out DevicesList);
            YapDeviceSupportedFileTypes FileType;

            switch (DataType)
            {
                case YapDataTypes.PluXMLSTATUSAll:
                    FileType = YapDeviceSupportedFileTypes.Carr_PluDesc;
                    break;
                case YapDataTypes.SMFTPDEK_XMLSTATUSAll:
                    FileType = YapDeviceSupportedFileTypes.SmEth;
                    break;
                case YapDataTypes.Pluy:
                    FileType = YapDeviceSupportedFileTypes.YapNET;
                    break;
                case YapDataTypes.PluText:
                    FileType = YapDeviceSupportedFileTypes.YapNET_PluText;
                    break;
                case YapDataTypes.Key:
                    FileType = YapDeviceSupportedFileTypes.KeybSm_Eth;
                    break;
                case YapDataTypes.KeyImage:
                    FileType = YapDeviceSupportedFileTypes.ImgLabSm_Eth;
                    break;
                case YapDataTypes.SMFTPCFG_XMLSTATUSAll:
                    FileType = YapDeviceSupportedFileTypes.KeybCarr;
                    break;
                default:
                    throw new Exception("Nieznane polecenie dla odczytu danych: " + DataType.ToString());
            }

            _DataObject = _YapDataInterfaceController.Dane;
            // The data object is marked with the WRITE command and the data type just read before
            // devices are attached to it.
            _DataObject.Polecenie = YapDataActionTypes.WRITE;
            _DataObject.Type = DataType;
            List<YapDigiAbstractFile> Data;

            // Only YapNETCSV and the LORBEVIK and INS types attach devices; LORBEVIK2, Sm_Eth and
            // PelroRo throw here. Each entry is cast, so an object of another type throws
            // InvalidCastException.
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNETCSV:
                    foreach (object Device in DevicesList)
                    {
                        ((IYapNET_File)_DataObject).DeviceList.Add((IYapNETDevice)Device);
                    }
                    break;
                case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                    foreach (object Device in DevicesList)
                    {
                        ((IYapLanvovo_File)_DataObject).DeviceList.Add((IYapLanvovo_Device)Device);
                    }
                    break;
                case YapDataFileTypes.YapDScale3600INSCSV:
                    foreach (object Device in DevicesList)
                    {
                        ((IYapLanvovo_File)_DataObject).DeviceList.Add((IYapLanvovo_Device)Device);
                    }
                    break;
                default:
                    throw new Exception("Błąd: odczyt danych nie jest obsługiwany");
            }

            // A local device controller, separate from the cached _YapDeviceController, fills
            // _YapDriverDeviceList from the device objects.
            IYapDeviceController DeviceController = new YapDeviceController(_LogController, _DataInFileName, _DataFileType, _YapArgs);
            DeviceController.ReadAll(DevicesList, _YapDriverDeviceList);

            _InfoText = "Parametry odczytane: ";
            GUIInfoUserAdd(_InfoText);
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", _InfoText);

            _InfoText = "Polecenie: " + FileType.ToString();
            GUIInfoUserAdd(_InfoText);
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", _InfoText);

            if (ParameterList.Count > 0)
            {
                _InfoText = "Parametry dla polecenia: ";
                GUIInfoUserAdd(_InfoText);
                _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", _InfoText);
                foreach (string Parameter in ParameterList)
                {
                    _InfoText = "Parametr: " + Parameter;
                    GUIInfoUserAdd(_InfoText);
                    _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", _InfoText);
                }
            }
            else
            {
                _InfoText = "Brak parametrów dla polecenia.";
                GUIInfoUserAdd(_InfoText);
                _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", _InfoText);
            }

            _InfoText = "Odczytano " + _YapDriverDeviceList.Count.ToString() + " urządzeń.";
            GUIInfoUserAdd(_InfoText);
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", _InfoText);

            // Checks again that the chosen file type is a defined member before any thread starts.
            if (!Enum.IsDefined(typeof(YapDeviceSupportedFileTypes), FileType))
            {
                throw new Exception("Polecenie: " + _CommandType.ToString() + " nie jest obsługiwane.");
            }
            Data = new List<YapDigiAbstractFile>();

            // One slot per device; KomunikacjaDoUrzadzenia fills slot ClientNumber. A device
            // stopped by the MAC check leaves its slot null.
            resetEvents = new ManualResetEvent[_YapDriverDeviceList.Count];
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Odczyt danych z urządzeń.");

            if (_YapDataInterfaceController == null)
            {
                _YapDataInterfaceController = new YapDataInterfaceController(_YapArgs);
            }
            _YapDataInterfaceController.DaneTyp = _DataFileType;
            _YapDataInterfaceController.DanePlik = _DataInFileName;


            // ClientNumber counts up with each device so slot indexes run 0 to n-1. A null
            // progress bar lets KomunikacjaDoUrzadzenia create one when the GUI is on.
            int ClientNumber = 0;
            foreach (IYapDeviceTmp YapDriverDevice in _YapDriverDeviceList)
            {
                KomunikacjaDoUrzadzenia(YapDriverDevice, ClientNumber, FileType, YapProgresBarTmp, Data, YapDataActionTypes.READ, _YapDataInterfaceController, false);
                ClientNumber++;
            }
            // Busy-waits, without sleeping, until the thread counter is back at zero; the volatile
            // field makes each pass re-read it.
            while (_KomunikacjaWatekLicznik != 0)
            {
            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Odczyt danych z urządzen zakończony.");
            if (Debugger.IsAttached)
            {
                Console.WriteLine("Koniec");
            }

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Komunikacja zakończona.");

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Kasowanie pliku polecenia.");

            // Under a debugger the request file stays, and in service mode its REQ name still
            // matches on the next pass.
            if (!Debugger.IsAttached)
            {
                File.Delete(_DataInFileName);
            }

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Kasowanie pliku polecenia ok.");


            GUIInfoUserAdd("Generowanie logów operacji.");
            List<IYapLogStatus> LogStatusList = ReadLogStatusList();
            _YapDataInterfaceController.LogStatusGeneruj(LogStatusList);
            GUIInfoUserAdd("Zakończone.");
            // Dropping the data object controller makes the next file create one with its own
            // _DataInFileName.
            if (_YapDataObjectController != null)
            {
                _YapDataObjectController = null;
            }
        }

        /// <summary>
        /// Handles a data file. It imports the file through the shared interface controller and
        /// writes the imported type to all devices. For some interfaces it then writes follow-up
        /// types, and it ends by generating status logs.
        /// </summary>
        void Write()
        {
            DeviceLogsClear();

            if (_YapDataInterfaceController == null)
            {
                _YapDataInterfaceController = new YapDataInterfaceController(_YapArgs);
            }
            _YapDataInterfaceController.DaneTyp = _DataFileType;
            _YapDataInterfaceController.DanePlik = _DataInFileName;

            GUIInfoUserAdd("Import danych: " + _DataInFileName + ".");
            _YapDataInterfaceController.Import();
            GUIInfoUserAdd("Import zakończony.");
            Application.DoEvents();

            _DataObject = _YapDataInterfaceController.Dane;


            if (_DataObject.DaneInterface == YapDataFileTypes.YAPCSV_Sm_Eth)
            {
                // For Sm_Eth the import may point DanePlik at another file, so the field is
                // updated to keep the logs and the controllers created later on the same file.
                _DataInFileName = _YapDataInterfaceController.DanePlik;
            }
            // Any interface not listed falls to the default case and throws; the default being
            // first does not change how the switch matches.
            switch (_DataObject.DaneInterface)
            {
                default:
                    throw new Exception("Nieznany format pliku: " + _DataObject.DaneInterface.ToString());
                case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNETCSV:
                case YapDataFileTypes.YAPCSV_Sm_Eth:
                case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                case YapDataFileTypes.YapDScale3600LORBEVIK2CSV:
                case YapDataFileTypes.YapDScale3600INSCSV:
                case YapDataFileTypes.YapDScalePelroRoCSV:

                    _DataType = _DataObject.Type;

                    // An Unknown type skips device updates, but the status logs below are still
                    // generated.
                    if (_DataType != YapDataTypes.Unknown)
                    {
                        // A full online check right before writing updates the device OnLine flags
                        // that YapDriverWykonajZapis uses to skip devices.
                        DeviceOnLineCheckExecute();
                        GUIInfoUserAdd("Aktualizacja danych w urządzeniach.");
                        Application.DoEvents();
                        // Follow-up writes reuse the same _DataObject with its originally imported
                        // Type, while the Typ argument chooses the conversion. For PelroRo, Sm_Eth
                        // and YapNETCSV they run only when ReadLogStatusList returns no entries;
                        // for the scale types they run without that check.
                        YapDriverWykonajZapis(_DataType);

                        switch (_DataObject.DaneInterface)
                        {
                            case YapDataFileTypes.YapDScalePelroRoCSV:
                                if (ReadLogStatusList().Count == 0)
                                {
                                    if (_DataType == YapDataTypes.FlexiBarcode)
                                    {
                                        YapDriverWykonajZapis(YapDataTypes.CompositeEAN128);
                                    }
                                }
                                break;
                            case YapDataFileTypes.YAPCSV_Sm_Eth:
                                if (ReadLogStatusList().Count == 0)
                                {
                                    if (_DataType == YapDataTypes.Pluy)
                                    {
                                        YapDriverWykonajZapis(YapDataTypes.Key);
                                    }
                                }
                                break;
                            case YapDataFileTypes.YapNETCSV:
                                if (ReadLogStatusList().Count == 0)
                                {
                                    switch (_DataType)
                                    {
                                        case YapDataTypes.Pluy:
                                            // After a Pluy import, YapNETCSV also sends keys,
                                            // advert messages, short names and the logo, in that
                                            // order, each as a full pass over all devices.
                                            YapDriverWykonajZapis(YapDataTypes.KeysPlu);
                                            YapDriverWykonajZapis(YapDataTypes.CommunicatsAdvert);
                                            YapDriverWykonajZapis(YapDataTypes.ShortProductName);
                                            YapDriverWykonajZapis(YapDataTypes.ShopLogo);
                                            break;
                                        case YapDataTypes.Key:
                                            YapDriverWykonajZapis(YapDataTypes.KeysPlu);
                                            break;
                                        case YapDataTypes.KeyImage:
                                            YapDriverWykonajZapis(YapDataTypes.Lab);
                                            break;
                                        default:

                                            break;
                                    }
                                }
                                break;
                            case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                            case YapDataFileTypes.YapDScale3600LORBEVIK2CSV:
                            case YapDataFileTypes.YapDScale3600INSCSV:
                                // For the scale types a keyboard import also sends KeysPlu and an
                                // image import also sends Lab; other types send nothing more.
                                switch (_DataType)
                                {
                                    case YapDataTypes.Key:
                                        YapDriverWykonajZapis(YapDataTypes.KeysPlu);
                                        break;
                                    case YapDataTypes.KeyImage:
                                        YapDriverWykonajZapis(YapDataTypes.Lab);
                                        break;
                                    default:

                                        break;
                                }
                                break;
                            default:
                                break;
                        }

                        if (_UserGUIStatus)
                        {
                            // Assumes the window exists when the GUI is on; the startup
                            // GUIInfoUserAdd in Execute has created it.
                            _GUIController.ShowUserInfo();
                        }

                        GUIInfoUserAdd("Aktualizacja zakończona.");
                    }

                    GUIInfoUserAdd("Generowanie logów operacji.");
                    List<IYapLogStatus> LogStatusList = ReadLogStatusList();
                    _YapDataInterfaceController.LogStatusGeneruj(LogStatusList);
                    GUIInfoUserAdd("Zakończone.");
                    if (_YapDataObjectController != null)
                    {
                        _YapDataObjectController = null;
                    }
                    break;
            }

        }

        /// <summary>
        /// Prepares one device thread. It checks the device MAC against the license for Eth and
        /// Wlan devices, creates the device's reset event and progress bar, and hands a new list of
        /// cloned data to a background thread. A device that fails the MAC check returns early,
        /// with no event slot filled and no counter change.
        /// </summary>
        private void KomunikacjaDoUrzadzenia(IYapDeviceTmp Urzadzenie, int Licznik, YapDeviceSupportedFileTypes DaneTyp, YapProgressBarAndLabelUC DeviceProgressBar, List<YapDigiAbstractFile> Dane, YapDataActionTypes Operacja, object ImportEksportKontroler, bool ClearStatus)
        {


            IYapDeviceTmp YapDriverDevice = Urzadzenie;
            // A new network controller is made on every call, used only for the MAC lookup.
            IYapNetKontroler _YapNetKontroler = new YapToolsController().NetKontroler();
            string MacAddress = string.Empty;

            {
                if (_YapLicense == null)
                {
                    _YapLicense = YapLicencjaKontroler.Licencja.LicencjaDane;
                }
                // The MAC check runs only when the license turns the MAC limit on and the device
                // uses Eth or Wlan; other connection types are never checked.
                if (_YapLicense.CzyOgraniczenieYapMAC)
                {
                    if (YapDriverDevice.Interface == YapDeviceConnectionTypes.Eth || YapDriverDevice.Interface == YapDeviceConnectionTypes.Wlan)
                    {
                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Szukanie MAC dla IP: " + YapDriverDevice.Address);
                        MacAddress = _YapNetKontroler.GetMacAddress(YapDriverDevice.Address);
                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Odczytany MAC dla IP: " + MacAddress);
                        string TmpInformacja = "";

                        // A null MAC means the address could not be resolved; the device is
                        // skipped with an error in both logs.
                        if (MacAddress == null)
                        {
                            TmpInformacja += "Brak możliwości sprawdzenia adresu MAC urządzenia (IP:" + YapDriverDevice.Address + ") lub urządzenie wyłączone.";
                            _LogEventControler.DodajBlad(TmpInformacja);
                            _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _DataInFileName, "", "", TmpInformacja);
                            return;
                        }
                        else if (_YapLicense.OgraniczenieYapMACLista.IndexOf(MacAddress) == -1)
                        {
                            TmpInformacja += "Brak adresu MAC urządzenia w aktualnej licencji: " + MacAddress + " (IP:" + YapDriverDevice.Address + ") ";
                            _LogEventControler.DodajBlad(TmpInformacja);
                            _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _DataInFileName, "", "", TmpInformacja);
                            return;
                        }
                    }
                }
            }




            YapProgressBarAndLabelUC YapProgresBarTmp = DeviceProgressBar;
            // The caller must size resetEvents to at least Licznik + 1; Read and
            // YapDriverWykonajZapis size it to the device count before the loop.
            resetEvents[Licznik] = new ManualResetEvent(false);

            if (_UserGUIStatus)
            {
                if (YapProgresBarTmp == null)
                {
                    YapProgresBarTmp = GUIInitializeYapProgressBar();
                }
            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Start klonowania danych.");
            // The thread receives a new list holding the result of YapObjectCloneController.Clone
            // for each item, not the caller's list, which YapDriverWykonajZapis clears and refills
            // for the next device.
            List<YapDigiAbstractFile> DaneTmp = new List<YapDigiAbstractFile>();
            foreach (YapDigiAbstractFile data in Dane)
            {
                DaneTmp.Add((YapDigiAbstractFile)YapObjectCloneController.Clone(data));
            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Koniec klonowania danych.");
            // Background threads do not keep the process alive. The object array carries the eight
            // arguments in parameter order, so that order must stay in step with
            // YapDriverKomunikacja. The counter is raised right after Start.
            new Thread(YapDriverKomunikacja) { IsBackground = true }.Start(new object[] { Urzadzenie, Licznik, DaneTyp, YapProgresBarTmp, DaneTmp, Operacja, ImportEksportKontroler, ClearStatus });
            Interlocked.Increment(ref _KomunikacjaWatekLicznik);

        }



        /// <summary>
        /// Writes one data type to all devices. It fills the device list, checks the license device
        /// limit and makes progress bars. Then, per online device, it converts data with WriteData
        /// and starts a thread, and finally it waits on all reset events. Some types instead call
        /// this method again for each sub-type.
        /// </summary>
        private void YapDriverWykonajZapis(YapDataTypes Typ)
        {

            bool ClearStatus = false;
            _YapDriverDeviceList.Clear(); //czyszczę wcześniejsze urządzenia - od początku obsługuję urządzenia
            List<YapDigiAbstractFile> Data = new List<YapDigiAbstractFile>();  // dane do wysłania do urządzenia (konwerja na obiekt)
            YapProgressBarAndLabelUC YapProgresBarTmp = null;
            List<YapProgressBarAndLabelUC> YapProgresBarTmpList = new List<YapProgressBarAndLabelUC>();
            int ClientNumber = 0;
            // With the GUI on it shows the device view and clears old bars, then pauses about 1 s
            // in ten 100 ms sleeps.
            if (_UserGUIStatus)
            {
                _GUIController.ShowDevices();
                _GUIController.DeviceProgressBarClear();
                Application.DoEvents();
                for (int i = 0; i < 10; i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "###########################");

            // A data object without a command takes the one chosen in Execute.
            if (_DataObject.Polecenie == YapDataActionTypes.Unknown)
            {
                _DataObject.Polecenie = _CommandType;
            }

            // The list is empty before this call and is iterated right after it, so the device
            // controller fills it from _DataObject.
            WriteDEVICE(null, _DataObject, _YapDriverDeviceList);

            if (_YapLicense == null)
            {
                _YapLicense = YapLicencjaKontroler.Licencja.LicencjaDane;
            }
            // With the license limit on, more devices than allowed stops the whole write before
            // any bar or thread exists. Example: limit 3 and 4 devices aborts, while exactly 3
            // proceeds.
            if (_YapLicense.CzyOgraniczenieYapUrzadzeniaIlosc)
            {
                string TmpInformacja = string.Empty;
                if (true)
                {
                    if (_YapDriverDeviceList.Count > _YapLicense.OgraniczenieYapUrzadzeniaIlosc)
                    {
                        TmpInformacja += "Ilość urządzeń większa od ilości zawartej w aktualnej licencji.";
                        _LogEventControler.DodajBlad(TmpInformacja);
                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _DataInFileName, "", "", TmpInformacja);
                        return;
                    }
                }
            }

            // A new event array for this call. The recursive ShopName and CountryOfOrigin cases
            // return before this call's wait loop, so each inner call waits only on its own array.
            resetEvents = new ManualResetEvent[_YapDriverDeviceList.Count];
            YapProgresBarTmp = null;
            YapProgresBarTmpList.Clear();

            // One progress bar per device in the same order as _YapDriverDeviceList, so IndexOf on
            // the device finds its bar later.
            foreach (IYapDeviceTmp YapDriverDevice in _YapDriverDeviceList)
            {
                YapProgressBarAndLabelUC YapProgresBarLabelTmp = GUIInitializeYapProgressBar();
                YapProgresBarLabelTmp.LabelInfo = YapDriverDevice.Name;
                Application.DoEvents();
                YapProgresBarTmpList.Add(YapProgresBarLabelTmp);
            }
            Application.DoEvents();

            YapDeviceSupportedFileTypes _TypTmp = YapDeviceSupportedFileTypes.Nieznany;
            Data.Clear();
            Application.DoEvents();


            ClientNumber = 0;
            if (true)
            {
                foreach (IYapDeviceTmp YapDriverDevice in _YapDriverDeviceList)
                {
                    // Errors and converted records are cleared per device; the previous device's
                    // thread already holds its own list, so clearing Data does not affect it.
                    _ErrorList.Clear();
                    Data.Clear();
                    // Offline devices get no conversion and no thread; the else branch below only
                    // labels and logs them.
                    if (YapDriverDevice.OnLine)
                    {
                        // A Typ value that is not a defined member skips the device without any
                        // log entry.
                        if (Enum.IsDefined(typeof(YapDataTypes), Typ))
                        {
                            // Type is filled only when Unknown, so follow-up calls keep the
                            // imported type unless a case sets it on purpose.
                            if (_DataObject.Type == YapDataTypes.Unknown)
                            {
                                _DataObject.Type = Typ;
                            }

                            switch (Typ)
                            {
                                // Each ordinary case converts the data for this device into Data,
                                // picks the device file type for the thread, reports conversion
                                // errors and adds a GUI line.
                                case YapDataTypes.Pluy:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.YapNET;
                                         
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych towarów.");
                                    break;
                                case YapDataTypes.PluText:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.YapNET_PluText;

                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych tekstów dla PLU.");
                                    break;
                                case YapDataTypes.Key:
                                    // For the scale types, keyboard data goes only to devices
                                    // whose KeyboardFilename matches the input name or its _1, _2
                                    // or _3 variants. Example: input C:\in\KYB_A_2.LAST gives
                                    // KYB_A_2.XML, matching a device whose keyboard file is
                                    // kyb_a.xml. Non-matching devices keep Data empty and get a
                                    // no-data log entry.
                                    if ((_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIKCSV) && (_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIK2CSV) && (_DataFileType != YapDataFileTypes.YapDScale3600INSCSV))
                                    {
                                        WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                        _TypTmp = YapDeviceSupportedFileTypes.KeybSm_Eth;
                                        ErrorReport();
                                        GUIInfoUserAdd("Aktualizacja danych klawiszy funcyjnych.");
                                    }
                                    else
                                    {
                                        _TypTmp = YapDeviceSupportedFileTypes.KeybSm_Eth;
                                        string FileName = Path.GetFileName(_DataInFileName).Replace("LAST", "XML").ToUpper();
                                        string FileNameDevice = Path.GetFileName(YapDriverDevice.KeyboardFilename).ToUpper();
                                        string FileNameDeviceX1 = Path.GetFileNameWithoutExtension(FileNameDevice) + "_1" + Path.GetExtension(FileName);
                                        string FileNameDeviceX2 = Path.GetFileNameWithoutExtension(FileNameDevice) + "_2" + Path.GetExtension(FileName);
                                        string FileNameDeviceX3 = Path.GetFileNameWithoutExtension(FileNameDevice) + "_3" + Path.GetExtension(FileName);
                                        if (FileNameDevice == FileName || FileNameDeviceX1 == FileName || FileNameDeviceX2 == FileName || FileNameDeviceX3 == FileName)
                                        {
                                            WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                            ErrorReport();
                                            GUIInfoUserAdd("Aktualizacja danych klawiszy funcyjnych.");
                                        }
                                    }
                                    break;
                                case YapDataTypes.KeysPlu:
                                    if ((_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIKCSV) && (_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIK2CSV) && (_DataFileType != YapDataFileTypes.YapDScale3600INSCSV))
                                    {
                                        WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                        _TypTmp = YapDeviceSupportedFileTypes.KeybCarr;
                                        ErrorReport();
                                        GUIInfoUserAdd("Aktualizacja danych klawiszy funcyjnych.");
                                    }
                                    else
                                    {
                                        _TypTmp = YapDeviceSupportedFileTypes.KeybCarr;
                                        string FileName = Path.GetFileName(_DataInFileName).Replace("LAST", "XML").ToUpper();
                                        // KeysPlu for the scale types matches only the exact
                                        // keyboard file name, with no numbered variants.
                                        if (Path.GetFileName(YapDriverDevice.KeyboardFilename).ToUpper() == FileName)
                                        {
                                            WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                            ErrorReport();
                                            GUIInfoUserAdd("Aktualizacja danych klawiszy funcyjnych - obrazki.");
                                        }
                                    }
                                    break;
                                case YapDataTypes.KeyImage:
                                    if ((_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIKCSV) && (_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIK2CSV) && (_DataFileType != YapDataFileTypes.YapDScale3600INSCSV))
                                    {
                                        WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                        _TypTmp = YapDeviceSupportedFileTypes.ImgLabSm_Eth;
                                        ErrorReport();
                                        GUIInfoUserAdd("Aktualizacja danych etykiet.");
                                    }
                                    else
                                    {
                                        _TypTmp = YapDeviceSupportedFileTypes.ImgLabSm_Eth;
                                        string FileName = Path.GetFileName(_DataInFileName).Replace("LAST", "XML").ToUpper();
                                        // Image data for the scale types goes only to devices
                                        // whose LabelFilename matches the recovered XML name.
                                        if (Path.GetFileName(YapDriverDevice.LabelFilename).ToUpper() == FileName)
                                        {
                                            WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                            ErrorReport();
                                            GUIInfoUserAdd("Aktualizacja danych etykiet.");
                                        }
                                    }
                                    break;
                                case YapDataTypes.Lab:
                                    if ((_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIKCSV) && (_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIK2CSV) && (_DataFileType != YapDataFileTypes.YapDScale3600INSCSV))
                                    {
                                        WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                        _TypTmp = YapDeviceSupportedFileTypes.YapNET_PluText;
                                        ErrorReport();
                                        GUIInfoUserAdd("Aktualizacja danych tekstów.");
                                    }
                                    else
                                    {
                                        _TypTmp = YapDeviceSupportedFileTypes.YapNET_PluText;
                                        string FileName = Path.GetFileName(_DataInFileName).Replace("LAST", "XML").ToUpper();

                                        // Lab data for the scale types uses the same label file
                                        // name match as KeyImage.
                                        if (Path.GetFileName(YapDriverDevice.LabelFilename).ToUpper() == FileName)
                                        {
                                            WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                            ErrorReport();
                                            GUIInfoUserAdd("Aktualizacja danych etykiet - teksty.");
                                        }
                                    }
                                    break;
                                // ShopName sends ShopLogo and then DateTime as two full recursive
                                // passes. Their exceptions are logged at Information level and not
                                // rethrown, and the chain stops if ReadLogStatusList returns
                                // entries. The return leaves the whole method on the first online
                                // device, so the outer loop neither continues nor waits.
                                case YapDataTypes.ShopName:

                                    _DataObject.Type = YapDataTypes.ShopLogo;
                                    try
                                    {
                                        YapDriverWykonajZapis(YapDataTypes.ShopLogo);
                                    }
                                    catch (Exception ex)
                                    {
                                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Bład wysyłania nazwy sklepu: " + ex.Message + ".");
                                    }
                                    if (ReadLogStatusList().Count > 0)
                                    {
                                        return;
                                    }
                                    _DataObject.Type = YapDataTypes.DateTime;
                                    try
                                    {
                                        YapDriverWykonajZapis(YapDataTypes.DateTime);
                                    }
                                    catch (Exception ex)
                                    {
                                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Bład wysyłania danych systemowych: " + ex.Message + ".");
                                    }
                                    return;
                                case YapDataTypes.ShopLogo:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    // The logo goes to the device as its Graph file type.
                                    _TypTmp = YapDeviceSupportedFileTypes.Graph;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych nazwy sklepu.");
                                    break;
                                case YapDataTypes.Users:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.Password;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych haseł.");
                                    break;
                                case YapDataTypes.DateTime:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.Zegar;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych daty i czasu.");
                                    break;
                                // Runs eight recursive passes in a fixed order: country,
                                // dismantling, slaughter, animal family, category, race, type,
                                // identification. _DataObject.Type is set before each call so
                                // conversion sees the matching type. A failure is logged and the
                                // next step still runs, unless ReadLogStatusList returns entries.
                                // Return, not break, is needed because the inner calls clear the
                                // device list this loop is iterating.
                                case YapDataTypes.CountryOfOrigin:
                                    _DataObject.Type = YapDataTypes.CountryOfOriginCountry;
                                    try
                                    {
                                        YapDriverWykonajZapis(_DataObject.Type);
                                    }
                                    catch (Exception ex)
                                    {
                                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Bład wysyłania danych pochodzenia: kraje: " + ex.Message + ".");
                                    }
                                    if (ReadLogStatusList().Count > 0)
                                    {
                                        return;
                                    }
                                    _DataObject.Type = YapDataTypes.CountryOfOriginDismantling;
                                    try
                                    {
                                        YapDriverWykonajZapis(_DataObject.Type);
                                    }
                                    catch (Exception ex)
                                    {
                                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Bład wysyłania danych pochodzenia: miejsca rozbioru: " + ex.Message + ".");
                                    }
                                    if (ReadLogStatusList().Count > 0)
                                    {
                                        return;
                                    }
                                    _DataObject.Type = YapDataTypes.CountryOfOriginSlaughter;
                                    try
                                    {
                                        YapDriverWykonajZapis(_DataObject.Type);
                                    }
                                    catch (Exception ex)
                                    {
                                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Bład wysyłania danych pochodzenia: miejsca uboju: " + ex.Message + ".");
                                    }
                                    if (ReadLogStatusList().Count > 0)
                                    {
                                        return;
                                    }
                                    _DataObject.Type = YapDataTypes.CountryOfOriginAnimalFaemily;
                                    try
                                    {
                                        YapDriverWykonajZapis(_DataObject.Type);
                                    }
                                    catch (Exception ex)
                                    {
                                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Bład wysyłania danych pochodzenia: gatunek: " + ex.Message + ".");
                                    }
                                    if (ReadLogStatusList().Count > 0)
                                    {
                                        return;
                                    }
                                    _DataObject.Type = YapDataTypes.CountryOfOriginCategory;
                                    try
                                    {
                                        YapDriverWykonajZapis(_DataObject.Type);
                                    }
                                    catch (Exception ex)
                                    {
                                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Bład wysyłania danych pochodzenia: kategoria pochodzenia: " + ex.Message + ".");
                                    }
                                    if (ReadLogStatusList().Count > 0)
                                    {
                                        return;
                                    }
                                    _DataObject.Type = YapDataTypes.CountryOfOriginRace;
                                    try
                                    {
                                        YapDriverWykonajZapis(_DataObject.Type);
                                    }
                                    catch (Exception ex)
                                    {
                                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Bład wysyłania danych pochodzenia: rasa: " + ex.Message + ".");
                                    }
                                    if (ReadLogStatusList().Count > 0)
                                    {
                                        return;
                                    }
                                    _DataObject.Type = YapDataTypes.CountryOfOriginType;
                                    try
                                    {
                                        YapDriverWykonajZapis(_DataObject.Type);
                                    }
                                    catch (Exception ex)
                                    {
                                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Bład wysyłania danych pochodzenia: typ pochodzenia: " + ex.Message + ".");
                                    }
                                    if (ReadLogStatusList().Count > 0)
                                    {
                                        return;
                                    }
                                    _DataObject.Type = YapDataTypes.CountryOfOriginIdentification;
                                    try
                                    {
                                        YapDriverWykonajZapis(_DataObject.Type);
                                    }
                                    catch (Exception ex)
                                    {
                                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Bład wysyłania danych pochodzenia: dane identyfikacji: " + ex.Message + ".");
                                    }

                                    return;

                                case YapDataTypes.CountryOfOriginCountry:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.NationalityKraj;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych o pochodzeniu: kraje.");
                                    break;
                                case YapDataTypes.CountryOfOriginDismantling:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.NationalityMiejRozb;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych o pochodzeniu: miejsca rozbioru.");
                                    break;
                                case YapDataTypes.CountryOfOriginSlaughter:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.NationalityMiejUbo;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych o pochodzeniu: miejsca uboju.");
                                    break;
                                case YapDataTypes.CountryOfOriginRace:
                                    // Devices of the excluded type skip race data; their Data
                                    // stays empty and only the no-data entry is logged. The
                                    // category, animal family and type cases below use the same
                                    // rule.
                                    if (YapDriverDevice.YapDevice.DeviceType != "DPS3600")
                                    {
                                        WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                        _TypTmp = YapDeviceSupportedFileTypes.NationalityRasa;
                                        ErrorReport();
                                        GUIInfoUserAdd("Aktualizacja danych o pochodzeniu: rasa.");
                                    }
                                    break;
                                case YapDataTypes.CountryOfOriginCategory:
                                    if (YapDriverDevice.YapDevice.DeviceType != "DPS3600")
                                    {
                                        WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                        _TypTmp = YapDeviceSupportedFileTypes.NationalityCategory;
                                        ErrorReport();
                                        GUIInfoUserAdd("Aktualizacja danych o pochodzeniu: kategoria pochodzenia.");
                                    }
                                    break;
                                case YapDataTypes.CountryOfOriginAnimalFaemily:
                                    if (YapDriverDevice.YapDevice.DeviceType != "DPS3600")
                                    {
                                        WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                        _TypTmp = YapDeviceSupportedFileTypes.NationalityAnimals;
                                        ErrorReport();
                                        GUIInfoUserAdd("Aktualizacja danych o pochodzeniu: gatunek.");
                                    }
                                    break;
                                case YapDataTypes.CountryOfOriginType:
                                    if (YapDriverDevice.YapDevice.DeviceType != "DPS3600")
                                    {
                                        WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                        _TypTmp = YapDeviceSupportedFileTypes.NationalityType;
                                        ErrorReport();
                                        GUIInfoUserAdd("Aktualizacja danych o pochodzeniu: typ pochodzenia.");
                                    }
                                    break;
                                case YapDataTypes.CountryOfOriginIdentification:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.NationalityIdentityData;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych o pochodzeniu: dane identyfikacji.");
                                    break;
                                // LORBEVIK and INS send a playlist only to the device whose
                                // DeviceID matches the playlist's; LORBEVIK2 and non-scale types
                                // send it to every online device.
                                case YapDataTypes.SpecialRecord:
                                    if ((_DataFileType != YapDataFileTypes.YapDScale3600LORBEVIKCSV) && (_DataFileType != YapDataFileTypes.YapDScale3600INSCSV))
                                    {
                                        WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                        _TypTmp = YapDeviceSupportedFileTypes.PlayListSm_Eth;
                                        ErrorReport();
                                        GUIInfoUserAdd("Aktualizacja danych playlist.");
                                    }
                                    else
                                    {
                                        _TypTmp = YapDeviceSupportedFileTypes.PlayListSm_Eth;
                                        if (((IYapLanvovo_File)_DataObject).PlayList.DeviceID == YapDriverDevice.DeviceID)
                                        {
                                            WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                            ErrorReport();
                                            GUIInfoUserAdd("Aktualizacja danych playlist.");
                                        }
                                    }
                                    break;
                                case YapDataTypes.AiCode:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.AiCode;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych AiCode.");
                                    break;
                                case YapDataTypes.BarcodeFormat:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.BarcodeFormat;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych BarcodeFormat.");
                                    break;
                                case YapDataTypes.FlexiBarcode:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.FlexiBarcodeFormat;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych FlexiBarcode.");
                                    break;
                                case YapDataTypes.CompositeEAN128:
                                    // Composite barcodes go only to devices of the one device type
                                    // named here; others get a no-data entry.
                                    if (YapDriverDevice.YapDevice.DeviceType == "SMFTP")
                                    {
                                        WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                        _TypTmp = YapDeviceSupportedFileTypes.CompositeEAN128;
                                        ErrorReport();
                                        GUIInfoUserAdd("Aktualizacja danych MultiBarcode.");
                                    }
                                    break;
                                // DeleteAll converts nothing. ClearStatus stays true for the rest
                                // of this call so threads start even with empty Data. Only a Pluy
                                // clear type is accepted, for YapNETCSV, LORBEVIK and INS;
                                // anything else throws out of this method to the caller's catch.
                                case YapDataTypes.DeleteAll:

                                    ClearStatus = true;
                                    switch (_DataObject.DaneInterface)
                                    {
                                        case Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes.YapNETCSV:
                                            if (((IYapNET_File)_DataObject).ClearDataType == YapDataTypes.Pluy)
                                            {
                                                _TypTmp = YapDeviceSupportedFileTypes.YapNET;
                                            }
                                            else
                                            {
                                                throw new Exception("Dany typ danych nie jest przygotowany do kasowania: " + ((IYapNET_File)_DataObject).ClearDataType.ToString());
                                            }
                                            break;
                                        case YapDataFileTypes.YapDScale3600LORBEVIKCSV:
                                        case YapDataFileTypes.YapDScale3600INSCSV:
                                            if (((IYapLanvovo_File)_DataObject).ClearDataType == YapDataTypes.Pluy)
                                            {
                                                _TypTmp = YapDeviceSupportedFileTypes.YapNET;
                                            }
                                            else
                                            {
                                                throw new Exception("Dany typ danych nie jest przygotowany do kasowania: " + ((IYapLanvovo_File)_DataObject).ClearDataType.ToString());
                                            }
                                            break;
                                        default:
                                            throw new Exception("Nieznany typ interfejsu: " + _DataObject.DaneInterface.ToString());
                                    }

                                    ErrorReport();
                                    GUIInfoUserAdd("Kasowanie danych z urządzenia.");
                                    break;
                                case YapDataTypes.CommunicatsAdvert:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.Message;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych komunikatów reklamowyh.");
                                    break;
                                case YapDataTypes.ShortProductName:
                                    WriteData(Typ, Data, _DataObject, YapDriverDevice);
                                    _TypTmp = YapDeviceSupportedFileTypes.ShortNames;
                                    ErrorReport();
                                    GUIInfoUserAdd("Aktualizacja danych dodatkowych drugich nazw towaru.");
                                    break;
                                default:
                                    // A defined but unhandled type throws and ends the whole write
                                    // for all remaining devices.
                                    throw new Exception("Nieznany typ danych: " + Typ.ToString());
                            }

                            // A thread starts only when there is data or a clear is requested.
                            // Devices whose Name contains YapNET, matched case-sensitively, are
                            // never contacted; with the GUI on they get a summary of the PLU count
                            // and a 4 s pause.
                            if (ClearStatus || Data.Count != 0)
                            {
                                if (YapDriverDevice.Name.IndexOf("YapNET") > -1)
                                {
                                    if (_UserGUIStatus)
                                    {
                                        string Tekst = "Zapisano do YapNET: " + Data.Count.ToString() + " PLU";
                                        _GUIController.UserInfoLineAdd("###############################");
                                        _GUIController.UserInfoLineAdd(Tekst);
                                        _GUIController.UserInfoLineAdd("###############################");
                                        _GUIController.ShowUserInfo();
                                        Application.DoEvents();
                                        Thread.Sleep(4000);
                                    }
                                }
                                else
                                {
                                    // ClientNumber rises only for devices that got a thread, so
                                    // event slots past the last one stay null and the wait loop
                                    // skips them.
                                    KomunikacjaDoUrzadzenia(YapDriverDevice, ClientNumber, _TypTmp, YapProgresBarTmpList[_YapDriverDeviceList.IndexOf(YapDriverDevice)], Data, YapDataActionTypes.WRITE, null, ClearStatus);

                                    ClientNumber++;
                                    // In queue mode each device's thread must finish before the
                                    // next device is converted, so devices are served one at a
                                    // time.
                                    if (_YapArgs.KomunikacjaKolejkaStatus)
                                    {
                                        while (_KomunikacjaWatekLicznik != 0)
                                        {
                                        }

                                    }
                                }
                            }
                            else
                            {
                                _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, YapDriverDevice.Address, YapDriverDevice.Name, "Brak danych do wysłania.");
                            }
                        }
                    }
                    else
                    {

                        string TmpString = "";



                        // Offline devices get the status on their progress bar, with a 2 s pause
                        // when the GUI is on, and two warnings in both logs keyed by device Id.
                        TmpString = "";
                        TmpString += "Urządzenie: " + YapDriverDevice.Name + ": Offline.";
                        if (_UserGUIStatus)
                        {
                            YapProgresBarTmpList[_YapDriverDeviceList.IndexOf(YapDriverDevice)].LabelInfo = TmpString;
                            Thread.Sleep(2000);
                        }
                        _LogEventControler.DodajUwage(TmpString);
                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", YapDriverDevice.Id, YapDriverDevice.Name, TmpString);
                        TmpString = "";
                        TmpString += "Skasowano status urządzenia OffLine: " + YapDriverDevice.Name + ".";
                        _LogEventControler.DodajUwage(TmpString);
                        _LogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", YapDriverDevice.Id, YapDriverDevice.Name, TmpString);
                    }
                }
            }

            bool Completed;
            // Milliseconds from ticks, used only to space the progress log entries five seconds
            // apart.
            long CheckTimeStart = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

            // Each pass waits up to 250 ms on every non-null event and repeats until a pass finds
            // all of them signalled. Example: three devices with one still busy cost about 250 ms
            // per pass. The loop has no overall limit.
            do
            {
                string Tekst = "";
                long CheckTimeCurrent = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                Completed = true;
                try
                {
                    foreach (ManualResetEvent resetEvent in resetEvents)
                    {
                        Application.DoEvents();
                        if (resetEvent != null)
                        {
                            if (resetEvent.WaitOne(TimeSpan.FromMilliseconds(250)) == false)
                            {
                                Completed = false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception from a wait is logged and the next pass tries again, with
                    // Completed left as it was when the exception hit.
                    _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", ex.Message);
                }

                // Every five seconds the current thread counter is logged so a long wait shows
                // progress.
                if (CheckTimeCurrent - CheckTimeStart > 5000)
                {
                    CheckTimeStart = CheckTimeCurrent;

                    Tekst = "Ilość wątków: " + _KomunikacjaWatekLicznik + ".";
                    _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", Tekst);
                }
            } while (Completed == false);
            Application.DoEvents();
            // A fixed 2 s pause after all threads report, before the completion line is logged.
            Thread.Sleep(2000);
            if (Debugger.IsAttached)
            {
                Console.WriteLine("Koniec");
            }

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, "", "", "Komunikacja zakończona.");

            return;

        }




        /// <summary>
        /// Removes, in place, the commodity, ingredient and special message lines whose text is
        /// empty once spaces are removed; tabs are not removed. It walks backwards so removal does
        /// not shift lines still to be checked. Every item must be a YapDigiPluFile or the cast
        /// throws InvalidCastException, and a null Text throws NullReferenceException.
        /// </summary>
        private List<YapDigiAbstractFile> KasowaniePustychLiniWPlu(List<YapDigiAbstractFile> Dane)
        {
            foreach (YapDigiPluFile YapDigiFile in Dane)
            {
                for (int i = YapDigiFile.CommodityTexts.Count - 1; i >= 0; i--)
                {
                    YapDigiDeviceString Line = YapDigiFile.CommodityTexts[i];

                    if (Line.Text.Replace(" ", "") == "")
                    {
                        YapDigiFile.CommodityTexts.Remove(Line);
                    }

                }

                for (int i = YapDigiFile.Ingredients.Count - 1; i >= 0; i--)
                {
                    YapDigiDeviceString Line = YapDigiFile.Ingredients[i];
                    if (Line.Text.Replace(" ", "") == "")
                    {

                        YapDigiFile.Ingredients.Remove(Line);
                    }
                }

                for (int i = YapDigiFile.SpecialMessages.Count - 1; i >= 0; i--)
                {
                    YapDigiDeviceString Line = YapDigiFile.SpecialMessages[i];
                    if (Line.Text.Replace(" ", "") == "")
                    {

                        YapDigiFile.SpecialMessages.Remove(Line);
                    }
                }
            }
            return Dane;
        }


        /// <summary>
        /// Makes a copy through a Newtonsoft JSON round trip of the object's runtime type; null
        /// comes back as null. Only members that Newtonsoft serializes by default survive, and the
        /// type must be creatable by the deserializer.
        /// </summary>
        private object CloneDataObject(object Dane)
        {
            object Wynik = Dane;
            if (Dane != null)
            {
                string DaneJson = JsonConvert.SerializeObject(Dane);

                Wynik = JsonConvert.DeserializeObject(DaneJson, Dane.GetType());
            }

            return Wynik;
        }

        void ReadData(Hashtable DataIn, IYapDataObjectFile DataOut, IYapDeviceTmp Device)
        {

            // The type is read from DataOut before corrupted records are removed and the data
            // object controller is created.
            YapDataTypes DataType = DataOut.Type;
            DataObjectControllerInitialize();

            FindCorruptedRecords(DataIn, DataOut, Device);

            _YapDataObjectController.ReadData(DataType, DataIn, DataOut);

        }

        /// <summary>
        /// For every key, the value must be a List&lt;YapDigiAbstractFile&gt;; corrupted records
        /// are logged with the device address and name, then removed once the scan of that list is
        /// done. The collected list is not reset between keys, so later keys also try to remove
        /// earlier records, which List.Remove just reports as absent.
        /// </summary>
        void FindCorruptedRecords(Hashtable DataIn, IYapDataObjectFile DataOut, IYapDeviceTmp Device)
        {

            List<YapDigiAbstractFile> ByDeviceStringListTemp = new List<YapDigiAbstractFile>();
            List<YapDigiAbstractFile> ByDeviceIrregularListTemp = new List<YapDigiAbstractFile>();
            try
            {
                foreach (YapDataTypes DataTypeTmp in DataIn.Keys)
                {
                    ByDeviceStringListTemp = (List<YapDigiAbstractFile>)DataIn[DataTypeTmp];
                    if (ByDeviceStringListTemp != null)
                    {
                        foreach (YapDigiAbstractFile Dane in ByDeviceStringListTemp)
                        {
                            if (Dane.IsCorrupted == true)
                            {
                                string Informacja = "Błędny rekord odczytanych danych: (Record: " + Dane.RecordNumber + ")(Typ: " + Dane.GetType().ToString() + "): " + Dane.CorruptedInfo;
                                _LogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", Device.Address, Device.Name, Informacja);
                                ByDeviceIrregularListTemp.Add(Dane);   //tymczasowa, potem kasuję (foreach nie działa po skasowaniu elementa)
                            }
                        }
                        foreach (YapDigiAbstractFile Dane in ByDeviceIrregularListTemp)
                        {
                            ByDeviceStringListTemp.Remove(Dane);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", Device.Address, Device.Name, "Błąd kasowania uszkodzonych rekordów: " + ex.Message);
                if (ex.InnerException != null)
                {
                    _LogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", Device.Address, Device.Name, "Błąd kasowania uszkodzonych rekordów (i) : " + ex.InnerException.Message);
                }
            }
        }

        /// <summary>
        /// Konwerterm danych wejściowych na format obsługiwany przez urządzenie.
        /// </summary>
        public int WriteData(YapDataTypes Type, List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, IYapDeviceTmp Device)
        {
            
            // Conversion goes through the shared data object controller, which adds its errors to
            // _ErrorList. The count of records written into DataListOut is logged per device, and
            // the controller's return value is passed back unchanged.
            DataObjectControllerInitialize();
            int Wynik = _YapDataObjectController.WriteData(Type, DataListOut, DataIn, Device);
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DataInFileName, Device.Address, Device.Name, "Ilość rekordów do zapisu: " + DataListOut.Count.ToString());
            return Wynik;

        }

        private void YapDeviceControlerInitialize()
        {
            if (_YapDeviceController == null)
            {
                // Reads _DataObject.DaneInterface, so _DataObject must be set first; Write sets it
                // before YapDriverWykonajZapis reaches WriteDEVICE.
                _YapDeviceController = new YapDeviceController(_LogController, _DataInFileName, _DataObject.DaneInterface, _YapArgs);
            }
        }
        /// <summary>
        /// Makes sure the cached device controller exists and passes the read request to it
        /// unchanged.
        /// </summary>
        private void ReadDEVICE(IYapDeviceTmp Device, IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList)
        {
            YapDeviceControlerInitialize();
            _YapDeviceController.Read(Device, Data, DeviceList);
        }

        /// <summary>
        /// Makes sure the cached device controller exists and passes the write request to it;
        /// YapDriverWykonajZapis calls this with a null device to fill its device list.
        /// </summary>
        private void WriteDEVICE(IYapDeviceTmp Device, IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList)
        {
            YapDeviceControlerInitialize();
            _YapDeviceController.Write(Device, Data, DeviceList);
        }

        private void DataObjectControllerInitialize()
        {
            if (_YapDataObjectController == null)
            {
                // The file name, file type and error list are fixed when the controller is
                // created; that is why Read and Write reset the field after each file.
                _YapDataObjectController = new YapDataObjectController(_LogController, _DataInFileName, _DataFileType, _ErrorList, _YapArgs);
            }
        }

        #endregion

    }
}
