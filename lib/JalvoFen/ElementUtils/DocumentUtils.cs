using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class DocumentUtils
    {
        /// <summary>All elements of the document of the given Revit API class, as a new list.</summary>
        public static List<Element> GetElementsOfCategoryClass(this Document doc, Type type)
        {
            return new FilteredElementCollector(doc).OfClass(type).ToList();
        }

        public static void DeleteElement(Document doc, Element element)
        {
            doc.Delete(element.Id);
        }
    }
}
