/*
 * Declares object creation by kind. Each overload takes one of three object-type enums and returns
 * the matching data object as a plain object, which callers then cast.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface
{
    /// <summary>
    /// Tworzenie obiektów danych interfejsów wejściowych według rodzaju obiektu.
    /// </summary>
    public interface IYapDataControler
    {
        object GenerujObiekt(YapNETObjectTypes Typ);

        object GenerujObiekt(YapLanvovoObjectTypes Typ);

        object GenerujObiekt(YapDataInterfaceObjectTypes Typ);
    }
}
