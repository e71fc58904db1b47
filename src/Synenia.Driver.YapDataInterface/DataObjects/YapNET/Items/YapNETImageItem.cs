/*
 * Implements a picture entry. Numer starts at 0, which the interface marks as no picture, Image
 * starts empty, and the Obraz bitmap stays null until it is set.
 */
using System.Drawing;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    /// <summary>
    /// Obrazek (PLU, klawisza) pliku YapNET.
    /// </summary>
    public class YapNETImageItem : IYapNETImageItem
    {
        #region Konstruktory

        public YapNETImageItem()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int Numer { get; set; }

        public string Image { get; set; } = "";

        public Bitmap Obraz { get; set; }

        #endregion
    }
}
