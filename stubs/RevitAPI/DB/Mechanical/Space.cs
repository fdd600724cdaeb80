// Stand-in for Revit's MEP spaces: a spatial element bounded by wall faces, reaching up to its upper
// limit level when it has one.
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : SpatialElement
    {
        private ElementId _upperLimitId = ElementId.InvalidElementId;

        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_MEPSpaces;

        public Level UpperLimit
        {
            get => Document?.GetElement(_upperLimitId) as Level;
            set { var old = _upperLimitId; Change(() => _upperLimitId = old); _upperLimitId = value?.Id ?? ElementId.InvalidElementId; }
        }

        internal override double Height =>
            UpperLimit != null && Level != null && UpperLimit.Elevation > Level.Elevation ? UpperLimit.Elevation - Level.Elevation : base.Height;

        internal override IEnumerable<(XYZ, XYZ, ElementId)> BoundingLines() => WallFaces();
    }
}
