/*
 * Handlers for the two combo boxes on the coordinate-settings control, each rebuilding part of the
 * UI from the shared datumPar object when its selection changes. Changing the projection rebuilds
 * the lvProjection parameter list from datumPar.PPs and passes the new index to SetProjModel.
 * Changing the transformation mode stores the contents of the two parameter editors, then shows at
 * most one of them, bound to the matching datumPar data, and writes the mode back to datumPar.
 * Both handlers finish by setting IsSaved to false, so any selection change counts as an unsaved
 * edit.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// Rebuilds the projection parameter rows. Every candidate row is built first from the
        /// current datumPar.PPs values, and the switch then decides which of them are shown and in
        /// what order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmbProjection_SelectedIndexChanged(object e, EventArgs o)
        {
            Coord.ProjectionEnum P;
            ListViewItem lviLo, lviFN, lviFE, lviK0;
            ListViewItem lviPh, lviBc, lviBo;
            ListViewItem lviA1, lviA2, lviB1, lviB2;
            ListViewItem lviAdd, lviNorth, lviEath;

            // The edit boxes and editors sit over rows that are about to be cleared, so they are
            // hidden before the list is emptied.
            HideProjectionEditors();
            txtEditBox.Visible = false;
            cmbEditBox.Visible = false;
            lvProjection.Items.Clear();

            // New items are created on each call, so none of them still belongs to the items
            // removed by the Clear above.
            lviLo = new ListViewItem("中央子午线经度:");
            lviLo.SubItems.Add(datumPar.PPs.szLo);
            lviBc = new ListViewItem("北极点纬度:");
            lviBc.SubItems.Add(datumPar.PPs.szBc);
            lviFN = new ListViewItem("北偏:");
            lviFN.SubItems.Add(datumPar.PPs.NF.ToString());
            lviFE = new ListViewItem("东偏:");
            lviFE.SubItems.Add(datumPar.PPs.EF.ToString());
            lviK0 = new ListViewItem("投影比例系数:");
            lviK0.SubItems.Add(datumPar.PPs.Ko.ToString());
            lviPh = new ListViewItem("赤道纬度:");
            lviPh.SubItems.Add(datumPar.PPs.PH.ToString());
            lviBo = new ListViewItem("南点纬度:");
            lviBo.SubItems.Add(datumPar.PPs.szBo);
            lviA1 = new ListViewItem("标准纬线1纬度:");
            lviA1.SubItems.Add(datumPar.PPs.szB1);
            lviA2 = new ListViewItem("标准纬线2纬度:");
            lviA2.SubItems.Add(datumPar.PPs.szB2);
            lviB1 = new ListViewItem("经差系数b1:");
            lviB1.SubItems.Add(datumPar.PPs.szB1);
            lviB2 = new ListViewItem("经差系数b2:");
            lviB2.SubItems.Add(datumPar.PPs.szB2);
            lviAdd = new ListViewItem("大地起始经度:");
            lviAdd.SubItems.Add(datumPar.PPs.bAdd.ToString());
            lviNorth = new ListViewItem("大地起始纬度:");
            lviNorth.SubItems.Add(datumPar.PPs.North.ToString());
            lviEath = new ListViewItem("地球半径:");
            lviEath.SubItems.Add(datumPar.PPs.Eath.ToString());

            // The cast assumes the combo's items are in the same order as ProjectionEnum. If
            // SelectedIndex is -1, the cast still succeeds and execution reaches the default case.
            P = (Coord.ProjectionEnum)cmbProjection.SelectedIndex;
            switch (P)
            {
                // Example: selecting Gauss-Kruger adds six rows here, and the three shared rows
                // below bring the total to nine. Lambert conformal conic gives 7 + 3 = 10 rows.
                case Coord.ProjectionEnum.prjTransverseMercator:
                case Coord.ProjectionEnum.prjUTM:
                case Coord.ProjectionEnum.prjGaussKruger:
                    lvProjection.Items.Add(lviLo);
                    lvProjection.Items.Add(lviFN);
                    lvProjection.Items.Add(lviFE);
                    lvProjection.Items.Add(lviPh);
                    lvProjection.Items.Add(lviBc);
                    lvProjection.Items.Add(lviK0);
                    break;
                case Coord.ProjectionEnum.prjTransverseMercatorOrigin:
                    lvProjection.Items.Add(lviLo);
                    lvProjection.Items.Add(lviFN);
                    lvProjection.Items.Add(lviFE);
                    lvProjection.Items.Add(lviPh);
                    lvProjection.Items.Add(lviBo);
                    lvProjection.Items.Add(lviBc);
                    lvProjection.Items.Add(lviK0);
                    break;
                case Coord.ProjectionEnum.prjMeractor:
                case Coord.ProjectionEnum.prjMercatorSphere:
                    lvProjection.Items.Add(lviLo);
                    lvProjection.Items.Add(lviFN);
                    lvProjection.Items.Add(lviFE);
                    lvProjection.Items.Add(lviBc);
                    lvProjection.Items.Add(lviK0);
                    break;
                case Coord.ProjectionEnum.prjStereo70:
                case Coord.ProjectionEnum.prjPolarStereographic:
                case Coord.ProjectionEnum.prjObliqueStereographic:
                case Coord.ProjectionEnum.prjCassini:
                    lvProjection.Items.Add(lviLo);
                    lvProjection.Items.Add(lviFN);
                    lvProjection.Items.Add(lviFE);
                    lvProjection.Items.Add(lviBo);
                    lvProjection.Items.Add(lviK0);
                    break;
                case Coord.ProjectionEnum.prjLambertConformalConic:
                    lvProjection.Items.Add(lviLo);
                    lvProjection.Items.Add(lviFN);
                    lvProjection.Items.Add(lviFE);
                    lvProjection.Items.Add(lviBo);
                    lvProjection.Items.Add(lviA1);
                    lvProjection.Items.Add(lviA2);
                    lvProjection.Items.Add(lviK0);
                    break;
                case Coord.ProjectionEnum.prjHotineObliqueMercator:
                case Coord.ProjectionEnum.prjHotineObliqueMercatorAzimuth:
                    lvProjection.Items.Add(lviLo);
                    lvProjection.Items.Add(lviFN);
                    lvProjection.Items.Add(lviFE);
                    lvProjection.Items.Add(lviBo);
                    lvProjection.Items.Add(lviK0);
                    lvProjection.Items.Add(lviB1);
                    lvProjection.Items.Add(lviB2);
                    break;
                // Unlisted projections, including an index of -1, show only the three shared rows
                // added after the switch.
                default:
                    break;
            }
            // These three rows are appended after every case, so they always appear at the bottom
            // of the list.
            lvProjection.Items.Add(lviAdd);
            lvProjection.Items.Add(lviNorth);
            lvProjection.Items.Add(lviEath);
            // The list is refreshed before the model is updated, and the model update uses the raw
            // index rather than the cast enum value.
            RefreshList(lvProjection);
            SetProjModel(datumPar, cmbProjection.SelectedIndex);
            this.IsSaved = false;
        }

        /// <summary>
        /// Switches which parameter editor is shown for the chosen datum transformation mode and
        /// records that mode on datumPar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmbTransMode_SelectedIndexChanged(object e, EventArgs o)
        {
            Coord.ConvertEnum FG;
            // Both editors go through their save helpers before either is hidden or rebound. This
            // way, whichever editor was on screen has its contents handed off before it is pointed
            // at datumPar data again.
            SaveSevenEditor(ctlSevenEditor);
            SavePolyRegressionEditor(ctlPolyRegressionEditor);
            ctlSevenEditor.Visible = false;
            ctlPolyRegressionEditor.Visible = false;
            FG = (Coord.ConvertEnum)cmbTransMode.SelectedIndex;
            switch (FG)
            {
                // The map-fit plane mode uses the polynomial-regression editor, bound to
                // datumPar.PolyRegression.
                case Coord.ConvertEnum.CONVERT_MAPFIT_PLANE:
                    ctlPolyRegressionEditor.Visible = true;
                    ctlPolyRegressionEditor.PolyRegression = datumPar.PolyRegression;
                    ShowPolyRegressionEditor(ctlPolyRegressionEditor);
                    break;
                // These three modes share the seven-parameter editor, bound to datumPar.SPs. Any
                // other mode leaves both editors hidden.
                case Coord.ConvertEnum.CONVERT_BURSA:
                case Coord.ConvertEnum.CONVERT_7ParaST:
                case Coord.ConvertEnum.CONVERT_7ParaTS:
                    ctlSevenEditor.Visible = true;
                    ctlSevenEditor.SPara7 = datumPar.SPs;
                    ShowSevenEditor(ctlSevenEditor);
                    break;
                default:
                    break;
            }
            // The mode is stored using the same index-to-enum cast as the switch, so the combo
            // order must match ConvertEnum.
            this.datumPar.TransMode = (Coord.ConvertEnum)cmbTransMode.SelectedIndex;
            this.IsSaved = false;
        }
    }
}
