/*
 * Collects every country named in a YapNET file's traceability data into one list, writes it out
 * as numbered YapDigiCountryFile records, and picks the read or write path by the data file type
 * given at construction. ReadCountryList visits each item's born country, country of origin,
 * fattening countries, cutting hall countries and slaughterhouse country, in that order. It passes
 * each one to YapTraceabilityToolController.PositionTextOnListRead and stores the returned value
 * in the matching ID field on the item. ListAll caches the list once, while WriteFromYapNET
 * rebuilds it and numbers its entries from 1.
 */
using Synenia.Driver.YapDataInterface;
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

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCountry
{
	partial class YapCountryController : IYapCountryController
	{
		#region Pola prywatne
		private const String _LogUserInfoRead		= "Lista krajów odczytana.";
		private const String _LogUserInfoWriteEnd	= "Lista krajów wygenerowana.";
		private const String _LogUserInfoWriteStart	= "Generowanie listy krajów.";

		/// <summary>
		/// Null until first built; after that ListAll keeps returning it regardless of its
		/// argument.
		/// </summary>
		private List<IYapDataTextAndFont> _CountryList;
		private YapDataFileTypes _DataFileType;
		private List<String> _ErrorList;
		private YapLogController _LogController;
		private YapArgs _YapArgs;
		private String _FileName = String.Empty;
		#endregion

		#region Konstruktor, destruktor
		public YapCountryController(YapLogController LogController, String FileName, YapDataFileTypes DataFileType, List<String> ErrorList, YapArgs YapArgs)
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
			if (this._CountryList == null)
			{
				// Building the list also rewrites the ID fields on DataIn's traceability items.
				this._CountryList = this.ReadCountryList(DataIn);
			}

			return this._CountryList;
		}

		public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			// An unknown file type throws before the read log entry is written.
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

			// Other file types add nothing, but all three log entries still appear.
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

			// The count covers all of DataListOut, including entries placed there before this
			// call.
			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, String.Empty, String.Empty, "Odczytano " + DataListOut.Count.ToString() + " pozycji.");

			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, string.Empty, string.Empty, _LogUserInfoWriteEnd);
		}

		#endregion

		#region Metody prywatne
		private List<IYapDataTextAndFont> ReadCountryList(IYapDataObjectFile DataIn)
		{
			var returnListaKrajow = new List<IYapDataTextAndFont>();

			// Needs a YapNET file; the cast throws InvalidCastException otherwise.
			foreach (IYapNETTraceabilityItem tmpTraceability in ((IYapNET_File)DataIn).TraceabilityList)
			{
				// All five country sources feed the same returnListaKrajow, so the IDs stored for
				// the different roles all refer to one shared list.
				tmpTraceability.BornCountryID = YapTraceabilityToolController.PositionTextOnListRead(returnListaKrajow, tmpTraceability.BornCountry);
				tmpTraceability.CountryOfOriginID = YapTraceabilityToolController.PositionTextOnListRead(returnListaKrajow, tmpTraceability.CountryOfOrigin);

				foreach (var tmpFattenCountry in tmpTraceability.FattenCountries)
				{
					// FattenCountriesListID is appended to, not reset, so each call of
					// ReadCountryList adds one more ID per fattening country: two fattening
					// countries and two calls leave four IDs.
					tmpTraceability.FattenCountriesListID.Add(YapTraceabilityToolController.PositionTextOnListRead(returnListaKrajow, tmpFattenCountry));
				}

				foreach (var tmpCuttingHall in tmpTraceability.CuttingHallsList)
				{
					// Cutting hall countries are collected here too, which lets the cutting hall
					// controller link each hall to a number in this list.
					tmpCuttingHall.CountryID = YapTraceabilityToolController.PositionTextOnListRead(returnListaKrajow, tmpCuttingHall.Country);
				}

				tmpTraceability.SlaughterHouseCountryID = YapTraceabilityToolController.PositionTextOnListRead(returnListaKrajow, tmpTraceability.SlaughterHouseCountry);
			}

			return returnListaKrajow;
		}

		private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			// Always rebuilt and cached before the try, so a cast failure leaves Write as an
			// exception rather than going to _ErrorList.
			this._CountryList = this.ReadCountryList(DataIn);

			YapDigiCountryFile tmpZapisKraju;
			var zapisyNrId = "";

			try
			{
				if (DataIn.Type == YapDataTypes.YapBraritoCountry)
				{
					// Numbers start at 1 and follow list order; the cutting hall controller relies
					// on this for its country link.
					int tmpLicznikKrajow = 1;

					foreach (IYapDataTextAndFont tmpKraj in this._CountryList)
					{
						// CountryCode and CountryName both take the same Text. Enum.Parse on Font
						// throws for a name that is not a member, which ends the loop with earlier
						// records already added.
						tmpZapisKraju = new YapDigiCountryFile();

						// Krótka nazwa
						tmpZapisKraju.CountryCode = tmpKraj.Text;
						// Długa nazwa
						tmpZapisKraju.CountryName = new YapDigiDeviceString(tmpKraj.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), tmpKraj.Font));
						// Numer
						tmpZapisKraju.CountryNumber = tmpLicznikKrajow;

						DataListOut.Add(tmpZapisKraju);

						tmpLicznikKrajow++;
					}
				}
				else
				{
					// A wrong DataIn.Type is caught below and ends up only in _ErrorList.
					throw new Exception("Nieznany typ danych dla generowania danych dla krajów: " + DataIn.Type.ToString());
				}
			}
			catch (Exception ex)
			{
				// Obsługa błędów
				this._ErrorList.Add("Błąd generowania listy krajów: " + "(" + DataIn.ToString() + "):(" + zapisyNrId + "): " + ex.Message);
			}
		}
		#endregion
	}
}
