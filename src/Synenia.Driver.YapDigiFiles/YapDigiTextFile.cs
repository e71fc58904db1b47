/*
 * Holds one text record: a number, the label it belongs to, and an ordered list of device-string
 * lines that starts empty. TextLabelNumber holds Unknown, the 0 member, until it is set.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord tekstu (teksty PLU i teksty etykiet).
    /// </summary>
    [Serializable]
    public class YapDigiTextFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiTextFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int TextNumber { get; set; }

        public YapLabelTypes TextLabelNumber { get; set; }

        public List<YapDigiDeviceString> TextNames { get; set; } = new List<YapDigiDeviceString>();

        #endregion
    }
}
