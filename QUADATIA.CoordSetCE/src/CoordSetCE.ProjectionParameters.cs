/*
 * Fills the control's combo boxes and its projection list view from the settings held in the
 * shared datumPar object. LoadHeightFileLists and LoadOptionList rebuild their lists from resource
 * strings, and for the grid-file box also from files found under SysPath, then select the stored
 * choice. ShowProjectionParameters copies datumPar.PPs values into the second column of
 * lvProjection rows, in a layout chosen by the projection picked in cmbProjection. datumPar must
 * be set before any of these run, and lvProjection must already hold the rows that are written.
 */
using System.IO;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// Rebuilds the height-type list and the grid-file list. The BeginUpdate/EndUpdate pairs
        /// hold back repainting while items are cleared and added.
        /// </summary>
        private void LoadHeightFileLists()
        {
            cmbHeightType.BeginUpdate();
            cmbHeightType.Items.Clear();
            cmbHeightType.Items.Add(QUADATIA.CoordSetCE.Properties.Resources.unToRDaHB1tPFnpFLIW);
            cmbHeightType.Items.Add(QUADATIA.CoordSetCE.Properties.Resources.t3xnRFazCW1AOjdUkr4);
            cmbHeightType.Items.Add(QUADATIA.CoordSetCE.Properties.Resources.FCpjqWCT4Rx2rfnF57x);
            cmbHeightType.Items.Add(QUADATIA.CoordSetCE.Properties.Resources.VO3PC1CRoQmAqkJ7dSY);
            cmbHeightType.Items.Add(QUADATIA.CoordSetCE.Properties.Resources.JL7m3sCGcsiTi17vLoc);
            // The stored HeightModel is used directly as a position in the five items just added.
            // A value outside -1 to 4 makes SelectedIndex throw ArgumentOutOfRangeException.
            cmbHeightType.SelectedIndex = datumPar.HeightModel;
            cmbHeightType.EndUpdate();
            // GetFiles throws if SysPath does not exist. A file matching more than one of the four
            // patterns is listed once per match.
            DirectoryInfo directory = new DirectoryInfo(SysPath);
            FileInfo[] firstFiles = directory.GetFiles(QUADATIA.CoordSetCE.Properties.Resources.CWni4qdOhikw8G0zSuj);
            FileInfo[] secondFiles = directory.GetFiles(QUADATIA.CoordSetCE.Properties.Resources.psHyYYQzxVY7D8l4oaL);
            FileInfo[] thirdFiles = directory.GetFiles(QUADATIA.CoordSetCE.Properties.Resources.FOpE57MSbSgp4ziOFeG);
            FileInfo[] fourthFiles = directory.GetFiles(QUADATIA.CoordSetCE.Properties.Resources.nanDhmg5oX3L0re5ld5);
            cmbHFixGridFile.BeginUpdate();
            cmbHFixGridFile.Items.Clear();
            // This leading entry is the same resource string as the first height-type item. It is
            // added before any file names, so it stays at index 0 even when no files are found.
            cmbHFixGridFile.Items.Add(QUADATIA.CoordSetCE.Properties.Resources.unToRDaHB1tPFnpFLIW);
            // Files are appended in the order second, first, third, fourth pattern, not in the
            // order the arrays were fetched. Within each group, the order is whatever GetFiles
            // returns.
            foreach (var file in secondFiles)
            {
                cmbHFixGridFile.Items.Add(file.Name);
            }
            foreach (var file in firstFiles)
            {
                cmbHFixGridFile.Items.Add(file.Name);
            }
            foreach (var file in thirdFiles)
            {
                cmbHFixGridFile.Items.Add(file.Name);
            }
            foreach (var file in fourthFiles)
            {
                cmbHFixGridFile.Items.Add(file.Name);
            }
            // The leading entry added above means the count is at least 1, so this branch is
            // always taken.
            if (cmbHFixGridFile.Items.Count > 0)
            {
                // A saved file name is restored through Text, so it is matched by name rather than
                // by position. Positions shift whenever files are added to or removed from
                // SysPath. With no saved name, the leading entry at index 0 is chosen.
                if (datumPar.HFixGridFile != "")
                {
                    cmbHFixGridFile.Text = datumPar.HFixGridFile;
                }
                else
                {
                    cmbHFixGridFile.SelectedIndex = 0;
                }
            }
            cmbHFixGridFile.EndUpdate();
        }

        /// <summary>
        /// Rebuilds cmbHFix with four fixed resource entries.
        /// </summary>
        private void LoadOptionList()
        {
            cmbHFix.BeginUpdate();
            cmbHFix.Items.Clear();
            cmbHFix.Items.Add(QUADATIA.CoordSetCE.Properties.Resources.unToRDaHB1tPFnpFLIW);
            cmbHFix.Items.Add(QUADATIA.CoordSetCE.Properties.Resources.bmJ13bCabxvrvIsbvgC);
            cmbHFix.Items.Add(QUADATIA.CoordSetCE.Properties.Resources.kAq91nCCbb0JWmW0jHk);
            cmbHFix.Items.Add(QUADATIA.CoordSetCE.Properties.Resources.tZRarfCw7qi4rbErLlV);
            // HFixModel is an index into those four entries. It must be between -1 and 3, or
            // SelectedIndex throws.
            cmbHFix.SelectedIndex = datumPar.HFixModel;
            cmbHFix.EndUpdate();
        }

        /// <summary>
        /// Writes only the value column of lvProjection. The row labels, and the number of rows,
        /// must already match the chosen projection.
        /// </summary>
        private void ShowProjectionParameters()
        {
            // The combo position is cast straight to ProjectionEnum, so the item order in
            // cmbProjection must follow the enum order. A SelectedIndex of -1, or any value with
            // no case below, falls through the switch and leaves the list unchanged.
            QUADATIA.CoordLib.Coord.ProjectionEnum _ProjectionEnum = (QUADATIA.CoordLib.Coord.ProjectionEnum)cmbProjection.SelectedIndex;

            switch (_ProjectionEnum)
            {
                // QUADATIA and L3 fill only the first row; the other rows keep whatever text they
                // held before.
                case QUADATIA.CoordLib.Coord.ProjectionEnum.QUADATIA:
                    {
                        lvProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                        break;

                    }
                case QUADATIA.CoordLib.Coord.ProjectionEnum.L3:
                    {
                        lvProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                        break;

                    }
                // L6 and GK3 fill six rows. They differ only at row 4, where L6 shows szBc and GK3
                // shows szBo.
                case QUADATIA.CoordLib.Coord.ProjectionEnum.L6:
                    {
                        lvProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                        // Numeric fields are formatted with the parameterless ToString, which uses
                        // the current culture's number format.
                        lvProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                        lvProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                        lvProjection.Items[3].SubItems[1].Text = datumPar.PPs.PH.ToString();
                        lvProjection.Items[4].SubItems[1].Text = datumPar.PPs.szBc;
                        lvProjection.Items[5].SubItems[1].Text = datumPar.PPs.Ko.ToString();
                        break;

                    }
                case QUADATIA.CoordLib.Coord.ProjectionEnum.GK3:
                    {
                        lvProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                        lvProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                        lvProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                        lvProjection.Items[3].SubItems[1].Text = datumPar.PPs.PH.ToString();
                        lvProjection.Items[4].SubItems[1].Text = datumPar.PPs.szBo;
                        lvProjection.Items[5].SubItems[1].Text = datumPar.PPs.Ko.ToString();

                        break;
                    }
                // GK6, GK30, GK60 and UTM fill five rows. Row 3 holds szBc for GK6 and GK30, but
                // szBo for GK60 and UTM.
                case QUADATIA.CoordLib.Coord.ProjectionEnum.GK6:
                    {
                        lvProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                        lvProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                        lvProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                        lvProjection.Items[3].SubItems[1].Text = datumPar.PPs.szBc;
                        lvProjection.Items[4].SubItems[1].Text = datumPar.PPs.Ko.ToString();

                        break;

                    }
                case QUADATIA.CoordLib.Coord.ProjectionEnum.GK30:
                    {
                        lvProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                        lvProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                        lvProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                        lvProjection.Items[3].SubItems[1].Text = datumPar.PPs.szBc;
                        lvProjection.Items[4].SubItems[1].Text = datumPar.PPs.Ko.ToString();

                        break;
                    }
                case QUADATIA.CoordLib.Coord.ProjectionEnum.GK60:
                    {
                        lvProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                        lvProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                        lvProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                        lvProjection.Items[3].SubItems[1].Text = datumPar.PPs.szBo;
                        lvProjection.Items[4].SubItems[1].Text = datumPar.PPs.Ko.ToString();

                        break;

                    }
                // LCC fills seven rows, the most of any case, with szB1 and szB2 placed between
                // szBo and Ko. lvProjection needs at least seven rows here, or the indexer throws.
                case QUADATIA.CoordLib.Coord.ProjectionEnum.LCC:
                    {
                        lvProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                        lvProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                        lvProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                        lvProjection.Items[3].SubItems[1].Text = datumPar.PPs.szBo;
                        lvProjection.Items[4].SubItems[1].Text = datumPar.PPs.szB1;
                        lvProjection.Items[5].SubItems[1].Text = datumPar.PPs.szB2;
                        lvProjection.Items[6].SubItems[1].Text = datumPar.PPs.Ko.ToString();

                        break;

                    }
                // UTM uses the same five-row layout as GK60.
                case QUADATIA.CoordLib.Coord.ProjectionEnum.UTM:
                    {
                        lvProjection.Items[0].SubItems[1].Text = datumPar.PPs.szLo;
                        lvProjection.Items[1].SubItems[1].Text = datumPar.PPs.NF.ToString();
                        lvProjection.Items[2].SubItems[1].Text = datumPar.PPs.EF.ToString();
                        lvProjection.Items[3].SubItems[1].Text = datumPar.PPs.szBo;
                        lvProjection.Items[4].SubItems[1].Text = datumPar.PPs.Ko.ToString();

                        break;

                    }

            }

        }
    }
}
