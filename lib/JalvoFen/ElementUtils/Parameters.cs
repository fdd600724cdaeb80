using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class Parameters
    {
        /// <summary>The thickness of a wall in feet; 0 for any other element.</summary>
        public static double GetWallWidthByParam(Element element)
        {
            return (element as Wall)?.Width ?? 0;
        }
    }
}
