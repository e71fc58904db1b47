// Zastępnik (stand-in) biblioteki komunikacyjnej wag DIGI.
// Zapis obrazów (System.Drawing) rekordów wagi w pliku JSON jako PNG w base64 i odczyt z powrotem do Bitmap.

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Newtonsoft.Json;

namespace Synenia.Driver.YapDevice
{
    internal class BitmapJsonConverter : JsonConverter
    {
        #region Publiczne składowe obiektu

        public override bool CanConvert(Type objectType)
        {
            return typeof(Image).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            using (MemoryStream Strumien = new MemoryStream())
            {
                ((Image)value).Save(Strumien, ImageFormat.Png);
                writer.WriteValue(Strumien.ToArray());
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            // Strumień zostaje otwarty: Bitmap korzysta z niego przez cały czas życia obrazu.
            return new Bitmap(new MemoryStream(Convert.FromBase64String((string)reader.Value)));
        }

        #endregion
    }
}
