using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace JalvoFen.Revit.SmartFloors.Functions
{
    /// <summary>Levels from the lowest up.</summary>
    public class LevelListSorter : IComparer<Level>
    {
        public int Compare(Level x, Level y)
        {
            return x.Elevation.CompareTo(y.Elevation);
        }
    }
}
