using Autodesk.Revit.DB;
using JalvoFen.Revit.SmartFloors.FloorCreationManager;

namespace JalvoFen.Revit.SmartFloors.Commands
{
    /// <summary>Floors, with the menus to rebuild them from their rooms.</summary>
    public class BrowseFloorsCommand : FloorsBrowserCommand
    {
        public BrowseFloorsCommand() : base(BuiltInCategory.OST_Floors, () => new BimTreeMenuControllerUpdate()) { }
    }
}
