using QUADATIA.CoordLib;
using System;
using System.Windows.Forms;


namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : System.Windows.Forms.UserControl
    {
        #region 初始化

        /// <summary>
        /// Rebuilds the panel for the mode selected in bPjSn0pW7P; every mode-specific control is
        /// hidden and the list emptied first, so only the chosen mode's controls end up shown.
        /// </summary>
        private void Initialize(object e, EventArgs o)
        {
            oERY5UHWk();

            jp0SBByASw.Visible = false;
            AEuH58HAFm.Visible = false;
            ariSuIdwHA.Visible = false;
            JBPS0DX2YG.Visible = false;
            jp0SBByASw.Items.Clear();
            UwKSJjt1it.Visible = false;
            UwKSJjt1it.Text = "";

            // The selected index is cast straight to Coord.PaneEnum, so the order of bPjSn0pW7P's
            // items must match the enum's order; an index with no matching case falls to default
            // and leaves every panel hidden.
            switch ((Coord.PaneEnum)bPjSn0pW7P.SelectedIndex)
            {
                case Coord.PaneEnum.FourPara:
                    {
                        ListViewItem lviDX = new ListViewItem(NDFourDX);
                        lviDX.SubItems.Add(datumPar.FPs.DX.ToString());

                        ListViewItem lviDY = new ListViewItem(NDFourDY);
                        lviDY.SubItems.Add(datumPar.FPs.DY.ToString());

                        ListViewItem lviK = new ListViewItem(NDFourK);
                        lviK.SubItems.Add(datumPar.FPs.K.ToString());

                        ListViewItem lviT = new ListViewItem(NDFourT);
                        lviT.SubItems.Add(datumPar.FPs.szT);

                        jp0SBByASw.Items.Add(lviDX);
                        jp0SBByASw.Items.Add(lviDY);
                        // Rows are added in a different order than they are built: the NDFourT row
                        // comes before the NDFourK row.
                        jp0SBByASw.Items.Add(lviT);
                        jp0SBByASw.Items.Add(lviK);
                        jp0SBByASw.Visible = true;
                        break;
                    }
                case Coord.PaneEnum.TFourPara:
                    {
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

                        jp0SBByASw.Items.Add(lviDX);
                        jp0SBByASw.Items.Add(lviDY);
                        // As in the four-parameter case, the NDKEY row is listed before the scale
                        // row, followed by the two origin rows.
                        jp0SBByASw.Items.Add(lviT);
                        jp0SBByASw.Items.Add(lviK);
                        jp0SBByASw.Items.Add(lviX0);
                        jp0SBByASw.Items.Add(lviY0);
                        jp0SBByASw.Visible = true;
                        break;
                    }
                case Coord.PaneEnum.HFixGrid:
                    {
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

                        jp0SBByASw.Items.Add(lviFile);
                        jp0SBByASw.Items.Add(lviMinB);
                        jp0SBByASw.Items.Add(lviMaxB);
                        jp0SBByASw.Items.Add(lviMinL);
                        jp0SBByASw.Items.Add(lviMaxL);
                        // Rows and columns are listed ahead of the step sizes even though the
                        // steps are built first.
                        jp0SBByASw.Items.Add(lviRows);
                        jp0SBByASw.Items.Add(lviCols);
                        jp0SBByASw.Items.Add(lviStepB);
                        jp0SBByASw.Items.Add(lviStepL);

                        // Only the first entry of JBPS0DX2YG is selected, and only when the list
                        // is non-empty; an empty list keeps its current selection instead of
                        // throwing on index 0.
                        if (JBPS0DX2YG.Items.Count > 0)
                            JBPS0DX2YG.SelectedIndex = 0;

                        jp0SBByASw.Visible = true;
                        ariSuIdwHA.Visible = true;
                        JBPS0DX2YG.Visible = true;
                        break;
                    }
                case Coord.PaneEnum.FFourPara:
                    {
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

                        jp0SBByASw.Items.Add(lviDX);
                        jp0SBByASw.Items.Add(lviDY);
                        jp0SBByASw.Items.Add(lviT);
                        jp0SBByASw.Items.Add(lviK);
                        jp0SBByASw.Items.Add(lviX0);
                        jp0SBByASw.Items.Add(lviY0);
                        jp0SBByASw.Visible = true;
                        break;
                    }
                case Coord.PaneEnum.PolyFit:
                    {
                        // The polynomial fit editor gets datumPar.PolyFit and must refresh with
                        // UpdateView before it is shown, since it does not use the shared list.
                        AEuH58HAFm.PolyFit = datumPar.PolyFit;
                        AEuH58HAFm.Show2UI();
                        AEuH58HAFm.Visible = true;
                        break;
                    }
                default:
                    break;
            }

            // Runs for every mode, including PolyFit and default, where the list stays hidden and
            // empty.
            jp0SBByASw.Refresh();
            // The selected mode is written back to datumPar on every call, even if the user
            // reselects the same mode.
            datumPar.SetPane(bPjSn0pW7P.SelectedIndex);
            // Any pass through here marks the settings unsaved, even if no value changed.
            this.IsSaved = false;
        }
        #endregion
    }

}
