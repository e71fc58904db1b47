/*
 * The NIZ controller refuses identification data in both directions. The three read methods and
 * two write methods each throw a plain Exception as their only statement, leaving DataListIn,
 * DataIn, DataOut and DataListOut as given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapNIZ
{
	internal partial class YapNIZController
	{
		private void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt danych identyfikacji nie jest obsługiwany.");
		}

		private void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt danych identyfikacji nie jest obsługiwany.");
		}

		private void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt danych identyfikacji nie jest obsługiwany.");
		}

		/// <summary>
		/// The write message differs from the read message, so logs show whether a read or a write
		/// was attempted.
		/// </summary>
		private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			throw new Exception("Zapis danych identyfikacji nie jest obsługiwany.");
		}

		private void WriteFromLanvovo(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			throw new Exception("Zapis danych identyfikacji nie jest obsługiwany.");
		}
	}
}
