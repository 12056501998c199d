/*
 * Commits the value typed into the floating height editor to the datum's height parameters and to
 * the height parameter list, then hides the editor. The value of cmbHeightType decides which
 * parameter group is written (HPs, THPs or FHPs). The text in column 0 of the edited row decides
 * which field in that group is written. heightEditRow must already hold the row that was being
 * edited when this runs.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;


namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// 将动态添加的文本框的值写入参数及列表。
        /// </summary>
        private void lvDatumPar_endEdit()
        {
            // A hidden editor means nothing is pending, so calling this again after a commit does
            // nothing.
            if (!txtHeightEdit.Visible)
                return;
            // Empty text leaves the editor open and every parameter unchanged, so an empty value
            // is never committed.
            if (txtHeightEdit.Text == "")
                return;

            // Only type indexes 1, 2 and 4 are handled, and index 1 only when cmbHFix is not at
            // index 0. For any other combination the editor stays visible and nothing is written.
            if (cmbHeightType.SelectedIndex == 1 && cmbHFix.SelectedIndex != 0)
            {
                // The editor is hidden before the row check, so a stale or out-of-range
                // heightEditRow still closes it without writing anything.
                txtHeightEdit.Visible = false;
                if (heightEditRow < 0 || heightEditRow >= lvHeightPar.Items.Count)
                    return;
                // Matching is by the exact label text in column 0. A row whose label matches no
                // case writes no parameter, but its column 1 is still overwritten and IsSaved is
                // still cleared.
                switch (lvHeightPar.Items[heightEditRow].SubItems[0].Text)
                {
                    case "东北天系":
                        datumPar.HPs.F = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "北东天系":
                        datumPar.HPs.A = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "天北东系":
                        datumPar.HPs.B = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "水平方位角":
                        datumPar.HPs.C = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "极北东系":
                        datumPar.HPs.D = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "北东地系":
                        datumPar.HPs.E = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "东北":
                        datumPar.HPs.X0 = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "正北":
                        datumPar.HPs.Y0 = ParseDouble(txtHeightEdit.Text);
                        break;
                }
                // Column 1 gets the raw typed text, not the value ParseDouble returns, so the list
                // can differ from the stored parameter.
                lvHeightPar.Items[heightEditRow].SubItems[1].Text = txtHeightEdit.Text;
                txtHeightEdit.Visible = false;
                // Clearing IsSaved marks the parameters as changed since they were last saved.
                IsSaved = false;
            }
            else if (cmbHeightType.SelectedIndex == 2)
            {
                txtHeightEdit.Visible = false;
                if (heightEditRow < 0 || heightEditRow >= lvHeightPar.Items.Count)
                    return;
                switch (lvHeightPar.Items[heightEditRow].SubItems[0].Text)
                {
                    case "曲率半径(东北)":
                        datumPar.THPs.H0 = ParseDouble(txtHeightEdit.Text);
                        break;
                    // The same label also appears in the index-4 branch. The selected type, not
                    // the label, decides whether THPs or FHPs receives the value.
                    case "纯放位恒差":
                        datumPar.THPs.Kb = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "纯方位偏角":
                        datumPar.THPs.Kl = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "本地真北":
                        datumPar.THPs.N0 = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "本地东北":
                        datumPar.THPs.E0 = ParseDouble(txtHeightEdit.Text);
                        break;
                }
                lvHeightPar.Items[heightEditRow].SubItems[1].Text = txtHeightEdit.Text;
                txtHeightEdit.Visible = false;
                IsSaved = false;
            }
            else if (cmbHeightType.SelectedIndex == 4)
            {
                txtHeightEdit.Visible = false;
                if (heightEditRow < 0 || heightEditRow >= lvHeightPar.Items.Count)
                    return;
                switch (lvHeightPar.Items[heightEditRow].SubItems[0].Text)
                {
                    case "曲率半径(正北)":
                        datumPar.FHPs.H0 = ParseDouble(txtHeightEdit.Text);
                        break;
                    // Same labels as in the index-2 branch, but with the index-4 type these values
                    // go to FHPs.
                    case "纯放位恒差":
                        datumPar.FHPs.Kb = ParseDouble(txtHeightEdit.Text);
                        break;
                    case "纯方位偏角":
                        datumPar.FHPs.Kl = ParseDouble(txtHeightEdit.Text);
                        break;
                    // These two are stored as the raw string, without passing through ParseDouble.
                    case "子午圈曲率半径":
                        datumPar.FHPs.szB0 = txtHeightEdit.Text;
                        break;
                    case "原点经度":
                        datumPar.FHPs.szL0 = txtHeightEdit.Text;
                        break;
                }
                lvHeightPar.Items[heightEditRow].SubItems[1].Text = txtHeightEdit.Text;
                txtHeightEdit.Visible = false;
                IsSaved = false;
            }
        }
    }
}
