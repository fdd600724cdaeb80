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

        /// <summary>The link instances placed in the document.</summary>
        public static List<Element> GetLinkedDocumentsInstances(Document doc) => doc.GetElementsOfCategoryClass(typeof(RevitLinkInstance));

        /// <summary>The loaded models of the given link instances, each once.</summary>
        public static List<Document> GetLinkedDocumentsFromLinkElements(List<Element> linkInstances, Document doc) =>
            linkInstances.OfType<RevitLinkInstance>().Select(i => i.GetLinkDocument()).Where(d => d != null && d != doc).Distinct().ToList();

        public static List<Document> GetLinkedDocuments(Document doc) => GetLinkedDocumentsFromLinkElements(GetLinkedDocumentsInstances(doc), doc);

        public static void DeleteElement(Document doc, Element element)
        {
            doc.Delete(element.Id);
        }

        public static void DeleteElement(Element element) => DeleteElement(element.Document, element);
    }
}
