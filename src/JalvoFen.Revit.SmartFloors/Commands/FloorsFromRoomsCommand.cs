using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.SmartFloors.FloorCreationManager;

namespace JalvoFen.Revit.SmartFloors.Commands
{
    /// <summary>The floor presets and floors from room boundaries; OK keeps the floors placed, anything else undoes them.</summary>
    [Transaction(TransactionMode.Manual)]
    public class FloorsFromRoomsCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            using (var transaction = new Transaction(commandData.Application.ActiveUIDocument.Document, Ac.Mui.Localization.GetString("commandPlaceFloor")))
            {
                transaction.Start();
                using (var form = new FloorInsertionConfiguration(commandData.Application))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        transaction.Commit();
                        return Result.Succeeded;
                    }
                }
                transaction.RollBack();
                return Result.Cancelled;
            }
        }
    }
}
