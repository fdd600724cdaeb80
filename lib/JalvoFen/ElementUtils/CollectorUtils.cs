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

        public static Element GetElement(Document doc, ElementId id)
        {
            return doc.GetElement(id);
        }

        /// <summary>The element of a stored id number; null when there is none.</summary>
        public static Element GetElement(Document doc, long id)
        {
            return doc.GetElement(new ElementId(id));
        }

        /// <summary>The elements of the category, on the view's level when a view is given.</summary>
        public static List<Element> GetElementsOfCategory(Document doc, Category category, View view)
        {
            var elements = new FilteredElementCollector(doc).OfCategoryId(category.Id).WhereElementIsNotElementType();
            return elements.Where(e => view?.GenLevel == null || e.LevelId == view.GenLevel.Id).ToList();
        }

        /// <summary>The rooms, spaces or areas of the category; those not placed in plan only when not placedOnly.</summary>
        public static IEnumerable<SpatialElement> GetSpatialElementsInDocument(Document doc, BuiltInCategory category, bool placedOnly) =>
            new FilteredElementCollector(doc).OfCategory(category).OfType<SpatialElement>().Where(e => !placedOnly || e.Location != null);
    }
}
