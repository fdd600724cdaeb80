// Stand-in for Revit's TaskDialog: the host has no Revit window, so the message goes to the console.
using System;

namespace Autodesk.Revit.UI
{
    public class TaskDialog
    {
        public static void Show(string title, string mainInstruction) => Console.WriteLine("[" + title + "] " + mainInstruction);
    }
}
