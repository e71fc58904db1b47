using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Druga nazwa towaru pliku YapNET.
    /// </summary>
    public interface IYapNETSecondName
    {
        /// <summary>
        /// Second name lines, each with its own font.
        /// </summary>
        int SecondNameNumber { get; set; }

        List<IYapDataTextAndFont> TextLineList { get; set; }
    }
}
