/*
 * Holds one flexi barcode layout record as serializable data: a flag type, digit counts for the
 * item code, for two program data parts and for the whole code, the kind of each program data
 * part, a check digit type and a shift for each part.
 */
using System;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord kodu flexi.
    /// </summary>
    [Serializable]
    public class YapDigiFlexiBarcodeFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiFlexiBarcodeFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int BarcodeNumber { get; set; }

        public YapFlexiBarcodeFlagTypes FlagType { get; set; }

        public int ItemCodeDigitNumber { get; set; }

        public int ProgramData1DigitNumber { get; set; }

        public int ProgramData2DigitNumber { get; set; }

        /// <summary>
        /// Members ending in 1 and 2 pair up by that suffix: each program data part has its own
        /// digit count, kind and shift.
        /// </summary>
        public YapFlexiBarcodeProgramDataTypes ProgramData1 { get; set; }

        public YapFlexiBarcodeProgramDataTypes ProgramData2 { get; set; }

        public int FlexiBarcodeDigitNumber { get; set; }

        public YapFlexiBarcodeCheckDigitTypes CheckDigit { get; set; }

        public YapFlexiBarcodeProgramDataShiftTypes ProgramData1Shift { get; set; }

        public YapFlexiBarcodeProgramDataShiftTypes ProgramData2Shift { get; set; }

        #endregion
    }
}
