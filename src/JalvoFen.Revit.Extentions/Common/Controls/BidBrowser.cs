using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Ac.Mui;

namespace JalvoFen.Revit.Extentions.Common.Controls
{
    /// <summary>
    /// A grid of a data table under a tool bar, with a context menu of row commands (copy rows unless
    /// hideCopyRow, delete rows, copy cells, select all), a separator and Fit Columns. GroupFields are
    /// the columns the rows are grouped by: they come first and can't be edited.
    /// </summary>
    public class BidBrowser : UserControl
    {
        public TableLayoutPanel tableLayoutPanel4;
        public DataGridView dataGridView;
        public ContextMenuStrip GridContextMenu;
        public ToolStripMenuItem menuItemCopyRow;
        public ToolStripMenuItem menuItemDeleteRows;
        public ToolStripMenuItem menuItemCopyCells;
        public ToolStripMenuItem menuItemSelectAll;
        public ToolStripMenuItem menuItemFitColumns;
        /// <summary>The browser that offers grouping puts its button here; the other buttons no browser offers, so they stay null.</summary>
        public Button ConfigureGroupingButton, buttonDrawTable, buttonExportToExcel, btGeneric;
        public bool hideCopyRow;

        private Dictionary<string, (int Width, int DisplayIndex, bool Visible)> _uiData = new Dictionary<string, (int, int, bool)>();

        /// <summary>Raised after rows were copied into the table.</summary>
        public event EventHandler AfterInsert;

        public BidBrowser()
        {
            tableLayoutPanel4 = new TableLayoutPanel { Name = "tableLayoutPanel4", Dock = DockStyle.Top, AutoSize = true, ColumnCount = 5, RowCount = 1 };
            for (var i = 0; i < 4; i++) tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            menuItemCopyRow = Item("menuItemCopyRow", "Copy Row", (s, e) => CopySelectedRows());
            menuItemDeleteRows = Item("menuItemDeleteRows", "Delete Rows", (s, e) => DeleteSelectedRows());
            menuItemCopyCells = Item("menuItemCopyCells", "Copy", (s, e) => CopyCells());
            menuItemSelectAll = Item("menuItemSelectAll", "Select All", (s, e) => dataGridView.SelectAll());
            menuItemFitColumns = Item("menuItemFitColumns", "Fit Columns", (s, e) => dataGridView.AutoResizeColumns());
            GridContextMenu = new ContextMenuStrip { Name = "GridContextMenu" };
            GridContextMenu.Items.AddRange(new ToolStripItem[] { menuItemCopyRow, menuItemDeleteRows, menuItemCopyCells, menuItemSelectAll, new ToolStripSeparator(), menuItemFitColumns });
            GridContextMenu.Opening += (s, e) => menuItemCopyRow.Visible = !hideCopyRow;
            dataGridView = new DataGridView
            {
                Name = "dataGridView", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.RowHeaderSelect, ContextMenuStrip = GridContextMenu,
            };
            Controls.Add(dataGridView);
            Controls.Add(tableLayoutPanel4);
        }

        public DataGridView DataGridView => dataGridView;
        public DataTable DataTable => dataGridView.DataSource as DataTable;
        public List<string> GroupFields { get; } = new List<string>();

        /// <summary>Shows the table, its rows grouped by the given fields.</summary>
        public void SetData(DataTable table, IEnumerable<string> groupFields)
        {
            GroupFields.Clear();
            GroupFields.AddRange(groupFields.Where(table.Columns.Contains));
            dataGridView.DataSource = table;
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.ReadOnly = GroupFields.Contains(column.Name);
            }
            for (var i = 0; i < GroupFields.Count; i++) dataGridView.Columns[GroupFields[i]].DisplayIndex = i;
        }

        /// <summary>Remembers the widths, order and visibility of the columns.</summary>
        public void CollectUiData() =>
            _uiData = dataGridView.Columns.Cast<DataGridViewColumn>().ToDictionary(c => c.Name, c => (c.Width, c.DisplayIndex, c.Visible));

        /// <summary>Gives the columns back the widths, order and visibility remembered.</summary>
        public void SetUiData()
        {
            foreach (var pair in _uiData.OrderBy(p => p.Value.DisplayIndex))
            {
                if (!dataGridView.Columns.Contains(pair.Key)) continue;
                var column = dataGridView.Columns[pair.Key];
                column.Width = pair.Value.Width;
                column.Visible = pair.Value.Visible;
                column.DisplayIndex = Math.Min(pair.Value.DisplayIndex, dataGridView.Columns.Count - 1);
            }
        }

        /// <summary>The rows of the selected cells, each once, in grid order.</summary>
        public List<DataGridViewRow> SelectedGridRows() =>
            dataGridView.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow)
                .Concat(dataGridView.SelectedRows.Cast<DataGridViewRow>()).Distinct().OrderBy(r => r.Index).ToList();

        /// <summary>Copies the selected rows into the table after the last of them; returns the copies.</summary>
        public List<DataRow> CopySelectedRows()
        {
            var copies = new List<DataRow>();
            var table = DataTable;
            var rows = SelectedGridRows().Select(r => (r.DataBoundItem as DataRowView)?.Row).Where(r => r != null).ToList();
            if (table == null || rows.Count == 0) return copies;
            var at = table.Rows.IndexOf(rows.Last()) + 1;
            foreach (var row in rows)
            {
                var copy = table.NewRow();
                copy.ItemArray = row.ItemArray;
                table.Rows.InsertAt(copy, at++);
                copies.Add(copy);
            }
            AfterInsert?.Invoke(this, EventArgs.Empty);
            return copies;
        }

        private void DeleteSelectedRows()
        {
            var rows = SelectedGridRows().Select(r => (r.DataBoundItem as DataRowView)?.Row).Where(r => r != null).ToList();
            if (rows.Count == 0) return;
            foreach (var row in rows) row.Table.Rows.Remove(row);
        }

        private void CopyCells()
        {
            var content = dataGridView.GetClipboardContent();
            if (content != null) Clipboard.SetDataObject(content);
        }

        private static ToolStripMenuItem Item(string name, string text, EventHandler click) =>
            new ToolStripMenuItem(Localization.GetString(name, text), null, click) { Name = name };
    }
}
