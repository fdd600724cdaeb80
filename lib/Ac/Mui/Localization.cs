using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Ac.Mui
{
    /// <summary>
    /// The UI text of the suite: the string of a key in the current UI language, from the strings that
    /// ship with an assembly (Strings.resx), else from the suite's shared strings.
    /// </summary>
    public static class Localization
    {
        private static readonly ResourceManager SharedStrings = new ResourceManager("Ac.Mui.Strings", typeof(Localization).Assembly);
        private static readonly Dictionary<Assembly, ResourceManager> AssemblyStrings = new Dictionary<Assembly, ResourceManager>();

        /// <summary>The two-letter code of the current UI language, such as "en".</summary>
        public static string Language => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

        /// <summary>The text of the key; the key itself when there is none.</summary>
        public static string GetString(string key) => GetString(null, key, null, null, false, true);

        /// <summary>The text of the key; defaultValue when there is none.</summary>
        public static string GetString(string key, string defaultValue) => GetString(null, key, defaultValue, null, false, false);

        /// <summary>
        /// The text of the key in the strings of the given assembly, else in the shared strings, in the
        /// given culture (the UI culture when null); else defaultValue, or the key when keyWhenMissing.
        /// </summary>
        public static string GetString(Assembly assembly, string key, string defaultValue, CultureInfo culture, bool ignoreCase, bool keyWhenMissing)
        {
            foreach (var strings in new[] { StringsOf(assembly), SharedStrings }.Where(s => s != null))
            {
                strings.IgnoreCase = ignoreCase;
                var text = strings.GetString(key, culture ?? CultureInfo.CurrentUICulture);
                if (text != null) return text;
            }
            return keyWhenMissing && string.IsNullOrEmpty(defaultValue) ? key : defaultValue;
        }

        /// <summary>Gives the control the text of its name, keeping its own text where there is none.</summary>
        public static void SetControlText(Control control)
        {
            if (!string.IsNullOrEmpty(control.Name)) control.Text = GetString(control.Name, control.Text);
        }

        /// <summary>Gives the container and every control inside it, with their menu items, the text of their names.</summary>
        public static void SetControlsText(Control container)
        {
            SetControlText(container);
            if (container is ToolStrip strip) SetItemsText(strip.Items);
            if (container.ContextMenuStrip != null) SetItemsText(container.ContextMenuStrip.Items);
            foreach (Control control in container.Controls) SetControlsText(control);
        }

        private static void SetItemsText(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (!string.IsNullOrEmpty(item.Name)) item.Text = GetString(item.Name, item.Text);
                if (item is ToolStripDropDownItem dropDown) SetItemsText(dropDown.DropDownItems);
            }
        }

        private static ResourceManager StringsOf(Assembly assembly)
        {
            if (assembly == null) return null;
            lock (AssemblyStrings)
            {
                if (!AssemblyStrings.TryGetValue(assembly, out var strings))
                {
                    var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(".Strings.resources"));
                    strings = name == null ? null : new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
                    AssemblyStrings[assembly] = strings;
                }
                return strings;
            }
        }
    }
}
