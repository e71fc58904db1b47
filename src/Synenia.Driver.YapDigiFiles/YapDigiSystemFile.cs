using System;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord ustawień systemowych wagi (data i czas).
    /// </summary>
    [Serializable]
    public class YapDigiSystemFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiSystemFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        /// <summary>
        /// Not nullable, so an unset record holds DateTime.MinValue.
        /// </summary>
        public DateTime SystemDateTime { get; set; }

        #endregion
    }
}
