namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    /// <summary>
    /// Rodzaje obiektów danych Brarito tworzonych przez GenerujObiekt.
    /// </summary>
    public enum YapLanvovoObjectTypes
    {
        /// <summary>
        /// Adding a kind here needs matching handling wherever these objects are generated.
        /// </summary>
        Device
    }
}
