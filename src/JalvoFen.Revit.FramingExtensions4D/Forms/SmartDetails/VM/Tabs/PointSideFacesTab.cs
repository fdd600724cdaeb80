/*
 * Configures the point side faces tab the same way as the end faces tab: the four weak delegates
 * go unchanged to MouseMoveChangeImageTabBase, and then the constructor sets the tag and a
 * localized inner image.
 */
using System;
using System.Runtime.InteropServices;
using JalvoFen.Revit.FramingExtensions4D.Classes.Utils;
using JalvoFen.Wpf.Extensions.EventsHandlers.WeakAction;
using JalvoFen.CommonControls.UI.TreeConfiguration.Classes;
namespace JalvoFen.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class PointSideFacesTab : MouseMoveChangeImageTabBase
    {
        public PointSideFacesTab(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
                                 WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab)
                                 : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
            TAG = "PointSideFacesTab";
            // The resource folder is fixed, and LocalizedFileNameProvider chooses only the file
            // name, so each locale needs its own copy of this image in that folder.
            TabInnerImage = "pack://application:,,,/JalvoFen.Revit.FramingExtensions4D;component\\Forms\\SmartDetails\\Resources\\Images\\Tabs\\" + LocalizedFileNameProvider.GetLocalizedFileName("PointSideFacesTree_Tab1_2D_X.png");
        }


        /// <summary>
        /// Win32 GDI call that frees a GDI object handle; it returns false if the handle is not
        /// valid.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
