using Autodesk.Revit.DB;
using JalvoFen.Revit.RAS.ModifyController;

namespace JalvoFen.Revit.RAS.Command
{
    public class BrowseRoomsCommand : ElementBrowserCommand
    {
        public BrowseRoomsCommand() : base(BuiltInCategory.OST_Rooms, folder => new Modify2CommonCommandsForAreas(folder)) { }
    }
}
