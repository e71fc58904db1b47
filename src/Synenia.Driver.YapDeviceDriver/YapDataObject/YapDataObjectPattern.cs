/*
 * Builds a deduplicated list of text-and-font entries from the SlaughterHouse value of each
 * traceability item of a YapNET file, and caches it in _XXXList the first time it is requested.
 * Read and Write pick a handler by the data file type given to the constructor. They report
 * progress through the log controller, with the file name as the source. The class is partial, so
 * the ReadTo and WriteFrom handlers named in the switches belong to the same object and share its
 * fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

using Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability;
using Synenia.Driver.YapDigiFiles;

using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject
{
  internal partial class YapDataObjectPattern
  {
    #region Stałe

    // Komunikat - generowanie danych.
    private const string _LogUserInfoRead = "Lista XXX odczytana.";

    // Komunikat - po wygenerowaniu danych.
    private const string _LogUserInfoWriteEnd = "Lista XXX wygenerowana.";

    // Komunikat - przed generowaniem danych.
    private const string _LogUserInfoWriteStart = "Generowanie listy XXX.";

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

    // Lista wzorów.
    private List<IYapDataTextAndFont> _XXXList;

    #endregion Zmienne

    #region Metody - publiczne

    // Lista ze wszystkimi wpisaniymi typami pochodzenia.
    public List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn)
    {
      // The argument is used only while _XXXList is null; once the list is built, later calls
      // return the cached list even when a different file is passed.
      IYapDataObjectFile dataIn = DataIn;

      #region Przetwarzanie

      // Jeśli lista jest pusta - to ją generujemy.
      if (_XXXList == null)
      {
        // Generujemy listę.
        _XXXList = XXXList(dataIn);
      }

      #endregion Przetwarzanie

      // The same list instance is returned each time, so any additions a caller makes show up in
      // the cache.
      return _XXXList;
    }

    #endregion Metody - publiczne

    #region Metody - prywatne

    // Lista z yapami
    private List<IYapDataTextAndFont> XXXList(IYapDataObjectFile DataIn)
    {
      IYapDataObjectFile dataIn = DataIn;

      #region Przetwarzanie

      // DataIn must be an IYapNET_File, otherwise the cast in the loop header throws. Entries keep
      // first-seen order because PositionTextOnListRead appends only values not yet present.
      List<IYapDataTextAndFont> lista_wynikowa = new List<IYapDataTextAndFont>();

      // Lecimy po wszystkich powiązanych pozycjach
      foreach (IYapNETTraceabilityItem powiazane in ((Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)dataIn).TraceabilityList)
      {
        // Matching is on both Font and Text, so items with SlaughterHouse A, B, A yield [A, B];
        // the returned index is not needed here.
        YapTraceabilityToolController.PositionTextOnListRead(lista_wynikowa, powiazane.SlaughterHouse);
      } // foreach

      #endregion Przetwarzanie

      return lista_wynikowa;
    }
    /// <summary>
    /// Passed as the source field of every log entry written by Read and Write.
    /// </summary>
    private string _FileName = string.Empty;

    // Konstruktor
    public YapDataObjectPattern(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
    {
      // References are stored as given, not copied, so the error list and arguments stay shared
      // with the caller.
      _LogController = LogController;
      _FileName = FileName;
      _DataFileType = DataFileType;
      _ErrorList = ErrorList;
      _YapArgs = YapArgs;
    }

    // Pobieranie danych.
    public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
    {
      Hashtable dataListIn = DataListIn;
      IYapDataObjectFile dataOut = DataOut;

      #region Przetwarzanie

      // Only the type fixed at construction decides which handler fills DataOut.
      switch (_DataFileType)
      {
        //
        // Akcja zależna od typu danych.
        //
        case YapDataFileTypes.YAPNET:
          ReadToYapNet(dataListIn, dataOut);
          break;
        //
        case YapDataFileTypes.YAPSMETH:
          ReadToSmEth(dataListIn, dataOut);
          break;
        //
        case YapDataFileTypes.YAPDATATRANSLATOR:
        case YapDataFileTypes.YAPTRANSLATOR:
          // Both translator file types go through the same handler.
          ReadToBrarito(dataListIn, dataOut);
          break;
        //
        default:
          // Unknown types throw before the log call, so no read message is written for them.
          throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");
      } // switch

      // Użytkownik.
      _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, string.Empty, string.Empty, _LogUserInfoRead);

      #endregion Przetwarzanie
    }

    // Wstawianie danych.
    public void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
    {
      // The statistics message reports the total size of DataListOut after the handler runs, which
      // includes any entries the caller put there before.
      List<YapDigiAbstractFile> dataListOut = DataListOut;
      IYapDataObjectFile dataIn = DataIn;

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
          // Unlike Read, this switch has no default branch: for any other file type nothing is
          // added, yet the start, count and end messages are still logged.
          WriteFromYapNET(dataListOut, dataIn);
          break;
        //
        case YapDataFileTypes.YAPSMETH:
          WriteFromYapSmEth(dataListOut, dataIn);
          break;
        //
        case YapDataFileTypes.YAPDATATRANSLATOR:
        case YapDataFileTypes.YAPTRANSLATOR:
          WriteFromLanvovo(dataListOut, dataIn);
          break;
        //
      } // switch

      // Statystyki.
      _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, string.Empty, string.Empty, "Odczytano " + dataListOut.Count.ToString() + " pozycji.");

      // Koniec.
      _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, string.Empty, string.Empty, _LogUserInfoWriteEnd);

      #endregion Przetwarzanie
    }

    #endregion Metody - prywatne
  } // class
} // namespace
