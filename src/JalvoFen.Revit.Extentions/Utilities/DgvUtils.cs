using System.Windows.Forms;

namespace JalvoFen.Revit.Extentions.Utilities
{
    public static class DgvUtils
    {
        /// <summary>A click on a combo-box cell opens its list at once.</summary>
        public static void DataGridViewComboBox_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender is DataGridView grid && e.RowIndex >= 0 && e.ColumnIndex >= 0 && grid[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell)
            {
                grid.BeginEdit(true);
                if (grid.EditingControl is ComboBox comboBox)
                {
                    comboBox.DroppedDown = true;
                }
            }
        }
    }
}
