using Autodesk.Revit.DB;
using JalvoFen.Revit.RAS.ModifyController;

namespace JalvoFen.Revit.RAS.Command
{
    public class BrowseSpacesCommand : ElementBrowserCommand
    {
        public BrowseSpacesCommand() : base(BuiltInCategory.OST_MEPSpaces, folder => new Modify2CommonCommandsForAreas(folder)) { }
    }
}
