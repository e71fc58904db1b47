/*
 * Concrete PelroRo PLU with four string properties that start empty. Price is held as text, so
 * converting it to a number is left to the reader.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
    /// <summary>
    /// PLU pliku PelroRo.
    /// </summary>
    public class YapPelroRo_PLU : IYapPelroRo_PLU
    {
        #region Konstruktory

        public YapPelroRo_PLU()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public string PLUCode { get; set; } = "";

        public string Name { get; set; } = "";

        public string Price { get; set; } = "";

        public string ReferenceCode { get; set; } = "";

        #endregion
    }
}
