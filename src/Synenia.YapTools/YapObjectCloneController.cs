/*
 * Deep-copies an object by serialising its whole graph with BinaryFormatter into a memory stream,
 * rewinding, and deserialising it. Serialize throws if any object in the graph is not marked
 * serialisable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Synenia.YapTools
{
    public static class YapObjectCloneController
    {
        /// <summary>
        /// Głęboka kopia obiektu [Serializable].
        /// </summary>
        public static object Clone(object Obiekt)
        {
            BinaryFormatter Formatter = new BinaryFormatter();
            using (MemoryStream Strumien = new MemoryStream())
            {
                Formatter.Serialize(Strumien, Obiekt);
                Strumien.Position = 0;
                return Formatter.Deserialize(Strumien);
            }
        }
    }
}
