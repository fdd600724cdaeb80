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

        /// <summary>An instance of the symbol at the point, hosted by the element (a floor, a wall); on the host's level.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, DB.Structure.StructuralType structuralType)
        {
            if (location == null || symbol == null || host == null)
                throw new Exceptions.ArgumentException("The location, symbol and host are required.");
            var instance = _document.CreateElement(new FamilyInstance { Host = host });
            instance.Name = symbol.Name;
            instance.Category = symbol.Category;
            instance.ChangeTypeId(symbol.Id);
            instance.LevelId = host.LevelId;
            instance.Location = new LocationPoint(location);
            return instance;
        }
    }
}
