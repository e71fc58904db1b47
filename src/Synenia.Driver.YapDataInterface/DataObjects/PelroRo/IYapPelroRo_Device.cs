/*
 * Declares one PelroRo scale entry: an integer Id, a model, an address and a description.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
    /// <summary>
    /// Urządzenie (waga) pliku PelroRo.
    /// </summary>
    public interface IYapPelroRo_Device
    {
        int Id { get; set; }

        string Model { get; set; }

        string Address { get; set; }

        string Description { get; set; }
    }
}
