/*
 * The country-list controller supports no read or write here. All three read targets and both
 * write sources throw a plain Exception on entry, and neither the incoming data nor the output
 * object is touched.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCountry
{
	partial class YapCountryController
	{
		private void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt listy krajów nie jest obsługiwany.");
		}

		private void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt listy krajów nie jest obsługiwany.");
		}

		private void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt listy krajów nie jest obsługiwany.");
		}

		/// <summary>
		/// Write and read messages differ only in their first word, so log text shows which
		/// direction was attempted.
		/// </summary>
		private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			throw new Exception("Zapis listy krajów nie jest obsługiwany.");
		}

		private void WriteFromLanvovo(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			throw new Exception("Zapis listy krajów nie jest obsługiwany.");
		}
	}
}
