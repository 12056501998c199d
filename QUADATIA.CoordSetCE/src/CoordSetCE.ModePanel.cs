/*
 * Fills the plane-parameter part of the control from datumPar according to the mode chosen in
 * cmbPlaneMode. The handler first resets input, hides every mode-specific control and empties
 * lvPlanePar. A switch over the selected index then builds name/value rows in lvPlanePar for the
 * parameter modes, or hands the polynomial-fit data to ctlPolyFitEditor. Afterwards the raw index
 * is written back to datumPar through SetPane and the control is marked unsaved, so datumPar and
 * the combo box end up holding the same mode.
 */
using QUADATIA.CoordLib;
using System;
using System.Windows.Forms;


namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : System.Windows.Forms.UserControl
    {
        #region 初始化

        /// <summary>
        /// Rebuilds the panel for the mode selected in cmbPlaneMode; every mode-specific control is
        /// hidden and the list emptied first, so only the chosen mode's controls end up shown.
        /// </summary>
        private void Initialize(object e, EventArgs o)
        {
            // Runs before any control is hidden or filled, so whatever it resets is cleared ahead
            // of the new mode's values being shown.
            ResetPlaneInput();

            lvPlanePar.Visible = false;
            ctlPolyFitEditor.Visible = false;
            lblXYGrid.Visible = false;
            cmbXYGridFile.Visible = false;
            lvPlanePar.Items.Clear();
            // The edit box is hidden and emptied, so text typed for a row of the previous mode is
            // not left showing over the new list.
            txtPlaneEdit.Visible = false;
            txtPlaneEdit.Text = "";

            // The selected index is cast straight to Coord.PaneEnum, so the order of cmbPlaneMode's
            // items must match the enum's order; an index with no matching case falls to default
            // and leaves every panel hidden.
            switch ((Coord.PaneEnum)cmbPlaneMode.SelectedIndex)
            {
                case Coord.PaneEnum.FourPara:
                    {
                        // Each row shows the parameter's label in its first column and its value
                        // as a sub-item; numbers are turned into text with ToString, while szT is
                        // already a string and is added as it stands.
                        ListViewItem lviDX = new ListViewItem(NDFourDX);
                        lviDX.SubItems.Add(datumPar.FPs.DX.ToString());

                        ListViewItem lviDY = new ListViewItem(NDFourDY);
                        lviDY.SubItems.Add(datumPar.FPs.DY.ToString());

                        ListViewItem lviK = new ListViewItem(NDFourK);
                        lviK.SubItems.Add(datumPar.FPs.K.ToString());

                        ListViewItem lviT = new ListViewItem(NDFourT);
                        lviT.SubItems.Add(datumPar.FPs.szT);

                        // Display order comes from these Add calls, not from the order the items
                        // were built: here T comes before K, giving DX, DY, T, K.
                        lvPlanePar.Items.Add(lviDX);
                        lvPlanePar.Items.Add(lviDY);
                        lvPlanePar.Items.Add(lviT);
                        lvPlanePar.Items.Add(lviK);
                        lvPlanePar.Visible = true;
                        break;
                    }
                case Coord.PaneEnum.TFourPara:
                    {
                        // Same six-row layout and labels as FFourPara below, but the values are
                        // read from datumPar.TFPs.
                        ListViewItem lviDX = new ListViewItem(N3DOffset);
                        lviDX.SubItems.Add(datumPar.TFPs.DX.ToString());

                        ListViewItem lviDY = new ListViewItem(N3DOffset2);
                        lviDY.SubItems.Add(datumPar.TFPs.DY.ToString());

                        ListViewItem lviK = new ListViewItem(NDScale);
                        lviK.SubItems.Add(datumPar.TFPs.K.ToString());

                        ListViewItem lviT = new ListViewItem(NDKEY);
                        lviT.SubItems.Add(datumPar.TFPs.szT);

                        ListViewItem lviX0 = new ListViewItem(NDx0);
                        lviX0.SubItems.Add(datumPar.TFPs.X0.ToString());

                        ListViewItem lviY0 = new ListViewItem(NDy0);
                        lviY0.SubItems.Add(datumPar.TFPs.Y0.ToString());

                        // Rows appear as DX, DY, T, K, X0, Y0, with the key text placed before the
                        // scale.
                        lvPlanePar.Items.Add(lviDX);
                        lvPlanePar.Items.Add(lviDY);
                        lvPlanePar.Items.Add(lviT);
                        lvPlanePar.Items.Add(lviK);
                        lvPlanePar.Items.Add(lviX0);
                        lvPlanePar.Items.Add(lviY0);
                        lvPlanePar.Visible = true;
                        break;
                    }
                case Coord.PaneEnum.HFixGrid:
                    {
                        // Nine rows describe the grid: the file name, the B and L bounds, the step
                        // sizes and the row and column counts.
                        ListViewItem lviFile = new ListViewItem(NDGridFile);
                        lviFile.SubItems.Add(datumPar.pHFixGrid.FileName);

                        ListViewItem lviMinB = new ListViewItem(NDMinB);
                        lviMinB.SubItems.Add(datumPar.pHFixGrid.MinB.ToString());

                        ListViewItem lviMaxB = new ListViewItem(NDMaxB);
                        lviMaxB.SubItems.Add(datumPar.pHFixGrid.MaxB.ToString());

                        ListViewItem lviMinL = new ListViewItem(NDMinL);
                        lviMinL.SubItems.Add(datumPar.pHFixGrid.MinL.ToString());

                        ListViewItem lviMaxL = new ListViewItem(NDMaxL);
                        lviMaxL.SubItems.Add(datumPar.pHFixGrid.MaxL.ToString());

                        ListViewItem lviStepB = new ListViewItem(NDStepB);
                        lviStepB.SubItems.Add(datumPar.pHFixGrid.StepB.ToString());

                        ListViewItem lviStepL = new ListViewItem(NDStepL);
                        lviStepL.SubItems.Add(datumPar.pHFixGrid.StepL.ToString());

                        ListViewItem lviRows = new ListViewItem(NDRows);
                        lviRows.SubItems.Add(datumPar.pHFixGrid.Rows.ToString());

                        ListViewItem lviCols = new ListViewItem(NDCols);
                        lviCols.SubItems.Add(datumPar.pHFixGrid.Cols.ToString());

                        // Rows and Cols are shown ahead of StepB and StepL, even though the step
                        // items are built first.
                        lvPlanePar.Items.Add(lviFile);
                        lvPlanePar.Items.Add(lviMinB);
                        lvPlanePar.Items.Add(lviMaxB);
                        lvPlanePar.Items.Add(lviMinL);
                        lvPlanePar.Items.Add(lviMaxL);
                        lvPlanePar.Items.Add(lviRows);
                        lvPlanePar.Items.Add(lviCols);
                        lvPlanePar.Items.Add(lviStepB);
                        lvPlanePar.Items.Add(lviStepL);

                        // Only the first entry of cmbXYGridFile is selected, and only when the list
                        // is non-empty; an empty list keeps its current selection instead of
                        // throwing on index 0.
                        if (cmbXYGridFile.Items.Count > 0)
                            cmbXYGridFile.SelectedIndex = 0;

                        lvPlanePar.Visible = true;
                        lblXYGrid.Visible = true;
                        cmbXYGridFile.Visible = true;
                        break;
                    }
                case Coord.PaneEnum.FFourPara:
                    {
                        // Uses the same labels as TFourPara, but the values come from
                        // datumPar.FFPs.
                        ListViewItem lviDX = new ListViewItem(N3DOffset);
                        lviDX.SubItems.Add(datumPar.FFPs.DX.ToString());

                        ListViewItem lviDY = new ListViewItem(N3DOffset2);
                        lviDY.SubItems.Add(datumPar.FFPs.DY.ToString());

                        ListViewItem lviK = new ListViewItem(NDScale);
                        lviK.SubItems.Add(datumPar.FFPs.K.ToString());

                        ListViewItem lviT = new ListViewItem(NDKEY);
                        lviT.SubItems.Add(datumPar.FFPs.szT);

                        ListViewItem lviX0 = new ListViewItem(NDx0);
                        lviX0.SubItems.Add(datumPar.FFPs.X0.ToString());

                        ListViewItem lviY0 = new ListViewItem(NDy0);
                        lviY0.SubItems.Add(datumPar.FFPs.Y0.ToString());

                        // Row order matches TFourPara: DX, DY, T, K, X0, Y0.
                        lvPlanePar.Items.Add(lviDX);
                        lvPlanePar.Items.Add(lviDY);
                        lvPlanePar.Items.Add(lviT);
                        lvPlanePar.Items.Add(lviK);
                        lvPlanePar.Items.Add(lviX0);
                        lvPlanePar.Items.Add(lviY0);
                        lvPlanePar.Visible = true;
                        break;
                    }
                case Coord.PaneEnum.PolyFit:
                    {
                        // The editor is given datumPar.PolyFit before Show2UI is called and before
                        // it is made visible. No rows are added to lvPlanePar in this mode, so the
                        // list stays empty and hidden.
                        ctlPolyFitEditor.PolyFit = datumPar.PolyFit;
                        ctlPolyFitEditor.Show2UI();
                        ctlPolyFitEditor.Visible = true;
                        break;
                    }
                // An unmatched index adds nothing, but SetPane and IsSaved below still run with
                // that index.
                default:
                    break;
            }

            // Redraws the list whether or not it was made visible, so rows from a previous mode
            // are not left on screen.
            lvPlanePar.Refresh();
            // The integer index is passed rather than the enum value, so datumPar receives the
            // same number the switch was cast from. This runs for every case, including default.
            datumPar.SetPane(cmbPlaneMode.SelectedIndex);
            // Every call marks the control unsaved, even when the same mode is chosen again and no
            // value has changed.
            this.IsSaved = false;
        }
        #endregion
    }

}
