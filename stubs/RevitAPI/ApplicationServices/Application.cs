// Stand-in for Revit's Autodesk.Revit.ApplicationServices.Application: the running Revit session.
namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string VersionNumber => "2024";

        public Creation.Application Create { get; } = new Creation.Application();
    }
}
