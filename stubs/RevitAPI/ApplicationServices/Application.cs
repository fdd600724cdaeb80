// Stand-in for Revit's Autodesk.Revit.ApplicationServices.Application: the running Revit session.
namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string VersionNumber => "2024";

        public string SharedParametersFilename { get; set; } = "";

        /// <summary>The shared parameter file; null when none is set or it does not exist.</summary>
        public DB.DefinitionFile OpenSharedParameterFile() =>
            string.IsNullOrEmpty(SharedParametersFilename) || !System.IO.File.Exists(SharedParametersFilename) ? null
                : new DB.DefinitionFile(SharedParametersFilename);

        public Creation.Application Create { get; } = new Creation.Application();
    }
}
