using System;
using System.Collections;
using System.Windows.Forms;

namespace DataProcess
{
    /// <summary>Orders the rows of a list view by the text of their first column (the file list of ParasSetForm).</summary>
    public class ListViewItemComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(((ListViewItem)x).Text, ((ListViewItem)y).Text, StringComparison.CurrentCulture);
        }
    }
}
