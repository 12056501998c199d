/*
 * Orders ListView rows by comparing one sub-item's text without regard to case, then applying the
 * sort direction.
 */
using System;
using System.Collections;
using System.Windows.Forms;
namespace Comparers
{
    internal class ListViewItemSorter : IComparer
    {
        #region IComparer 成员

        private int sortColumn;
        private SortOrder order;
        private Object comparer;
        public ListViewItemSorter()
        {
            // Index 2 is the third column, so every compared item needs at least three sub-items.
            sortColumn = 2;
            order = SortOrder.Descending;
            comparer = new CaseInsensitiveComparer();
        }


        public int Compare(Object a, Object b)
        {
            int compareResult = 0;
            ListViewItem listViewItemX;
            ListViewItem listViewItemY;
            listViewItemX = (ListViewItem)a;
            listViewItemY = (ListViewItem)b;
            // Text is compared as strings, so "10" sorts before "9"; "abc" and "ABC" compare
            // equal.
            compareResult = ((CaseInsensitiveComparer)comparer).Compare(listViewItemX.SubItems[sortColumn].Text, listViewItemY.SubItems[sortColumn].Text);
            if (order == SortOrder.Ascending)
            {
                return compareResult;
            }
            else if (order == SortOrder.Descending)
            {
                // Negating flips the order: if "a" precedes "b", descending returns a positive
                // value.
                return (-compareResult);
            }
            else
            {
                // SortOrder.None treats every pair as equal.
                return 0;
            }
        }
        #endregion
    }
}
