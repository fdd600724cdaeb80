using Autodesk.Revit.DB;
using JalvoFen.Revit.RAS.ModifyController;

namespace JalvoFen.Revit.RAS.Command
{
    public class ExhaustAirflowCommand : ElementBrowserCommand
    {
        public ExhaustAirflowCommand() : base(BuiltInCategory.OST_MEPSpaces, folder => new CalculateSupplyModify2CommonCommandsForAreas(false)) { }
    }
}
