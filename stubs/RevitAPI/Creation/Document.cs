// Stand-in for Revit's Autodesk.Revit.Creation.Document: the factory of new elements of a document
// (Document.Create): dimensions, rooms, spaces, areas and area boundary lines. Each new element is journalled,
// so a rollback takes it away again. A new spatial element is numbered after the highest number of its class
// and gets its built-in parameters and those bound to its category.
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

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
            var dimension = _document.AddNew(new Dimension(view, line, references));
            if (dimensionType != null) dimension.DimensionType = dimensionType;
            return dimension;
        }

        /// <summary>A room not placed in plan, in the given phase.</summary>
        public Room NewRoom(Phase phase) => Spatial(new Room(), null, null, "Room");

        public Room NewRoom(Level level, UV point) => Spatial(new Room(), level, point, "Room");

        public Space NewSpace(Level level, UV point) => Spatial(new Space(), level, point, "Space");

        public Area NewArea(ViewPlan areaView, UV point)
        {
            if (areaView.ViewType != ViewType.AreaPlan) throw new Exceptions.ArgumentException("The view is no area plan.");
            var area = new Area { OwnerViewId = areaView.Id };
            return Spatial(area, areaView.GenLevel, point, "Area");
        }

        public ModelCurve NewAreaBoundaryLine(SketchPlane sketchPlane, Curve geometryCurve, ViewPlan areaView)
        {
            if (areaView.ViewType != ViewType.AreaPlan) throw new Exceptions.ArgumentException("The view is no area plan.");
            var line = new ModelCurve { Location = new LocationCurve(geometryCurve), OwnerViewId = areaView.Id, SketchPlane = sketchPlane };
            line.Category = _document.Settings.Categories.get_Item(BuiltInCategory.OST_AreaSchemeLines);
            line.LevelId = areaView.GenLevel?.Id ?? ElementId.InvalidElementId;
            return _document.AddNew(line);
        }

        private T Spatial<T>(T element, Level level, UV point, string name) where T : SpatialElement
        {
            if (level != null)
            {
                element.LevelId = level.Id;
                element.Location = new LocationPoint(new XYZ(point.U, point.V, level.Elevation));
            }
            var number = _document.AllElements.OfType<T>()
                .Select(e => int.TryParse(e.Number, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : 0)
                .DefaultIfEmpty(0).Max() + 1;
            _document.AddNew(element);
            element.AddParameter(new Parameter(new InternalDefinition("Number", BuiltInParameter.ROOM_NUMBER), StorageType.String,
                number.ToString(CultureInfo.InvariantCulture)));
            element.AddParameter(new Parameter(new InternalDefinition("Name", BuiltInParameter.ROOM_NAME), StorageType.String, name));
            if (element is Room)
                foreach (var parameter in new[] { BuiltInParameter.ROOM_DEPARTMENT, BuiltInParameter.ROOM_FINISH_CEILING, BuiltInParameter.ROOM_FINISH_WALL, BuiltInParameter.ROOM_FINISH_FLOOR })
                    element.AddParameter(new Parameter(new InternalDefinition(LabelUtils.GetLabelFor(parameter), parameter), StorageType.String, ""));
            _document.ParameterBindings.Apply(element);
            return element;
        }

        /// <summary>An instance of the symbol at the point, hosted by the element (a floor, a wall); on the host's level.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, DB.Structure.StructuralType structuralType)
        {
            if (location == null || symbol == null || host == null)
                throw new Exceptions.ArgumentException("The location, symbol and host are required.");
            var instance = _document.AddNew(new FamilyInstance { Host = host });
            instance.Name = symbol.Name;
            instance.Category = symbol.Category;
            instance.ChangeTypeId(symbol.Id);
            instance.LevelId = host.LevelId;
            instance.Location = new LocationPoint(location);
            return instance;
        }
    }
}
