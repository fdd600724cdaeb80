// Stand-in for Revit's MEP spaces: a spatial element bounded by wall faces, reaching up to its upper
// limit.
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : SpatialElement
    {
        protected override BuiltInCategory DefaultCategory => BuiltInCategory.OST_MEPSpaces;

        public Level UpperLimit { get => Limits.UpperLimit; set => SetLimits(value, Limits.LimitOffset, Limits.BaseOffset); }
        public double LimitOffset { get => Limits.LimitOffset; set => SetLimits(Limits.UpperLimit, value, Limits.BaseOffset); }
        public double BaseOffset { get => Limits.BaseOffset; set => SetLimits(Limits.UpperLimit, Limits.LimitOffset, value); }

        internal override IEnumerable<(XYZ, XYZ, ElementId)> BoundingLines() => WallFaces();
    }
}
