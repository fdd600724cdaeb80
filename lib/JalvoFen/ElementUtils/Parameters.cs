using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class Parameters
    {
        /// <summary>The thickness of a wall in feet, the "Width" parameter of its type; 0 for any other element.</summary>
        public static double GetWallWidthByParam(Element element)
        {
            return (element as Wall)?.WallType?.LookupParameter("Width")?.AsDouble() ?? 0;
        }
    }
}
