using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace JalvoFen.Revit.Extentions.Common.Forms
{
    /// <summary>Revit's main window as the owner of the add-ins' windows.</summary>
    public class FormWrapper : IWin32Window
    {
        public IntPtr Handle { get; } = Process.GetCurrentProcess().MainWindowHandle;
    }
}
