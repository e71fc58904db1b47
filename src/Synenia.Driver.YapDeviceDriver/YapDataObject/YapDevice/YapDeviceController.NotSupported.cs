/*
 * Reading device data into an Sm_Eth file is refused: the method always throws, naming the
 * configured data file type.
 */
namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapDevice {
	using System;
	using Synenia.Driver.YapDataInterface.DataObjects;

	internal partial class YapDeviceController {
		private void ReadToYapSmEth(IYapDataObjectFile Dane, IYapDeviceTmp Urzadzenie) {
			throw new Exception("Błąd: odczyt danych nie jest obsługiwany: " + this._DataFileType.ToString());
		}
	}
}
