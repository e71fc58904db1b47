/*
 * Gathers the cutting halls named in a YapNET file's traceability items into one list. It writes
 * each as a numbered YapDigiCuttingHallFile that also holds its country's number in the country
 * list, and picks the read or write path by the data file type given at construction.
 * ReadCuttingHallsList passes every hall to YapTraceabilityToolController.PositionTextOnListRead.
 * WriteFromYapNET rebuilds that list, gets the country list for the same DataIn from a new
 * YapCountryController, and takes each hall's country from the first traceability entry that names
 * it. Write errors are appended to the shared error list instead of being thrown.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.YapLog;
using Synenia.YapTools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCuttingHall
{
	partial class YapCuttingHallController : IYapCuttingHallController
	{
		#region Pola prywatne
		private const String _LogUserInfoRead		= "Lista miejsc rozbioru odczytana.";
		private const String _LogUserInfoWriteEnd	= "Lista miejsc rozbioru wygenerowana.";
		private const String _LogUserInfoWriteStart	= "Generowanie ubojni miejsc rozbioru.";

		/// <summary>
		/// Null until first built; after that ListAll returns it for any argument until a YapNET
		/// write replaces it.
		/// </summary>
		private List<IYapDataTextAndFont> _CuttingHallsList;
		private YapDataFileTypes _DataFileType;
		private List<String> _ErrorList;
		private YapLogController _LogController;
		private YapArgs _YapArgs;
		private String _FileName = String.Empty;
		#endregion

		#region Konstruktor, destruktor
		public YapCuttingHallController(YapLogController LogController, String FileName, YapDataFileTypes DataFileType, List<String> ErrorList, YapArgs YapArgs)
		{
			this._LogController = LogController;

			this._FileName		= FileName;
			this._DataFileType	= DataFileType;

			this._ErrorList		= ErrorList;
			this._YapArgs		= YapArgs;
		}
		#endregion

		#region Metody publiczne

		public List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn)
		{
			if (this._CuttingHallsList == null)
			{
				this._CuttingHallsList = this.ReadCuttingHallsList(DataIn);
			}

			return this._CuttingHallsList;
		}

		public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			// Throws for an unknown file type; the read log line follows only a read that returns
			// normally.
			switch (this._DataFileType)
			{
				case YapDataFileTypes.YapNET:
					{ this.ReadToYapNet(DataListIn, DataOut); }
					break;

				case YapDataFileTypes.YapSmEth:
					{ this.ReadToSmEth(DataListIn, DataOut); }
					break;

				case YapDataFileTypes.YapBrarito:
				case YapDataFileTypes.YapShoper:
					{ this.ReadToBrarito(DataListIn, DataOut); }
					break;

				default:
					{ throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + "."); }
			}

			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, String.Empty, String.Empty, _LogUserInfoRead);
		}

		public void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, String.Empty, String.Empty, _LogUserInfoWriteStart);

			// With no default branch, other file types add nothing yet still log the start, count
			// and end entries.
			switch (this._DataFileType)
			{
				case YapDataFileTypes.YapNET:
					{ this.WriteFromYapNET(DataListOut, DataIn); }
					break;

				case YapDataFileTypes.YapSmEth:
					{ this.WriteFromYapSmEth(DataListOut, DataIn); }
					break;

				case YapDataFileTypes.YapBrarito:
				case YapDataFileTypes.YapShoper:
					{ this.WriteFromLanvovo(DataListOut, DataIn); }
					break;
			}

			// Reports DataListOut.Count, which includes anything already in the list passed in.
			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, String.Empty, String.Empty, "Odczytano " + DataListOut.Count.ToString() + " pozycji.");

			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, string.Empty, string.Empty, _LogUserInfoWriteEnd);
		}

		#endregion

		#region Metody prywatne
		private List<IYapDataTextAndFont> ReadCuttingHallsList(IYapDataObjectFile DataIn)
		{
			var returnListaMiejscRozbioru = new List<IYapDataTextAndFont>();

			// DataIn must be a YapNET file; the cast throws otherwise.
			foreach (IYapNETTraceabilityItem tmpTraceability in ((IYapNET_File)DataIn).TraceabilityList)
			{
				foreach (IYapNETCuttingHallsItem tmpCuttingHall in tmpTraceability.CuttingHallsList)
				{
					// Only the list is built; the returned value is dropped and no ID is stored on
					// the hall items.
					YapTraceabilityToolController.PositionTextOnListRead(returnListaMiejscRozbioru, tmpCuttingHall.CuttingHall);
				}
			}
			return returnListaMiejscRozbioru;
		}

		private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			// Rebuilt and cached outside the try, so a failed cast here leaves Write as an
			// exception rather than going to _ErrorList.
			this._CuttingHallsList = this.ReadCuttingHallsList(DataIn);

			YapDigiCuttingHallFile tmpZapisCuttingHalla;
			var zapisyNrId = "";

			try
			{
				if (DataIn.Type == YapDataTypes.YapBraritoCuttingHall)
				{
					// Hall numbers count from 1 in list order.
					int tmpLicznikCuttingHall = 1;
					// A new controller starts with an empty cache, so ListAll builds the country
					// list from this same DataIn in the order the country controller numbers it.
					// As a side effect it also rewrites the country ID fields on DataIn's items.
					var tmpListaKrajow = new YapCountry.YapCountryController(this._LogController, this._FileName, this._DataFileType, this._ErrorList, this._YapArgs).ListAll(DataIn);

					foreach (IYapDataTextAndFont tmpCuttingHall in this._CuttingHallsList)
					{
						// Enum.Parse on the hall's Font throws for a name that is not a member,
						// which the catch turns into one _ErrorList entry, skipping the remaining
						// halls.
						tmpZapisCuttingHalla = new YapDigiCuttingHallFile();

						// Nazwa
						tmpZapisCuttingHalla.CuttingHallName = new YapDigiDeviceString(tmpCuttingHall.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), tmpCuttingHall.Font));
						// Numer
						tmpZapisCuttingHalla.CuttingHallNumber = tmpLicznikCuttingHall;

						// Cuttingh Hall country: kraj z pierwszej pozycji z tym miejscem rozbioru, numer jak w liście krajów (od 1)
						IYapDataTextAndFont tmpKraj = null;
						// Scans every traceability item and its halls once for each hall. The
						// tmpKraj == null guard keeps the first match in file order, and a match
						// needs both Font and Text to be equal.
						foreach (IYapNETTraceabilityItem tmpTraceability in ((IYapNET_File)DataIn).TraceabilityList)
						{
							foreach (IYapNETCuttingHallsItem tmpCuttingHallItem in tmpTraceability.CuttingHallsList)
							{
								if (tmpKraj == null && tmpCuttingHallItem.CuttingHall.Font == tmpCuttingHall.Font && tmpCuttingHallItem.CuttingHall.Text == tmpCuttingHall.Text)
								{
									tmpKraj = tmpCuttingHallItem.Country;
								}
							}
						}
						// The position reported for the country in tmpListaKrajow is shifted by 1
						// to fit the country numbering that starts at 1: a reported 2 gives
						// LinkedCuttingHallCountry 3, the third CountryNumber written.
						tmpZapisCuttingHalla.LinkedCuttingHallCountry = YapTraceabilityToolController.PositionTextOnListRead(tmpListaKrajow, tmpKraj) + 1;

						DataListOut.Add(tmpZapisCuttingHalla);

						tmpLicznikCuttingHall++;
					}
				}
				else
				{
					// A DataIn.Type other than the cutting hall type is caught below and recorded
					// only in _ErrorList.
					throw new Exception("Nieznany typ danych dla generowania danych dla miejsc rozbioru: " + DataIn.Type.ToString());
				}
			}
			catch (Exception ex)
			{
				// Obsługa błędów
				this._ErrorList.Add("Błąd generowania listy miejsc rozbioru: " + "(" + _DataFileType.ToString() + "):(" + zapisyNrId + "): " + ex.Message);
			}
		}

		#endregion
	}
}
