using Autodesk.Revit.DB;

namespace JalvoFen.Revit.SmartFloors.Functions
{
    /// <summary>One floor of a layout by its middle line, from the base support (bottom) to the end support (top).</summary>
    public class TopBottomPoints
    {
        public XYZ bottom;
        public XYZ top;
        public double width;
    }
}
