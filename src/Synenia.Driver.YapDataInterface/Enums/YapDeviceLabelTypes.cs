namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Rodzaj etykiet wagi (Standard: składniki do 39 linii).
    /// </summary>
    public enum YapDeviceLabelTypes
    {
        /// <summary>
        /// The only member; 0 is also the default value.
        /// </summary>
        Standard = 0
    }
}
