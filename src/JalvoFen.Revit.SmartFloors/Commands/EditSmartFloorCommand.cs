using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.SmartFloors.ExternalCommands;

namespace JalvoFen.Revit.SmartFloors.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class EditSmartFloorCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return ExternalCommandInsertUpdateFloors.EditSmartExecute(commandData.Application, ref message, elements);
        }
    }
}
