/*
 * Turns the kind field of traceability items into a list of text-and-font entries, and then into
 * numbered device kind records. Read and Write choose a routine by the file type given at
 * construction and log around it. ListAll builds the kind list once per instance and reuses it,
 * but the YapNET write path rebuilds that list on every call. Errors met while writing are added
 * to the caller's error list instead of being thrown, though the cast of the input happens before
 * that guard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.YapLog;
using Synenia.YapTools;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapKind
{
	internal partial class YapKindController : IYapKindController
	{
		#region variables

		private const string _LogUserInfoRead = "Lista gatunków odczytana.";
		private const string _LogUserInfoWriteEnd = "Lista gatunków wygenerowana.";
		private const string _LogUserInfoWriteStart = "Generowanie listy gatunków.";
		private YapDataFileTypes _DataFileType;
		/// <summary>
		/// The caller owns this list. Write failures are appended here as text, so the caller sees
		/// them after Write returns.
		/// </summary>
		private List<string> _ErrorList = null;
		private YapLogController _LogController;
		private YapArgs _YapArgs;
		/// <summary>
		/// Cache for ListAll, where null means not yet built. WriteFromYapNET replaces it on every
		/// call, so a later ListAll returns the list from the latest write.
		/// </summary>
		private List<IYapDataTextAndFont> _KindList = null;

		#endregion variables

		#region constructor

		public YapKindController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, List<string> ErrorList, YapArgs YapArgs)
		{
			this._LogController = LogController;
			this._FileName = FileName;
			this._DataFileType = DataFileType;
			this._ErrorList = ErrorList;
			this._YapArgs = YapArgs;
		}

		#endregion constructor

		#region public

		public List<IYapDataTextAndFont> ListAll(IYapDataObjectFile DataIn)
		{
			if (_KindList == null)
			{
				_KindList = KindList(DataIn);
			}
			return _KindList;
		}

		public void Read(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			// An unsupported file type throws before the read message is logged, so that message
			// appears only after a routine has run.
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
			// Unlike Read, there is no default branch: an unknown type adds nothing, yet both end
			// messages are still logged.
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
			// The count covers the whole output list, including any entries the caller added
			// before this call.
			_LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", "Odczytano " + DataListOut.Count.ToString() + " pozycji.");
			_LogController.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, _FileName, "", "", _LogUserInfoWriteEnd);
		}

		#endregion public

		#region private

		private string _FileName = string.Empty;

		private List<IYapDataTextAndFont> KindList(IYapDataObjectFile DataIn)
		{
			List<IYapDataTextAndFont> Result = new List<IYapDataTextAndFont>();
			YapDataInterface.YapDataInterfaceController YapDataInterfaceController = new YapDataInterface.YapDataInterfaceController(_YapArgs);
			// The cast needs a YapNET file; any other implementation throws InvalidCastException
			// here.
			foreach (Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNETTraceabilityItem Item in ((Synenia.Driver.YapDataInterface.DataObjects.YapNET.IYapNET_File)DataIn).TraceabilityList)
			{
				IYapDataTextAndFont yapDataTextAndFont = (IYapDataTextAndFont)YapDataInterfaceController.GenerujObiekt(YapDataInterfaceObjectTypes.YapDataTextAndFont);
				yapDataTextAndFont.Font = "S1";
				yapDataTextAndFont.Text = Item.Kind;
				// The returned position is ignored here. Result only gets entries through this
				// call, and every candidate is built with font S1.
				YapTraceabilityToolController.PositionTextOnListRead(Result, yapDataTextAndFont);
			}
			return Result;
		}

		private void WriteFromYapNET(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			// This is built outside the try block, so a failed cast here reaches the caller
			// instead of the error list.
			_KindList = KindList(DataIn);
			YapDigiTraceabilityKindFile YapDigi;
			string TextValue = "";

			try
			{
				if (DataIn.Type == YapDataTypes.TraceabilityDataKind)
				{
					// Kinds are numbered from 1 in list order: three entries give KindNumber 1, 2
					// and 3.
					Int32 Number = 1;

					foreach (IYapDataTextAndFont Text in _KindList)
					{
						YapDigi = new YapDigiTraceabilityKindFile();
						// Enum.Parse matches the font text by member name, so S1 must name a
						// YapFontSizeTypes member. A mismatch throws and is caught below.
						YapDigi.KindName = new YapDigiDeviceString(Text.Text, (YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes)Enum.Parse(typeof(YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes), Text.Font));
						YapDigi.KindNumber = Number;
						DataListOut.Add(YapDigi);

						Number++;
					}
				}
				else
				{
					throw new Exception("Nieznany typ danych dla generowania danych dla gatunków: " + DataIn.Type.ToString());
				}
			}
			catch (Exception ex)
			{
				// The first failure ends the loop, and records added before it stay in
				// DataListOut.
				_ErrorList.Add("Błąd generowania listy gatunków: (" + _DataFileType.ToString() + "):(" + TextValue + "): " + ex.Message);
			}
		}

		#endregion private
	}
}
