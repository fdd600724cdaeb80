/*
 * Passes string lookups keyed to this assembly, and the setting of text on Windows Forms controls,
 * through to the Ac.Mui Localization class.
 */
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;
using Ac.Mui;

namespace JalvoFen.SmartBrowser.Mui
{
    public static class SmartBrowserMui
    {

        /// <summary>
        /// NoInlining keeps this body from being inlined into a caller in another assembly, so
        /// GetExecutingAssembly still returns this assembly and the lookup uses its strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string mlCode, string defaultValue = "")
        {
            return Localization.GetString(Assembly.GetExecutingAssembly(), mlCode, defaultValue, null, false, false);
        }

        public static void SetControlsText(Control container)
        {
            Localization.SetControlsText(container);
        }

    }

    public class SmartBrowserMuiHack { }

}
