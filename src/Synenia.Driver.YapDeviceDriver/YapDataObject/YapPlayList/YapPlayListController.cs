/*
 * Turns playlist definitions from a source data object into device playlist records appended to
 * DataListOut. Write chooses a builder from the file type fixed in the constructor: both Brarito
 * types share one builder, and SmEth and YapNET each have their own. Every source item can yield
 * two records, one for a non-empty HTML file and one for a non-empty video file. Each record's
 * FileNumber is replaced by a running count kept in the _FileNumber field. A builder records its
 * failures in the caller-owned error list instead of throwing them. Records added before a failure
 * stay in the output list.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;
using Synenia.Driver.YapDataInterface;
using Microsoft.Win32;
using Brarito = Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using SmEth = Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using YapNET = Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlayList
{
    /*************************************************************************************
     * Obsługa danych Playlist
     **************************************************************************************/
    internal partial class YapPlayListController : IYapPlayListController
    {
        /// <summary>
        /// Fixed at construction; it selects the Read and Write branches and is also passed on to
        /// the text and image controllers.
        /// </summary>
        private YapDataFileTypes _DataFileType;
        private string _FileName = String.Empty;
        /// <summary>
        /// The caller's list, stored by reference; the builders and both inner controllers all add
        /// their messages to this same list.
        /// </summary>
        private List<string> _ErrorList;
        private YapLog.YapLogController _LogController;
        private Synenia.YapTools.YapArgs _YapArgs;
        /// <summary>
        /// Created in the constructor with the same log controller, file name, type, error list and
        /// arguments as this controller.
        /// </summary>
        private Synenia.Driver.YapDeviceDriver.YapDataObject.YapText.YapTextController _YapTextController;
        private Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage.YapImageController _YapImageController;
        /// <summary>
        /// Running record counter. Each builder resets it to 0 when it starts and increments it
        /// before every record, so the first record gets 1.
        /// </summary>
        private int _FileNumber;

        //Teksty do logowania
        private const string _LogUserInfoRead = "Lista pozycji playlist odczytana.";
        private const string _LogUserInfoWriteStart = "Generowanie pozycji playlist.";
        private const string _LogUserInfoWriteEnd = "Lista pozycji playlist wygenerowana.";

        /*************************************************************************************
         * Inicjalizacja klasy (budowa)
         **************************************************************************************/
        public YapPlayListController(Synenia.YapLog.YapLogController LogController, string FileName, Synenia.Driver.YapDataInterface.Enums.YapDataFileTypes DataFileType, List<string> ErrorList, Synenia.YapTools.YapArgs YapArgs)
        {
            // The assignments must come before the inner controllers are created, because those
            // controllers are given these fields.
            _LogController = LogController;
            _FileName = FileName;
            _DataFileType = DataFileType;
            _ErrorList = ErrorList;
            _YapArgs = YapArgs;
            _YapTextController = new Synenia.Driver.YapDeviceDriver.YapDataObject.YapText.YapTextController(_LogController, this._FileName, _DataFileType, _ErrorList, _YapArgs);
            _YapImageController = new Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage.YapImageController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs);
        }

        //Odczyta danych playlist na podstawie rodzaju wskazanego pliku
        public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            // An unknown type throws here, before the read log entry is written.
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNET:
                    this.ReadToYapNet(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.SmEth:
                    this.ReadToSmEth(DataListIn, DataOut);
                    break;
                case YapDataFileTypes.Brarito_Digi:
                case YapDataFileTypes.Brarito_In:
                    this.ReadToBrarito(DataListIn, DataOut);
                    break;
                default:
                    throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");
            }

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);
        }

        /*************************************************************************************
        * Zapisu danych playlist (komend) na podstawie rodzaju wskazanego pliku.
         **************************************************************************************/
        public void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, IYapDeviceTmp Device)
        {
            // When Device is null the builders get an empty list; otherwise they get the device's
            // own list reference.
            List<string> _GroupList = new List<string>();
            if (Device != null)
            {
                _GroupList = Device.GroupList;
            }

            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart);
            // There is no default branch, so an unknown type adds no records, but both closing log
            // lines still run.
            switch (_DataFileType)
            {
                case YapDataFileTypes.YapNET:
                    this.WriteFromYapNET(DataListOut, DataIn, _GroupList, Device);
                    break;
                case YapDataFileTypes.SmEth:
                    this.WriteFromYapSmEth(DataListOut, DataIn, _GroupList, Device);
                    break;
                case YapDataFileTypes.Brarito_Digi:
                    // Both Brarito types reach the same shared builder through these two thin
                    // wrappers.
                    this.WriteFromLanvovoDigiScales(DataListOut, DataIn, _GroupList, Device);
                    break;
                case YapDataFileTypes.Brarito_In:
                    this.WriteFromLanvovoInScales(DataListOut, DataIn, _GroupList, Device);
                    break;
            }
            // The logged count is the whole size of DataListOut, including any entries that were
            // already in it before this call.
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
            _LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd);
        }

        //Zapis danych z CRFR_IN
        private void WriteFromLanvovoInScales(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, List<string> GroupList, IYapDeviceTmp Device)
        {
            this.WriteFromLanvovoUNI(DataListOut, DataIn, GroupList, Device);
        }
        //Zapis danych z CRFR_DIGI
        private void WriteFromLanvovoDigiScales(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, List<string> GroupList, IYapDeviceTmp Device)
        {
            this.WriteFromLanvovoUNI(DataListOut, DataIn, GroupList, Device);
        }

        //Wspólna dla obsługi playlist
        private void WriteFromLanvovoUNI(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, List<string> GroupList, IYapDeviceTmp Device)
        {
            // Declared outside the try so the source playlist is fetched inside it; a wrong DataIn
            // type makes the cast throw and is recorded by the outer catch.
            Brarito.IYapLanvovo_PlayList _PlayList = null;
            // The outer try turns any failure, whether from the cast, a null playlist or a
            // rethrown inner error, into one error-list entry. Records already added stay in
            // DataListOut.
            try
            {
                //Pobranie listy płayist
                _PlayList = ((Brarito.IYapLanvovo_File)DataIn).PlayList;

                //Obsługa komend ekranu

                YapDigiPlaylistFile _DigiPlaylist;

                //Nazwa pola do raportu błędu
                string _FieldName = "";
                // One try covers the whole full-screen loop, so the first bad item stops it. The
                // error is rethrown with the last field name, and the context playlist is then
                // skipped.
                try
                {
                    // The counter starts from 0 here, and only here for this builder.
                    _FileNumber = 0;
                    //Wszystkie wpisy tła
                    foreach (Brarito.Items.IYapLanvovo_PlayListScreenItem _YapPlayListPosition in _PlayList.FullScreenPlayList)
                    {
                        //Obsługa wyświetlania HTML
                        if (_YapPlayListPosition.HtmlFile != "")
                        {
                            // _FieldName is set before each assignment, so an error message names
                            // the field that was being set when the failure happened.
                            _DigiPlaylist = new YapDigiPlaylistFile();
                            _FieldName = "PlaylistNumber"; _DigiPlaylist.PlaylistNumber = 1;
                            _FieldName = "FileNumber"; _DigiPlaylist.FileNumber = _YapPlayListPosition.FileNumber;
                            _FieldName = "HtmlFile"; _DigiPlaylist.HtmlFile = _YapPlayListPosition.HtmlFile;
                            // A value that Convert.ToDateTime cannot convert throws here, and the
                            // error reports StartDateTime as the field.
                            _FieldName = "StartDateTime"; _DigiPlaylist.StartDateTime = System.Convert.ToDateTime(_YapPlayListPosition.StartDateTime);
                            _FieldName = "EndDateTime"; _DigiPlaylist.EndDateTime = System.Convert.ToDateTime(_YapPlayListPosition.EndDateTime);
                            _FieldName = "Delay"; _DigiPlaylist.Delay = _YapPlayListPosition.Delay;
                            // Pre-increment, so the source's FileNumber set above is replaced. An
                            // item with both files gets two numbers in a row, HTML first: for
                            // example, 1 and 2.
                            _FieldName = "FileNumber"; _FileNumber++; _DigiPlaylist.FileNumber = _FileNumber;
                            _FieldName = "Name"; _DigiPlaylist.PlaylistName = "FullScreenPlayList";
                            DataListOut.Add(_DigiPlaylist);
                        }
                        // This is a separate if, not an else, so one source item can produce both
                        // an HTML record and a video record.
                        if (_YapPlayListPosition.VideoFile != "")
                        {
                            _DigiPlaylist = new YapDigiPlaylistFile();
                            _FieldName = "PlaylistNumber"; _DigiPlaylist.PlaylistNumber = 1;
                            _FieldName = "FileNumber"; _DigiPlaylist.FileNumber = _YapPlayListPosition.FileNumber;
                            _FieldName = "VideoFile"; _DigiPlaylist.VideoFile = _YapPlayListPosition.VideoFile;
                            _FieldName = "StartDateTime"; _DigiPlaylist.StartDateTime = System.Convert.ToDateTime(_YapPlayListPosition.StartDateTime);
                            _FieldName = "EndDateTime"; _DigiPlaylist.EndDateTime = System.Convert.ToDateTime(_YapPlayListPosition.EndDateTime);
                            _FieldName = "Delay"; _DigiPlaylist.Delay = _YapPlayListPosition.Delay;
                            _FieldName = "FileNumber"; _FileNumber++; _DigiPlaylist.FileNumber = _FileNumber;
                            _FieldName = "Name"; _DigiPlaylist.PlaylistName = "FullScreenPlayList";
                            DataListOut.Add(_DigiPlaylist);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The rethrown message carries the playlist name and the last field, and the
                    // outer catch puts it in the error list.
                    throw new Exception("Błąd w playlist: FullScreenPlayList : " + ex.Message + " : Pole: " + _FieldName);
                }

                // The counter is not reset, so numbering carries on from the full-screen list.
                // Three full-screen records mean the first context record gets 4. Context records
                // use playlist number 2.
                foreach (Brarito.Items.IYapLanvovo_PlayListScreenItem _YapPlayListPosition in _PlayList.ContextScreenPlayList)
                {
                    //Nazwa pola do raportu błędu
                    try
                    {
                        //Obsługa wyświetlania HTML
                        if (_YapPlayListPosition.HtmlFile != "")
                        {
                            // Same layout as the full-screen HTML record, except that
                            // PlaylistNumber is 2 and the name is ContextScreenPlayList.
                            _DigiPlaylist = new YapDigiPlaylistFile();
                            _FieldName = "PlaylistNumber"; _DigiPlaylist.PlaylistNumber = 2;
                            _FieldName = "FileNumber"; _DigiPlaylist.FileNumber = _YapPlayListPosition.FileNumber;
                            _FieldName = "HtmlFile"; _DigiPlaylist.HtmlFile = _YapPlayListPosition.HtmlFile;
                            _FieldName = "StartDateTime"; _DigiPlaylist.StartDateTime = System.Convert.ToDateTime(_YapPlayListPosition.StartDateTime);
                            _FieldName = "EndDateTime"; _DigiPlaylist.EndDateTime = System.Convert.ToDateTime(_YapPlayListPosition.EndDateTime);
                            _FieldName = "Delay"; _DigiPlaylist.Delay = _YapPlayListPosition.Delay;
                            // Continues the shared sequence; the source FileNumber assigned above
                            // is replaced here.
                            _FieldName = "FileNumber"; _FileNumber++; _DigiPlaylist.FileNumber = _FileNumber;
                            _FieldName = "Name"; _DigiPlaylist.PlaylistName = "ContextScreenPlayList";
                            DataListOut.Add(_DigiPlaylist);
                        }
                        if (_YapPlayListPosition.VideoFile != "")
                        {
                            _DigiPlaylist = new YapDigiPlaylistFile();
                            _FieldName = "PlaylistNumber"; _DigiPlaylist.PlaylistNumber = 2;
                            _FieldName = "FileNumber"; _DigiPlaylist.FileNumber = _YapPlayListPosition.FileNumber;
                            _FieldName = "VideoFile"; _DigiPlaylist.VideoFile = _YapPlayListPosition.VideoFile;
                            _FieldName = "StartDateTime"; _DigiPlaylist.StartDateTime = System.Convert.ToDateTime(_YapPlayListPosition.StartDateTime);
                            _FieldName = "EndDateTime"; _DigiPlaylist.EndDateTime = System.Convert.ToDateTime(_YapPlayListPosition.EndDateTime);
                            _FieldName = "Delay"; _DigiPlaylist.Delay = _YapPlayListPosition.Delay;
                            _FieldName = "FileNumber"; _FileNumber++; _DigiPlaylist.FileNumber = _FileNumber;
                            _FieldName = "Name"; _DigiPlaylist.PlaylistName = "ContextScreenPlayList";
                            DataListOut.Add(_DigiPlaylist);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The try is per item, but rethrowing ends the loop at the first bad
                        // context item; earlier context records remain in DataListOut.
                        throw new Exception("Błąd w playlist: ContextScreenPlayList : " + ex.Message + " : Pole: " + _FieldName);
                    }
                }
            }
            catch (Exception ex)
            {
                _ErrorList.Add("Błąd generowania listy pozycji dla playlisty (YapNET): " + ex.Message);
            }
        }

        //Zapis danych z Sm_Eth
        private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, List<string> GroupList, IYapDeviceTmp Device)
        {
            // Same structure as the Brarito builder, with three differences: HTML delays are
            // multiplied by 1000, video delays are set to 0, and the counter restarts before the
            // context list.
            SmEth.IYapSmEth_PlayList _PlayList = null;
            try
            {
                //Pobranie listy płayist
                _PlayList = ((SmEth.IYapSmEth_File)DataIn).PlayList;

                //Obsługa komend ekranu

                YapDigiPlaylistFile _DigiPlaylist;

                //Nazwa pola do raportu błędu
                string _FieldName = "";
                // The first bad full-screen item aborts the loop; its error is rethrown with the
                // field name and the context list is not processed.
                try
                {
                    _FileNumber = 0;
                    //Wszystkie wpisy tła
                    foreach (SmEth.Items.IYapSmEth_PlayListScreenItem _YapPlayListPosition in _PlayList.FullScreenPlayList)
                    {
                        //Obsługa wyświetlania HTML
                        if (_YapPlayListPosition.HtmlFile != "")
                        {
                            _DigiPlaylist = new YapDigiPlaylistFile();
                            _FieldName = "PlaylistNumber"; _DigiPlaylist.PlaylistNumber = 1;
                            _FieldName = "FileNumber"; _DigiPlaylist.FileNumber = _YapPlayListPosition.FileNumber;
                            _FieldName = "HtmlFile"; _DigiPlaylist.HtmlFile = _YapPlayListPosition.HtmlFile;
                            _FieldName = "StartDateTime"; _DigiPlaylist.StartDateTime = System.Convert.ToDateTime(_YapPlayListPosition.StartDateTime);
                            _FieldName = "EndDateTime"; _DigiPlaylist.EndDateTime = System.Convert.ToDateTime(_YapPlayListPosition.EndDateTime);
                            // The source delay is scaled by 1000, so 5 becomes 5000.
                            _FieldName = "Delay"; _DigiPlaylist.Delay = _YapPlayListPosition.Delay * 1000;
                            _FieldName = "FileNumber"; _FileNumber++; _DigiPlaylist.FileNumber = _FileNumber;
                            _FieldName = "Name"; _DigiPlaylist.PlaylistName = "FullScreenPlayList";
                            DataListOut.Add(_DigiPlaylist);
                        }
                        if (_YapPlayListPosition.VideoFile != "")
                        {
                            _DigiPlaylist = new YapDigiPlaylistFile();
                            _FieldName = "PlaylistNumber"; _DigiPlaylist.PlaylistNumber = 1;
                            _FieldName = "FileNumber"; _DigiPlaylist.FileNumber = _YapPlayListPosition.FileNumber;
                            _FieldName = "VideoFile"; _DigiPlaylist.VideoFile = _YapPlayListPosition.VideoFile;
                            _FieldName = "StartDateTime"; _DigiPlaylist.StartDateTime = System.Convert.ToDateTime(_YapPlayListPosition.StartDateTime);
                            _FieldName = "EndDateTime"; _DigiPlaylist.EndDateTime = System.Convert.ToDateTime(_YapPlayListPosition.EndDateTime);
                            // Video records always get a delay of 0, whatever the source item
                            // holds.
                            _FieldName = "Delay"; _DigiPlaylist.Delay = 0;
                            // With four full-screen records, this list ends at FileNumber 4 before
                            // the reset for the context list.
                            _FieldName = "FileNumber"; _FileNumber++; _DigiPlaylist.FileNumber = _FileNumber;
                            _FieldName = "Name"; _DigiPlaylist.PlaylistName = "FullScreenPlayList";
                            DataListOut.Add(_DigiPlaylist);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd w playlist: FullScreenPlayList : " + ex.Message + " : Pole: " + _FieldName);
                }

                //Obsługa komend okna kontekstowego
                _FileNumber = 0;
                // The counter was set back to 0 just above, so context records are numbered again
                // from 1, unlike in the Brarito builder.
                foreach (SmEth.Items.IYapSmEth_PlayListScreenItem _YapPlayListPosition in _PlayList.ContextScreenPlayList)
                {
                    //Nazwa pola do raportu błędu
                    try
                    {
                        //Obsługa wyświetlania HTML
                        if (_YapPlayListPosition.HtmlFile != "")
                        {
                            _DigiPlaylist = new YapDigiPlaylistFile();
                            _FieldName = "PlaylistNumber"; _DigiPlaylist.PlaylistNumber = 2;
                            _FieldName = "FileNumber"; _DigiPlaylist.FileNumber = _YapPlayListPosition.FileNumber;
                            _FieldName = "HtmlFile"; _DigiPlaylist.HtmlFile = _YapPlayListPosition.HtmlFile;
                            _FieldName = "StartDateTime"; _DigiPlaylist.StartDateTime = System.Convert.ToDateTime(_YapPlayListPosition.StartDateTime);
                            _FieldName = "EndDateTime"; _DigiPlaylist.EndDateTime = System.Convert.ToDateTime(_YapPlayListPosition.EndDateTime);
                            // As in the full-screen list, HTML delays are scaled by 1000 and video
                            // delays are fixed at 0.
                            _FieldName = "Delay"; _DigiPlaylist.Delay = _YapPlayListPosition.Delay * 1000;
                            _FieldName = "FileNumber"; _FileNumber++; _DigiPlaylist.FileNumber = _FileNumber;
                            _FieldName = "Name"; _DigiPlaylist.PlaylistName = "ContextScreenPlayList";
                            DataListOut.Add(_DigiPlaylist);
                        }
                        if (_YapPlayListPosition.VideoFile != "")
                        {
                            _DigiPlaylist = new YapDigiPlaylistFile();
                            _FieldName = "PlaylistNumber"; _DigiPlaylist.PlaylistNumber = 2;
                            _FieldName = "FileNumber"; _DigiPlaylist.FileNumber = _YapPlayListPosition.FileNumber;
                            _FieldName = "VideoFile"; _DigiPlaylist.VideoFile = _YapPlayListPosition.VideoFile;
                            _FieldName = "StartDateTime"; _DigiPlaylist.StartDateTime = System.Convert.ToDateTime(_YapPlayListPosition.StartDateTime);
                            _FieldName = "EndDateTime"; _DigiPlaylist.EndDateTime = System.Convert.ToDateTime(_YapPlayListPosition.EndDateTime);
                            _FieldName = "Delay"; _DigiPlaylist.Delay = 0;
                            _FieldName = "FileNumber"; _FileNumber++; _DigiPlaylist.FileNumber = _FileNumber;
                            _FieldName = "Name"; _DigiPlaylist.PlaylistName = "ContextScreenPlayList";
                            DataListOut.Add(_DigiPlaylist);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Wraps the error with the playlist name and field; the outer catch adds
                        // it to the error list tagged SmEth.
                        throw new Exception("Błąd w playlist: ContextScreenPlayList : " + ex.Message + " : Pole: " + _FieldName);
                    }
                }


            }
            catch (Exception ex)
            {
                _ErrorList.Add("Błąd generowania listy pozycji dla playlisty (SmEth): " + ex.Message);
            }
        }
        //Zapis danych z YAP_NET
        private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn, List<string> GroupList, IYapDeviceTmp Device)
        {
            // The YapNET source is one flat list in which each item carries its own playlist
            // number and name. The counter runs across all items whatever their playlist number.
            YapNET.IYapNETPlayList _PlayList = null;
            // Declared outside the try so the catch can name the last field that was set.
            string _FieldName = "";
            try
            {
                // Reset once, so numbering spans every playlist number. For example, items in
                // playlists 1 and 2 share one sequence 1, 2, 3.
                _FileNumber = 0;
                //Wszystkie wpisy tła
                foreach (YapNET.IYapNETPlayList _YapPlayListPositionTmp in ((YapNET.IYapNET_File)DataIn).PlayList)
                {
                    // Kept in a field outside the loop so the catch can report the playlist number
                    // of the item that failed.
                    _PlayList = _YapPlayListPositionTmp;
                    //Obsługa wyświetlania HTML
                    if (_PlayList.HtmlFile != "")
                    {
                        YapDigiPlaylistFile _DigiPlaylist = new YapDigiPlaylistFile();
                        // Unlike the Brarito and SmEth builders, the playlist number and name come
                        // from the source item instead of being fixed.
                        _FieldName = "PlaylistNumber"; _DigiPlaylist.PlaylistNumber = _PlayList.PlaylistNumber;
                        _FieldName = "FileNumber"; _DigiPlaylist.FileNumber = _PlayList.FileNumber;
                        _FieldName = "HtmlFile"; _DigiPlaylist.HtmlFile = _PlayList.HtmlFile;
                        _FieldName = "StartDateTime"; _DigiPlaylist.StartDateTime = System.Convert.ToDateTime(_PlayList.StartDateTime);
                        _FieldName = "EndDateTime"; _DigiPlaylist.EndDateTime = System.Convert.ToDateTime(_PlayList.EndDateTime);
                        _FieldName = "Delay"; _DigiPlaylist.Delay = _PlayList.Delay;
                        // The source FileNumber set above is replaced by the next counter value.
                        _FieldName = "FileNumber"; _FileNumber++; _DigiPlaylist.FileNumber = _FileNumber;
                        _FieldName = "Name"; _DigiPlaylist.PlaylistName = _PlayList.Name;

                        DataListOut.Add(_DigiPlaylist);
                    }
                    // This is a separate if, so an item with both files gives two records with
                    // consecutive numbers.
                    if (_PlayList.VideoFile != "")
                    {
                        YapDigiPlaylistFile _DigiPlaylist = new YapDigiPlaylistFile();
                        _FieldName = "PlaylistNumber"; _DigiPlaylist.PlaylistNumber = _PlayList.PlaylistNumber;
                        _FieldName = "FileNumber"; _DigiPlaylist.FileNumber = _PlayList.FileNumber;
                        _FieldName = "VideoFile"; _DigiPlaylist.VideoFile = _PlayList.VideoFile;
                        _FieldName = "StartDateTime"; _DigiPlaylist.StartDateTime = System.Convert.ToDateTime(_PlayList.StartDateTime);
                        _FieldName = "EndDateTime"; _DigiPlaylist.EndDateTime = System.Convert.ToDateTime(_PlayList.EndDateTime);
                        _FieldName = "Delay"; _DigiPlaylist.Delay = _PlayList.Delay;
                        _FieldName = "FileNumber"; _FileNumber++; _DigiPlaylist.FileNumber = _FileNumber;
                        _FieldName = "Name"; _DigiPlaylist.PlaylistName = _PlayList.Name;

                        DataListOut.Add(_DigiPlaylist);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the failure happens before the first item, for example on the cast, _PlayList
                // is null and the playlist number is left blank. Records from earlier items remain
                // in DataListOut.
                _ErrorList.Add("Błąd generowania listy pozycji dla playlisty (YapNET): " + ex.Message + " PlayLista numer: " + (_PlayList != null ? _PlayList.PlaylistNumber.ToString() : "") + " (" + _FieldName + ")");
            }
        }
    }
}
