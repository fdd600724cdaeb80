using Autodesk.Revit.DB;

namespace JalvoFen.Utilities.Extensions
{
    public static class ElementIdExtensions
    {
        /// <summary>The number of the id, whichever width the Revit version gives it.</summary>
        public static long IntOrLong(this ElementId id) => id.Value;
    }
}
