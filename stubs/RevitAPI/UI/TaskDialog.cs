// Stand-in for Revit's TaskDialog: the host has no Revit window, so the message goes to the console.
using System;

namespace Autodesk.Revit.UI
{
    public enum TaskDialogResult { None = 0, Ok = 1, Cancel = 2, Retry = 4, Yes = 6, No = 7, Close = 8 }

    public class TaskDialog
    {
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Console.WriteLine("[" + title + "] " + mainInstruction);
            return TaskDialogResult.Close;
        }
    }
}
