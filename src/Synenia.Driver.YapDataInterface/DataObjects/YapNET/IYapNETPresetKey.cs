/*
 * Declares one preset key of a YapNET keyboard: its number and delete flag, the page, display and
 * group it sits in, its position, size, border, colour and text size, its caption and status, what
 * it triggers, its type, and the picture shown on it.
 */
using System.Drawing;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Klawisz szybkiego wyboru pliku YapNET.
    /// </summary>
    public interface IYapNETPresetKey
    {
        int PresetNumber { get; set; }

        bool Delete { get; set; }

        int PageNumber { get; set; }

        int DisplayNumber { get; set; }

        int GroupNumber { get; set; }

        int PositionX { get; set; }

        int PositionY { get; set; }

        int PresetButtonHeight { get; set; }

        int PresetButtonWidth { get; set; }

        int Border { get; set; }

        int PresetColor { get; set; }

        int PresetCSize { get; set; }

        string PresetName { get; set; }

        YapPresetStatusTypes PresetStatus { get; set; }

        /// <summary>Numer PLU albo nazwa YapPresetFunctionTypes.</summary>
        string PresetKeySwitch { get; set; }

        int PresetRefererToFile { get; set; }

        int SystemFile { get; set; }

        YapDataKeyboardTypeTypes PresetType { get; set; }

        int ImageNumber { get; set; }

        /// <summary>Plik obrazka klawisza.</summary>
        string ImageFile { get; set; }

        /// <summary>
        /// The picture can be given three ways: by ImageNumber, by the ImageFile path, or as bitmap
        /// data held here.
        /// </summary>
        Bitmap ImageData { get; set; }
    }
}
