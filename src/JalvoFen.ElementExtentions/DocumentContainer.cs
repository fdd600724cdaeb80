using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace JalvoFen.ElementExtentions
{
    /// <summary>The document that a command works on, with its UI document.</summary>
    public class DocumentContainer
    {
        public DocumentContainer(UIDocument uiDoc)
        {
            UiDoc = uiDoc;
        }

        public UIDocument UiDoc { get; }
        public Document Doc => UiDoc.Document;
    }
}
