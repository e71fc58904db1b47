namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
    /// <summary>
    /// PLU pliku PelroRo.
    /// </summary>
    public interface IYapPelroRo_PLU
    {
        string PLUCode { get; set; }

        string Name { get; set; }

        /// <summary>Cena z kropką dziesiętną.</summary>
        string Price { get; set; }

        /// <summary>
        /// Kept as text like the other fields, and empty by default.
        /// </summary>
        string ReferenceCode { get; set; }
    }
}
