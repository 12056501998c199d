/*
 * Orders ListView rows by the text of one fixed subitem column, compared case-insensitively, then
 * keeps, negates or zeroes the result according to the sort order. Compare casts both rows, reads
 * each row's subitem text through the static helpers, and passes both strings to the stored
 * comparer.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ResultView
{
    internal partial class ListViewColumnSorter : IComparer
    {
        private int sortColumn;
        private System.Windows.Forms.SortOrder sortOrder;
        /// <summary>
        /// Typed as object, but CompareValues casts it back to CaseInsensitiveComparer, so it must
        /// hold one.
        /// </summary>
        private object comparer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListViewColumnSorter(System.Windows.Forms.SortOrder e = System.Windows.Forms.SortOrder.Descending)
        {
            // Nothing here changes column index 4, so every row needs at least five subitems or
            // the indexer throws.
            sortColumn = 4;
            sortOrder = e;
            comparer = new System.Collections.CaseInsensitiveComparer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(object e, object o)
        {
            System.Windows.Forms.ListViewItem v = (System.Windows.Forms.ListViewItem)e;
            System.Windows.Forms.ListViewItem x = (System.Windows.Forms.ListViewItem)o;
            // Example: "apple" against "Banana" gives a negative p, so Descending returns a
            // positive value and puts "Banana" first.
            int p = CompareValues(comparer, GetText(GetSubItem(GetSubItems(v), sortColumn)), GetText(GetSubItem(GetSubItems(x), sortColumn)));
            if (sortOrder == System.Windows.Forms.SortOrder.Ascending)
                return p;
            if (sortOrder == System.Windows.Forms.SortOrder.Descending)
                return -p;
            // SortOrder.None makes every pair compare equal, so the comparison imposes no order.
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubItems(object e)
        {
            return ((System.Windows.Forms.ListViewItem)e).SubItems;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubItem(object e, int o)
        {
            return ((System.Windows.Forms.ListViewItem.ListViewSubItemCollection)e)[o];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetText(object e)
        {
            return ((System.Windows.Forms.ListViewItem.ListViewSubItem)e).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareValues(object e, object o, object p)
        {
            return ((System.Collections.CaseInsensitiveComparer)e).Compare(o, p);
        }
    }
}
