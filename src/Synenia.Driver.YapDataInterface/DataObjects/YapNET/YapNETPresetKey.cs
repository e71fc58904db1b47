/*
 * Describes one preset (quick-select) key: number, page, display, group, position, size, border,
 * colour, font size, name, status, switch, file references, key type and image. PresetStatus and
 * PresetType are enums, read as a name or a number and written by name.
 */
using System.Drawing;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Klawisz szybkiego wyboru pliku YapNET.
    /// </summary>
    public class YapNETPresetKey : IYapNETPresetKey
    {
        #region Konstruktory

        public YapNETPresetKey()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int PresetNumber { get; set; }

        public bool Delete { get; set; }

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

        public string PresetName { get; set; } = "";

        public YapPresetStatusTypes PresetStatus { get; set; }

        public string PresetKeySwitch { get; set; } = "";

        public int PresetRefererToFile { get; set; }

        public int SystemFile { get; set; }

        public YapDataKeyboardTypeTypes PresetType { get; set; }

        public int ImageNumber { get; set; }

        public string ImageFile { get; set; } = "";

        /// <summary>
        /// A Bitmap, so YapDaneRefleksja handles it as a value stored as base64 PNG. It stays null
        /// until set.
        /// </summary>
        public Bitmap ImageData { get; set; }

        #endregion
    }
}
