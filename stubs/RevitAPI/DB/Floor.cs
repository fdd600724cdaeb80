// Stand-in for Revit's Autodesk.Revit.DB.Floor: a floor of a type on a level, made from closed curve
// loops inside a transaction; its offset from the level is the FLOOR_HEIGHTABOVELEVEL_PARAM parameter.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Floor : Element
    {
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_Floors;
        public FloorType FloorType => Document?.GetElement(GetTypeId()) as FloorType;

        public static Floor Create(Document document, IList<CurveLoop> profile, ElementId floorTypeId, ElementId levelId)
        {
            if (profile == null || profile.Count == 0 || profile.Any(loop => loop.IsOpen()))
                throw new Exceptions.ArgumentException("The floor profile must be one or more closed curve loops.");
            var type = document.GetElement(floorTypeId) as FloorType ?? throw new Exceptions.ArgumentException("floorTypeId is not a floor type.");
            if (!(document.GetElement(levelId) is Level)) throw new Exceptions.ArgumentException("levelId is not a level.");
            var floor = document.AddNew(new Floor());
            floor.Name = type.Name;
            floor.ChangeTypeId(floorTypeId);
            floor.LevelId = levelId;
            floor.AddParameter(new Parameter(new InternalDefinition("Height Offset From Level", BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM), StorageType.Double, 0.0));
            floor.Profile = profile.SelectMany(loop => loop).Select(curve => curve.GetEndPoint(0)).ToList();
            return floor;
        }

        /// <summary>Stand-in only: the corners of the floor's outline, as it was made or as the model gives it.</summary>
        internal List<XYZ> Profile { get; set; }

        /// <summary>The box around the floor's outline; as any element's where there is none.</summary>
        public override BoundingBoxXYZ get_BoundingBox(View view) => Profile == null ? base.get_BoundingBox(view) : BoundingBoxXYZ.Around(Profile);
    }
}
