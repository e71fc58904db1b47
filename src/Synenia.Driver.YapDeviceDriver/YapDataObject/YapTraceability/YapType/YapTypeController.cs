/*
 * Builds the list of traceability types for a YapNET file. Each traceability item's Type string is
 * wrapped in a new text-and-font object with font S1, and duplicates are dropped in first-seen
 * order. ListAll caches that list in _TypeList on the first call. WriteFromYapNET rebuilds it and
 * turns each entry into a YapDigiTraceabilityTypeFile numbered from 1. Read and Write dispatch on
 * the data file type given to the constructor and log via the log controller; failures in the
 * YAPNET write body go to the shared error list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapType
{
  internal partial class YapTypeController : IYapTypeController
  {
    #region Stałe

    // Komunikat - generowanie danych.
    private const string _LogUserInfoRead = "Lista typu pochodzenia odczytana.";

    // Komunikat - po wygenerowaniu danych.
    private const string _LogUserInfoWriteEnd = "Lista typu pochodzenia wygenerowana.";

    // Komunikat - przed generowaniem danych.
    private const string _LogUserInfoWriteStart = "Generowanie listy typu pochodzenia.";

    #endregion Stałe

    #region Zmienne

    // Typ danych.
    private YapDataFileTypes _DataFileType;

    // Lista błędów.
    private List<string> _ErrorList;

    // Kontroler loga.
    private YapLogController _LogController;

    // Argumenty wywołania programu.
    private YapArgs _YapArgs;

    // Lista typów.
    private List<IYapDataTextAndFont> _TypeList;

    #endregion Zmienne

    #region Metody - publiczne

    // Lista ze wszystkimi wpisaniymi typami pochodzenia.
    public List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn)
    {
      #region Przetwarzanie

      // Jeśli lista jest pusta - to ją generujemy.
      if (_TypeList == null)
      {
        // Generujemy listę.
        _TypeList = TypeList(DataIn);
      }

      #endregion Przetwarzanie

      // The cached instance is returned on every later call, whatever DataIn is, until
      // WriteFromYapNET overwrites it.
      return _TypeList;
    }

    #endregion Metody - publiczne

    #region Metody - prywatne

    // Lista z yapami
    private List<IYapDataTextAndFont> TypeList(IYapDataObjectFile DataIn)
    {
      #region Przetwarzanie

      // DataIn must be an IYapNET_File or the cast in the loop throws.
      List<IYapDataTextAndFont> lista_wynikowa = new List<IYapDataTextAndFont>();
      // A new interface controller is created per call to produce the text-and-font objects, built
      // from the program arguments held in _YapArgs.
      YapDataInterfaceController dataInterfaceController = new YapDataInterfaceController(_YapArgs);

      // Lecimy po wszystkich powiązanych pozycjach
      foreach (IYapNETTraceabilityItem powiazane in ((IYapNET_File)DataIn).TraceabilityList)
      {
        // Wzór z wyglądem.
        IYapDataTextAndFont wzor = (IYapDataTextAndFont)dataInterfaceController.GenerujObiekt(
          YapDataInterfaceObjectTypes.YAPDATATEXTANDFONTOBJECT);
        // Every entry gets the same font, so deduplication effectively compares the Type text
        // alone: types X, Y, X give [X, Y]. S1 is also what Enum.Parse receives when the list is
        // written.
        wzor.Font = "S1";
        wzor.Text = powiazane.Type;

        // Dodajemy.
        YapTraceabilityToolController.PositionTextOnListRead(lista_wynikowa, wzor);
      } // foreach

      #endregion Przetwarzanie

      return lista_wynikowa;
    }
    /// <summary>
    /// Used only as the log source for this class.
    /// </summary>
    private string _FileName = string.Empty;

    // Konstruktor
    public YapTypeController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
    {
      // References are stored as given, so the error list written by WriteFromYapNET is the
      // caller's list.
      _LogController = LogController;
      _FileName = FileName;
      _DataFileType = DataFileType;
      _ErrorList = ErrorList;
      _YapArgs = YapArgs;
    }

    // Pobieranie danych.
    public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
    {
      #region Przetwarzanie

      switch (_DataFileType)
      {
        //
        // Akcja zależna od typu danych.
        //
        case YapDataFileTypes.YAPNET:
          ReadToYapNet(DataListIn, DataOut);
          break;
        //
        case YapDataFileTypes.YAPSMETH:
          ReadToSmEth(DataListIn, DataOut);
          break;
        //
        case YapDataFileTypes.YAPDATATRANSLATOR:
        case YapDataFileTypes.YAPTRANSLATOR:
          // Translator file types share one handler.
          ReadToBrarito(DataListIn, DataOut);
          break;
        //
        default:
          // Unknown types throw before the read message is logged.
          throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");
      } // switch

      // Użytkownik.
      _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, string.Empty, string.Empty, _LogUserInfoRead);

      #endregion Przetwarzanie
    }

    // Wstawianie danych.
    public void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
    {
      #region Przetwarzanie

      //
      // Początek.
      //
      _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, string.Empty, string.Empty, _LogUserInfoWriteStart);

      //
      // Akcja zależna od typu pliku.
      //
      switch (_DataFileType)
      {
        //
        // Akcja zależna od typu danych.
        //
        case YapDataFileTypes.YAPNET:
          // No default branch: other file types add nothing, yet the start, count and end messages
          // are still logged, and the count covers all of DataListOut.
          WriteFromYapNET(DataListOut, DataIn);
          break;
        //
        case YapDataFileTypes.YAPSMETH:
          WriteFromYapSmEth(DataListOut, DataIn);
          break;
        //
        case YapDataFileTypes.YAPDATATRANSLATOR:
        case YapDataFileTypes.YAPTRANSLATOR:
          WriteFromLanvovo(DataListOut, DataIn);
          break;
        //
      } // switch

      // Statystyki.
      _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, string.Empty, string.Empty, "Odczytano " + DataListOut.Count.ToString() + " pozycji.");

      // Koniec.
      _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, string.Empty, string.Empty, _LogUserInfoWriteEnd);

      #endregion Przetwarzanie
    }

    #region Metody - prywatne - dodatkowe

    // Wstaw dane do yapnet.
    private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
    {
      #region Przetwarzanie

      // Generujemy pożądaną listę.
      _TypeList = TypeList(DataIn);

      //
      // Akcja zależna od typu danych.
      //
      YapDigiTraceabilityTypeFile yapTraceabilityType;
      string dataInfoString = string.Empty;
      // TypeList above runs outside this try, so a failed cast there reaches the caller rather
      // than _ErrorList.
      try
      {
        //
        // Akcja zależna od typu danych.
        //
        if (DataIn.Type == YapDataTypes.TraceabilityTypeList)
        {
          // Generowanie danych - musimy ustawić kolejność wg numeracji.
          int pozycja = 1;
          // Entries are numbered in list order from 1, so the first distinct type seen becomes
          // number 1.
          foreach (IYapDataTextAndFont powiazane in _TypeList)
          {
            yapTraceabilityType = new YapDigiTraceabilityTypeFile();
            // Enum.Parse throws if the font is not a YapFontSizeTypes name. The catch then records
            // it, and entries already added remain in DataListOut.
            yapTraceabilityType.TypeName = new YapDigiDeviceString(powiazane.Text,
              (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), powiazane.Font));
            yapTraceabilityType.TypeNumber = pozycja;
            DataListOut.Add(yapTraceabilityType);
            pozycja++;
          } // foreach
          
          // Ok.
          return;
        } // if - typ ukłądu danych

        // Brak obsługi.
        throw new Exception("Nieznany typ danych dla generowania danych dla typów pochodzenia: " + DataIn.Type.ToString());
      } // try
      catch (Exception ex)
      {
        // Reached for any DataIn.Type other than TraceabilityTypeList, or for a failure while
        // generating. The error is appended and Write goes on to its log calls.
        _ErrorList.Add("Błąd generowania listy typów pochodzenia: (" + _DataFileType.ToString() + "):(" + dataInfoString + "): " + ex.Message);
      } // catch
      #endregion Przetwarzanie
    }

    #endregion Metody - prywatne - dodatkowe

    #endregion Metody - prywatne
  } // class
} // namespace
