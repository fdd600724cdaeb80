/*
 * Bundles a Revit element with a KeyValue so both can be passed around as one object.
 */
using JalvoFen.ElementExtentions.StorageClasses;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util {
    public class ElementAndKeyValue {
        public Element Element;
        public KeyValue KeyValue;

        /// <summary>
        /// Stores both arguments as given, with no null checks.
        /// </summary>
        public ElementAndKeyValue(Element element, KeyValue keyValue) {
            Element = element;
            KeyValue = keyValue;
        }
    }
}
