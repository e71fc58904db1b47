/*
 * Reading texts is refused for all three targets, YapNet, SmEth and Brarito. Each method throws a
 * plain Exception with the same message before touching DataListIn or DataOut.
 */
using System;
using System.Collections;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapText
{
    partial class YapTextController
    {
        /// <summary>
        /// Callers get only the base Exception type, so they cannot tell these failures apart from
        /// other errors by type.
        /// </summary>
        private void ReadToYapNet(Hashtable DataListIn, YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt tekstów nie jest dostępny.");
        }

        private void ReadToSmEth(Hashtable DataListIn, YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt tekstów nie jest dostępny.");
        }

        private void ReadToBrarito(Hashtable DataListIn, YapDataInterface.DataObjects.IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt tekstów nie jest dostępny.");
        }
    }
}
