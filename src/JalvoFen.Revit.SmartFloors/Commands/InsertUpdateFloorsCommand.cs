using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.SmartFloors.ExternalCommands;

namespace JalvoFen.Revit.SmartFloors.Commands
{
    [Transaction(TransactionMode.Manual)]
    public class InsertUpdateFloorsCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return ExternalCommandInsertUpdateFloors.InserUpdateFloorsExecute(commandData.Application, ref message, elements);
        }
    }
}
