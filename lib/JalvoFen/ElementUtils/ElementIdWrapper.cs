using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    public static class ElementIdWrapper
    {
        /// <summary>The id of a stored number.</summary>
        public static ElementId Create(long id)
        {
            return new ElementId(id);
        }
    }
}
