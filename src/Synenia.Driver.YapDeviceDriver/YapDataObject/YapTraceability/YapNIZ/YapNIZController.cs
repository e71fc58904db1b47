/*
 * Turns each traceability item into a numbered device traceability record. Names of countries,
 * breeds, categories, cutting halls, slaughterhouses, types and kinds become numbers taken from
 * their position in lookup lists. Read and Write dispatch on the file type given at construction
 * and log around the work. Each lookup list comes from a fresh sibling controller that shares this
 * controller's logger, file name, file type, error list and arguments, so their errors land in the
 * same list. On the YapNET write path, the first failing item stops the loop and leaves one
 * message in the error list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapNIZ
{
	internal partial class YapNIZController : IYapNIZController
	{
		#region variables

		private string _FileName = string.Empty;
		private const string _LogUserInfoRead = "Lista danych identyfikacji odczytana.";
		private const string _LogUserInfoWriteEnd = "Lista danych identyfikacji wygenerowana.";
		private const string _LogUserInfoWriteStart = "Generowanie listy danych identyfikacji.";
		private YapDataFileTypes _DataFileType;
		/// <summary>
		/// This list is shared with every sibling controller created below, so all of their write
		/// errors collect in one list owned by the caller.
		/// </summary>
		private List<string> _ErrorList = null;
		private YapLogController _LogController;
		private YapArgs _YapArgs;

		#endregion variables

		#region constructor

		public YapNIZController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
		{
			this._LogController = LogController;
			this._FileName = FileName;
			this._DataFileType = DataFileType;
			this._ErrorList = ErrorList;
			this._YapArgs = YapArgs;
		}

		#endregion constructor

		#region public

		public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			// Dispatch is the same as YapKindController.Read: unknown types throw before the read
			// message is logged.
			switch (_DataFileType)
			{
				case YapDataFileTypes.YAP:
					ReadToYapNet(DataListIn, DataOut);
					break;

				case YapDataFileTypes.SMEth:
					ReadToSmEth(DataListIn, DataOut);
					break;

				case YapDataFileTypes.EditorFood:
				case YapDataFileTypes.EADB:
					ReadToBrarito(DataListIn, DataOut);
					break;

				default:
					throw new Exception("Nieznany typ obiektu: " + _DataFileType.ToString() + ".");
			}
			_LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoRead);
		}

		public void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			_LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteStart);
			// There is no default branch, so an unknown type writes nothing but the count and end
			// messages are still logged. The count covers the whole output list.
			switch (_DataFileType)
			{
				case YapDataFileTypes.YAP:
					WriteFromYapNET(DataListOut, DataIn);
					break;

				case YapDataFileTypes.SMEth:
					WriteFromYapSmEth(DataListOut, DataIn);
					break;

				case YapDataFileTypes.EditorFood:
				case YapDataFileTypes.EADB:
					WriteFromLanvovo(DataListOut, DataIn);
					break;
			}
			_LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
			_LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd);
		}

		#endregion public

		#region private

		private List<IYapDataTextAndFont> BreedListRaad(IYapDataObjectFile DataIn)
		{
			// Each Raad helper makes a new controller, so its ListAll cache starts empty and the
			// list is rebuilt from DataIn on every call.
			return new YapBreed.YapBreedController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).ListAll(DataIn);
		}

		private List<IYapDataTextAndFont> CategoryListRaad(IYapDataObjectFile DataIn)
		{
			return new YapCategory.YapCategoryController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).ListAll(DataIn);
		}

		private List<IYapDataTextAndFont> CountryListRaad(IYapDataObjectFile DataIn)
		{
			return new YapCountry.YapCountryController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).ListAll(DataIn);
		}

		private List<IYapDataTextAndFont> CuttingHallListRaad(IYapDataObjectFile DataIn)
		{
			return new YapCuttingHall.YapCuttingHallController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).ListAll(DataIn);
		}

		private List<IYapDataTextAndFont> KindListRaad(IYapDataObjectFile DataIn)
		{
			return new YapKind.YapKindController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).ListAll(DataIn);
		}

		private List<IYapDataTextAndFont> SlaughterHouseListRaad(IYapDataObjectFile DataIn)
		{
			return new YapSlaughterHouse.YapSlaughterHouseController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).ListAll(DataIn);
		}

		private List<IYapDataTextAndFont> TypeListRaad(IYapDataObjectFile DataIn)
		{
			return new YapType.YapTypeController(_LogController, _FileName, _DataFileType, _ErrorList, _YapArgs).ListAll(DataIn);
		}

		private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			// All seven lists are built before the try block, so a failure while building them
			// reaches the caller rather than _ErrorList. CountryList serves the born, origin,
			// cutting, fatten and slaughter countries alike.
			List<IYapDataTextAndFont> CountryList = CountryListRaad(DataIn);
			List<IYapDataTextAndFont> BreedList = BreedListRaad(DataIn);
			List<IYapDataTextAndFont> CategoryList = CategoryListRaad(DataIn);
			List<IYapDataTextAndFont> CuttingHallList = CuttingHallListRaad(DataIn);
			List<IYapDataTextAndFont> SlaughteHouseList = SlaughterHouseListRaad(DataIn);
			List<IYapDataTextAndFont> TypeList = TypeListRaad(DataIn);
			List<IYapDataTextAndFont> KindList = KindListRaad(DataIn);
			YapDigiTraceabilityFile YapDigi;
			YapDataInterface.YapDataInterfaceController YapDataInterfaceController = new YapDataInterface.YapDataInterfaceController(_YapArgs);
			string TextValue = "";

			try
			{
				if (DataIn.Type == YapDataTypes.TraceabilityDataNIZ)
				{
					Int32 Number = 1;
					IYapDataTextAndFont Text = null;
					foreach (Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNETTraceabilityItem Item in ((Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)DataIn).TraceabilityList)
					{
						// Each item gives one record, with one breed number added to Breeds. Every
						// name lookup in this loop stores the returned position plus one, so a
						// position of 0 is stored as 1.
						YapDigi = new YapDigiTraceabilityFile();

						//obligatoryPoint BornCountry
						YapDigi.BornCountry = YapTraceabilityToolController.PositionTextOnListRead(CountryList, Item.BornCountry) + 1;

						//obligatoryPoint Breed
						YapDigi.Breeds.Add(YapTraceabilityToolController.PositionTextOnListRead(BreedList, Item.Breed) + 1);

						//obligatoryPoint Category
						Text = (IYapDataTextAndFont)YapDataInterfaceController.GenerujObiekt(YapDataInterfaceObjectTypes.YapDataTextAndFont);
						// Category, kind and type arrive as plain strings, so each is wrapped in a
						// new text-and-font object with font S1 before lookup. S1 is the same font
						// YapKindController gives its kind entries.
						Text.Font = "S1";
						Text.Text = Item.Category;
						YapDigi.CategoryNumber = YapTraceabilityToolController.PositionTextOnListRead(CategoryList, Text) + 1;

						//obligatoryPoint CountryOfOrigin
						YapDigi.CountryOfOrigin = YapTraceabilityToolController.PositionTextOnListRead(CountryList, Item.CountryOfOrigin) + 1;

						//obligatoryPoint CuttingHall i CuttingCountry
						foreach (Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items.IYapNETCuttingHallsItem CuttingHallItem in Item.CuttingHallsList)
						{
							// Country and hall are added together for each cutting hall item, so
							// index i of CuttingCountries and index i of CuttingHalls describe the
							// same hall.
							YapDigi.CuttingCountries.Add(YapTraceabilityToolController.PositionTextOnListRead(CountryList, CuttingHallItem.Country) + 1);
							YapDigi.CuttingHalls.Add(YapTraceabilityToolController.PositionTextOnListRead(CuttingHallList, CuttingHallItem.CuttingHall) + 1);
						}

						//obligatoryPoint EarTag
						YapDigi.EarTag = Item.EarTag;

						//obligatoryPoint EatDate
						YapDigi.EatDate = Convert.ToDateTime(Item.EatDate, new System.Globalization.CultureInfo("pl-PL"));

						//obligatoryPoint FattenCountries
						foreach (IYapDataTextAndFont FattenCountry in Item.FattenCountries)
						{
							// One number is stored per fatten country, in the order the item lists
							// them.
							YapDigi.FattenCountries.Add(YapTraceabilityToolController.PositionTextOnListRead(CountryList, FattenCountry) + 1);
						}

						//obligatoryPoint GTINNumber
						YapDigi.GTINNumber = Item.GtinNumber;

						//obligatoryPoint Kind
						Text = (IYapDataTextAndFont)YapDataInterfaceController.GenerujObiekt(YapDataInterfaceObjectTypes.YapDataTextAndFont);
						Text.Font = "S1";
						Text.Text = Item.Kind;
						// KindList comes from YapKindController, which numbers kinds from 1 in
						// list order. When positions count from zero, this number matches the
						// KindNumber that controller writes for the same kind text.
						YapDigi.KindNumber = YapTraceabilityToolController.PositionTextOnListRead(KindList, Text) + 1;

						//obligatoryPoint LinkedGTINNumber
						if (Item.LinkedGTINNumber != "")
						{
							// An empty string is skipped, leaving whatever the new record holds.
							// Convert.ToInt64 returns 0 for null, and a non-numeric string throws
							// FormatException, which is caught below.
							YapDigi.LinkedGTINNumber = Convert.ToInt64(Item.LinkedGTINNumber);
						}

						//obligatoryPoint LotNumber
						YapDigi.LotNumber = Item.LotNumber;

						//obligatoryPoint Number
						YapDigi.Number = Number;

						//obligatoryPoint ReferenceCode
						YapDigi.ReferenceCode = Item.ReferenceCode;

						//obligatoryPoint ReferenceTime
						YapDigi.ReferenceDate = Convert.ToDateTime(Item.ReferenceDate, new System.Globalization.CultureInfo("pl-PL"));
						// The reference type is fixed at 0 for every record.
						YapDigi.ReferenceType = 0;

						//obligatoryPoint SlaughterCountry
						YapDigi.SlaughterCountry = YapTraceabilityToolController.PositionTextOnListRead(CountryList, Item.SlaughterHouseCountry) + 1;

						//obligatoryPoint Slaughterhouse
						YapDigi.Slaughterhouse = YapTraceabilityToolController.PositionTextOnListRead(SlaughteHouseList, Item.SlaughterHouse) + 1;

						//obligatoryPoint TraceLink
						YapDigi.TraceLink = 0; //Brak Linków w tej wersji.

						//obligatoryPoint Type
						Text = (IYapDataTextAndFont)YapDataInterfaceController.GenerujObiekt(YapDataInterfaceObjectTypes.YapDataTextAndFont);
						Text.Font = "S1";
						Text.Text = Item.Type;
						YapDigi.TypeNumber = YapTraceabilityToolController.PositionTextOnListRead(TypeList, Text) + 1;

						//obligatoryPoint Weight
						YapDigi.Weight = Item.Weight;

						// Contact and supplier fields are copied as they are, with no lookup.
						YapDigi.ContactReference = Item.ContactReference;
						YapDigi.SupplierAddress1 = Item.SupplierAddress1;
						YapDigi.SupplierAddress2 = Item.SupplierAddress2;
						YapDigi.SupplierCode = Item.SupplierCode;
						YapDigi.SupplierName = Item.SupplierName;

						DataListOut.Add(YapDigi);

						// Number counts the records written in this call, starting at 1 for the
						// first item.
						Number++;
					}
				}
				else
				{
					// Input not tagged as NIZ data is reported through the error list, because the
					// catch below also takes this exception.
					throw new Exception("Nieznany typ danych dla generowania danych dla danych identyfikacji: " + DataIn.Type.ToString());
				}
			}
			catch (Exception ex)
			{
				// The first failing item ends the loop with one message, and records already added
				// stay in DataListOut. Failures that end here include a date that does not parse
				// under the pl-PL culture and a non-numeric linked GTIN.
				_ErrorList.Add("Błąd generowania danych identyfikacji: (" + _DataFileType.ToString() + "):(" + TextValue + "): " + ex.Message);
			}
		}

		#endregion private
	}
}
