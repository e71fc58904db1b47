/*
 * The cutting-place list cannot be read into YapNet, SmEth or Brarito, nor written from YapSmEth
 * or Lanvovo. Each method throws a plain Exception at once, so its arguments are neither read nor
 * changed.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability.YapCuttingHall
{
	partial class YapCuttingHallController
	{
		private void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt listy miejsc rozbioru nie jest obsługiwany.");
		}

		private void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt listy miejsc rozbioru nie jest obsługiwany.");
		}

		private void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
		{
			throw new Exception("Odczyt listy miejsc rozbioru nie jest obsługiwany.");
		}

		/// <summary>
		/// No device files are produced, so DataListOut keeps exactly the items it had before the
		/// call.
		/// </summary>
		private void WriteFromYapSmEth(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			throw new Exception("Zapis listy miejsc rozbioru nie jest obsługiwany.");
		}

		private void WriteFromLanvovo(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn)
		{
			throw new Exception("Zapis listy miejsc rozbioru nie jest obsługiwany.");
		}
	}
}
