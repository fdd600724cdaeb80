using Autodesk.Revit.DB;
using JalvoFen.Revit.RAS.ModifyController;

namespace JalvoFen.Revit.RAS.Command
{
    public class SupplyAirflowCommand : ElementBrowserCommand
    {
        public SupplyAirflowCommand() : base(BuiltInCategory.OST_MEPSpaces, folder => new CalculateSupplyModify2CommonCommandsForAreas(true)) { }
    }
}
