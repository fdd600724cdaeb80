using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.Revit.Extentions.Common.Controls.DataReader;

namespace JalvoFen.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// Opens data files (Excel workbooks, see <see cref="DataFileReader"/>) into its grid: the initial
    /// file when it shows, others through its File menu, from the template library or the initial
    /// folder. Only files whose names hold MustContainWord are offered.
    /// </summary>
    public class DataReaderControl : UserControl
    {
        public BidBrowser bidBrowser;
        public ToolStripMenuItem menuItemOpen;
        public ToolStripMenuItem menuItemOpenTemplateDirectory;
        /// <summary>Saving and adding files the reader does not offer; these items are in no menu.</summary>
        public ToolStripMenuItem menuItemSave = new ToolStripMenuItem(), menuItemSaveView = new ToolStripMenuItem(), menuItemAdd = new ToolStripMenuItem();
        public List<string> _openFiles = new List<string>();

        /// <summary>Raised when other files were opened, before their table shows.</summary>
        public event EventHandler FileSourceChanged;

        public DataReaderControl()
        {
            bidBrowser = new BidBrowser { Name = "bidBrowser", Dock = DockStyle.Fill };
            menuItemOpen = new ToolStripMenuItem(Localization.GetString("menuItemOpen", "Open..."), null, (s, e) => Open(OnOpenOpenTemplateLibrary)) { Name = "menuItemOpen" };
            menuItemOpenTemplateDirectory = new ToolStripMenuItem(Localization.GetString("menuItemOpenTemplateDirectory", "Open Template..."), null, (s, e) => Open(true))
                { Name = "menuItemOpenTemplateDirectory" };
            var menuItemFile = new ToolStripMenuItem(Localization.GetString("menuItemFile", "File")) { Name = "menuItemFile" };
            menuItemFile.DropDownItems.AddRange(new ToolStripItem[] { menuItemOpen, menuItemOpenTemplateDirectory });
            var menu = new MenuStrip { Name = "menuStripDataReader", Dock = DockStyle.Top };
            menu.Items.Add(menuItemFile);
            Controls.Add(bidBrowser);
            Controls.Add(menu);
        }

        public bool OnOpenOpenTemplateLibrary { get; set; }
        public string LibraryDirectory { get; set; }
        public UIApplication UiApp { get; set; }
        public string MustContainWord { get; set; }
        public string InitialDirectoryPath { get; set; }
        public string InitialFilePath { get; set; }
        public bool InsertOnlyYellowFieldsToConfigure { get; set; }
        /// <summary>The parameter group chosen for the parameters the columns create; null when none is.</summary>
        public ForgeTypeId PG_ParameterGroup { get; set; }
        public Dictionary<string, DataReaderParameterInfo> DataReaderParameterInfo { get; private set; } = new Dictionary<string, DataReaderParameterInfo>();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (File.Exists(InitialFilePath)) OpenFiles(InitialFilePath);
        }

        /// <summary>Shows the rows of the files, which must share their columns, in one table.</summary>
        public void OpenFiles(params string[] paths)
        {
            DataTable table = null;
            var columns = new Dictionary<string, DataReaderParameterInfo>();
            foreach (var path in paths)
            {
                var read = DataFileReader.ReadTable(path, out var readColumns);
                if (table == null) table = read; else table.Merge(read, false, MissingSchemaAction.Add);
                foreach (var pair in readColumns) columns[pair.Key] = pair.Value;
            }
            _openFiles = paths.ToList();
            DataReaderParameterInfo = columns;
            FileSourceChanged?.Invoke(this, EventArgs.Empty);
            bidBrowser.SetData(table ?? new DataTable(), new string[0]);
        }

        private void Open(bool fromLibrary)
        {
            var folder = fromLibrary && Directory.Exists(LibraryDirectory) ? LibraryDirectory : InitialDirectoryPath;
            using (var dialog = new OpenFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", Multiselect = true, InitialDirectory = folder ?? string.Empty })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                var files = dialog.FileNames.Where(f => string.IsNullOrEmpty(MustContainWord)
                    || Path.GetFileName(f).IndexOf(MustContainWord, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
                if (files.Length > 0) OpenFiles(files);
                else MessageBox.Show(string.Format(Localization.GetString("messageFileNameMustContain", "The file name must contain '{0}'."), MustContainWord),
                    ParentForm?.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
