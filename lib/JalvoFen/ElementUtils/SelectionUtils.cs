using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace JalvoFen.ElementUtils
{
    public static class SelectionUtils
    {
        /// <summary>The elements selected in the document, in the order of the selection.</summary>
        public static List<Element> GetSelectionElements(UIDocument uiDoc)
        {
            return uiDoc.Selection.GetElementIds().Select(uiDoc.Document.GetElement).Where(e => e != null).ToList();
        }

        public static void ClearSelection(UIDocument uiDoc)
        {
            uiDoc.Selection.SetElementIds(new List<ElementId>());
        }

        /// <summary>Selects the elements, and with showElements brings them into view.</summary>
        public static void SelectElements(UIDocument uiDoc, ElementSet elements, bool showElements)
        {
            var ids = elements == null ? new List<ElementId>() : elements.Cast<Element>().Where(e => e.IsValidObject).Select(e => e.Id).ToList();
            uiDoc.Selection.SetElementIds(ids);
            if (showElements && ids.Count > 0)
            {
                uiDoc.ShowElements(ids);
            }
        }
    }
}
