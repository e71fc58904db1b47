using System.Drawing;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Obrazek (PLU, klawisza) pliku YapNET.
    /// </summary>
    public interface IYapNETImageItem
    {
        /// <summary>Numer obrazka; 0: brak.</summary>
        int Numer { get; set; }

        /// <summary>Plik obrazka.</summary>
        string Image { get; set; }

        /// <summary>
        /// Holds the loaded picture. Image names its file, and Numer 0 means no picture.
        /// </summary>
        Bitmap Obraz { get; set; }
    }
}
