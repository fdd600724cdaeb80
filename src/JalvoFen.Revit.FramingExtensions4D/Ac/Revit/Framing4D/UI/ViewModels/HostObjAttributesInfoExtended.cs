/*
 * Wraps a Revit host type, such as a wall type, for display in WPF, keeping the type, a small
 * preview bitmap and a curtain-wall option. Only the base class data and
 * CurtainWallCenterlineIsInCoreLayer are serialized. The preview, the host type and the visibility
 * flag are marked XmlIgnore, so after XML loading the instance has no Revit type and no image.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Imaging;
using JalvoFen.Revit.FramingExtensions4D.FrameHost.HostObjAttributes;
using Autodesk.Revit.DB;

namespace Ac.Revit.Framing4D.UI.ViewModels
{
    public class HostObjAttributesInfoExtended : HostObjAttributesInfoBase
    {
        [System.Xml.Serialization.XmlIgnore]
        public BitmapSource PreviewImage { get; set; }

        public HostObjAttributesInfoExtended()
        {
        }

        [System.Xml.Serialization.XmlIgnore]
        public HostObjAttributes FrameHostType { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public Visibility IsCurtainWallSettingsVisible
        {
            get
            {
                // Only a WallType of kind Curtain shows the curtain-wall settings. Floor or roof
                // types, other wall kinds and a null host type all give Collapsed.
                if (FrameHostType is WallType wt && wt.Kind == WallKind.Curtain) return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Serialized with the base data and read back on load, unlike the host type it refers to.
        /// </summary>
        public bool CurtainWallCenterlineIsInCoreLayer { get; set; }

        public HostObjAttributesInfoExtended(HostObjAttributes frameHostType, bool curtainWallCenterlineIsInCoreLayer)
          : base(frameHostType)
        {
            CurtainWallCenterlineIsInCoreLayer = curtainWallCenterlineIsInCoreLayer;
            FrameHostType = frameHostType;
            // The preview is requested at 256x256 and then scaled to 32x32 for the BitmapSource.
            // If no preview image is returned, PreviewImage stays null. The bitmap and its GDI handle
            // are released once the BitmapSource is made.
            var image = frameHostType.GetPreviewImage(new System.Drawing.Size(256, 256));
            if (image != null)
            {
                var hBitmap = image.GetHbitmap();
                PreviewImage = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap,
                    IntPtr.Zero,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromWidthAndHeight(32, 32));
                DeleteObject(hBitmap);
                image.Dispose();
            }
        }

        /// <summary>
        /// Releases the GDI handle that GetHbitmap created for the preview.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

    }
}
