/*
 * Concrete PelroRo scale entry with auto-properties only. Id starts at 0 and the three strings
 * start empty, so an unset device holds no null values.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
    /// <summary>
    /// Urządzenie (waga) pliku PelroRo.
    /// </summary>
    public class YapPelroRo_Device : IYapPelroRo_Device
    {
        #region Konstruktory

        public YapPelroRo_Device()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int Id { get; set; }

        public string Model { get; set; } = "";

        public string Address { get; set; } = "";

        public string Description { get; set; } = "";

        #endregion
    }
}
