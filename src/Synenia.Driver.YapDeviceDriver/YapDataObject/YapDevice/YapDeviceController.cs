/*
 * Turns device records from several data-file formats (YapNet, SmEth, PelroRo and the Brarito XML,
 * TXT and JSON variants) into IYapDeviceTmp wrappers around BaseDevice objects built by
 * DeviceFactory, and writes a single wrapper back into a file object. The format is fixed when the
 * controller is constructed, and every public call switches on it. Write fills an empty
 * caller-owned list, Read turns one listed device back into the document, and ReadAll appends
 * wrappers built from a list of untyped records. Every conversion checks the model against a
 * supported-type list captured once at construction and checks the address with
 * IPAddress.TryParse. The first bad record throws, so a list being filled keeps only the devices
 * converted before it.
 */
namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapDevice {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Net;
	using Synenia.Driver.YapDataInterface;
	using Synenia.Driver.YapDataInterface.DataObjects;
	using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
	using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
	using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
	using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
	using Synenia.Driver.YapDataInterface.Enums;
	using Synenia.Driver.YapDevice;
	using Synenia.Driver.YapDevice.Enums;
    using Synenia.YapLog;
	using Synenia.YapTools;
	using Synenia.YapTools.YapException;

	internal partial class YapDeviceController : IYapDeviceController {
		/// <summary>
		/// Used only as the source argument passed to every log entry.
		/// </summary>
		private string _FileName = String.Empty;
		/// <summary>
		/// Picks the conversion branch in Write, Read and ReadAll, so one instance handles exactly
		/// one file format.
		/// </summary>
		private YapDataFileTypes _DataFileType;
		private YapLogController _LogController;
		/// <summary>
		/// Replaced in the constructor by a snapshot of the factory's model names, and every model
		/// check in this class tests against that snapshot.
		/// </summary>
		private IList<string> _YapDriverSupportedDeviceTypesList = new List<string>();
		/// <summary>
		/// Stays null until a read-back first needs it, then is reused for the instance's lifetime.
		/// </summary>
		private IYapDataInterfaceController _YapDataInterfaceController;
		/// <summary>
		/// Kept only to construct the data interface controller on demand.
		/// </summary>
		private YapArgs _YapArgs;

			/// <summary>
			/// The supported-model list is generated here, once, so models the factory adds after
			/// construction are rejected by this instance.
			/// </summary>
			public YapDeviceController(YapLogController LogController, string FileName, YapDataFileTypes DataFileType, YapArgs Args) {
			this._LogController = LogController;
			this._YapDriverSupportedDeviceTypesList = this.SupportedDeviceListGenerate();
			this._FileName = FileName;
			this._DataFileType = DataFileType;
			this._YapArgs = Args;
		}

		/// <summary>
		/// Lazy creation keeps construction cheap when only Write is used, and all later read-backs
		/// share one controller.
		/// </summary>
		private void YapDataInterfaceControllerInitialize() {
            if (this._YapDataInterfaceController == null) {
				this._YapDataInterfaceController = new YapDataInterfaceController(this._YapArgs);
			}
		}

		/// <summary>
		/// Builds the device list only when the caller's list is empty; a list that already holds
		/// devices is left unchanged, and only the two summary log entries are written.
		/// </summary>
		public void Write(IYapDeviceTmp Device, IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList) {
			string Pol = Data.Polecenie.ToString();
            // An already filled list skips conversion, so the count logged below is then the
            // existing list's size rather than a freshly converted one.
            if (DeviceList.Count == 0) {
                this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", "Generowanie listy urządzeń.");
                switch (this._DataFileType) {
					case YapDataFileTypes.YapNet: {
                        this.WriteFromYapNet(Data, DeviceList);
							break;
						}
					case YapDataFileTypes.YapSmEth: {
                        this.WriteFromYapSmEth(Data, DeviceList);
							break;
						}
					case YapDataFileTypes.YapPelroRo: {
                        this.WriteFromPelroRo(Data, DeviceList);
							break;
						}
					// All three Brarito variants share one converter because each one is handled
					// through the same IYapLanvovo_File interface.
					case YapDataFileTypes.YapBraritoXml:
					case YapDataFileTypes.YapBraritoTxt:
					case YapDataFileTypes.YapBraritoJson: {
                        this.WriteFromBrarito(Data, DeviceList);
							break;
						}
					// Any file type without a converter fails before the list is touched.
					default: {
							throw new Exception("Nieznany typ danych: " + this._DataFileType.ToString());
						}
				}
			}
			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", "Zapisano " + DeviceList.Count.ToString() + " urządzeń.");
			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", "Lista urządzeń wygenerowana.");
		}

		/// <summary>
		/// Turns one wrapper back into the document object; the device must be one of the listed
		/// devices, found by List.IndexOf.
		/// </summary>
		public void Read(IYapDeviceTmp Device, IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList) {
			string Pol = Data.Polecenie.ToString();

			// The non-short-circuit OR evaluates IndexOf even for a null device; either failure
			// produces the same exception.
			if ((Device == null) | (DeviceList.IndexOf(Device) == -1)) {
				throw new Exception("Błedne dane urządzenia do odczytu danych.");
			}

			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", "Generowanie listy urządzeń.");
			// Unlike Write, this switch has no PelroRo case, so reading back into a PelroRo
			// document reaches the default branch and throws.
			switch (this._DataFileType) {
				case YapDataFileTypes.YapNet: {
                    this.ReadToYapNet(Data, Device);
						break;
					}
				case YapDataFileTypes.YapSmEth: {
                    this.ReadToYapSmEth(Data, Device);
						break;
					}
				case YapDataFileTypes.YapBraritoXml:
				case YapDataFileTypes.YapBraritoTxt:
				case YapDataFileTypes.YapBraritoJson: {
                    this.ReadToBrarito(Data, Device);
						break;
					}
				default: {
						throw new Exception("Nieznany typ danych: " + this._DataFileType.ToString());
					}
			}
			// The logged count is the size of the whole list, although only one device is written
			// back.
			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", "Odczytano " + DeviceList.Count.ToString() + " urządzeń.");
			this._LogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._FileName, "", "", "Lista urządzeń wygenerowana.");
		}

		/// <summary>
		/// Each element of DataIn is cast to the record interface for the current format, so an
		/// element of any other type throws InvalidCastException. Converted devices are appended to
		/// DataOut, which is never cleared here.
		/// </summary>
		public void ReadAll(List<Object> DataIn, List<IYapDeviceTmp> DataOut) {
			IYapDeviceTmp Urzadzenie;
			foreach (object NetDevice in DataIn) {
				switch (this._DataFileType) {
					case YapDataFileTypes.YapNet: {
                        // A model missing from the supported snapshot throws at once, so none of
                        // the elements after it are converted.
                        if (this._YapDriverSupportedDeviceTypesList.IndexOf(((IYapNETDevice)NetDevice).Model) >= 0) {
                            if (this.CheckIpValidation(((IYapNETDevice)NetDevice).IP)) {
								int Port;
								Port = -1;
								int PortFtpCommand = -1;
								// FTP-style models take only the command port and keep Port at -1;
								// all other models take only TCPPort and keep the command port at
								// -1. For example, model DPS with FTPCommandPort "21" gives Port
								// -1 and PortFtpCommand 21.
								if ((((IYapNETDevice)NetDevice).Model == "SMFTP") || (((IYapNETDevice)NetDevice).Model == "DPS3600") || (((IYapNETDevice)NetDevice).Model == "DPS5600") || (((IYapNETDevice)NetDevice).Model == "DPS")) {
									if (((IYapNETDevice)NetDevice).FTPCommandPort != "") {
										// Int32.Parse throws FormatException for a non-numeric
										// port string; an empty string is the only value treated
										// as unset.
										PortFtpCommand = Int32.Parse(((IYapNETDevice)NetDevice).FTPCommandPort);
									}
									if (((IYapNETDevice)NetDevice).FTPDataPortMAX != "") {
										Int32.Parse(((IYapNETDevice)NetDevice).FTPDataPortMAX);
									}
									if (((IYapNETDevice)NetDevice).FTPDataPortMIN != "") {
										Int32.Parse(((IYapNETDevice)NetDevice).FTPDataPortMIN);
									}
								} else {
									if (((IYapNETDevice)NetDevice).TCPPort != "") {
										Port = Int32.Parse(((IYapNETDevice)NetDevice).TCPPort);
									}
								}
								// The interface name is parsed case-insensitively, so "ftp" and
								// "Ftp" both work, while a name that is not in
								// YapDeviceConnectionTypes throws ArgumentException.
								IDevice Digi = new Synenia.Driver.YapDigiDevicesController.DeviceFactory().GetDevice(((IYapNETDevice)NetDevice).Model, (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), ((IYapNETDevice)NetDevice).Interface, true), ((IYapNETDevice)NetDevice).IP, Port, PortFtpCommand);
								Digi.DeviceName = ((IYapNETDevice)NetDevice).Name;
								Digi.Firmware = ((IYapNETDevice)NetDevice).Firmware;

								// The cast requires the factory's result to derive from
								// BaseDevice, or InvalidCastException is thrown.
								Urzadzenie = new YapDeviceTmp((BaseDevice)Digi);
								Urzadzenie.Address = ((IYapNETDevice)NetDevice).IP;
								Urzadzenie.LabelFilename = "";
								Urzadzenie.Firmware = ((IYapNETDevice)NetDevice).Firmware;
								Urzadzenie.GroupList = new List<string>();
								Urzadzenie.Id = ((IYapNETDevice)NetDevice).GUID;
								Urzadzenie.Interface = (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), ((IYapNETDevice)NetDevice).Interface, true);
								Urzadzenie.KeyboardFilename = "";
								Urzadzenie.Model = ((IYapNETDevice)NetDevice).Model;
								Urzadzenie.Name = ((IYapNETDevice)NetDevice).Name;
								Urzadzenie.OnLine = true;
								Urzadzenie.DPI = ((IYapNETDevice)NetDevice).DPI;

								DataOut.Add(Urzadzenie);
							} else {
								throw new Exception("Błąd adresu ip dla urządzenia: " + ((IYapNETDevice)NetDevice).Name + ": " + ((IYapNETDevice)NetDevice).IP);
							}
						} else {
							throw new Exception("Brak obsługi urzadzenia: " + ((IYapNETDevice)NetDevice).Model);
						}
						break;
					}
					// Only the TXT and XML Brarito variants are handled here; the JSON variant
					// falls to the default branch and throws.
					case YapDataFileTypes.YapBraritoTxt:
					case YapDataFileTypes.YapBraritoXml: {
                        if (this._YapDriverSupportedDeviceTypesList.IndexOf(((IYapLanvovo_Device)NetDevice).Model) >= 0) {
                            if (this.CheckIpValidation(((IYapLanvovo_Device)NetDevice).Adres)) {
								int Port;
								Port = -1;
								int PortFtpCommand = -1;
								if ((((IYapLanvovo_Device)NetDevice).Model == "SMFTP") || (((IYapLanvovo_Device)NetDevice).Model == "DPS3600") || (((IYapLanvovo_Device)NetDevice).Model == "DPS5600") || (((IYapLanvovo_Device)NetDevice).Model == "DPS")) {
									if (((IYapLanvovo_Device)NetDevice).FTPCommandPort != "") {
										PortFtpCommand = Int32.Parse(((IYapLanvovo_Device)NetDevice).FTPCommandPort);
									}
									if (((IYapLanvovo_Device)NetDevice).FTPDataPortMAX != "") {
										Int32.Parse(((IYapLanvovo_Device)NetDevice).FTPDataPortMAX);
									}
									if (((IYapLanvovo_Device)NetDevice).FTPDataPortMIN != "") {
										Int32.Parse(((IYapLanvovo_Device)NetDevice).FTPDataPortMIN);
									}
								} else {
									if (((IYapLanvovo_Device)NetDevice).TCPPort != "") {
										Port = Int32.Parse(((IYapLanvovo_Device)NetDevice).TCPPort);
									}
								}
								// Brarito records hold the interface as an enum, so it goes
								// through its name before it is parsed into the connection type.
								IDevice Digi = new Synenia.Driver.YapDigiDevicesController.DeviceFactory().GetDevice(((IYapLanvovo_Device)NetDevice).Model, (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), ((IYapLanvovo_Device)NetDevice).Interface.ToString(), true), ((IYapLanvovo_Device)NetDevice).Adres, Port, PortFtpCommand);
								Digi.DeviceName = ((IYapLanvovo_Device)NetDevice).Nazwa;
								Urzadzenie = new YapDeviceTmp((BaseDevice)Digi);
								Urzadzenie.Address = ((IYapLanvovo_Device)NetDevice).Adres;
								Urzadzenie.LabelFilename = "";
								Urzadzenie.Firmware = ((IYapLanvovo_Device)NetDevice).Firmware;
								Urzadzenie.GroupList = new List<string>();
								// Brarito records get an empty Id in this path, unlike the YapNet
								// branch, which copies the GUID.
								Urzadzenie.Id = "";
								Urzadzenie.Interface = (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), ((IYapLanvovo_Device)NetDevice).Interface.ToString(), true);
								Urzadzenie.KeyboardFilename = "";
								Urzadzenie.Model = ((IYapLanvovo_Device)NetDevice).Model;
								Urzadzenie.Name = ((IYapLanvovo_Device)NetDevice).Nazwa;
								Urzadzenie.OnLine = true;
								// DPI is fixed at 200 here because it is not read from the Brarito
								// record in this path.
								Urzadzenie.DPI = 200;

								DataOut.Add(Urzadzenie);
							} else {
								throw new Exception("Błąd adresu ip dla urządzenia: " + ((IYapLanvovo_Device)NetDevice).Nazwa + ": " + ((IYapLanvovo_Device)NetDevice).Adres);
							}
						} else {
							throw new Exception("Brak obsługi urzadzenia: " + ((IYapLanvovo_Device)NetDevice).Model);
						}
						break;
					}
					default: {
							throw new Exception("Interfejs nie jest obslugiwany.");
						}
				}
			}
		}

		/// <summary>
		/// Returns false for null, empty or malformed text, including host names such as
		/// printer.local. TryParse also accepts short numeric forms, so "1" passes as 0.0.0.1. The
		/// catch wraps any unexpected exception together with the offending address.
		/// </summary>
		private bool CheckIpValidation(string IP) {
			bool Walidacja = false;
			try {
				IPAddress Adr;
				Walidacja = IPAddress.TryParse(IP, out Adr);
			} catch (Exception Ex) {
				string Str = String.Empty;
				Str = Str + "Błąd przetworzenia adresu IP : " + IP + ": " + YapExceptionController.ExceptionMessageParse(Ex) + ".";
				throw new Exception(Str);
			}
			return Walidacja;
		}
		/// <summary>
		/// Copies the factory's model names into a List so that IndexOf lookups can be made against
		/// them.
		/// </summary>
		private IList<string> SupportedDeviceListGenerate() {
			List<string> DeviceTypesList = new List<string>();
			Synenia.Driver.YapDigiDevicesController.DeviceFactory Factory = new Synenia.Driver.YapDigiDevicesController.DeviceFactory();
			foreach (string DeviceModel in Factory.GetSupportedDeviceTypes()) {
				DeviceTypesList.Add(DeviceModel);
			}
			return DeviceTypesList;
		}
		
		/// <summary>
		/// Clears the caller's list and rebuilds it from the YapNet document's records, in record
		/// order.
		/// </summary>
		private void WriteFromYapNet(IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList) {
			IYapNET_File Dane = (IYapNET_File)Data;
			IList<IYapNETDevice> Urzadzenia = Dane.DeviceList;
			DeviceList.Clear();
			IYapDeviceTmp YapDevice;
			BaseDevice DigiDevice;
			// These are declared outside the loop and reset for each record, so one device's ports
			// never carry over to the next.
			int PortTcp = -1;
			int PortFtpCommand = -1;
			int PortFtpDataMax = -1;
			int PortFtpDataMin = -1;
			foreach (IYapNETDevice NetDevice in Urzadzenia) {
				if (this._YapDriverSupportedDeviceTypesList.IndexOf(NetDevice.Model) >= 0) {
                    if (this.CheckIpValidation(NetDevice.IP)) {
						PortTcp = -1;
						PortFtpCommand = -1;
						PortFtpDataMax = -1;
						PortFtpDataMin = -1;
						// An empty string means the port is not set and leaves -1; any other
						// non-numeric text throws FormatException.
						if (NetDevice.FTPCommandPort != "") {
							PortFtpCommand = Int32.Parse(NetDevice.FTPCommandPort);
						}
						if (NetDevice.TCPPort != "") {
							PortTcp = Int32.Parse(NetDevice.TCPPort);
						}
						if (NetDevice.FTPDataPortMAX != "") {
							PortFtpDataMax = Int32.Parse(NetDevice.FTPDataPortMAX);
						}
						if (NetDevice.FTPDataPortMIN != "") {
							PortFtpDataMin = Int32.Parse(NetDevice.FTPDataPortMIN);
						}
						DigiDevice = (BaseDevice)new Synenia.Driver.YapDigiDevicesController.DeviceFactory().GetDevice(NetDevice.Model, (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), NetDevice.Interface, true), NetDevice.IP, PortTcp, PortFtpCommand);
						DigiDevice.DeviceName = NetDevice.Name;
						DigiDevice.Firmware = NetDevice.Firmware;
						// Only the SM51002 type is switched to PQI mode here; every other type
						// keeps whatever mode the factory gave it.
						if (DigiDevice.DeviceType == "SM51002") {
							DigiDevice.PqiMode = true;
						}
						// -1 means no value was parsed, so the device's own FTP active-mode port
						// bounds are left as the factory set them.
						if (PortFtpDataMax != -1) {
							DigiDevice.FtpActiveModeMaxPort = PortFtpDataMax;
						}
						if (PortFtpDataMin != -1) {
							DigiDevice.FtpActiveModeMinPort = PortFtpDataMin;
						}
						if (NetDevice.FtpActiveModeIPAddress != "") {
							DigiDevice.FtpActiveModeIPAddress = NetDevice.FtpActiveModeIPAddress;
						}
						// The wrapper keeps the raw port strings as well, so ReadToYapNet can
						// write them back exactly as they were read.
						YapDevice = new YapDeviceTmp(DigiDevice);
						YapDevice.Address = NetDevice.IP;
						YapDevice.LabelFilename = "";
						YapDevice.Firmware = NetDevice.Firmware;
						YapDevice.GroupList = new List<string>();
						YapDevice.Id = NetDevice.GUID;
						YapDevice.Interface = (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), NetDevice.Interface, true);
						YapDevice.KeyboardFilename = "";
						YapDevice.Model = NetDevice.Model;
						YapDevice.Name = NetDevice.Name;
						YapDevice.OnLine = true;
						YapDevice.DeleteBlankLine = NetDevice.DeleteBlankLine;
						YapDevice.FTPCommandPort = NetDevice.FTPCommandPort;
						YapDevice.FTPDataPortMAX = NetDevice.FTPDataPortMAX;
						YapDevice.FTPDataPortMIN = NetDevice.FTPDataPortMIN;
						YapDevice.TCPPort = NetDevice.TCPPort;
						YapDevice.FtpActiveModeGetExternalIPAddressUrl = NetDevice.FtpActiveModeGetExternalIPAddressUrl;
						YapDevice.FtpActiveModeIPAddress = NetDevice.FtpActiveModeIPAddress;
						YapDevice.FtpActiveModeIPAddressAutoMode = NetDevice.FtpActiveModeIPAddressAutoMode;
						// -1 in the record means no DPI is given, and then neither the wrapper's
						// nor the device's DPI is changed.
						if (NetDevice.DPI != -1) {
							YapDevice.DPI = NetDevice.DPI;
							DigiDevice.DPI = YapDevice.DPI;
						}
						// FTP connections to DPS-family and SMFTP devices get a read timeout of
						// 120000 and write and connection timeouts of 15000, set on both the
						// wrapper and the device so that the two agree.
						if (YapDevice.Interface == YapDeviceConnectionTypes.Ftp) {
							if ((DigiDevice.DeviceType == "DPS3600") || (DigiDevice.DeviceType == "DPS5600") || (DigiDevice.DeviceType == "DPS5600LL") || (DigiDevice.DeviceType == "DPS") || (DigiDevice.DeviceType == "SMFTP")) {
								int ReadTimeout = 120000;
								int SendTimeout = 15000;
								int ConnectionTimeout = 15000;

								YapDevice.ReadTimeout = ReadTimeout;
								YapDevice.WriteTimeout = SendTimeout;
								YapDevice.ConnectionTimeout = ConnectionTimeout;

								DigiDevice.ReadTimeOut = ReadTimeout;
								DigiDevice.WriteTimeOut = SendTimeout;
								DigiDevice.ConnectionTimeOut = ConnectionTimeout;
							}
						}
						DeviceList.Add(YapDevice);
					} else {
						throw new Exception("Błąd adresu ip dla urządzenia: " + NetDevice.Name + ": " + NetDevice.IP);
					}
				} else {
					throw new Exception("Brak obsługi urzadzenia: " + NetDevice.Model);
				}
			}
		}

		/// <summary>
		/// SmEth records have no model field, so the model is inferred from the device name and the
		/// interface from the model.
		/// </summary>
		private void WriteFromYapSmEth(IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList) {
			IList<IYapSmEth_Device> Urzadzenia = ((IYapSmEth_File)Data).DeviceList;
			DeviceList.Clear();
			IYapDeviceTmp YapDevice;
			BaseDevice DigiDevice;
			string ModelName = String.Empty;
			foreach (IYapSmEth_Device SmEthDevice in Urzadzenia) {
				ModelName = "SM500";
				// Takes the first factory type that occurs as a substring of the name, in factory
				// order. A name containing both DPS and DPS5600 therefore resolves to whichever of
				// the two the factory lists first. A name with no match falls back to SM500.
				foreach (string DeviceModelName in new Synenia.Driver.YapDigiDevicesController.DeviceFactory().GetSupportedDeviceTypes()) {
					if (SmEthDevice.Nazwa.IndexOf(DeviceModelName) >= 0) {
						ModelName = DeviceModelName;
						break;
					}
				}
				// The SM500 fallback is itself checked against the list, so an unmatched name
				// passes only if the factory supports SM500.
				if (this._YapDriverSupportedDeviceTypesList.IndexOf(ModelName) >= 0) {
                    if (this.CheckIpValidation(SmEthDevice.Adres)) {
						int PortTcp = -1;
						int PortFtpCommand = -1;
						int PortFtpDataMax = -1;
						int PortFtpDataMin = -1;
						if (SmEthDevice.FTPCommandPort != "") {
							PortFtpCommand = Int32.Parse(SmEthDevice.FTPCommandPort);
						}
						if (SmEthDevice.TCPPort != "") {
							PortTcp = Int32.Parse(SmEthDevice.TCPPort);
						}
						if (SmEthDevice.FTPDataPortMAX != "") {
							PortFtpDataMax = Int32.Parse(SmEthDevice.FTPDataPortMAX);
						}
						if (SmEthDevice.FTPDataPortMIN != "") {
							PortFtpDataMin = Int32.Parse(SmEthDevice.FTPDataPortMIN);
						}
						// Models SMFTP, DPS3600, DPS5600, RM5800 and DPS use FTP, and every other
						// model uses PqiClasic.
						YapDeviceConnectionTypes Inter = YapDeviceConnectionTypes.PqiClasic;
						if ((ModelName == "SMFTP") || (ModelName == "DPS3600") || (ModelName == "DPS5600") || (ModelName == "RM5800") || (ModelName == "DPS")) {
							Inter = YapDeviceConnectionTypes.Ftp;
						}
						DigiDevice = (BaseDevice)new Synenia.Driver.YapDigiDevicesController.DeviceFactory().GetDevice(ModelName, Inter, SmEthDevice.Adres, PortTcp, PortFtpCommand);
						DigiDevice.DeviceName = SmEthDevice.Nazwa;
						if (DigiDevice.DeviceType == "SM51002") {
							DigiDevice.PqiMode = true;
						}
						// Only SM5500 takes firmware from the record, with a fixed default string
						// when the record's firmware is blank. For other types the record's
						// firmware is not applied, and the wrapper below copies the device's
						// firmware instead.
						if (DigiDevice.DeviceType == "SM5500") {
							if (SmEthDevice.Firmware == "") {
								DigiDevice.Firmware = "6.29.27-10";
							} else {
								DigiDevice.Firmware = SmEthDevice.Firmware;
							}
						}
						if (PortFtpDataMax != -1) {
							DigiDevice.FtpActiveModeMaxPort = PortFtpDataMax;
						}
						if (PortFtpDataMin != -1) {
							DigiDevice.FtpActiveModeMinPort = PortFtpDataMin;
						}
						if (SmEthDevice.FtpActiveModeIPAddress != "") {
							DigiDevice.FtpActiveModeIPAddress = SmEthDevice.FtpActiveModeIPAddress;
						}
						YapDevice = new YapDeviceTmp(DigiDevice);
						YapDevice.Address = SmEthDevice.Adres;
						YapDevice.LabelFilename = "";
						YapDevice.Firmware = DigiDevice.Firmware;
						YapDevice.GroupList = new List<string>();
						YapDevice.Id = SmEthDevice.ID.ToString();
						YapDevice.Interface = Inter;
						YapDevice.KeyboardFilename = "";
						// Combines the record name and the resolved model, for example name "Waga
						// DPS5600" with model DPS5600 gives "Waga DPS5600 DPS5600".
						YapDevice.Model = SmEthDevice.Nazwa + " " + ModelName;
						YapDevice.Name = SmEthDevice.Nazwa;
						YapDevice.OnLine = true;
						YapDevice.DeleteBlankLine = SmEthDevice.DeleteBlankLine;
						YapDevice.FTPCommandPort = SmEthDevice.FTPCommandPort;
						YapDevice.FTPDataPortMAX = SmEthDevice.FTPDataPortMAX;
						YapDevice.FTPDataPortMIN = SmEthDevice.FTPDataPortMIN;
						YapDevice.TCPPort = SmEthDevice.TCPPort;
						YapDevice.FtpActiveModeGetExternalIPAddressUrl = SmEthDevice.FtpActiveModeGetExternalIPAddressUrl;
						YapDevice.FtpActiveModeIPAddress = SmEthDevice.FtpActiveModeIPAddress;
						YapDevice.FtpActiveModeIPAddressAutoMode = SmEthDevice.FtpActiveModeIPAddressAutoMode;
						// The wrapper's DeviceID comes from the record's MovieID.
						YapDevice.DeviceID = SmEthDevice.MovieID.ToString();
						if (YapDevice.Interface == YapDeviceConnectionTypes.Ftp) {
							// Same FTP timeout rule as in the other converters, with RM5800 added
							// to the model list because this format can map devices to it.
							if ((DigiDevice.DeviceType == "DPS3600") || (DigiDevice.DeviceType == "DPS5600") || (DigiDevice.DeviceType == "DPS5600LL") || (DigiDevice.DeviceType == "DPS") || (DigiDevice.DeviceType == "RM5800") || (DigiDevice.DeviceType == "SMFTP")) {
								int ReadTimeout = 120000;
								int SendTimeout = 15000;
								int ConnectionTimeout = 15000;
								YapDevice.ReadTimeout = ReadTimeout;
								YapDevice.WriteTimeout = SendTimeout;
								YapDevice.ConnectionTimeout = ConnectionTimeout;
								DigiDevice.ReadTimeOut = ReadTimeout;
								DigiDevice.WriteTimeOut = SendTimeout;
								DigiDevice.ConnectionTimeOut = ConnectionTimeout;
							}
						}
						DeviceList.Add(YapDevice);
					} else {
						throw new Exception("Błąd adresu ip dla urządzenia: " + SmEthDevice.Nazwa + ": " + SmEthDevice.Adres);
					}
				} else {
					throw new Exception("Brak obsługi urzadzenia: ");
				}
			}
		}

		/// <summary>
		/// Brarito records carry the most fields, including label files, groups and department,
		/// device and type IDs, and all of them are copied onto the wrapper.
		/// </summary>
		private void WriteFromBrarito(IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList) {
			IList<IYapLanvovo_Device> Urzadzenia = ((IYapLanvovo_File)Data).DeviceList;
			DeviceList.Clear();
			IYapDeviceTmp YapDevice;
			BaseDevice DigiDevice;
			int PortTcp = -1;
			int PortFtpCommand = -1;
			int PortFtpDataMax = -1;
			int PortFtpDataMin = -1;
			foreach (IYapLanvovo_Device LanvovoDevice in Urzadzenia) {
				if (this._YapDriverSupportedDeviceTypesList.IndexOf(LanvovoDevice.Model) >= 0) {
                    if (this.CheckIpValidation(LanvovoDevice.Adres)) {
						PortTcp = -1;
						PortFtpCommand = -1;
						PortFtpDataMax = -1;
						PortFtpDataMin = -1;
						if (LanvovoDevice.FTPCommandPort != "") {
							PortFtpCommand = Int32.Parse(LanvovoDevice.FTPCommandPort);
						}
						if (LanvovoDevice.TCPPort != "") {
							PortTcp = Int32.Parse(LanvovoDevice.TCPPort);
						}
						if (LanvovoDevice.FTPDataPortMAX != "") {
							PortFtpDataMax = Int32.Parse(LanvovoDevice.FTPDataPortMAX);
						}
						if (LanvovoDevice.FTPDataPortMIN != "") {
							PortFtpDataMin = Int32.Parse(LanvovoDevice.FTPDataPortMIN);
						}
						DigiDevice = (BaseDevice)new Synenia.Driver.YapDigiDevicesController.DeviceFactory().GetDevice(LanvovoDevice.Model, (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), LanvovoDevice.Interface.ToString(), true), LanvovoDevice.Adres, PortTcp, PortFtpCommand);
						DigiDevice.DeviceName = LanvovoDevice.Nazwa;
						// PQI mode is the default for every Brarito device except the SM51001
						// type, which is switched off again.
						DigiDevice.PqiMode = true;
						if (DigiDevice.DeviceType == "SM51001") {
							DigiDevice.PqiMode = false;
						}
						if (PortFtpDataMax != -1) {
							DigiDevice.FtpActiveModeMaxPort = PortFtpDataMax;
						}
						if (PortFtpDataMin != -1) {
							DigiDevice.FtpActiveModeMinPort = PortFtpDataMin;
						}
						if (LanvovoDevice.FtpActiveModeIPAddress != "") {
							DigiDevice.FtpActiveModeIPAddress = LanvovoDevice.FtpActiveModeIPAddress;
						}
						YapDevice = new YapDeviceTmp(DigiDevice);
						YapDevice.Address = LanvovoDevice.Adres;
						// Only this converter fills the label, keyboard and group fields from the
						// record; the other converters set them to empty.
						YapDevice.LabelFilename = LanvovoDevice.EtykietyPlik;
						YapDevice.Firmware = LanvovoDevice.Firmware;
						YapDevice.GroupList = LanvovoDevice.GrupaLista;
						YapDevice.Id = LanvovoDevice.Id;
						YapDevice.Interface = (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), LanvovoDevice.Interface.ToString(), true);
						YapDevice.KeyboardFilename = LanvovoDevice.KlawiaturaPlik;
						YapDevice.Model = LanvovoDevice.Model;
						YapDevice.Name = LanvovoDevice.Nazwa;
						// The online flag comes from the record, whereas the other converters
						// always set it to true.
						YapDevice.OnLine = LanvovoDevice.OnLine;
						YapDevice.Label2Enable = LanvovoDevice.Etykieta2Aktywna;
						YapDevice.Label1IngredientsLineMax = LanvovoDevice.Etykieta1SkladnikiLinieMax;
						YapDevice.DeleteBlankLine = LanvovoDevice.DeleteBlankLine;
						YapDevice.TCPPort = LanvovoDevice.TCPPort;
						YapDevice.FTPCommandPort = LanvovoDevice.FTPCommandPort;
						YapDevice.FTPDataPortMAX = LanvovoDevice.FTPDataPortMAX;
						YapDevice.FTPDataPortMIN = LanvovoDevice.FTPDataPortMIN;
						YapDevice.FtpActiveModeIPAddressAutoMode = LanvovoDevice.FtpActiveModeIPAddressAutoMode;
						YapDevice.FtpActiveModeIPAddress = LanvovoDevice.FtpActiveModeIPAddress;
						YapDevice.FtpActiveModeGetExternalIPAddressUrl = LanvovoDevice.FtpActiveModeGetExternalIPAddressUrl;
						if (YapDevice.Interface == YapDeviceConnectionTypes.Ftp) {
                            if ((DigiDevice.DeviceType == "DPS3600") || (DigiDevice.DeviceType == "DPS5600") || (DigiDevice.DeviceType == "DPS5600LL") || (DigiDevice.DeviceType == "DPS") || (DigiDevice.DeviceType == "SMFTP")) {
                                int ReadTimeout = 120000;
								int SendTimeout = 15000;
								int ConnectionTimeout = 15000;
								YapDevice.ReadTimeout = ReadTimeout;
								YapDevice.WriteTimeout = SendTimeout;
								YapDevice.ConnectionTimeout = ConnectionTimeout;
								DigiDevice.ReadTimeOut = ReadTimeout;
								DigiDevice.WriteTimeOut = SendTimeout;
								DigiDevice.ConnectionTimeOut = ConnectionTimeout;
							}
						}
						YapDevice.DepartmentID = LanvovoDevice.DepartmentID;
						YapDevice.DeviceID = LanvovoDevice.DeviceID;
						YapDevice.DeviceTypeID = LanvovoDevice.DeviceTypeID;
						YapDevice.LabelType = LanvovoDevice.LabelsType;
						DeviceList.Add(YapDevice);
					} else {
						throw new Exception("Błąd adresu ip dla urządzenia: " + LanvovoDevice.Nazwa + ": " + LanvovoDevice.Adres);
					}
				} else {
					throw new Exception("Brak obsługi urzadzenia: " + LanvovoDevice.Model + " Nazwa: " + LanvovoDevice.Nazwa + " IP: " + LanvovoDevice.Adres + ".");
				}
			}
		}

		/// <summary>
		/// PelroRo records name their model directly, so the model is found by an exact match with
		/// a factory type, with SM500 as the fallback.
		/// </summary>
		private void WriteFromPelroRo(IYapDataObjectFile Data, List<IYapDeviceTmp> DeviceList) {
			IList<IYapPelroRo_Device> Urzadzenia = ((IYapPelroRo_File)Data).DeviceList;
			DeviceList.Clear();
			IYapDeviceTmp YapDevice;
			BaseDevice DigiDevice;
			string ModelName = String.Empty;
			foreach (IYapPelroRo_Device PelroRoDevice in Urzadzenia) {
				ModelName = "SM500";
				foreach (string DeviceModelName in new Synenia.Driver.YapDigiDevicesController.DeviceFactory().GetSupportedDeviceTypes()) {
					if (PelroRoDevice.Model.ToString() == DeviceModelName) {
						ModelName = DeviceModelName;
						break;
					}
				}
				if (this._YapDriverSupportedDeviceTypesList.IndexOf(ModelName) >= 0) {
                    if (this.CheckIpValidation(PelroRoDevice.Address)) {
						// No ports are read from these records, so -1 is passed for both, as in
						// the other converters when a port field is empty.
						int PortTcp = -1;
						int PortFtpCommand = -1;
						YapDeviceConnectionTypes Inter = YapDeviceConnectionTypes.PqiClasic;
						if ((ModelName == "SMFTP") || (ModelName == "DPS3600") || (ModelName == "DPS5600") || (ModelName == "DPS")) {
							Inter = YapDeviceConnectionTypes.Ftp;
						}
						DigiDevice = (BaseDevice)new Synenia.Driver.YapDigiDevicesController.DeviceFactory().GetDevice(ModelName, Inter, PelroRoDevice.Address, PortTcp, PortFtpCommand);
						DigiDevice.DeviceName = PelroRoDevice.Description;
						// SM5500 devices always get the fixed firmware string, since this format
						// supplies no firmware.
						if (DigiDevice.DeviceType == "SM5500") {
							DigiDevice.Firmware = "6.29.27-10";
						}
						// PQI mode is set for every PelroRo device, whatever its resolved model.
						DigiDevice.PqiMode = true;
						YapDevice = new YapDeviceTmp(DigiDevice);
						YapDevice.Address = PelroRoDevice.Address;
						YapDevice.LabelFilename = "";
						YapDevice.Firmware = DigiDevice.Firmware;
						YapDevice.GroupList = new List<string>();
						YapDevice.Id = PelroRoDevice.Id.ToString();
						YapDevice.Interface = Inter;
						YapDevice.KeyboardFilename = "";
						// The wrapper keeps the record's own model text, so a record that fell
						// back to SM500 still shows its original model here.
						YapDevice.Model = PelroRoDevice.Model;
						YapDevice.Name = PelroRoDevice.Description;
						YapDevice.OnLine = true;
						YapDevice.DeleteBlankLine = YapDevice.DeleteBlankLine;
						if (YapDevice.Interface == YapDeviceConnectionTypes.Ftp) {
                            if ((DigiDevice.DeviceType == "DPS3600") || (DigiDevice.DeviceType == "DPS5600") || (DigiDevice.DeviceType == "DPS5600LL") || (DigiDevice.DeviceType == "DPS") || (DigiDevice.DeviceType == "SMFTP")) {
                                int ReadTimeout = 120000;
								int SendTimeout = 15000;
								int ConnectionTimeout = 15000;
								YapDevice.ReadTimeout = ReadTimeout;
								YapDevice.WriteTimeout = SendTimeout;
								YapDevice.ConnectionTimeout = ConnectionTimeout;
								DigiDevice.ReadTimeOut = ReadTimeout;
								DigiDevice.WriteTimeOut = SendTimeout;
								DigiDevice.ConnectionTimeOut = ConnectionTimeout;
							}
						}
						DeviceList.Add(YapDevice);
					} else {
						throw new Exception("Błąd adresu ip dla urządzenia: " + PelroRoDevice.Description + ": " + PelroRoDevice.Address);
					}
				} else {
					throw new Exception("Brak obsługi urzadzenia: ");
				}
			}
		}

		/// <summary>
		/// Replaces the document's whole device list with a single record built from the wrapper,
		/// so the document afterwards describes only that one device.
		/// </summary>
		private void ReadToYapNet(IYapDataObjectFile Dane, IYapDeviceTmp Urzadzenie) {
			IYapNET_File Dokument = (IYapNET_File)Dane;
			Dokument.DeviceList.Clear();
			this.YapDataInterfaceControllerInitialize();
			// A blank device object is obtained from the lazily created data interface controller,
			// which is why the initializer must run first.
			IYapNETDevice DestinationDevice = (IYapNETDevice)this._YapDataInterfaceController.DataControler.GenerujObiekt(YapNETObjectTypes.Device);
			DestinationDevice.Firmware = Urzadzenie.Firmware;
			// The interface enum is stored as its name, which the YapNet converter parses back
			// case-insensitively.
			DestinationDevice.Interface = Urzadzenie.Interface.ToString();
			DestinationDevice.IP = Urzadzenie.Address;
			DestinationDevice.Model = Urzadzenie.Model;
			DestinationDevice.Name = Urzadzenie.Name;
			DestinationDevice.DeleteBlankLine = Urzadzenie.DeleteBlankLine;
			DestinationDevice.FtpActiveModeGetExternalIPAddressUrl = Urzadzenie.FtpActiveModeGetExternalIPAddressUrl;
			DestinationDevice.FtpActiveModeIPAddress = Urzadzenie.FtpActiveModeIPAddress;
			DestinationDevice.FtpActiveModeIPAddressAutoMode = Urzadzenie.FtpActiveModeIPAddressAutoMode;
			DestinationDevice.FTPCommandPort = Urzadzenie.FTPCommandPort;
			DestinationDevice.FTPDataPortMAX = Urzadzenie.FTPDataPortMAX;
			DestinationDevice.FTPDataPortMIN = Urzadzenie.FTPDataPortMIN;
			DestinationDevice.TCPPort = Urzadzenie.TCPPort;
			DestinationDevice.DPI = Urzadzenie.DPI;
			Dokument.DeviceList.Add(DestinationDevice);
		}

		/// <summary>
		/// Writes back only firmware, interface, address, model, name and label type; group lists,
		/// label files and IDs are not copied into the new record.
		/// </summary>
		private void ReadToBrarito(IYapDataObjectFile Dane, IYapDeviceTmp Urzadzenie) {
			IYapLanvovo_File Dokument = (IYapLanvovo_File)Dane;
			Dokument.DeviceList.Clear();
			this.YapDataInterfaceControllerInitialize();
			IYapLanvovo_Device DestinationDevice = (IYapLanvovo_Device)this._YapDataInterfaceController.DataControler.GenerujObiekt(YapLanvovoObjectTypes.Device);
			DestinationDevice.Firmware = Urzadzenie.Firmware;
			// Maps the connection type to YapDeviceInterfaceType by name, so a connection type
			// without a same-named member throws ArgumentException.
			DestinationDevice.Interface = (YapDeviceInterfaceType)Enum.Parse(typeof(YapDeviceInterfaceType), Urzadzenie.Interface.ToString(), true);
			DestinationDevice.Adres = Urzadzenie.Address;
			DestinationDevice.Model = Urzadzenie.Model;
			DestinationDevice.Nazwa = Urzadzenie.Name;
			DestinationDevice.LabelsType = Urzadzenie.LabelType  ;
			Dokument.DeviceList.Add(DestinationDevice);
		}
	}
}
