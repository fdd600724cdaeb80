// Stand-in for Revit's dimensions and tags: a Dimension measures between its references along its line,
// in the view it was placed in; its type is a DimensionType.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class DimensionType : ElementType { }

    public class Dimension : Element
    {
        private DimensionType _dimensionType;

        internal Dimension() { }

        internal Dimension(View view, Line line, ReferenceArray references)
        {
            View = view;
            Curve = line;
            References = references;
        }

        public View View { get; }
        public Curve Curve { get; }
        public ReferenceArray References { get; }
        public int NumberOfSegments => References.Size == 2 ? 0 : References.Size - 1;

        /// <summary>The distance between the first and the last reference along the line (where the references stand).</summary>
        public double? Value
        {
            get
            {
                var points = References.Cast<Reference>().Select(r => r.Position).ToList();
                if (NumberOfSegments > 0 || points.Any(p => p == null)) return null;
                return System.Math.Abs((points[1] - points[0]).DotProduct(((Line)Curve).Direction));
            }
        }

        public DimensionType DimensionType
        {
            get => _dimensionType;
            set { var old = _dimensionType; Change(() => _dimensionType = old); _dimensionType = value; }
        }

        internal override bool DependsOn(ElementId id) => View?.Id == id;
    }

    public class IndependentTag : Element { }
}
