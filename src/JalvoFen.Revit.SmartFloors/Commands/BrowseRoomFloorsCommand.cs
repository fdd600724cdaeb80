using Autodesk.Revit.DB;
using JalvoFen.Revit.SmartFloors.FloorCreationManager;

namespace JalvoFen.Revit.SmartFloors.Commands
{
    /// <summary>Rooms, with the menus to place their floors and rebuild them.</summary>
    public class BrowseRoomFloorsCommand : FloorsBrowserCommand
    {
        public BrowseRoomFloorsCommand() : base(BuiltInCategory.OST_Rooms, () => new BimTreeMenuControllerPlace()) { }
    }
}
