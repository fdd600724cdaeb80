// Stand-in for Revit's Autodesk.Revit.DB.BuiltInParameter: the built-in parameters the add-ins name,
// with Revit's numbers (the add-ins cast some of them from their numbers).
namespace Autodesk.Revit.DB
{
    public enum BuiltInParameter
    {
        INVALID = -1,
        ELEM_TYPE_PARAM = -1002050,
        FLOOR_HEIGHTABOVELEVEL_PARAM = -1001951,
        ROOM_FINISH_FLOOR = -1003263,
    }
}
