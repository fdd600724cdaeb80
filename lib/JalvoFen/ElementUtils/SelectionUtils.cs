using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace JalvoFen.ElementUtils
{
    public static class SelectionUtils
    {
        /// <summary>The selected elements of the document, in selection order.</summary>
        public static List<Element> GetSelectionElements(UIDocument uiDocument) =>
            uiDocument.Selection.GetElementIds().Select(uiDocument.Document.GetElement).Where(e => e != null).ToList();

        public static void ClearSelection(UIDocument uiDocument) => uiDocument.Selection.SetElementIds(new List<ElementId>());

        /// <summary>Selects the elements, and with showElements brings them into view.</summary>
        public static void SelectElements(UIDocument uiDocument, ElementSet elements, bool showElements)
        {
            var ids = elements == null ? new List<ElementId>() : elements.Cast<Element>().Where(e => e.IsValidObject).Select(e => e.Id).ToList();
            uiDocument.Selection.SetElementIds(ids);
            if (showElements && ids.Count > 0)
            {
                uiDocument.ShowElements(ids);
            }
        }

        /// <summary>Selects the elements of the document, and with showElements brings them into view.</summary>
        public static void SelectElementsInDocument(UIDocument uiDocument, List<Element> elements, bool showElements)
        {
            var set = new ElementSet();
            elements.ForEach(e => set.Insert(e));
            SelectElements(uiDocument, set, showElements);
        }
    }
}
