using System.Drawing;
using System.Windows.Forms;

namespace JalvoFen.Revit.Extentions.Common.Controls
{
    public static class MyGUI
    {
        /// <summary>Places the form at the mouse pointer, kept inside the screen the pointer is on.</summary>
        public static void SetFormLocationByMouse(Form form)
        {
            var area = Screen.FromPoint(Cursor.Position).WorkingArea;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(
                System.Math.Max(area.Left, System.Math.Min(Cursor.Position.X, area.Right - form.Width)),
                System.Math.Max(area.Top, System.Math.Min(Cursor.Position.Y, area.Bottom - form.Height)));
        }
    }
}
