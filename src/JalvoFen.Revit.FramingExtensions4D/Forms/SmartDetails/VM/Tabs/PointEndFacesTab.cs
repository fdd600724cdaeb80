/*
 * Configures the point end faces tab: the constructor passes the add/remove callbacks and their
 * can-run checks unchanged to MouseMoveChangeImageTabBase, then sets the tab's tag and its
 * locale-specific inner image.
 */
using System;
using System.Runtime.InteropServices;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
using JalvoFen.Wpf.Extensions.EventsHandlers.WeakAction;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;


namespace JalvoFen.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointEndFacesTab : MouseMoveChangeImageTabBase
    {
        public PointEndFacesTab(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
                                WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab)
                                : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "PointEndFacesTab";
            // This is a WPF pack URI into this assembly's resources; only the file name goes
            // through LocalizedFileNameProvider, so the folder path stays the same for every
            // locale.
            TabInnerImage = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + LocalizedFileNameProvider.GetLocalizedFileName("PointEndFacesTree_Tab1_2D_X.png");
        }

        /// <summary>
        /// Win32 GDI call that frees a GDI object handle, such as an HBITMAP, and returns false on
        /// failure.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
