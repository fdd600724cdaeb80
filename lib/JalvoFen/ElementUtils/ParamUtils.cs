using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;

namespace JalvoFen.ElementUtils
{
    /// <summary>The shared parameters of a document, by name.</summary>
    public static class ParamUtils
    {
        /// <summary>Whether the document has a shared parameter of that name; false for no name.</summary>
        public static bool ExistsSelectedGlobalSharedParameter(Document doc, string name)
        {
            return !string.IsNullOrEmpty(name) && SharedParameters(doc).Any(p => p.Name == name);
        }

        /// <summary>
        /// Asks the user to pick one of the document's shared parameters of the spec, in a dialog titled
        /// caption; the name picked, or null when the dialog is closed without one.
        /// </summary>
        public static string GetGlobalSharedParameter(Document doc, ForgeTypeId spec, string caption)
        {
            var list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            list.Items.AddRange(SharedParameters(doc).Where(p => p.GetDefinition().GetDataType() == spec)
                .Select(p => p.Name).OrderBy(name => name).ToArray<object>());
            var buttonOk = new Button { Name = "buttonOk", Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Localization.SetControlText(buttonOk);
            using (var form = new Form { Text = caption, StartPosition = FormStartPosition.CenterScreen, AcceptButton = buttonOk, ShowInTaskbar = false })
            {
                form.Controls.Add(list);
                form.Controls.Add(buttonOk);
                return form.ShowDialog() == DialogResult.OK ? list.SelectedItem as string : null;
            }
        }

        private static IEnumerable<SharedParameterElement> SharedParameters(Document doc)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(SharedParameterElement)).Cast<SharedParameterElement>();
        }
    }
}
