/*
 * Holds one additional goods name record: a number and an ordered list of device-string name
 * lines. The list starts empty, so lines can be added straight away.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord dodatkowej nazwy towaru.
    /// </summary>
    [Serializable]
    public class YapDigiSecondNameFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiSecondNameFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int Number { get; set; }

        public List<YapDigiDeviceString> Names { get; set; } = new List<YapDigiDeviceString>();

        #endregion
    }
}
