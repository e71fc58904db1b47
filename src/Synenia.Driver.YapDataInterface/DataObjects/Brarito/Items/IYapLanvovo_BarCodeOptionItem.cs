namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items
{
    /// <summary>
    /// Wyjątek kodu kreskowego grupy dla prefiksu EAN.
    /// </summary>
    public interface IYapLanvovo_BarCodeOptionItem
    {
        /// <summary>
        /// Leading EAN digits that select this item instead of the group defaults.
        /// </summary>
        string Prefix { get; set; }

        string BarCodeMain { get; set; }

        /// <summary>Pusty: brak.</summary>
        string BarCodeAdditional { get; set; }
    }
}
