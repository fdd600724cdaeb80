/*
 * Creates and throws away one object from each of several libraries, so the runtime loads those
 * assemblies and runs each type's constructors when Load is called.
 */
using Ac.WpfControls;

using JalvoFen.HelpWindow.ToolTipModlessWindow;
using JalvoFen.TreeListViewControl.TreeListViewCustom;

using Microsoft.Xaml.Behaviors.Media;

using JalvoFen.Wpf.Common;
using JalvoFen.Wpf.Controls;
using JalvoFen.Wpf.Extensions;
using JalvoFen.Wpf.Styles;




namespace JalvoFen.Wpf.Preload
{
    public static class Preloader
    {
        /// <summary>
        /// Each new object is dropped at once, so only the side effects of constructing it matter;
        /// calling Load again builds fresh instances.
        /// </summary>
        public static void Load()
        {
            // JalvoFen.Wpf.Extensions
            new Extensions.WpfStylesPreload();

            // JalvoFen.Wpf.Styles
            new Styles.WpfStylesPreload();

            // JalvoFen.Wpf.Controls
            new Controls.Preload();

            // JalvoFen.Wpf.Common
            new Common.Preload();

            // Ac.WpfControls.IntegerUpDown
            new IntegerUpDown();

            // JalvoFen.TreeListViewControl
            new TextChangedBehavior();

            // JalvoFen.HelpWindow
            new HelpItem();

            // Microsoft.Xaml.Behaviors.Media
            new PlaySoundAction();
        }
    }
}
