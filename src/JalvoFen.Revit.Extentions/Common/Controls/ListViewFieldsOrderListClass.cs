/*
 * Pairs a ListViewItem with its current and default positions and a checked flag, each stored
 * exactly as passed to the constructor.
 */
using System.Windows.Forms;

namespace JalvoFen.Revit.Extentions.Common.Controls
{
    public class ListViewFieldsOrderListClass
    {
        public ListViewItem clone;
        public int currentIndex;
        /// <summary>
        /// The only key ListViewItemSorterForDefaultIndexes compares.
        /// </summary>
        public int defaultIndex;
        public bool check;

        public ListViewFieldsOrderListClass(ListViewItem clone, int currentIndex, int defaultIndex, bool check)
        {
            this.clone = clone;
            this.currentIndex = currentIndex;
            this.defaultIndex = defaultIndex;
            this.check = check;
        }
    }
}
