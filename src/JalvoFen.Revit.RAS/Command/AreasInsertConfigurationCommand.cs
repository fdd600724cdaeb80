using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.RAS.Forms;

namespace JalvoFen.Revit.RAS.Command
{
    [Transaction(TransactionMode.Manual)]
    public class AreasInsertConfigurationCommand : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            using (var form = new AreasInsertConfigurationForm { uiApp = commandData.Application })
                form.ShowDialog();
            return Result.Succeeded;
        }
    }
}
