using System.Windows.Forms;

namespace JalvoFen.ElementUtils
{
    public static class GuiControlUtils
    {
        /// <summary>The index of the first separator among the items; the item count when there is none.</summary>
        public static int GetFirstMenuSeparatorIndex(ToolStripItemCollection items)
        {
            for (var i = 0; i < items.Count; i++)
                if (items[i] is ToolStripSeparator) return i;
            return items.Count;
        }
    }
}
