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
            // Any exception, including a value that fails to parse, is reported in a message box,
            // and the editor stays hidden.
            try
            {
                // Page 1 is handled only when V46SfZ5EhM is not at index 0. Pages 2 and 4 have no
                // such condition.
                if (UqlSUPldNn.SelectedIndex == 1 && V46SfZ5EhM.SelectedIndex != 0)
                {
                    // A ListView raises SelectedIndexChanged twice on a row change: first with
                    // nothing selected, then with the new row. The value is written back on the
                    // first call and the editor is shown on the second.
                    G4bSVLcjyt.Visible = false;
                    if (IsEditFinished())
                    {
                        if (G4bSVLcjyt.Text == "")
                        {
                            G4bSVLcjyt.Text = "";
                        }
                        string name = tS1SOhhuHw.Items[pNrSgYyP4P].SubItems[0].Text;
                        if (name == "")
                        {
                            datumPar.HPs.A = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.B = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.C = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.D = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.E = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.F = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.X0 = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.HPs.Y0 = ParseValue(G4bSVLcjyt.Text);
                        }
                        CommitEdit();
                    }
                    ShowEditorAtSelection();
                }
                else if (UqlSUPldNn.SelectedIndex == 2)
                {
                    G4bSVLcjyt.Visible = false;
                    if (IsEditFinished())
                    {
                        string name = tS1SOhhuHw.Items[pNrSgYyP4P].SubItems[0].Text;
                        if (name == "")
                        {
                            datumPar.THPs.H0 = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.THPs.Kb = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.THPs.Kl = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.THPs.N0 = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.THPs.E0 = ParseValue(G4bSVLcjyt.Text);
                        }
                        CommitEdit();
                    }
                    ShowEditorAtSelection();
                }
                else if (UqlSUPldNn.SelectedIndex == 4)
                {
                    G4bSVLcjyt.Visible = false;
                    if (IsEditFinished())
                    {
                        string name = tS1SOhhuHw.Items[pNrSgYyP4P].SubItems[0].Text;
                        if (name == "")
                        {
                            datumPar.FHPs.H0 = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.FHPs.Kb = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            datumPar.FHPs.Kl = ParseValue(G4bSVLcjyt.Text);
                        }
                        else if (name == "")
                        {
                            // This is stored as raw text, not parsed, so any string is accepted
                            // here.
                            datumPar.FHPs.szB0 = G4bSVLcjyt.Text;
                        }
                        else if (name == "")
                        {
                            datumPar.FHPs.szL0 = G4bSVLcjyt.Text;
                        }
                        CommitEdit();
                    }
                    ShowEditorAtSelection();
                }
                else
                {
                    // On any other page the editor is only hidden. Nothing is written back to the
                    // list or the model.
                    G4bSVLcjyt.Visible = false;
                }
            }
            catch
            {
                MessageBox.Show(ExceptionStr.ee);
            }
        }

        /// <summary>上一编辑行有效且当前无选中行时返回true</summary>
        private bool IsEditFinished()
        {
            // pNrSgYyP4P is the row last shown in the editor. The bounds check guards against the
            // list having been refilled with fewer rows since then.
            return pNrSgYyP4P >= 0
                && pNrSgYyP4P < tS1SOhhuHw.Items.Count
                && tS1SOhhuHw.SelectedIndices.Count == 0;
        }

        /// <summary>把编辑框内容写回列表并隐藏编辑框</summary>
        private void CommitEdit()
        {
            // Column 0 holds the parameter name and column 1 its value.
            tS1SOhhuHw.Items[pNrSgYyP4P].SubItems[1].Text = G4bSVLcjyt.Text;
            G4bSVLcjyt.Text = "";
            G4bSVLcjyt.Visible = false;
            // Every commit marks the settings unsaved, even if the text did not change.
            IsSaved = false;
        }

        /// <summary>在选中行上显示编辑框</summary>
        private void ShowEditorAtSelection()
        {
            // This is the deselect half of a row change, so the editor stays hidden until the next
            // call.
            if (tS1SOhhuHw.SelectedIndices.Count <= 0)
            {
                return;
            }
            G4bSVLcjyt.Visible = true;
            int index = tS1SOhhuHw.SelectedIndices[0];
            // The editor is 5 pixels narrower than the value column so it fits inside it.
            G4bSVLcjyt.Width = tS1SOhhuHw.Columns[1].Width - 5;
            // The position is relative to the list's parent. For example, a list at (10,20) with
            // column 0 100 wide and a row at Y=30 puts the editor at (117,54).
            G4bSVLcjyt.Location = new Point(
                tS1SOhhuHw.Location.X + tS1SOhhuHw.Columns[0].Width + 7,
                tS1SOhhuHw.Location.Y + tS1SOhhuHw.Items[index].Bounds.Location.Y + 4);
            G4bSVLcjyt.Text = tS1SOhhuHw.Items[index].SubItems[1].Text;
            // This records which row the editor belongs to, for the write-back on the next
            // deselect.
            pNrSgYyP4P = index;
            adwSsq4Jmb = index;
        }

        private void CoordSetCE_VisibleChanged(object o, EventArgs e)
        {
            // The null check avoids a NullReferenceException when no handler is attached.
            if (XcuSH4cuLq != null)
            {
                XcuSH4cuLq(this, new EventArgs());
            }            
        }
   }
}
