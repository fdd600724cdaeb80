using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace JalvoFen.Revit.Extentions.Common.Forms
{
    /// <summary>
    /// Revit's main window as the owner of the add-ins' windows; where the process has no main window (the
    /// host example), a window of its own that is never shown.
    /// </summary>
    public class FormWrapper : IWin32Window
    {
        private static Form _ownWindow;

        public IntPtr Handle
        {
            get
            {
                var main = Process.GetCurrentProcess().MainWindowHandle;
                if (main != IntPtr.Zero)
                {
                    return main;
                }
                _ownWindow = _ownWindow ?? new Form { ShowInTaskbar = false };
                return _ownWindow.Handle;
            }
        }
    }
}
