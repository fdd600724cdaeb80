/*
 * Gives a list of rows an ascending order by defaultIndex.
 */
using System;
using System.Collections.Generic;

namespace JalvoFen.Revit.Extentions.Common.Controls
{
    public class ListViewItemSorterForDefaultIndexes : IComparer<ListViewFieldsOrderListClass>
    {

        public int Compare(ListViewFieldsOrderListClass row1, ListViewFieldsOrderListClass row2)
        {
            // For example, indexes 3 and 1 give a positive result, so 1 sorts first; equal indexes
            // give 0.
            return row1.defaultIndex.CompareTo(row2.defaultIndex);
        }
    }
}
