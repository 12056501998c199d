/*
 * Drives the height-correction and plane-grid parts of the control from its combo boxes.
 * HighTypeChanged switches between five height methods, enables the matching inputs and fills
 * lvHeightPar with one row per parameter taken from datumPar. For the fitted-surface method it
 * hands the list to HFixChanged, and for the grid method it may call HFixGridChanged. Each handler
 * writes the selection back into the shared datumPar and clears IsSaved so the change counts as
 * unsaved. XYGridChanged does the same for the plane grid file, loading its header through
 * DatumReader before the info display is refreshed.
 */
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
        /// Rebuilds the height-correction panel for the method picked in cmbHeightType: enables the
        /// matching inputs, fills the list with that method's values, stores the choice in
        /// datumPar.HighType and clears IsSaved. Any index outside 0 to 4 leaves the list empty but
        /// still stores the index.
        /// </summary>
        private void HighTypeChanged(object sender, EventArgs e)
        {
            // The list and txtHeightEdit are emptied first, so each case only has to add its own rows
            // and nothing from the previous method stays visible.
            ResetInput();
            lvHeightPar.Items.Clear();
            txtHeightEdit.Enabled = false;
            txtHeightEdit.Text = "";

            // Reused for every row. Each row is a new ListViewItem with an empty first column and
            // the value in its second column, so a row is known only by its position in the list.
            ListViewItem item = default(ListViewItem);
            switch (cmbHeightType.SelectedIndex)
            {
                // Index 0 shows no parameters and disables all three fit and grid controls.
                case 0:
                    lblHFix.Enabled = false;
                    cmbHFix.Enabled = false;
                    cmbHFixGridFile.Enabled = false;
                    break;
                case 1:
                    lblHFix.Enabled = true;
                    cmbHFix.Enabled = true;
                    // datumPar.HFixType must be a valid index for cmbHFix, or -1, because ComboBox
                    // throws ArgumentOutOfRangeException otherwise. HFixChanged is then called
                    // directly, so the list is filled here whether or not setting the index raises
                    // any event.
                    cmbHFix.SelectedIndex = datumPar.HFixType;
                    HFixChanged(this, e);
                    cmbHFixGridFile.Enabled = false;
                    break;
                case 2:
                    lblHFix.Enabled = false;
                    cmbHFix.Enabled = false;
                    cmbHFixGridFile.Enabled = false;

                    // Five rows in fixed order from datumPar.THPs: H0, Kb, Kl, N0, E0.
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.THPs.H0.ToString());
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.THPs.Kb.ToString());
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.THPs.Kl.ToString());
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.THPs.N0.ToString());
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.THPs.E0.ToString());
                    lvHeightPar.Items.Add(item);
                    break;
                case 3:
                    lblHFix.Enabled = true;
                    cmbHFix.Enabled = false;
                    // lblHFix stays enabled, but the grid file combo replaces cmbHFix as the
                    // active input.
                    cmbHFixGridFile.Enabled = true;

                    // Nine rows from the grid header in fixed order: GridName, MinB, MaxB, MinL,
                    // MaxL, IntervalB, IntervalL, Rows, Columns.
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.GridName);
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.MinB);
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.MaxB);
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.MinL);
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.MaxL);
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.IntervalB);
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.IntervalL);
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.Rows.ToString());
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.pHFixGrid.Columns.ToString());
                    lvHeightPar.Items.Add(item);

                    // With no grid files listed, nothing is selected and the rows keep the values
                    // already held in datumPar.pHFixGrid.
                    if (cmbHFixGridFile.Items.Count > 0)
                    {
                        if (datumPar.HFixGridFile != "")
                        {
                            // Setting Text selects the matching entry when the stored name is in
                            // the list. HFixGridChanged is then called directly so the stored file
                            // is applied.
                            cmbHFixGridFile.Text = datumPar.HFixGridFile;
                            HFixGridChanged(sender, e);
                        }
                        else
                        {
                            // No file is stored yet, so the first listed file is picked as the
                            // default.
                            cmbHFixGridFile.SelectedIndex = 0;
                        }
                    }
                    break;
                case 4:
                    lblHFix.Enabled = false;
                    cmbHFix.Enabled = false;
                    cmbHFixGridFile.Enabled = false;

                    // Five rows from datumPar.FHPs: H0, Kb and Kl, then szB0 and szL0, which are
                    // added as they are without ToString.
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.FHPs.H0.ToString());
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.FHPs.Kb.ToString());
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.FHPs.Kl.ToString());
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.FHPs.szB0);
                    lvHeightPar.Items.Add(item);
                    item = new ListViewItem("");
                    item.SubItems.Add(datumPar.FHPs.szL0);
                    lvHeightPar.Items.Add(item);
                    break;
                // An index of -1 (no selection) ends up here, which leaves the list empty.
                default:
                    break;
            }

            lvHeightPar.Refresh();
            // Stored after the list is filled, so a HFixChanged call made during the switch still
            // sees the new method index through cmbHeightType and not a stale datumPar value.
            datumPar.HighType = cmbHeightType.SelectedIndex;
            IsSaved = false;
        }

        /// <summary>
        /// Fills the list with the parameters used by the chosen fit in cmbHFix: index 1 shows A
        /// only, index 2 shows A, B, C, X0 and Y0, and index 3 shows A to F, X0 and Y0. Other
        /// indices show no rows.
        /// </summary>
        private void HFixChanged(object sender, EventArgs e)
        {
            // Only the fitted-surface method (height index 1) uses cmbHFix. The guard keeps a
            // change made while another method is shown from overwriting the list or
            // datumPar.HFixType.
            if (cmbHeightType.SelectedIndex != 1)
            {
                return;
            }

            lvHeightPar.Items.Clear();

            // All eight rows are built from datumPar.HPs up front, and only the subset chosen
            // below is added. The rest are discarded.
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

            txtHeightEdit.Enabled = false;
            txtHeightEdit.Text = "";

            // For example, index 2 gives five rows in the order A, B, C, X0, Y0. Index 0 or -1
            // leaves the list empty but still stores the index below.
            switch (cmbHFix.SelectedIndex)
            {
                case 1:
                    lvHeightPar.Items.Add(itemA);
                    break;
                case 2:
                    lvHeightPar.Items.Add(itemA);
                    lvHeightPar.Items.Add(itemB);
                    lvHeightPar.Items.Add(itemC);
                    lvHeightPar.Items.Add(itemX0);
                    lvHeightPar.Items.Add(itemY0);
                    break;
                case 3:
                    lvHeightPar.Items.Add(itemA);
                    lvHeightPar.Items.Add(itemB);
                    lvHeightPar.Items.Add(itemC);
                    lvHeightPar.Items.Add(itemD);
                    lvHeightPar.Items.Add(itemE);
                    lvHeightPar.Items.Add(itemF);
                    lvHeightPar.Items.Add(itemX0);
                    lvHeightPar.Items.Add(itemY0);
                    break;
                default:
                    break;
            }

            lvHeightPar.Refresh();
            // Stored even for 0 or -1, so HighTypeChanged later restores whatever fit was last
            // picked here.
            datumPar.HFixType = cmbHFix.SelectedIndex;
            IsSaved = false;
        }

        private void XYGridChanged(object sender, EventArgs e)
        {
            // Acts only when an item is selected and plane mode 3 is active. Otherwise the event
            // is ignored and nothing is marked unsaved.
            if (cmbXYGridFile.SelectedIndex != -1 && cmbPlaneMode.SelectedIndex == 3)
            {
                // The name is written into datumPar before the reader call, which receives
                // datumPar by ref and so may change it. UpdateXYGridInfo runs afterwards to show
                // the result.
                datumPar.XYGridFile = cmbXYGridFile.SelectedItem.ToString();
                DatumReader.GetXYGridHead(GeoPath, ref datumPar);
                UpdateXYGridInfo();
                IsSaved = false;
            }
        }
        #endregion

        #endregion
    }
}
