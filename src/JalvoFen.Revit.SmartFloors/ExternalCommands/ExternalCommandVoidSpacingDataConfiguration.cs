/*
 * Shows a modal settings dialog and turns how the user closes it into the result Revit expects
 * from an external command.
 */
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
                // The using block disposes the form on every path out, including both returns and
                // a thrown exception.
                using (LoadSettingsForm dialog = new LoadSettingsForm())
                {
                    // Only an OK close counts as success; closing the window or any other dialog
                    // result reports Cancelled.
                    if (dialog.ShowDialog() == DialogResult.OK)
                        return Result.Succeeded;
                    return Result.Cancelled;
                }
            }
            catch (System.Exception exception)
            {
                // An exception fails the command with its message, which Revit shows.
                message = exception.Message;
                return Result.Failed;
            }
        }
    }
}
