using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalvoFen.ElementExtentions;
using JalvoFen.ElementUtils;
using JalvoFen.Revit.Extentions.Common.Controls.DataSerializations;
using JalvoFen.Revit.Extentions.Common.Controls.Modify2.Controllers;
using JalvoFen.Utilities.AppDomainUtils;
using JalvoFen.Utilities.Extensions;

namespace JalvoFen.Revit.Extentions.Common.Controls.Modify2
{
    /// <summary>
    /// Browses the document's elements of some categories in a grid: one row an element (bound in the
    /// hidden column AGAElementHid), grouped by the fields the user chose, with the parameter columns
    /// the user chose; both choices are kept in the controller's files. The grid is read-only: a cell is
    /// marked ReadOnly where its parameter can't be written, which the controller's commands read, but
    /// no cell is edited. The controller adds its commands to the grid's context menu.
    /// </summary>
    public class ElementBrowserModify2 : UserControl
    {
        private const string ElementColumn = "AGAElementHid";

        public UIApplication uiApp;
        public BidBrowser bidBrowser;
        private Modify2CommonCommandsCntroller _controller;
        private HashSet<long> _categoryIds = new HashSet<long>();
        private List<ParameterInfo> _columns = new List<ParameterInfo>();

        public ElementBrowserModify2()
        {
            bidBrowser = new BidBrowser { Name = "bidBrowser", Dock = DockStyle.Fill, hideCopyRow = true };
            bidBrowser.dataGridView.CellBeginEdit += (sender, e) => e.Cancel = true;
            bidBrowser.ConfigureGroupingButton = ToolButton("buttonConfigureGrouping", "Grouping...", 0, ConfigureGrouping);
            ToolButton("buttonSelectColumns", "Columns...", 1, SelectColumns);
            Controls.Add(bidBrowser);
        }

        /// <summary>The browsed elements: those of the categories, placed or not, without their types.</summary>
        public List<Element> Elements =>
            new FilteredElementCollector(uiApp.ActiveUIDocument.Document).WhereElementIsNotElementType().Where(e => e.Category != null && _categoryIds.Contains(e.Category.Id.IntOrLong())).ToList();

        /// <summary>Browses the categories with the controller's commands and settings files.</summary>
        public void Init(UIApplication application, Modify2CommonCommandsCntroller controller, HashSet<long> categoryIds)
        {
            uiApp = application;
            _controller = controller;
            _categoryIds = categoryIds;
            var browser = this;
            controller.InitController(ref browser);
            RefreshAllData(false);
        }

        /// <summary>Reads the elements again; keeps the columns' widths and order when asked.</summary>
        public void RefreshAllData(bool preserveColumns)
        {
            if (preserveColumns) bidBrowser.CollectUiData();
            _controller.GetFilter(out var filter, out var selected);
            _columns = ApplicationData.DeserializeXml(typeof(List<ParameterInfo>), _controller.selectedParametersFileName, true) as List<ParameterInfo>;
            if (_columns == null || _columns.Count == 0)
            {
                _controller.DefaultColumnsInitialization();
                _columns = _controller.FormDefaultParameters;
            }
            var groupFields = selected.Fields.Where(f => filter.Fields.Any(x => x.Name == f)).ToList();
            var table = new DataTable("Elements");
            foreach (var name in groupFields.Concat(_columns.Select(c => c.Name)).Distinct()) table.Columns.Add(name, typeof(string));
            table.Columns.Add(ElementColumn, typeof(ElementInfoCS));
            var rows = Elements.Select(e => (Element: e, Groups: groupFields.Select(f => GroupValue(e, f)).ToList()));
            foreach (var index in Enumerable.Range(0, groupFields.Count).Reverse()) rows = rows.OrderBy(r => r.Groups[index], StringComparer.CurrentCulture);
            foreach (var (element, groups) in rows.ToList())
            {
                var row = table.NewRow();
                for (var i = 0; i < groupFields.Count; i++) row[groupFields[i]] = groups[i];
                foreach (var column in _columns.Where(c => !groupFields.Contains(c.Name))) row[column.Name] = Text(column.Of(element));
                row[ElementColumn] = new ElementInfoCS(element, false);
                table.Rows.Add(row);
            }
            bidBrowser.SetData(table, groupFields);
            bidBrowser.dataGridView.Columns[ElementColumn].Visible = false;
            foreach (DataGridViewRow gridRow in bidBrowser.dataGridView.Rows)
                foreach (var column in _columns.Where(c => !groupFields.Contains(c.Name)))
                {
                    var parameter = column.Of(((ElementInfoCS)GetBoundRow(gridRow)[ElementColumn]).Element);
                    gridRow.Cells[column.Name].ReadOnly = parameter == null || parameter.IsReadOnly;
                }
            if (preserveColumns) bidBrowser.SetUiData();
        }

