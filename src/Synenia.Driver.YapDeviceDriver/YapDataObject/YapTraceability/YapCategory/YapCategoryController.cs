/*
 * Turns the traceability items of a YapNET data file into a numbered list of origin categories for
 * the device, and picks the read or write path by the data file type given at construction.
 * CategoryList builds the list by passing each item's category text, with font "S1", to
 * YapTraceabilityToolController.PositionTextOnListRead. ListAll caches that list on first use, and
 * WriteFromYapNET rebuilds it before numbering each entry into a YapDigiTraceabilityCategoryFile.
 * Write errors go into the caller's error list instead of being thrown, and each public call logs
 * its progress through the log controller.
 */
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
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

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCategory
{
	partial class YapCategoryController : IYapCategoryController
	{
		#region Pola prywatne
		private const String _LogUserInfoRead		= "Lista kategori pochodzenia odczytana.";
		private const String _LogUserInfoWriteEnd	= "Lista kategori pochodzenia wygenerowana.";
		private const String _LogUserInfoWriteStart	= "Generowanie listy kategori pochodzenia.";

		/// <summary>
		/// Null until ListAll or WriteFromYapNET fills it; after that ListAll returns it whatever
		/// file it is given.
		/// </summary>
		private List<IYapDataTextAndFont> _CategoryList;
		private YapDataFileTypes _DataFileType;
		/// <summary>
		/// Owned by the caller and only appended to, so write failures show up there rather than as
		/// exceptions.
		/// </summary>
		private List<String> _ErrorList;
		private YapLogController _LogController;
		private YapArgs _YapArgs;
		private String _FileName = String.Empty;
		#endregion

		#region Konstruktor, destruktor
		public YapCategoryController(YapLogController LogController, String FileName, YapDataFileTypes DataFileType, List<String> ErrorList, YapArgs YapArgs)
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
			// Built only on the first call, so a later call with a different DataIn still gets the
			// first file's categories unless a YapNET write has replaced the cache since.
			if (this._CategoryList == null)
			{
				this._CategoryList = this.CategoryList(DataIn);
			}

			return this._CategoryList;
		}

		public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			// Unlike Write, an unknown file type throws here, and the read log entry is written
			// only after a reader returns normally.
			switch (this._DataFileType)
			{
				case YapDataFileTypes.YapNET:
					{ this.ReadToYapNet(DataListIn, DataOut); }
					break;

				case YapDataFileTypes.YapSmEth:
					{ this.ReadToSmEth(DataListIn, DataOut); }
					break;

				// Brarito and Shoper files share the Brarito reader.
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

			// There is no default branch: for any other file type nothing is added, yet the count
			// and end entries are still logged.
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

			// DataListOut.Count counts the whole list passed in, including entries it held before
			// this call, not only those added now.
			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, String.Empty, String.Empty, "Odczytano " + DataListOut.Count.ToString() + " pozycji.");

			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, string.Empty, string.Empty, _LogUserInfoWriteEnd);
		}

		#endregion

		#region Metody prywatne
		private List<IYapDataTextAndFont> CategoryList(IYapDataObjectFile DataIn)
		{
			var returnListaKategorii = new List<IYapDataTextAndFont>();

			var tmpYapDataInterfaceController = new YapDataInterfaceController(this._YapArgs);

			// The cast needs a YapNET file; any other IYapDataObjectFile throws
			// InvalidCastException.
			foreach (IYapNETTraceabilityItem tmpTraceability in ((IYapNET_File)DataIn).TraceabilityList)
			{
				IYapDataTextAndFont tmpKategoria		= (IYapDataTextAndFont)tmpYapDataInterfaceController.GenerujObiekt(YapDataInterfaceObjectTypes.YapTraceabilityCategory);

				// Every category gets font "S1", which WriteFromYapNET later parses as a
				// YapFontSizeTypes member name.
				tmpKategoria.Font						= "S1";
				tmpKategoria.Text						= tmpTraceability.Category;

				// The entry is added through the shared PositionTextOnListRead, and its return
				// value is not used here.
				YapTraceabilityToolController.PositionTextOnListRead(returnListaKategorii, tmpKategoria);
			}
			return returnListaKategorii;
		}

		private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			// Rebuilt on every write and stored as the cache; because this runs before the try, a
			// cast failure in CategoryList leaves Write as an exception instead of reaching
			// _ErrorList.
			this._CategoryList = this.CategoryList(DataIn);

			YapDigiTraceabilityCategoryFile tmpZapis;
			var zapisyNrId = "";

			try
			{
				if (DataIn.Type == YapDataTypes.YapBraritoTraceabilityCategory)
				{
					// Category numbers count from 1 in list order, so the third entry gets
					// CategoryNumber 3.
					int tmpLicznikKategorii = 1;

					foreach (IYapDataTextAndFont tmpZapisDane in this._CategoryList)
					{
						// Enum.Parse throws if Font is not a YapFontSizeTypes name; the catch then
						// stops the loop, and entries added earlier stay in DataListOut.
						tmpZapis = new YapDigiTraceabilityCategoryFile();

						// Nazwa
						tmpZapis.CategoryName = new YapDigiDeviceString(tmpZapisDane.Text, (YapFontSizeTypes)Enum.Parse(typeof(YapFontSizeTypes), tmpZapisDane.Font));
						// Numer
						tmpZapis.CategoryNumber = tmpLicznikKategorii;

						DataListOut.Add(tmpZapis);

						tmpLicznikKategorii++;
					}
				}
				else
				{
					// The type check sits inside the try, so a mismatched DataIn is reported only
					// through _ErrorList.
					throw new Exception("Nieznany typ danych dla generowania danych dla kategorii pochodzenia: " + DataIn.Type.ToString());
				}
			}
			catch (Exception ex)
			{
				// Obsługa błędów
				this._ErrorList.Add("Błąd generowania listy kategori pochodzenia: " + "(" + _DataFileType.ToString() + "):(" + zapisyNrId + "): " + ex.Message);
			}
		}

		#endregion
	}
}
