// Stand-in for Revit's Autodesk.Revit.Creation.Application: the session's factory of geometry objects
// (Application.Create). The add-ins only hand it on, so it has no members.
namespace Autodesk.Revit.Creation
{
    public class Application
    {
        internal Application() { }
    }
}
