// Stand-in namespace for Revit structural types.
namespace Autodesk.Revit.DB.Structure { }
