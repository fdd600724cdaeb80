using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JalvoFen.Revit.Extentions.Common.Forms
{
    /// <summary>A window that shows rows of data in a grid, with OK and Cancel.</summary>
    public class FormShowData : Form
    {
        public DataGridView dataGrid;
        public Button buttonOK;
        public Button buttonCancel;
        public TableLayoutPanel TableLayoutPanelOkCancel;

        public FormShowData(DataView data, string caption, DataGridViewSelectionMode selectionMode, bool[] columnVisible, int[] columnWidth)
        {
            Name = "FormShowData";
            Text = caption;
            ClientSize = new Size(600, 400);
            StartPosition = FormStartPosition.CenterScreen;
            dataGrid = new DataGridView
            {
                Name = "dataGrid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = selectionMode, RowHeadersVisible = false,
            };
            buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, MinimumSize = new Size(80, 23), AutoSize = true };
            buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, MinimumSize = new Size(80, 23), AutoSize = true };
            buttonCancel.Click += (sender, e) => Close();
            TableLayoutPanelOkCancel = new TableLayoutPanel { Name = "TableLayoutPanelOkCancel", Dock = DockStyle.Bottom, AutoSize = true, ColumnCount = 2, RowCount = 1 };
            TableLayoutPanelOkCancel.Controls.Add(buttonOK, 0, 0);
            TableLayoutPanelOkCancel.Controls.Add(buttonCancel, 1, 0);
            Controls.Add(dataGrid);
            Controls.Add(TableLayoutPanelOkCancel);
            dataGrid.DataBindingComplete += (sender, e) =>
            {
                for (var i = 0; i < dataGrid.Columns.Count; i++)
                {
                    dataGrid.Columns[i].Visible = i >= columnVisible.Length || columnVisible[i];
                    if (i < columnWidth.Length) dataGrid.Columns[i].Width = columnWidth[i];
                }
            };
            dataGrid.DataSource = data;
        }
    }
}
