using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class CollectorUtils
    {
        /// <summary>The elements of the Revit class that are T; those without a location only when includeUnplaced.</summary>
        public static List<Element> GetElementsFromDocument<T>(Document document, Type revitClass, bool includeUnplaced) where T : Element =>
            new FilteredElementCollector(document).OfClass(revitClass).OfType<T>()
                .Where(e => includeUnplaced || e.Location != null).Cast<Element>().ToList();
    }
}
