// Stand-in for Revit's UIApplication and UIDocument: the session and the open model as a command sees them.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIApplication(UIDocument activeUIDocument)
        {
            ActiveUIDocument = activeUIDocument;
            activeUIDocument.Application = this;
            activeUIDocument.Document.UIApplication = this;
        }

        public UIDocument ActiveUIDocument { get; }
        public ApplicationServices.Application Application { get; } = new ApplicationServices.Application();

        /// <summary>Raised while Revit waits for the user: after a command, until nothing handles it.</summary>
        public event System.EventHandler<Events.IdlingEventArgs> Idling;

        /// <summary>Stand-in only: the host goes idle.</summary>
        internal bool RaiseIdling()
        {
            Idling?.Invoke(this, new Events.IdlingEventArgs());
            return Idling != null;
        }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection(document);
            Application = document.UIApplication;
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; }
        public UIApplication Application { get; internal set; }

        public View ActiveView
        {
            get => Document.ActiveView;
            set => Document.ActiveView = value;
        }

        public void RefreshActiveView() { }

        /// <summary>Revit zooms to the elements; the stand-in selects them.</summary>
        public void ShowElements(ICollection<ElementId> ids) => Selection.SetElementIds(ids);
        public void ShowElements(ElementId id) => ShowElements(new List<ElementId> { id });
    }
}
