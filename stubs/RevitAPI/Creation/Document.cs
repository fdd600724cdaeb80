// Stand-in for Revit's Autodesk.Revit.Creation.Document: the factory of new elements of a document
// (Document.Create). Each new element is journalled, so a rollback takes it away again.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public class Document
    {
        private readonly DB.Document _document;

        internal Document(DB.Document document) { _document = document; }

        public Dimension NewDimension(View view, Line line, ReferenceArray references, DimensionType dimensionType)
        {
            if (view == null || line == null || references == null)
                throw new Exceptions.ArgumentException("The view, line and references are required.");
            if (references.Size < 2) throw new Exceptions.ArgumentException("A dimension needs at least two references.");
            var dimension = _document.CreateElement(new Dimension(view, line, references));
            if (dimensionType != null) dimension.DimensionType = dimensionType;
            return dimension;
        }
    }
}
