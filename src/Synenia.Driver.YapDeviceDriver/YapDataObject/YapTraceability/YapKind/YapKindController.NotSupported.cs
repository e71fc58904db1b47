/*
 * For the species list, every read target (YapNet, SmEth, Brarito) and every write source
 * (YapSmEth, Lanvovo) here throws a plain Exception on entry. No data is read from the inputs and
 * no output is filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapKind
{
	internal partial class YapKindController
	{
		/// <summary>
		/// Callers that dispatch by device type reach the same failure whichever read target they
		/// pick.
		/// </summary>
		private void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt listy gatunków nie jest obsługiwany.");
		}

		private void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt listy gatunków nie jest obsługiwany.");
		}

		private void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt listy gatunków nie jest obsługiwany.");
		}

		private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			throw new Exception("Zapis listy gatunków nie jest obsługiwany.");
		}

		private void WriteFromLanvovo(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			throw new Exception("Zapis listy gatunków nie jest obsługiwany.");
		}
	}
}
