using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        #region Private Functions

        #region Events
        /// <summary>
        /// Rebuilds the height-correction panel for the method picked in UqlSUPldNn: enables the
        /// matching inputs, fills the list with that method's values, stores the choice in
        /// datumPar.HighType and clears IsSaved. Any index outside 0 to 4 leaves the list empty but
        /// still stores the index.
        /// </summary>
        private void HighTypeChanged(object sender, EventArgs e)
        {
            // The list and G4bSVLcjyt are emptied first, so each case only has to add its own rows
            // and nothing from the previous method stays visible.
            ResetInput();
            tS1SOhhuHw.Items.Clear();
            G4bSVLcjyt.Enabled = false;
            G4bSVLcjyt.Text = "";

            ListViewItem item = default(ListViewItem);
            switch (UqlSUPldNn.SelectedIndex)
            {
                case 0:
                    tPYSjMMlVp.Enabled = false;
                    V46SfZ5EhM.Enabled = false;
                    AjUSZRSD9e.Enabled = false;
                    break;
                case 1:
                    tPYSjMMlVp.Enabled = true;
                    V46SfZ5EhM.Enabled = true;
                    V46SfZ5EhM.SelectedIndex = datumPar.HFixType;
                    // Called directly because setting SelectedIndex raises no change event when
                    // the index is already the stored one, and the list would then stay empty.
                    // HFixChanged also returns early unless the method index is 1, which is why
                    // this happens only here.
                    HFixChanged(this, e);
                    AjUSZRSD9e.Enabled = false;
                    break;
                case 2:
                    tPYSjMMlVp.Enabled = false;
                    V46SfZ5EhM.Enabled = false;
                    AjUSZRSD9e.Enabled = false;

                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.THPs.H0.ToString());
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.THPs.Kb.ToString());
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.THPs.Kl.ToString());
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.THPs.N0.ToString());
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.THPs.E0.ToString());
                    tS1SOhhuHw.Items.Add(item);
                    break;
                case 3:
                    tPYSjMMlVp.Enabled = true;
                    V46SfZ5EhM.Enabled = false;
                    AjUSZRSD9e.Enabled = true;

                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.GridName);
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.MinB);
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.MaxB);
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.MinL);
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.MaxL);
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.IntervalB);
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.IntervalL);
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.Rows.ToString());
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.Columns.ToString());
                    tS1SOhhuHw.Items.Add(item);

                    // The grid file can only be restored when the combo box has entries. With no
                    // entries the grid header rows above are still shown.
                    if (AjUSZRSD9e.Items.Count > 0)
                    {
                        // A stored file name is put back and its header reloaded. An empty name
                        // selects the first entry, which raises the selection event if the index
                        // actually changes.
                        if (datumPar.HFixGridFile != "")
                        {
                            AjUSZRSD9e.Text = datumPar.HFixGridFile;
                            HFixGridChanged(sender, e);
                        }
                        else
                        {
                            AjUSZRSD9e.SelectedIndex = 0;
                        }
                    }
                    break;
                case 4:
                    tPYSjMMlVp.Enabled = false;
                    V46SfZ5EhM.Enabled = false;
                    AjUSZRSD9e.Enabled = false;

                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.FHPs.H0.ToString());
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.FHPs.Kb.ToString());
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.FHPs.Kl.ToString());
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.FHPs.szB0);
                    tS1SOhhuHw.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.FHPs.szL0);
                    tS1SOhhuHw.Items.Add(item);
                    break;
                default:
                    break;
            }

            tS1SOhhuHw.Refresh();
            // Stored after the list is filled, so a HFixChanged call made during the switch still
            // sees the new method index through UqlSUPldNn and not a stale datumPar value.
            datumPar.HighType = UqlSUPldNn.SelectedIndex;
            IsSaved = false;
        }

        /// <summary>
        /// Fills the list with the parameters used by the chosen fit in V46SfZ5EhM: index 1 shows A
        /// only, index 2 shows A, B, C, X0 and Y0, and index 3 shows A to F, X0 and Y0. Other
        /// indices show no rows.
        /// </summary>
        private void HFixChanged(object sender, EventArgs e)
        {
            // The parameters only apply to method 1, so any other method keeps its own list
            // contents and the stored HFixType is left unchanged.
            if (UqlSUPldNn.SelectedIndex != 1)
            {
                return;
            }

            tS1SOhhuHw.Items.Clear();

            // All eight items are built up front and each case adds only the subset it needs.
            // Unused items are simply dropped.
            ListViewItem itemA = new ListViewItem("");
            itemA.SubItems.Add(datumPar.HPs.A.ToString());
            ListViewItem itemB = new ListViewItem("");
            itemB.SubItems.Add(datumPar.HPs.B.ToString());
            ListViewItem itemC = new ListViewItem("");
            itemC.SubItems.Add(datumPar.HPs.C.ToString());
            ListViewItem itemD = new ListViewItem("");
            itemD.SubItems.Add(datumPar.HPs.D.ToString());
            ListViewItem itemE = new ListViewItem("");
            itemE.SubItems.Add(datumPar.HPs.E.ToString());
            ListViewItem itemF = new ListViewItem("");
            itemF.SubItems.Add(datumPar.HPs.F.ToString());
            ListViewItem itemX0 = new ListViewItem("");
            itemX0.SubItems.Add(datumPar.HPs.X0.ToString());
            ListViewItem itemY0 = new ListViewItem("");
            itemY0.SubItems.Add(datumPar.HPs.Y0.ToString());

            G4bSVLcjyt.Enabled = false;
            G4bSVLcjyt.Text = "";

            switch (V46SfZ5EhM.SelectedIndex)
            {
                case 1:
                    tS1SOhhuHw.Items.Add(itemA);
                    break;
                case 2:
                    tS1SOhhuHw.Items.Add(itemA);
                    tS1SOhhuHw.Items.Add(itemB);
                    tS1SOhhuHw.Items.Add(itemC);
                    tS1SOhhuHw.Items.Add(itemX0);
                    tS1SOhhuHw.Items.Add(itemY0);
                    break;
                case 3:
                    tS1SOhhuHw.Items.Add(itemA);
                    tS1SOhhuHw.Items.Add(itemB);
                    tS1SOhhuHw.Items.Add(itemC);
                    tS1SOhhuHw.Items.Add(itemD);
                    tS1SOhhuHw.Items.Add(itemE);
                    tS1SOhhuHw.Items.Add(itemF);
                    tS1SOhhuHw.Items.Add(itemX0);
                    tS1SOhhuHw.Items.Add(itemY0);
                    break;
                default:
                    break;
            }

            tS1SOhhuHw.Refresh();
            datumPar.HFixType = V46SfZ5EhM.SelectedIndex;
            IsSaved = false;
        }

        private void XYGridChanged(object sender, EventArgs e)
        {
            // Acts only when a file is selected and the plane method index is 3. Otherwise
            // datumPar.XYGridFile and the saved flag are left untouched.
            if (JBPS0DX2YG.SelectedIndex != -1 && bPjSn0pW7P.SelectedIndex == 3)
            {
                datumPar.XYGridFile = JBPS0DX2YG.SelectedItem.ToString();
                // The header is read before the display is updated, so UpdateXYGridInfo shows the
                // values for the newly chosen file and not the ones from the previous file.
                DatumReader.GetXYGridHead(GeoPath, ref datumPar);
                UpdateXYGridInfo();
                IsSaved = false;
            }
        }
        #endregion

        #endregion
    }
}
