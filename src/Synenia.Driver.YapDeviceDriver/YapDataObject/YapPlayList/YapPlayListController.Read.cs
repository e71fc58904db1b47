/*
 * Play-list reading is refused for each file format: ReadToBrarito, ReadToSmEth and ReadToYapNet
 * all throw the same exception. None of them reads DataListIn or writes to DataOut, so a caller
 * reaching any of them gets an error instead of data.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using System;
using System.Collections;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPlayList
{
    internal partial class YapPlayListController
    {
        //Odczyt danych z CRFR_IN
        private void ReadToBrarito(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt playlist nie jest obsługiwany.");
        }
        //Odczyt danych z Sm_Eth
        private void ReadToSmEth(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt playlist nie jest obsługiwany.");
        }
        //Odczyt danych z YAPNET
        private void ReadToYapNet(Hashtable DataListIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt playlist nie jest obsługiwany.");
        }
    }
}
