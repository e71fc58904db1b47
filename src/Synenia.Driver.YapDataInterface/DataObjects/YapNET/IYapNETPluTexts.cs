using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Tekst PLU pliku YapNET.
    /// </summary>
    public interface IYapNETPluTexts
    {
        /// <summary>
        /// A PLU names the first of its 20 texts through PluTextStartIndex.
        /// </summary>
        int TextNumber { get; set; }

        List<IYapDataTextAndFont> TextList { get; set; }
    }
}
