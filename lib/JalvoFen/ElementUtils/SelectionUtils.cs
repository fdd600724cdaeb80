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
    }
}
