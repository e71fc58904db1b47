/*
 * Maps object-type enum values to new, empty data objects. There are three GenerujObiekt
 * overloads, one per enum family (YapNET, Brarito and general interface objects). Each overload is
 * a switch that constructs the matching class and throws for any value it does not list.
 */
using System;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace Synenia.Driver.YapDataInterface
{
    /// <summary>
    /// Tworzenie obiektów danych interfejsów wejściowych według rodzaju obiektu.
    /// </summary>
    public class YapDataControler : IYapDataControler
    {
        #region Konstruktory

        /// <summary>
        /// The class has no fields, so one instance can serve any number of calls.
        /// </summary>
        public YapDataControler()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public object GenerujObiekt(YapNETObjectTypes Typ)
        {
            // Every call constructs a fresh instance, so callers never share the returned object.
            switch (Typ)
            {
                case YapNETObjectTypes.Device:
                    return new YapNETDevice();
                case YapNETObjectTypes.YapNETPlu:
                    return new YapNETPlu();
                case YapNETObjectTypes.YapNETAdditionalBarcodeFormatsItem:
                    return new YapNETAdditionalBarcodeFormatsItem();
                case YapNETObjectTypes.PluText:
                    return new YapNETPluTexts();
                case YapNETObjectTypes.PresetKey:
                    return new YapNETPresetKey();
                case YapNETObjectTypes.Image:
                    return new YapNETImageItem();
                case YapNETObjectTypes.YapNETLabelNeu:
                    return new YapNETLabel();
                case YapNETObjectTypes.LabelItem:
                    return new YapNETLabelItem();
                case YapNETObjectTypes.YapNetObjBarcode:
                    return new YapNETBarcode();
                case YapNETObjectTypes.YapNetObjBarcodeItem:
                    return new YapNETBarcodeItem();
                // Any YapNET value not listed above ends here, and the message names the value so
                // the unsupported kind can be identified.
                default:
                    throw new Exception("Nieznany typ obiektu YapNET: " + Typ.ToString() + ".");
            }
        }

        public object GenerujObiekt(YapLanvovoObjectTypes Typ)
        {
            // Only Device is handled; every other Brarito value throws.
            switch (Typ)
            {
                case YapLanvovoObjectTypes.Device:
                    return new YapLanvovo_Device();
                default:
                    throw new Exception("Nieznany typ obiektu Brarito: " + Typ.ToString() + ".");
            }
        }

        public object GenerujObiekt(YapDataInterfaceObjectTypes Typ)
        {
            switch (Typ)
            {
                // These five values all produce the same YapDataTextAndFont class, so callers get
                // one type whichever alias they pass.
                case YapDataInterfaceObjectTypes.FontType:
                case YapDataInterfaceObjectTypes.TextAndFont:
                case YapDataInterfaceObjectTypes.YapDataTextAndFont:
                case YapDataInterfaceObjectTypes.YAPDATATEXTANDFONTOBJECT:
                case YapDataInterfaceObjectTypes.YapTraceabilityCategory:
                    return new YapDataTextAndFont();
                // TextListAnd alone gets the label variant of the text-and-font object.
                case YapDataInterfaceObjectTypes.TextListAnd:
                    return new YapDataTextAndFontLabel();
                default:
                    throw new Exception("Nieznany typ obiektu: " + Typ.ToString() + ".");
            }
        }

        #endregion
    }
}
