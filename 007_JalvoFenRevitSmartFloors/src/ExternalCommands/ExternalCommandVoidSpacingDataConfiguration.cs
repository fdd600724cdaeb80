namespace JalvoFen.Revit.SmartFloors.ExternalCommands
{
    using JalvoFen.Revit.SmartFloors.Forms;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System.Windows.Forms;

    public class ExternalCommandVoidSpacingDataConfiguration
    {
        public static Result ConfigureVoidSpacingData(UIApplication uiApp, ref string message, ElementSet elements)
        {
            try
            {
                LoadSettingsForm dialog = new LoadSettingsForm();
                // Only an OK result counts as success; closing the dialog any other way reports
                // Cancelled, so Revit treats the command as not completed.
                if (dialog.ShowDialog() == DialogResult.OK)
                    return Result.Succeeded;
                return Result.Cancelled;
            }
            catch
            {
                // Any exception also maps to Cancelled, and message stays unset.
                return Result.Cancelled;
            }
        }
    }
}
