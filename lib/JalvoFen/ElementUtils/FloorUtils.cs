using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class FloorUtils
    {
        /// <summary>All floor types of the document, foundation slabs among them.</summary>
        public static List<FloorType> FloorTypes(Document doc)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(FloorType)).Cast<FloorType>().ToList();
        }
    }
}
