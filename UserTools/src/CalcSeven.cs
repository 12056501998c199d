/*
 * Keeps a list of control points, each pairing B, L and H values with x, y and h values, and fits
 * transformation parameters from the checked points. The list is loaded from a PointFiles object
 * when the form loads. It is written back through SaveSevenData after each add, edit or delete and
 * when the form closes. The calculate button fits parameters into a clone of the current DatumPar,
 * using the method chosen in the combo boxes, then fills residual columns for every row and shows
 * a result dialog. Only when that dialog returns OK are the parameters pushed into
 * HiMaxSys.CurrentCoord.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using QUADATIA.CoordLib;
using static UserTools.DataStruct;
using HCollector.DataSturct;
using System.Windows.Forms;
using UserTools.Properties;
using App.Formatting;

namespace UserTools
{
    /// <summary>
    /// Each row's Tag holds the CalcSevenPoint it shows, so the ListView is the working copy of the
    /// point list. Coordinates are read back from the Tag and never parsed from the cell texts.
    /// </summary>
    public class CalcSeven : Form
    {
        /// <summary>
        /// Maps each display string from Resources to a conversion method. The combo shows the keys
        /// and handlers look the chosen text up here, so every key must be distinct (Dictionary.Add
        /// throws on a duplicate) and match the combo text exactly.
        /// </summary>
        private Dictionary<string, Coord.ConvertEnum> MY_ConvertParDic = new Dictionary<string, Coord.ConvertEnum>();

        /// <summary>
        /// Same pattern for the height-fit methods; it is consulted only when the conversion method
        /// is Four.
        /// </summary>
        private Dictionary<string, Coord.HFixEnum> MY_HFixParDic = new Dictionary<string, Coord.HFixEnum>();

        /// <summary>
        /// Source and destination of the saved point list; it must be set before OnLoad reads
        /// SevenPointList.
        /// </summary>
        private PointFiles QUADATIA_PointFiles = null;

        /// <summary>
        /// InitializeComponent runs first so the controls exist. Both dictionaries are filled here,
        /// before OnLoad enumerates them to fill the combos.
        /// </summary>
        public CalcSeven(PointFiles pf)
        {
            this.InitializeComponent();
            this.InitConvertParDic();
            this.InitHFixParDic();
            this.QUADATIA_PointFiles = pf;
        }

        private void InitConvertParDic()
        {
            this.MY_ConvertParDic.Add(Resources.Seven, Coord.ConvertEnum.Seven);
            this.MY_ConvertParDic.Add(Resources.Three, Coord.ConvertEnum.Three);
            this.MY_ConvertParDic.Add(Resources.Single, Coord.ConvertEnum.OneStep);
            this.MY_ConvertParDic.Add(Resources.Four, Coord.ConvertEnum.Four);
        }

        private void InitHFixParDic()
        {
            this.MY_HFixParDic.Add(Resources.Unknow, Coord.HFixEnum.Unknow);
            this.MY_HFixParDic.Add(Resources.Inloss, Coord.HFixEnum.Inloss);
            this.MY_HFixParDic.Add(Resources.Fix, Coord.HFixEnum.Fix);
        }

        /// <summary>
        /// Fills both combo boxes from the dictionary keys, then adds a row per saved point.
        /// Setting SelectedIndex after the items exist raises SelectedIndexChanged, which shows or
        /// hides the height-fit controls to match the first method.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.comboConvertArith.BeginUpdate();
            this.comboConvertArith.Items.Clear();
            foreach (string i in this.MY_ConvertParDic.Keys)
            {
                this.comboConvertArith.Items.Add(i);
            }
            this.comboConvertArith.EndUpdate();
            this.comboHFixArith.BeginUpdate();
            this.comboHFixArith.Items.Clear();
            foreach (string j in this.MY_HFixParDic.Keys)
            {
                this.comboHFixArith.Items.Add(j);
            }
            this.comboHFixArith.EndUpdate();
            this.comboConvertArith.SelectedIndex = 0;
            DataStruct.CalcSevenPoint[] array = this.QUADATIA_PointFiles.SevenPointList;
            int count = 0;
            while (true)
            {
                if (count >= array.Length)
                {
                    break;
                }
                // The constructor gives each row one subitem and AddRange adds nine more. Indices
                // 0 to 6 receive name, B, L, H, x, y and h, while 7 and 8 stay empty until
                // CalcResiduals writes the residuals.
                ListViewItem listViewItem = new ListViewItem("");
                listViewItem.SubItems.AddRange(new string[]
                {
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                });
                listViewItem.SubItems[0].Text = array[count].Name;
                // B and L are multiplied by 180/π before being formatted as degree-seconds, so
                // they are held in radians; 0.5 becomes about 28.6479 degrees. The last argument
                // is true for B and false for L.
                listViewItem.SubItems[2].Text = HCollector.DataSturct.Units.ToFormatCoord(array[count].CalusSeven.L * 180.0 / 3.141592653589793, CoordUnits.DegreeSec, false);
                listViewItem.SubItems[1].Text = HCollector.DataSturct.Units.ToFormatCoord(array[count].CalusSeven.B * 180.0 / 3.141592653589793, CoordUnits.DegreeSec, true);
                listViewItem.SubItems[3].Text = array[count].CalusSeven.H.ToString(Resources.Format);
                listViewItem.SubItems[4].Text = array[count].CalusSeven.x.ToString(Resources.Format);
                listViewItem.SubItems[5].Text = array[count].CalusSeven.y.ToString(Resources.Format);
                listViewItem.SubItems[6].Text = array[count].CalusSeven.h.ToString(Resources.Format);
                // The Tag keeps the whole point so later edits and saves reuse it. The checkbox
                // restores whether the point takes part in fits.
                listViewItem.Tag = array[count];
                listViewItem.Checked = array[count].IsChecked;
                this.listPoints.Items.Add(listViewItem);
                count++;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Looks up the selected text in MY_ConvertParDic. The height-fit combo is shown only for
        /// Four, and is then reset to its first entry so ButtonCalc_Click always finds a key in
        /// MY_HFixParDic.
        /// </summary>
        private void ComboConvertArith_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.MY_ConvertParDic[this.comboConvertArith.Text] == Coord.ConvertEnum.Four)
            {
                this.labelHFixArith.Visible = true;
                this.comboHFixArith.Visible = true;
                this.comboHFixArith.SelectedIndex = 0;
                return;
            }
            this.labelHFixArith.Visible = false;
            this.comboHFixArith.Visible = false;
        }

        /// <summary>
        /// Opens the input dialog at the list's left edge with its bottom level with the list's
        /// bottom. On OK a new checked row is appended and the whole list is saved.
        /// </summary>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            CalcSevenInput calcSevenInput = new CalcSevenInput();
            calcSevenInput.Location = this.PointToScreen(new Point(this.listPoints.Left, this.listPoints.Bottom - calcSevenInput.Height));
            if (calcSevenInput.ShowDialog() == DialogResult.OK)
            {
                ListViewItem listViewItem = new ListViewItem("");
                listViewItem.SubItems.AddRange(new string[]
                {
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                });
                listViewItem.SubItems[0].Text = calcSevenInput.CalcSeven.Name;
                listViewItem.SubItems[2].Text = HCollector.DataSturct.Units.ToFormatCoord(calcSevenInput.CalcSeven.CalusSeven.L * 180.0 / 3.141592653589793, CoordUnits.DegreeSec, false);
                listViewItem.SubItems[1].Text = HCollector.DataSturct.Units.ToFormatCoord(calcSevenInput.CalcSeven.CalusSeven.B * 180.0 / 3.141592653589793, CoordUnits.DegreeSec, true);
                listViewItem.SubItems[3].Text = calcSevenInput.CalcSeven.CalusSeven.H.ToString(Resources.Format);
                listViewItem.SubItems[4].Text = calcSevenInput.CalcSeven.CalusSeven.x.ToString(Resources.Format);
                listViewItem.SubItems[5].Text = calcSevenInput.CalcSeven.CalusSeven.y.ToString(Resources.Format);
                listViewItem.SubItems[6].Text = calcSevenInput.CalcSeven.CalusSeven.h.ToString(Resources.Format);
                listViewItem.Tag = calcSevenInput.CalcSeven;
                listViewItem.Checked = true;
                this.listPoints.Items.Add(listViewItem);
                this.SaveSevenData();
            }
        }

        /// <summary>
        /// Replaces the selected row with the edited point; the dialog is seeded with the row's
        /// name text and the tagged CalusSeven.
        /// </summary>
        private void ButtonMod_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so SelectedIndices[0] is the only selected row.
            if (this.listPoints.SelectedItems.Count == 0)
            {
                MessageBox.Show(Resources.SelectPoint);
                return;
            }
            int num = this.listPoints.SelectedIndices[0];
            CalcSevenInput calcSevenInput = new CalcSevenInput(this.listPoints.Items[num].SubItems[0].Text, ((DataStruct.CalcSevenPoint)this.listPoints.Items[num].Tag).CalusSeven);
            calcSevenInput.Location = this.PointToScreen(new Point(this.listPoints.Left, this.listPoints.Bottom - calcSevenInput.Height));
            if (calcSevenInput.ShowDialog() == DialogResult.OK)
            {
                ListViewItem listViewItem = new ListViewItem("");
                listViewItem.SubItems.AddRange(new string[]
                {
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                });
                listViewItem.SubItems[0].Text = calcSevenInput.CalcSeven.Name;
                listViewItem.SubItems[2].Text = HCollector.DataSturct.Units.ToFormatCoord(calcSevenInput.CalcSeven.CalusSeven.L * 180.0 / 3.141592653589793, CoordUnits.DegreeSec, false);
                listViewItem.SubItems[1].Text = HCollector.DataSturct.Units.ToFormatCoord(calcSevenInput.CalcSeven.CalusSeven.B * 180.0 / 3.141592653589793, CoordUnits.DegreeSec, true);
                listViewItem.SubItems[3].Text = calcSevenInput.CalcSeven.CalusSeven.H.ToString(Resources.Format);
                listViewItem.SubItems[4].Text = calcSevenInput.CalcSeven.CalusSeven.x.ToString(Resources.Format);
                listViewItem.SubItems[5].Text = calcSevenInput.CalcSeven.CalusSeven.y.ToString(Resources.Format);
                listViewItem.SubItems[6].Text = calcSevenInput.CalcSeven.CalusSeven.h.ToString(Resources.Format);
                listViewItem.Tag = calcSevenInput.CalcSeven;
                listViewItem.Checked = true;
                // Inserting at num pushes the old row to num + 1, which is then removed. With the
                // selection at index 2, the new row lands at 2 and the old one is dropped from 3.
                // The replacement row is always checked, whatever its previous state.
                this.listPoints.Items.Insert(num, listViewItem);
                this.listPoints.Items.RemoveAt(num + 1);
                this.SaveSevenData();
            }
        }

        /// <summary>
        /// Removes the single selected row and saves at once, so the deletion reaches storage
        /// without waiting for the form to close.
        /// </summary>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            if (this.listPoints.SelectedItems.Count == 0)
            {
                MessageBox.Show(Resources.SelectPoint);
                return;
            }
            this.listPoints.Items.RemoveAt(this.listPoints.SelectedIndices[0]);
            this.SaveSevenData();
        }

        /// <summary>
        /// Rebuilds the saved array in row order from the tags, copying each row's checkbox into
        /// IsChecked first. Checkbox changes reach storage only when this runs: after an add, edit
        /// or delete, or on closing.
        /// </summary>
        private void SaveSevenData()
        {
            List<DataStruct.CalcSevenPoint> list = new List<DataStruct.CalcSevenPoint>();
            for (int i = 0; i < this.listPoints.Items.Count; i++)
            {
                DataStruct.CalcSevenPoint calcSevenPoint = (DataStruct.CalcSevenPoint)this.listPoints.Items[i].Tag;
                calcSevenPoint.IsChecked = this.listPoints.Items[i].Checked;
                list.Add(calcSevenPoint);
            }
            this.QUADATIA_PointFiles.SetSevenData(list.ToArray());
            this.QUADATIA_PointFiles.WriteSevenData();
        }

        /// <summary>
        /// Collects the CalusSeven of checked rows in row order. These are the only points fed to
        /// the fits, whereas CalcResiduals uses every row.
        /// </summary>
        private QUADATIACalusSeven[] GetCheckedPoints()
        {
            List<QUADATIACalusSeven> list = new List<QUADATIACalusSeven>();
            for (int i = 0; i < this.listPoints.Items.Count; i++)
            {
                if (this.listPoints.Items[i].Checked)
                {
                    list.Add(((DataStruct.CalcSevenPoint)this.listPoints.Items[i].Tag).CalusSeven);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Fits into a clone of the current DatumPar, so results sit in a separate object until
        /// ApplyParams sets them. The residuals and result dialog follow whichever branch ran.
        /// </summary>
        private void ButtonCalc_Click(object sender, EventArgs e)
        {
            QUADATIADatumPar quadaTiaDatumPar = (QUADATIADatumPar)((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).Clone();
            QUADATIACalusSeven[] array = this.GetCheckedPoints();
            Coord.ConvertEnum convertEnum = this.MY_ConvertParDic[this.comboConvertArith.Text];
            // The height method is read only for Four, because otherwise the height combo is
            // hidden and may have no selection.
            Coord.HFixEnum hFixEnum = default(Coord.HFixEnum);
            if (convertEnum == Coord.ConvertEnum.Four)
            {
                hFixEnum = this.MY_HFixParDic[this.comboHFixArith.Text];
            }
            switch (convertEnum)
            {
                case Coord.ConvertEnum.Three:
                    // Three needs one checked point. Extra points trigger a notice, but only the
                    // first checked row in list order is used.
                    if (array.Length == 0)
                    {
                        MessageBox.Show(Resources.LackData);
                        return;
                    }
                    if (array.Length > 1)
                    {
                        MessageBox.Show(Resources.OnlyOnePoint);
                    }
                    List<QUADATIACalusSeven> list = new List<QUADATIACalusSeven>();
                    list.Add(array[0]);
                    this.CalcSevenPar(list.ToArray(), convertEnum, ref quadaTiaDatumPar);
                    break;
                case Coord.ConvertEnum.Seven:
                case Coord.ConvertEnum.OneStep:
                    // Seven and OneStep both require at least three checked points.
                    if (array.Length < 3)
                    {
                        MessageBox.Show(Resources.LackData);
                        return;
                    }
                    this.CalcSevenPar(array, convertEnum, ref quadaTiaDatumPar);
                    break;
                case Coord.ConvertEnum.Four:
                    // The minimum point count depends on the height method: Unknow needs 2, Inloss
                    // 3 and Fix 6. For example, Fix with five checked points stops here.
                    if ((hFixEnum == Coord.HFixEnum.Unknow && array.Length < 2) || (hFixEnum == Coord.HFixEnum.Inloss && array.Length < 3) || (hFixEnum == Coord.HFixEnum.Fix && array.Length < 6))
                    {
                        MessageBox.Show(Resources.LackData);
                        return;
                    }
                    this.CalcFourPar(array, hFixEnum, ref quadaTiaDatumPar);
                    break;
            }
            // The fitted parameters drive the residual pass, and its two maxima go to the result
            // dialog.
            double num = 0.0;
            double num2 = 0.0;
            this.CalcResiduals(quadaTiaDatumPar, ref num, ref num2);
            this.ApplyParams(quadaTiaDatumPar, num, num2);
        }

        /// <summary>
        /// Passes the projection model, the projection parameters PPs, and the A and F of the
        /// source and local ellipsoids, all read from HiMaxSys.CurrentCoord, to GetSevenPar, which
        /// writes into datumPar.SPs. The model fields are set only after the call returns without
        /// throwing; on an exception a message is shown and they keep their previous values.
        /// </summary>
        private void CalcSevenPar(QUADATIACalusSeven[] points, Coord.ConvertEnum convertEnum, ref QUADATIADatumPar datumPar)
        {
            try
            {
                QUADATIA.CoordLib.Coord.GetSevenPar(points, convertEnum, (Coord.ProjectionEnum)((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).ProjModel, ((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).PPs, ((QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar).pEllipser[((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).SouceEllips].A, ((QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar).pEllipser[((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).SouceEllips].F, ((QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar).pEllipser[((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).LocalEllips].A, ((QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar).pEllipser[((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).LocalEllips].F, ref datumPar.SPs);
            }
            catch
            {
                MessageBox.Show(Resources.CalcFail);
                return;
            }
            // ConvertModel later picks the branch in ApplyParams. PaneModel and HeightModel are
            // set to 0 here, whereas CalcFourPar sets both to 1.
            datumPar.ConvertModel = (int)convertEnum;
            datumPar.PaneModel = 0;
            datumPar.HeightModel = 0;
        }

        /// <summary>
        /// Builds two inputs per point: a plane pair for the four-parameter fit and a height sample
        /// for the height fit. Btox takes the point's B and L, with the current projection and
        /// source ellipsoid, and fills SX and SY.
        /// </summary>
        private void CalcFourPar(QUADATIACalusSeven[] points, Coord.HFixEnum hFixEnum, ref QUADATIADatumPar datumPar)
        {
            List<QUADATIACalusFour> list = new List<QUADATIACalusFour>();
            List<QUADATIACalusH> list2 = new List<QUADATIACalusH>();
            for (int i = 0; i < points.Length; i++)
            {
                QUADATIACalusFour item = default(QUADATIACalusFour);
                QUADATIACalusH item2 = default(QUADATIACalusH);
                // zDPar only receives a Btox output that this method does not use.
                double zDPar = 0.0;
                Coord.Btox((Coord.ProjectionEnum)((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).ProjModel, ((QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar).pEllipser[((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).SouceEllips].A, ((QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar).pEllipser[((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).SouceEllips].F, ((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).PPs, points[i].B, points[i].L, ref zDPar, ref item.SX, ref item.SY, ((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).PPs.North, ((QUADATIADatumPar)HiMaxSys.CurrentCoord.DatumPar).PPs.Eath);
                // DX and DY take the point's x and y, so each pair links the Btox plane result to
                // the stored target plane values.
                item.DX = points[i].x;
                item.DY = points[i].y;
                // The height sample reuses the same plane position; its H takes the point's h and
                // its Z takes the point's H.
                item2.X = item.SX;
                item2.Y = item.SY;
                item2.H = points[i].h;
                item2.Z = points[i].H;
                list.Add(item);
                list2.Add(item2);
            }
            try
            {
                // Both fits sit in one try and write to copies, so FPs and HPs are replaced only
                // when both succeed; the model fields are likewise set only then.
                QUADATIAFourPar fourPar = datumPar.FPs;
                ZHDHFixPar hPar = datumPar.HPs;
                Coord.GetFourPar(list.ToArray(), list.Count, ref fourPar);
                Coord.GetHFixPar(list2.ToArray(), list2.Count, hFixEnum, ref hPar);
                datumPar.FPs = fourPar;
                datumPar.HPs = hPar;
            }
            catch
            {
                MessageBox.Show(Resources.CalcFail);
                return;
            }
            // Reached only when both fits succeeded. HFixModel records the height method so
            // ApplyParams can cast it back.
            datumPar.ConvertModel = (int)Coord.ConvertEnum.Four;
            datumPar.PaneModel = 1;
            datumPar.HeightModel = 1;
            datumPar.HFixModel = (int)hFixEnum;
        }

        /// <summary>
        /// Transforms every row's B, L and H, checked or not, with the fitted parameters and
        /// compares the result with the stored x, y and h.
        /// </summary>
        private void CalcResiduals(QUADATIADatumPar datumPar, ref double maxPlane, ref double maxHeight)
        {
            maxHeight = 0.0;
            maxPlane = 0.0;
            List<QUADATIACalusSeven> list = new List<QUADATIACalusSeven>();
            for (int i = 0; i < this.listPoints.Items.Count; i++)
            {
                list.Add(((DataStruct.CalcSevenPoint)this.listPoints.Items[i].Tag).CalusSeven);
            }
            for (int j = 0; j < this.listPoints.Items.Count; j++)
            {
                double num2 = 0.0;
                double num3 = 0.0;
                double num4 = 0.0;
                Coord.BLHtoxyh(datumPar, (QUADATIATempPar)HiMaxSys.CurrentCoord.TempPar, list[j].B, list[j].L, list[j].H, ref num2, ref num3, ref num4);
                double num5 = num2 - list[j].x;
                double num6 = num3 - list[j].y;
                // The plane residual is the distance between the computed and stored positions; dx
                // 0.003 and dy 0.004 give 0.005.
                double num7 = Math.Pow(Math.Pow(num5, 2.0) + Math.Pow(num6, 2.0), 0.5);
                if (num7 > maxPlane)
                {
                    maxPlane = num7;
                }
                // The height residual keeps its sign in the column, but the maximum uses its
                // absolute value, so -0.020 gives maxHeight 0.020.
                double num11 = num4 - list[j].h;
                if (Math.Abs(num11) > maxHeight)
                {
                    maxHeight = Math.Abs(num11);
                }
                // Columns 7 and 8 are the residual subitems left empty when the rows were built.
                this.listPoints.Items[j].SubItems[7].Text = NumberFormatter.FormatNumber(num7, 4);
                this.listPoints.Items[j].SubItems[8].Text = NumberFormatter.FormatNumber(num11, 4);
            }
        }

        /// <summary>
        /// Shows the result dialog for datumPar.ConvertModel. That value is the fit's model, or the
        /// one copied from the current coordinate system when the fit returned early.
        /// </summary>
        private void ApplyParams(QUADATIADatumPar datumPar, double maxPlane, double maxHeight)
        {
            if (datumPar.ConvertModel == (int)Coord.ConvertEnum.Four)
            {
                // The four-parameter dialog receives only the plane maximum. On OK, FPs and the
                // height parameters HPs are applied together.
                CalcFourResult calcFourResult = new CalcFourResult(datumPar.FPs, maxPlane);
                calcFourResult.Owner = this;
                calcFourResult.StartPosition = FormStartPosition.CenterParent;
                if (calcFourResult.ShowDialog() == DialogResult.OK)
                {
                    HiMaxSys.CurrentCoord.SetFourAndHeightParams(datumPar.FPs.DX, datumPar.FPs.DY, datumPar.FPs.T, datumPar.FPs.K, (Coord.HFixEnum)datumPar.HFixModel, datumPar.HPs);
                }
                return;
            }
            CalcSevenResult calcSevenResult = new CalcSevenResult(datumPar.SPs, maxPlane, maxHeight);
            calcSevenResult.Owner = this;
            calcSevenResult.StartPosition = FormStartPosition.CenterParent;
            if (calcSevenResult.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Three applies only DX, DY and DZ, while Seven and OneStep pass the same seven values
            // to different setters. Any other value applies nothing.
            switch (datumPar.ConvertModel)
            {
                case (int)Coord.ConvertEnum.Seven:
                    HiMaxSys.CurrentCoord.SetSevenParams(datumPar.SPs.DX, datumPar.SPs.DY, datumPar.SPs.DZ, datumPar.SPs.sWX, datumPar.SPs.sWY, datumPar.SPs.sWZ, datumPar.SPs.K);
                    break;
                case (int)Coord.ConvertEnum.Three:
                    HiMaxSys.CurrentCoord.SetThreeParams(datumPar.SPs.DX, datumPar.SPs.DY, datumPar.SPs.DZ);
                    break;
                case (int)Coord.ConvertEnum.OneStep:
                    HiMaxSys.CurrentCoord.SetOneStepParams(datumPar.SPs.DX, datumPar.SPs.DY, datumPar.SPs.DZ, datumPar.SPs.sWX, datumPar.SPs.sWY, datumPar.SPs.sWZ, datumPar.SPs.K);
                    break;
            }
        }

        /// <summary>
        /// Saving on close keeps checkbox changes that no add, edit or delete has saved.
        /// </summary>
        private void CalcSeven_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.SaveSevenData();
        }

        /// <summary>
        /// components is disposed only when disposing and non-null; the base form then releases the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls, taking each control's Name and resource key from
        /// Resources strings, with layout suspended until all are added. listPoints gets
        /// checkboxes, full-row selection and single selection, which the handlers rely on. The
        /// method-combo handler, the four button handlers and the closing handler are attached
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CalcSeven));
            this.comboConvertArith = new ComboBox();
            this.labelConvertArith = new Label();
            this.listPoints = new ListView();
            this.columnName = new ColumnHeader();
            this.columnB = new ColumnHeader();
            this.columnL = new ColumnHeader();
            this.columnGpsH = new ColumnHeader();
            this.columnX = new ColumnHeader();
            this.columnY = new ColumnHeader();
            this.columnH = new ColumnHeader();
            this.columnPlaneResidual = new ColumnHeader();
            this.columnHeightResidual = new ColumnHeader();
            this.buttonAdd = new Button();
            this.buttonMod = new Button();
            this.buttonDelete = new Button();
            this.buttonCalc = new Button();
            this.labelHFixArith = new Label();
            this.comboHFixArith = new ComboBox();
            base.SuspendLayout();
            this.comboConvertArith.FormattingEnabled = true;
            componentResourceManager.ApplyResources(this.comboConvertArith, Resources.ComboConvertArith);
            this.comboConvertArith.Name = Resources.ComboConvertArith;
            this.comboConvertArith.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboConvertArith.SelectedIndexChanged += this.ComboConvertArith_SelectedIndexChanged;
            componentResourceManager.ApplyResources(this.labelConvertArith, Resources.ConvertArith);
            this.labelConvertArith.ForeColor = SystemColors.ControlText;
            this.labelConvertArith.Name = Resources.ConvertArith;
            componentResourceManager.ApplyResources(this.listPoints, Resources.ListPoints);
            this.listPoints.CheckBoxes = true;
            this.listPoints.Columns.AddRange(new ColumnHeader[]
            {
                this.columnName,
                this.columnB,
                this.columnL,
                this.columnGpsH,
                this.columnX,
                this.columnY,
                this.columnH,
                this.columnPlaneResidual,
                this.columnHeightResidual
            });
            this.listPoints.FullRowSelect = true;
            this.listPoints.GridLines = true;
            this.listPoints.HideSelection = false;
            this.listPoints.MultiSelect = false;
            this.listPoints.Name = Resources.ListPoints;
            this.listPoints.UseCompatibleStateImageBehavior = false;
            this.listPoints.View = View.Details;
            componentResourceManager.ApplyResources(this.columnName, Resources.HP_Name);
            componentResourceManager.ApplyResources(this.columnB, Resources.Longitude);
            componentResourceManager.ApplyResources(this.columnL, Resources.Latitude);
            componentResourceManager.ApplyResources(this.columnGpsH, Resources.GPSH);
            componentResourceManager.ApplyResources(this.columnX, Resources.x);
            componentResourceManager.ApplyResources(this.columnY, Resources.Y);
            componentResourceManager.ApplyResources(this.columnH, Resources.ZH);
            componentResourceManager.ApplyResources(this.columnPlaneResidual, Resources.SmallALL);
            componentResourceManager.ApplyResources(this.columnHeightResidual, Resources.SmallLL);
            componentResourceManager.ApplyResources(this.buttonAdd, Resources.ButtonAddEstimates);
            this.buttonAdd.Name = Resources.ButtonAddEstimates;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += this.ButtonAdd_Click;
            componentResourceManager.ApplyResources(this.buttonMod, Resources.ButtonMod);
            this.buttonMod.Name = Resources.ButtonMod;
            this.buttonMod.UseVisualStyleBackColor = true;
            this.buttonMod.Click += this.ButtonMod_Click;
            componentResourceManager.ApplyResources(this.buttonDelete, Resources.ButtonCalc);
            this.buttonDelete.Name = Resources.ButtonCalc;
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += this.ButtonDelete_Click;
            componentResourceManager.ApplyResources(this.buttonCalc, Resources.ButtonCancel);
            this.buttonCalc.Name = Resources.ButtonCancel;
            this.buttonCalc.UseVisualStyleBackColor = true;
            this.buttonCalc.Click += this.ButtonCalc_Click;
            componentResourceManager.ApplyResources(this.labelHFixArith, Resources.HFixArith);
            this.labelHFixArith.ForeColor = SystemColors.ControlText;
            this.labelHFixArith.Name = Resources.HFixArith;
            componentResourceManager.ApplyResources(this.comboHFixArith, Resources.ComboHFixArith);
            this.comboHFixArith.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboHFixArith.FormattingEnabled = true;
            this.comboHFixArith.Name = Resources.ComboHFixArith;
            componentResourceManager.ApplyResources(this, Resources.CalcSeven);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            base.Controls.Add(this.comboHFixArith);
            base.Controls.Add(this.labelHFixArith);
            base.Controls.Add(this.buttonCalc);
            base.Controls.Add(this.buttonDelete);
            base.Controls.Add(this.buttonMod);
            base.Controls.Add(this.buttonAdd);
            base.Controls.Add(this.listPoints);
            base.Controls.Add(this.labelConvertArith);
            base.Controls.Add(this.comboConvertArith);
            this.FormBorderStyle = FormBorderStyle.None;
            base.Name = Resources.CalcSeven;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.FormClosing += this.CalcSeven_FormClosing;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private IContainer components;

        private ComboBox comboConvertArith;

        private Label labelConvertArith;

        /// <summary>
        /// Nine columns: name, B, L, GPS height, x, y, h, plane residual and height residual,
        /// matching subitem indices 0 to 8.
        /// </summary>
        private ListView listPoints;

        private Button buttonAdd;

        private Button buttonMod;

        private Button buttonDelete;

        private Button buttonCalc;

        private Label labelHFixArith;

        /// <summary>
        /// Visible only when Four is chosen; its text is then a key of MY_HFixParDic.
        /// </summary>
        private ComboBox comboHFixArith;

        private ColumnHeader columnName;

        private ColumnHeader columnB;

        private ColumnHeader columnL;

        private ColumnHeader columnGpsH;

        private ColumnHeader columnX;

        private ColumnHeader columnY;

        private ColumnHeader columnH;

        private ColumnHeader columnPlaneResidual;

        private ColumnHeader columnHeightResidual;
    }
}
