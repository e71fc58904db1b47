/*
 * Holds one image record: a number and a Bitmap that stays null until set. The record never
 * disposes the bitmap.
 */
using System;
using System.Drawing;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord obrazka.
    /// </summary>
    [Serializable]
    public class YapDigiImageFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiImageFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int ImageNumber { get; set; }

        public Bitmap ImageData { get; set; }

        #endregion
    }
}
