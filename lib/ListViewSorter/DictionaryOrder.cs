using System.Collections;
using System.Windows.Forms;

namespace ListViewSorter
{
    /// <summary>Sorts list rows by their first column's text in dictionary (alphabetical) order.</summary>
    public class DictionaryOrder : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(((ListViewItem)x).Text, ((ListViewItem)y).Text, System.StringComparison.CurrentCulture);
        }
    }
}
