// Stand-in for Revit's Autodesk.Revit.DB.CompoundStructure: the layers of a host type, here only their
// total width.
namespace Autodesk.Revit.DB
{
    public class CompoundStructure
    {
        private readonly double _width;
        internal CompoundStructure(double width) { _width = width; }
        public double GetWidth() => _width;
    }
}
