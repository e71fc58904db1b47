/*
 * Common base for every record type: a record number, plus a corruption flag and its description
 * text, which starts empty.
 */
using System;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord pliku wagi.
    /// </summary>
    [Serializable]
    public abstract class YapDigiAbstractFile
    {
        public int RecordNumber { get; set; }

        public bool IsCorrupted { get; set; }

        public string CorruptedInfo { get; set; } = "";
    }
}