        public DataRow GetBoundRow(DataGridViewRow row) => (row.DataBoundItem as DataRowView)?.Row;

        public List<ElementInfoCS> GetSelectedElementInfoCSList() =>
            bidBrowser.SelectedGridRows().Select(r => GetBoundRow(r)?[ElementColumn] as ElementInfoCS).Where(i => i != null).ToList();

        public List<Element> GetSelectedElements() => GetSelectedElementInfoCSList().Select(i => i.Element).ToList();

        private static string GroupValue(Element element, string field)
        {
            switch (field)
            {
                case "Level": return LevelUtils.Level(element)?.Name ?? string.Empty;
                case "Category": return element.Category?.Name ?? string.Empty;
                default: return field.EndsWith(" Name") ? element.Name : Text(element.LookupParameter(field));
            }
        }

        private static string Text(Parameter parameter) =>
            parameter == null ? string.Empty : parameter.StorageType == StorageType.String ? parameter.AsString() ?? string.Empty : parameter.AsValueString() ?? string.Empty;

        private void ConfigureGrouping(object sender, EventArgs e)
        {
            _controller.GetFilter(out var filter, out var selected);
            var offered = filter.Fields.Where(f => selected.Groups.Contains(f.Group)).Select(f => f.Name).ToList();
            var chosen = ChooseFrom(Localization.GetString("buttonConfigureGrouping", "Grouping..."), offered, selected.Fields);
            if (chosen == null) return;
            selected.Fields = chosen;
            filter.SerializeSelected(selected);
            RefreshAllData(false);
        }

        private void SelectColumns(object sender, EventArgs e)
        {
            var offered = Elements.SelectMany(el => el.Parameters.Cast<Parameter>()).GroupBy(p => p.Definition.Name).ToDictionary(g => g.Key, g => g.First());
            var chosen = ChooseFrom(Localization.GetString("buttonSelectColumns", "Columns..."), offered.Keys.OrderBy(k => k).ToList(), _columns.Select(c => c.Name).ToList());
            if (chosen == null) return;
            var columns = chosen.Select(name => _columns.FirstOrDefault(c => c.Name == name) ?? Column(offered[name])).ToList();
            ApplicationData.SerializeXml(columns, _controller.selectedParametersFileName);
            RefreshAllData(false);
        }

        /// <summary>The column of a parameter: by its built-in id where it has one.</summary>
        internal static ParameterInfo Column(Parameter parameter) =>
            new ParameterInfo(parameter.Definition.Name, parameter.StorageType) { ParameterId = parameter.Id == ElementId.InvalidElementId ? 0 : parameter.Id.Value };

        /// <summary>The items the user ticks in a list, or null when they cancel.</summary>
        internal static List<string> ChooseFrom(string title, List<string> items, List<string> ticked)
        {
            using (var form = new Form { Text = title, Width = 300, Height = 400, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            {
                var list = new CheckedListBox { Name = "checkedListBox", Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (var item in items) list.Items.Add(item, ticked.Contains(item));
                var ok = new Button { Name = "buttonOk", Text = Localization.GetString("buttonOk"), Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                return form.ShowDialog() == DialogResult.OK ? list.CheckedItems.Cast<string>().ToList() : null;
            }
        }

        private Button ToolButton(string name, string text, int column, EventHandler click)
        {
            var button = new Button { Name = name, Text = Localization.GetString(name, text), AutoSize = true };
            button.Click += click;
            bidBrowser.tableLayoutPanel4.Controls.Add(button, column, 0);
            return button;
        }

        /// <summary>Whether the browser follows changes of the model; a command turns it off while it changes the model itself.</summary>
        public bool ExecuteUpdater = true;

        /// <summary>Reads the elements again, and turns following the model's changes on or off.</summary>
        public void RefreshDataHEAVY(bool preserveColumnsConfigurationForGrid, bool executeUpdater)
        {
            RefreshAllData(preserveColumnsConfigurationForGrid);
            ExecuteUpdater = executeUpdater;
        }
    }
}
