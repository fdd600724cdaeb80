using System;
using System.Collections.Generic;

namespace JalvoFen.Revit.Extentions.Common.Controls
{
    public class ListViewItemSorterForDefaultIndexes : IComparer<ListViewFieldsOrderListClass>
    {

        /// <summary>
        /// Restores default order by comparing defaultIndex alone; a null row throws.
        /// </summary>
        public int Compare(ListViewFieldsOrderListClass index1, ListViewFieldsOrderListClass index2)
        {
            return index1.defaultIndex.CompareTo(index2.defaultIndex);
        }
    }
}
