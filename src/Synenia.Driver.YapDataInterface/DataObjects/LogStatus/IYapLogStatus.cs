namespace Synenia.Driver.YapDataInterface.DataObjects.LogStatus
{
    /// <summary>
    /// Pozycja logu statusu dla systemu sklepu: błąd wymiany danych z urządzeniem.
    /// </summary>
    public interface IYapLogStatus
    {
    }
}
