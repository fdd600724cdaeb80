/*
 * Hosts an AsyncMainViewModel in a window that can shrink to a fixed 59-unit strip and grow back
 * to the width it first settled at. The first size change after the window has a width captures
 * that width, stops content from sizing the width, and applies a collapse requested earlier
 * through SetStartAsCollapsed. The collapse button, found in the template, toggles between the two
 * widths, swaps its arrow icon and hides or restores the title. Once the native handle exists, the
 * window asks DWM for square corners and hides its minimize and maximize buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;
using JalvoFen.Wpf.Preload;
using JalvoFen.Wpf.Styles.Controls;
using System.Runtime.InteropServices;

namespace JalvoFen.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Views
{
    public partial class CollapsableAsyncMainView : Window
    {
        /// <summary>
        /// Expanded width; zero until the first qualifying size change sets it.
        /// </summary>
        double _widthOnStart;
        readonly double _widthCollapsed = 59;
        string _title = string.Empty;
        /// <summary>
        /// Set by SetStartAsCollapsed and cleared once the collapse has been applied again after
        /// the first sizing.
        /// </summary>
        bool _startCollapsed;

        public CollapsableAsyncMainView( AsyncMainViewModel viewModel, string title = null)
        {
            _title = title;
            Preloader.Load();
            InitializeComponent();
            if (title != null) Title = title;
            DataContext = viewModel;
            SizeChanged += OnWindowSizeChanged;

           
            SourceInitialized += OnSourceInitialized;
        }

        void OnSourceInitialized(object sender, EventArgs e)
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            SetWindowSharpCorners(hwnd);
        }

        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
        static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref DwmWindowCornerPreference data, int dataSize);

        enum DwmWindowCornerPreference
        {
            DWMWCP_DEFAULT = 0,
            DWMWCP_DONOTROUND = 1,
            DWMWCP_ROUND = 2,
            DWMWCP_ROUNDSMALL = 3
        }

        void SetWindowSharpCorners(IntPtr hwnd)
        {
            var preference = DwmWindowCornerPreference.DWMWCP_DONOTROUND;
            const int DWMWA_WINDOW_CORNER_PREFERENCE = 33;
            // The enum is passed by reference with a 4-byte size, matching its default int
            // underlying type.
            DwmSetWindowAttribute(hwnd, DWMWA_WINDOW_CORNER_PREFERENCE, ref preference, sizeof(int));
        }

        void OnCloseClick(object sender, RoutedEventArgs e)
        {
            ((Window)((FrameworkElement)sender).TemplatedParent).Close();
        }


        protected void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var newWidth = e.NewSize.Width;
            var oldWidth = e.PreviousSize.Width;
            // Runs once: PreviousSize is zero on the first layout, so the first call with a
            // nonzero old width records the settled width, and SizeToContent is then reduced to
            // Height so that later width changes come only from Width.
            if (_widthOnStart == 0 && oldWidth != 0)
            {
                _widthOnStart = newWidth;
                SizeToContent = SizeToContent.Height;
                Width = newWidth;
                if (_startCollapsed)
                {
                    SetStartAsCollapsed();
                    _startCollapsed = false;
                }
            }
        }

        public override void OnApplyTemplate()
        {
            var btnCollapse = GetTemplateChild("btnCollapse");
            if (btnCollapse != null)
            {
                ((Button) btnCollapse).Click += btnCollapseClick;
            }

            base.OnApplyTemplate();
        }

        public void SetStartAsCollapsed()
        {
            _startCollapsed = true;
            var btnCollapse = GetTemplateChild("btnCollapse");
            Width = _widthCollapsed;
            if (btnCollapse != null)
            {
                (((Button) btnCollapse).Content as XamlImage).SetResourceReference(TemplateProperty, "Icon_ArrowsRight");
            }
        }

        /// <summary>
        /// Tolerates differences under one unit, e.g. a width of 59.4 counts as collapsed.
        /// </summary>
        public bool IsCollapsed() => Math.Abs(Width - _widthCollapsed) < 1;
        


        void btnCollapseClick(object sender, RoutedEventArgs e)
        {
            // Exact comparison with the collapsed width; any other width collapses the window.
            if (Width == _widthCollapsed)
            {
                Width = _widthOnStart;
                (((Button) sender).Content as XamlImage).SetResourceReference(TemplateProperty, "Icon_ArrowsLeft");
                Title = _title;
            }
            else
            {
                Width = _widthCollapsed;
                (((Button) sender).Content as XamlImage).SetResourceReference(TemplateProperty, "Icon_ArrowsRight");
                Title = "";
                 
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            this.HideMinimizeAndMaximizeButtons();
        }
    }
}
