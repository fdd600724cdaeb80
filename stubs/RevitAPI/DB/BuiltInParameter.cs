// Stand-in for Revit's Autodesk.Revit.DB.BuiltInParameter: the built-in parameters the add-ins name,
// with Revit's numbers (the add-ins cast some of them from their numbers).
namespace Autodesk.Revit.DB
{
    public enum BuiltInParameter
    {
        INVALID = -1,
        ELEM_TYPE_PARAM = -1002050,
        FLOOR_HEIGHTABOVELEVEL_PARAM = -1001951,
        // The add-ins name these only by name; the numbers are the stand-in's own, kept clear of the
        // numbers they cast (the room's department and finishes, below).
        ROOM_NUMBER = -1006921,
        ROOM_NAME = -1006922,
        ROOM_AREA = -1006923,
        ROOM_VOLUME = -1006924,
        ROOM_NUMBER_OF_PEOPLE_PARAM = -1006925,
        ROOM_DESIGN_SUPPLY_AIRFLOW_PARAM = -1006926,
        ROOM_DESIGN_EXHAUST_AIRFLOW_PARAM = -1006927,
        ROOM_DEPARTMENT = -1006907,
        ROOM_FINISH_CEILING = -1006905,
        ROOM_FINISH_WALL = -1006904,
        ROOM_FINISH_FLOOR = -1006903,
        ELEMHEADER_INSTANCE_PROPERTIES = -1002101,
        WALL_ATTR_WIDTH_PARAM = -1002102,
        WALL_KEY_REF_PARAM = -1002103,
        CURTAINGRIDCOL_INNER_ANGLE = -1002104,
        // The floor presets key their rules by these numbers (and save them by name); named after the rule
        // each keys, or the column it heads.
        FLOOR_RULE_EXTERIOR_WALL_OFFSET = -1018270,
        FLOOR_RULE_EXTERIOR_WALL_CENTERLINE = -1006430,
        FLOOR_RULE_INTERIOR_WALL_OFFSET = -1012403,
        FLOOR_RULE_INTERIOR_WALL_CENTERLINE = -1006434,
        FLOOR_RULE_INCLUDE_OPENINGS = -1001301,
        FLOOR_RULE_INCLUDE_MASS = -1001713,
        SYMBOL_FAMILY_AND_TYPE_NAMES_PARAM = -1002003,
        ID_PARAM = -1002100,
    }
}
