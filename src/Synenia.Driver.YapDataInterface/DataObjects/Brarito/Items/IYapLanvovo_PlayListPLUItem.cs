using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items
{
    /// <summary>
    /// Pliki PC Scale przypisane do PLU z play listy.
    /// </summary>
    public interface IYapLanvovo_PlayListPLUItem
    {
        string HtmlFile { get; set; }

        string VideoFile { get; set; }

        /// <summary>
        /// PLU numbers, as text, that share this HTML and video pair.
        /// </summary>
        List<string> PluList { get; set; }
    }
}
