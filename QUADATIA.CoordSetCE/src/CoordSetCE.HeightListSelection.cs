/*
 * Supports in-place editing of height parameters in a list view: a text box is laid over the
 * selected row's value column, and its text is written back when the selection moves on.
 * OnListSelectedIndexChanged saves the text into the datumPar parameter group that matches the
 * height type selected in cmbHeightType. It then moves the editor with ShowEditorAtSelection.
 * lastEditRow links the steps: ShowEditorAtSelection sets it, and IsEditFinished and CommitEdit
 * read it. The control also passes its own visibility changes on to VisibilityChanged subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// 列表选中项改变时响应(保存编辑框中的参数值,并把编辑框移到新选中的行)
        /// </summary>
        /// <param name="e">事件参数</param>
        /// <param name="o">调用者</param>
        private void OnListSelectedIndexChanged(object o, EventArgs e)
        {
            try
            {
                // Page 1 is handled only when cmbHFix is not at index 0. Pages 2 and 4 have no
                // such condition.
                if (cmbHeightType.SelectedIndex == 1 && cmbHFix.SelectedIndex != 0)
                {
                    // The editor is hidden first in every handled case, so it stays hidden while
                    // no row is selected; ShowEditorAtSelection shows it again only when a row is
                    // selected.
                    txtHeightEdit.Visible = false;
                    // A WinForms ListView raises this event when the old row is deselected and
                    // again when the new row is selected. The save runs on the deselect pass, when
                    // nothing is selected, and the editor moves on the select pass.
                    if (IsEditFinished())
                    {
                        if (txtHeightEdit.Text == "")
                        {
                            txtHeightEdit.Text = "";
                        }
                        // The first column holds the parameter name, and it decides which field of
                        // the group gets the value; a name that matches no branch still reaches
                        // CommitEdit, so the list row is updated but no field is.
                        string name = lvHeightPar.Items[lastEditRow].SubItems[0].Text;
                        if (name == "")
                        {
                            datumPar.HPs.A = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.B = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.C = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.D = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.E = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.F = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.X0 = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.Y0 = ParseValue(txtHeightEdit.Text);
                        }
                        // This runs after the field assignment, so the list shows the same text
                        // that was just parsed into datumPar.
                        CommitEdit();
                    }
                    ShowEditorAtSelection();
                }
                else if (cmbHeightType.SelectedIndex == 2)
                {
                    txtHeightEdit.Visible = false;
                    if (IsEditFinished())
                    {
                        string name = lvHeightPar.Items[lastEditRow].SubItems[0].Text;
                        if (name == "")
                        {
                            datumPar.THPs.H0 = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.THPs.Kb = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.THPs.Kl = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.THPs.N0 = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.THPs.E0 = ParseValue(txtHeightEdit.Text);
                        }
                        CommitEdit();
                    }
                    ShowEditorAtSelection();
                }
                else if (cmbHeightType.SelectedIndex == 4)
                {
                    txtHeightEdit.Visible = false;
                    if (IsEditFinished())
                    {
                        string name = lvHeightPar.Items[lastEditRow].SubItems[0].Text;
                        if (name == "")
                        {
                            datumPar.FHPs.H0 = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.FHPs.Kb = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.FHPs.Kl = ParseValue(txtHeightEdit.Text);
                        }
                        else if (name == "")
                        {
                            // szB0 and szL0 keep the raw editor text without ParseValue, so
                            // whatever string was typed is stored as it is.
                            datumPar.FHPs.szB0 = txtHeightEdit.Text;
                        }
                        else if (name == "")
                        {
                            datumPar.FHPs.szL0 = txtHeightEdit.Text;
                        }
                        CommitEdit();
                    }
                    ShowEditorAtSelection();
                }
                else
                {
                    // Height types other than those handled above, and type 1 with cmbHFix at
                    // index 0, only hide the editor; nothing is written back to the list or to
                    // datumPar.
                    txtHeightEdit.Visible = false;
                }
            }
            catch
            {
                // Any exception from the steps above ends up here and is shown as a message box;
                // the handler does not retry the save or move the editor.
                MessageBox.Show(ExceptionStr.ee);
            }
        }

        /// <summary>上一编辑行有效且当前无选中行时返回true</summary>
        private bool IsEditFinished()
        {
            // lastEditRow is the row last shown in the editor. The bounds check guards against the
            // list having been refilled with fewer rows since then.
            return lastEditRow >= 0
                && lastEditRow < lvHeightPar.Items.Count
                && lvHeightPar.SelectedIndices.Count == 0;
        }

        /// <summary>把编辑框内容写回列表并隐藏编辑框</summary>
        private void CommitEdit()
        {
            // Column 1 holds the value text, and column 0 holds the name matched in the handler
            // above.
            lvHeightPar.Items[lastEditRow].SubItems[1].Text = txtHeightEdit.Text;
            txtHeightEdit.Text = "";
            txtHeightEdit.Visible = false;
            // Every commit marks the settings as unsaved, even if the text did not change.
            IsSaved = false;
        }

        /// <summary>在选中行上显示编辑框</summary>
        private void ShowEditorAtSelection()
        {
            // This returns on the deselect pass of a selection change, so the editor is placed
            // only once a new row is selected.
            if (lvHeightPar.SelectedIndices.Count <= 0)
            {
                return;
            }
            txtHeightEdit.Visible = true;
            int index = lvHeightPar.SelectedIndices[0];
            // The 5-pixel reduction keeps the box inside the value column.
            txtHeightEdit.Width = lvHeightPar.Columns[1].Width - 5;
            // Example: list at (10,20), column 0 width 100, row top at 36 gives an editor at
            // (10+100+7, 20+36+4) = (117, 60).
            txtHeightEdit.Location = new Point(
                lvHeightPar.Location.X + lvHeightPar.Columns[0].Width + 7,
                lvHeightPar.Location.Y + lvHeightPar.Items[index].Bounds.Location.Y + 4);
            txtHeightEdit.Text = lvHeightPar.Items[index].SubItems[1].Text;
            // Both row fields are set to the selected index; lastEditRow tells the next deselect
            // which row to commit.
            lastEditRow = index;
            heightEditRow = index;
        }

        private void CoordSetCE_VisibleChanged(object o, EventArgs e)
        {
            // The null check skips the call when no handler is attached; subscribers receive this
            // control as sender.
            if (VisibilityChanged != null)
            {
                VisibilityChanged(this, new EventArgs());
            }            
        }
   }
}
