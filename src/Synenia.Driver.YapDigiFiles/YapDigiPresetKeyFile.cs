/*
 * Holds one preset key record in three groups. Where the key sits: keyboard, page, display, group
 * and X/Y position. How it looks: height, width, border, colour, size, image and name. What it
 * does: status, switch, function, referenced file, system file and key type.
 */
using System;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord klawisza szybkiego wyboru.
    /// </summary>
    [Serializable]
    public class YapDigiPresetKeyFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiPresetKeyFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int PresetNumber { get; set; }

        public bool FlagForDeleting { get; set; }

        public int KeyboardNumber { get; set; }

        public int PageNumber { get; set; }

        public int DisplayNumber { get; set; }

        public int GroupNumber { get; set; }

        public int PositionX { get; set; }

        public int PositionY { get; set; }

        public int PresetButtonHeight { get; set; }

        public int PresetButtonWidth { get; set; }

        public int Border { get; set; }

        public int PresetColor { get; set; }

        public int PresetCSize { get; set; }

        public int ImageNumber { get; set; }

        public string PresetName { get; set; } = "";

        /// <summary>
        /// In YapPresetStatusTypes, Normal equals TrybPlu, so both names store the same value; a
        /// new record holds None.
        /// </summary>
        public YapPresetStatusTypes PresetStatus { get; set; }

        public int PresetKeySwitch { get; set; }

        /// <summary>
        /// YapPresetFunctionTypes has no named members, so the function is held as a raw number
        /// cast to the enum.
        /// </summary>
        public YapPresetFunctionTypes PresetKeyFunction { get; set; }

        public int PresetRefererToFile { get; set; }

        public int SystemFile { get; set; }

        public YapDataKeyboardTypeTypes PresetType { get; set; }

        #endregion
    }
}
