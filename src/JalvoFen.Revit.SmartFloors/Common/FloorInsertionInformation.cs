using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.SmartFloors.Common
{
    /// <summary>
    /// A calculated layout: strips side by side along layoutDirection from origin, each spanning spanLength
    /// along normalVector, one of them (castInPlaceIndex, -1 for none) the cast-in-place floor.
    /// </summary>
    public class FloorInsertionInformation
    {
        public bool notParallel;
        public XYZ normalVector;
        public XYZ layoutDirection;
        public string contourType = "rectangle";
        public XYZ origin;
        public double spanLength;
        public List<double> stripWidths = new List<double>();
        public int castInPlaceIndex = -1;
        public string castInPlacePosition;
    }
}
