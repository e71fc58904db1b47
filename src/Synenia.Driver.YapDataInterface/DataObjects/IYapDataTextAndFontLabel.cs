using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects
{
    /// <summary>
    /// Tekst etykiety o numerze: linie tekstu z czcionką.
    /// </summary>
    public interface IYapDataTextAndFontLabel
    {
        /// <summary>
        /// Label number as text, kept next to a separate int Number.
        /// </summary>
        string LabelNumber { get; set; }

        int Number { get; set; }

        List<IYapDataTextAndFont> TextList { get; set; }
    }
}
