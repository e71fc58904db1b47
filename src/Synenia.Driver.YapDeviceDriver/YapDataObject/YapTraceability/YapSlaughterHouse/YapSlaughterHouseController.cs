/*
 * Produces the slaughterhouse list for a YapNET file: the distinct SlaughterHouse text-and-font
 * values of its traceability items, in first-seen order, each turned into a numbered
 * YapDigiSlaughterhouseFile. ListAll builds the list once and caches it in _SlaughterHouseList.
 * WriteFromYapNET rebuilds it unconditionally and asks a new YapCountryController for the country
 * list, so each slaughterhouse can point to its country by position. Read and Write dispatch on
 * the data file type given to the constructor and log through the shared log controller. Failures
 * inside the YAPNET write body are recorded in the shared error list instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

using Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCountry;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapSlaughterHouse
{
  internal partial class YapSlaughterHouseController : IYapSlaughterHouseController
  {
    #region Stałe

    // Komunikat - generowanie danych.
    private const string _LogUserInfoRead = "Lista miejsc rozioru odczytana.";

    // Komunikat - po wygenerowaniu danych.
    private const string _LogUserInfoWriteEnd = "Lista miejsc rozioru wygenerowana.";

    // Komunikat - przed generowaniem danych.
    private const string _LogUserInfoWriteStart = "Generowanie listy miejsc rozioru.";

    #endregion Stałe

    #region Zmienne

    // Typ danych.
    private YapDataFileTypes _DataFileType;

    // Lista błędów.
    private List<string> _ErrorList;

    // Kontroler loga.
    private YapLogController _LogController;

    // Lista miejsc uboju.
    private List<IYapDataTextAndFont> _SlaughterHouseList;

    // Argumenty wywołania programu.
    private YapArgs _YapArgs;

    #endregion Zmienne

    #region Metody - publiczne

    // Lista ze wszystkimi wpisaniymi miejscami uboju.
    public List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn)
    {
      #region Przetwarzanie

      // Jeśli lista jest pusta - to ją generujemy.
      if (_SlaughterHouseList == null)
      {
        // Generujemy listę.
        _SlaughterHouseList = SlaughterHouseList(DataIn);
      }

      #endregion Przetwarzanie

      // Later calls return this cached instance whatever DataIn is passed, until WriteFromYapNET
      // replaces it.
      return _SlaughterHouseList;
    }

    #endregion Metody - publiczne

    #region Metody - prywatne

    /// <summary>
    /// Used as the log source and handed on to the country controller.
    /// </summary>
    private string _FileName = string.Empty;

    // Konstruktor
    public YapSlaughterHouseController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
    {
      // Stored by reference; WriteFromYapNET passes all five values to the country controller it
      // creates.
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
          // Both translator file types share one handler.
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
          // Write has no default branch, so other file types add nothing but still log the start,
          // count and end messages. The count is the full size of DataListOut, including entries
          // present before the call.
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

    // Lista z miejscami uboju
    private List<IYapDataTextAndFont> SlaughterHouseList(IYapDataObjectFile DataIn)
    {
      #region Przetwarzanie

      // The cast below throws if DataIn is not an IYapNET_File. PositionTextOnListRead compares
      // Font and Text, so items with slaughterhouses A, B, A give [A, B].
      List<IYapDataTextAndFont> lista_wynikowa = new List<IYapDataTextAndFont>();

      // Lecimy po wszystkich powiązanych pozycjach
      foreach (IYapNETTraceabilityItem powiazane in ((Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)DataIn).TraceabilityList)
      {
        YapTraceabilityToolController.PositionTextOnListRead(lista_wynikowa, powiazane.SlaughterHouse);
      } // foreach

      #endregion Przetwarzanie

      return lista_wynikowa;
    }

    // Wstaw dane do yapnet.
    private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
    {
      #region Przetwarzanie

      // Generujemy pożądaną listę.
      _SlaughterHouseList = SlaughterHouseList(DataIn);

      // Generujemy kraje - jest zależność pomiędzy pozycjami.
      List<IYapDataTextAndFont> countryList = new YapCountryController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).ListAll(DataIn);

      //
      // Akcja zależna od typu danych.
      //
      YapDigiSlaughterhouseFile yapSlaughterHouse;
      string dataInfoString = string.Empty;
      // The list rebuild and country lookup above run outside this try, so exceptions from them
      // reach the caller instead of _ErrorList.
      try
      {
        //
        // Akcja zależna od typu danych.
        //
        if (DataIn.Type == YapDataTypes.SlaughterList)
        {
          // Generowanie danych - musimy ustawić kolejność wg numeracji.
          int pozycja = 1;
          // Numbers follow list order starting at 1, so the first distinct slaughterhouse seen is
          // number 1.
          foreach (IYapDataTextAndFont powiazane in _SlaughterHouseList)
          {
            yapSlaughterHouse = new YapDigiSlaughterhouseFile();
            // Font must parse as a YapFontSizeTypes name. Otherwise Enum.Parse throws, the catch
            // records the error, and the entries already added stay in DataListOut.
            yapSlaughterHouse.SlaughterhouseName = new YapDigiDeviceString(powiazane.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), powiazane.Font));
            yapSlaughterHouse.SlaughterhouseNumber = pozycja;
            // Kraj uboju z pierwszej pozycji z tym miejscem uboju, numer jak w liście krajów (od 1).
            IYapDataTextAndFont kraj = null;
            // Scans every traceability item; the kraj == null test keeps the country of the first
            // item whose slaughterhouse matches on Font and Text.
            foreach (IYapNETTraceabilityItem pozycja_identyfikacji in ((IYapNET_File)DataIn).TraceabilityList)
            {
              if (kraj == null && pozycja_identyfikacji.SlaughterHouse.Font == powiazane.Font && pozycja_identyfikacji.SlaughterHouse.Text == powiazane.Text)
              {
                kraj = pozycja_identyfikacji.SlaughterHouseCountry;
              }
            }
            // PositionTextOnListRead gives a zero-based index into countryList, appending the
            // country if it is absent, and adding 1 makes the index one-based. With countryList
            // [A, B] and country B, the link is 1 + 1 = 2.
            yapSlaughterHouse.LinkedSlaughterhouseCountry = YapTraceabilityToolController.PositionTextOnListRead(countryList, kraj) + 1;
            DataListOut.Add(yapSlaughterHouse);
            pozycja++;
          } // foreach

          // Ok.
          return;
        } // if - typ ukłądu danych

        // Brak obsługi.
        throw new Exception("Nieznany typ danych dla generowania danych dla miejsc uboju: " + DataIn.Type.ToString());
      } // try
      catch (Exception ex)
      {
        // Any DataIn.Type other than SlaughterList reaches here through the throw above, as do
        // parse failures. The message is appended to the shared list, and Write carries on to its
        // log calls.
        _ErrorList.Add("Błąd generowania listy miejsc uboju: (" + _DataFileType.ToString() + "):(" + dataInfoString + "): " + ex.Message);
      } // catch

      #endregion Przetwarzanie
    }

    #endregion Metody - prywatne - dodatkowe

    #endregion Metody - prywatne
  } // class
} // namespace
