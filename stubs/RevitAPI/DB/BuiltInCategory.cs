// Stand-in for Revit's Autodesk.Revit.DB.BuiltInCategory: the categories the add-ins name, with Revit's numbers.
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Walls = -2000011,
        OST_Windows = -2000014,
        OST_Doors = -2000023,
        OST_Floors = -2000032,
        OST_Rooms = -2000160,
        OST_Grids = -2000220,
        OST_Levels = -2000240,
        OST_Lines = -2000051,
        OST_GenericModel = -2000151,
        OST_PlumbingFixtures = -2001160,
        OST_StructuralFraming = -2001320,
        OST_Areas = -2003200,
        OST_MEPSpaces = -2003600,
        OST_AreaSchemeLines = -2000079, // area boundary lines; named only by name in the add-ins
        OST_CLines = -2000068,
    }
}
