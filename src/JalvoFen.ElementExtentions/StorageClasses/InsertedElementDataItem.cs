using Autodesk.Revit.DB;

namespace JalvoFen.ElementExtentions.StorageClasses
{
    /// <summary>
    /// One element inserted for a related element.
    /// </summary>
    public class InsertedElementDataItem
    {
        public Element RelatedElement;
        public Element InsertedElement;
    }
}
