/*
 * Reading preset keys into the SmEth format is refused: the only method here throws a plain
 * Exception at once and never touches DataIn or DataOut.
 */
using System;
using System.Collections;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapPresetKeys
{
    internal partial class YapPresetKeysController
    {
        #region Private

        private void ReadToSmEth(Hashtable DataIn, IYapDataObjectFile DataOut)
        {
            throw new Exception("Odczyt klawiszy nie jest obsługiwany.");
        }

        #endregion Private
    }
}
