/*
 * Edits one line's vertices and drawing style, showing the vertices in a grid either as B/L values
 * or as N/E values converted through the current coordinate system. Each vertex is held twice, in
 * a B/L list and an N/E list kept at matching indexes. Binding lists wrap both lists, and
 * whichever radio button is checked decides which one feeds the grid. Adds, inserts, deletes and
 * edits set CoordChenged. On save, the baseline's points are rebuilt from the B/L list only, then
 * name, width and color are copied and OnDataChanged is raised.
 */
namespace Survey.Controls {
    public class CommonLineSetForm : PlanDrawForm {
        /// <summary>
        /// B/L value of each vertex; index i here and in xyCoords must describe the same vertex.
        /// </summary>
        private System.Collections.Generic.List<CoordDataBL> blCoords;
        private System.Collections.Generic.List<CoordDataXY> xyCoords;
        /// <summary>
        /// Each BindingList wraps its List rather than copying it, so an Add, Insert or RemoveAt on
        /// the binding list also changes the backing list.
        /// </summary>
        private System.ComponentModel.BindingList<CoordDataBL> blBindingList;
        private System.ComponentModel.BindingList<CoordDataXY> xyBindingList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dgvCoords;
        private System.Windows.Forms.RadioButton rbBL;
        private System.Windows.Forms.RadioButton rbXY;
        private System.Windows.Forms.Label lblLineWidth;
        private System.Windows.Forms.NumericUpDown nudLineWidth;
        private System.Windows.Forms.Label lblColor;
        private HCollector.Controls.ColorPicker colorPicker;
        public CommonLineSetForm(SurveyLib.BaseLine line) {
            InitializeComponent();
            blCoords = new System.Collections.Generic.List<CoordDataBL>();
            xyCoords = new System.Collections.Generic.List<CoordDataXY>();
            baseline = line;
            UpdateUI(line);
        }
        /// <summary>
        /// The point is read as B in dNorth and L in dEast. It goes into the baseline at once, and
        /// the grid lists get both forms of it before listeners get the updated point array.
        /// </summary>
        public override void AddPoint(Collector.PointXY point) {
            baseline.AddBasePoint(point);
            AddCoordRow(point);
            OnLinePointsChanged(this, (Collector.PointXY[])baseline.BaseLines);
        }
        private void AddCoordRow(Collector.PointXY point) {
            Collector.PointXY xy = new Collector.PointXY();
            // Derives the N/E form so the XY view can show this vertex without converting again
            // later.
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref xy.dNorth, ref xy.dEast);
            {
                CoordDataBL bl = new CoordDataBL();
                bl.B = point.dNorth;
                bl.L = point.dEast;
                blBindingList.Add(bl);
            }
            {
                CoordDataXY coord = new CoordDataXY();
                coord.N = xy.dNorth;
                coord.E = xy.dEast;
                xyBindingList.Add(coord);
            }
            // Marks the lists as the source of truth, so ResetBaseCoord rebuilds the baseline from
            // them on save.
            CoordChenged = true;
        }
        public override void Save() {
            btnSave_Click(btnSave, System.EventArgs.Empty);
        }
        private void btnSave_Click(object sender, System.EventArgs e) {
            // A line with fewer than two vertices is not saved, and no message is shown.
            if (((Collector.PointXY[])baseline.BaseLines).Length < 2) {
                return;
            }
            baseline.lineName = tbxLineName.Text;
            baseline.LineWidth = (float)nudLineWidth.Value;
            baseline.LineColor = System.Drawing.ColorTranslator.ToWin32(colorPicker.Color);
            // Runs before OnDataChanged so that listeners see the edited vertices, not the old
            // ones.
            ResetBaseCoord();
            OnDataChanged(baseline, new BaseLineArgs() {IsDelete = false, IsNewLine = CreateNewLine});
        }
        public override void ResetBaseCoord() {
            // Without changes the baseline keeps its points. Otherwise it is cleared and refilled
            // in list order from blCoords, and xyCoords is never read here.
            if (CoordChenged) {
                baseline.BasePointClear();
                blCoords.ForEach(AddBasePoint);
            }
        }
        private void LoadCoordList() {
            Collector.PointXY[] points = (Collector.PointXY[])baseline.BaseLines;
            blCoords.Clear();
            xyCoords.Clear();
            for (int i = 0; i < points.Length; i++) {
                Collector.PointXY point = points[i];
                Collector.PointXY xy = new Collector.PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref xy.dNorth, ref xy.dEast);
                {
                    CoordDataBL bl = new CoordDataBL();
                    bl.L = point.dEast;
                    bl.B = point.dNorth;
                    blCoords.Add(bl);
                }
                {
                    CoordDataXY coord = new CoordDataXY();
                    coord.E = xy.dEast;
                    coord.N = xy.dNorth;
                    xyCoords.Add(coord);
                }
            }
            // The binding lists are recreated because the old ones would still be bound to the
            // grid after the backing lists were cleared and refilled.
            blBindingList = new System.ComponentModel.BindingList<CoordDataBL>(blCoords);
            xyBindingList = new System.ComponentModel.BindingList<CoordDataXY>(xyCoords);
            if (rbBL.Checked) {
                dgvCoords.DataSource = blBindingList;
            } else {
                dgvCoords.DataSource = xyBindingList;
            }
        }
        public override void UpdateUI(SurveyLib.BaseLine baseline) {
            // The base class runs first. Then the grid lists, the width box and the color picker
            // are reloaded from the same baseline.
            base.UpdateUI(baseline);
            LoadCoordList();
            nudLineWidth.Text = baseline.LineWidth.ToString();
            // Color is stored as a Win32 value by btnSave_Click and is turned back into a Color
            // here.
            colorPicker.Color = HCollector.FunctionClass.ConvertTools.RgbToColor(baseline.LineColor);
        }
        private void dgvCoords_RowStateChanged(object sender, System.Windows.Forms.DataGridViewRowStateChangedEventArgs e) {
            try {
                // Row headers are numbered from 1, so row index 0 shows as 1. Any error while
                // setting the header is ignored.
                e.Row.HeaderCell.Value = string.Format(GetString(6188), e.Row.Index + 1);
            } catch {
            }
        }
        private void dgvCoords_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e) {
            CoordChenged = true;
        }
        protected override void tsmiInsert_Click(object sender, System.EventArgs e) {
            if (dgvCoords.CurrentRow == null) {
                return;
            }
            // Inserting duplicates the selected vertex just after it. For example, selecting row 2
            // adds a copy at row 3, which the user can then modify.
            int index = dgvCoords.CurrentRow.Index;
            if (rbBL.Checked) {
                // Both lists get a copy of the current vertex at the same index, so the two lists
                // keep matching in length and index after an insert.
                blBindingList.Insert(index + 1, new CoordDataBL() {B = blCoords[index].B, L = blCoords[index].L});
                xyBindingList.Insert(index + 1, new CoordDataXY() {N = xyCoords[index].N, E = xyCoords[index].E});
            } else {
                xyBindingList.Insert(index + 1, new CoordDataXY() {N = xyCoords[index].N, E = xyCoords[index].E});
                blBindingList.Insert(index + 1, new CoordDataBL() {B = blCoords[index].B, L = blCoords[index].L});
            }
            CoordChenged = true;
        }
        protected override void tsmiDelete_Click(object sender, System.EventArgs e) {
            if (dgvCoords.CurrentRow == null) {
                return;
            }
            // Keeps at least two vertices, which is the same minimum btnSave_Click requires. With
            // three rows one delete is allowed and the next is refused.
            if (dgvCoords.RowCount <= 2) {
                System.Windows.Forms.MessageBox.Show(Survey.Properties.Resources.LastTwoPointsMessage());
                return;
            }
            // Removing the row goes through the bound list, so the list not shown loses the
            // vertex at the same index separately.
            int index = dgvCoords.CurrentRow.Index;
            dgvCoords.Rows.Remove(dgvCoords.CurrentRow);
            if (rbBL.Checked) {
                xyBindingList.RemoveAt(index);
            } else {
                blBindingList.RemoveAt(index);
            }
            CoordChenged = true;
        }
        private void dgvCoords_RowHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                dgvMenu.Show(System.Windows.Forms.Control.MousePosition);
            }
        }
        protected override void btnCoordLib_Click(object sender, System.EventArgs e) {
            // The library returns N/E coordinates. Each one is converted to B/L for AddPoint,
            // which converts it back to N/E for the grid, and the points are appended in the order
            // returned.
            HCollector.Controls.CoordLibraryForm form = new HCollector.Controls.CoordLibraryForm(false);
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
                return;
            }
            HCollector.FunctionClass.CoordLib[] coords = (HCollector.FunctionClass.CoordLib[])form.CoordData;
            for (int i = 0; i < coords.Length; i++) {
                Collector.PointXY point = new Collector.PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(coords[i].Coord.dNorth, coords[i].Coord.dEast, ref point.dNorth, ref point.dEast);
                AddPoint(point);
            }
        }
        protected override void tsmiModiy_Click(object sender, System.EventArgs e) {
            if (dgvCoords.CurrentRow == null) {
                return;
            }
            int index = dgvCoords.CurrentRow.Index;
            // The dialog starts from the N/E value of the selected row and returns N/E. Only B/L
            // is derived through xytoBL.
            CoordInputExForm form = new CoordInputExForm(new Collector.PointXY(xyCoords[index].N, xyCoords[index].E));
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                Collector.PointXY pos = form.Pos;
                double b = 0.0, l = 0.0;
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref b, ref l);
                // Replacing items through the binding list indexers updates both backing lists and
                // refreshes the bound grid.
                blBindingList[index] = new CoordDataBL() {B = b, L = l};
                xyBindingList[index] = new CoordDataXY() {N = pos.dNorth, E = pos.dEast};
                CoordChenged = true;
            }
        }
        private void dgvCoords_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e) {
            // Every bound column is cast to double, so any column of another type would throw
            // here.
            double value = (double)e.Value;
            if (!rbBL.Checked) {
                if (e.ColumnIndex == 0 || e.ColumnIndex == 1) {
                    e.Value = value.ToString(GetString(6198));
                }
                return;
            }
            // In B/L mode, columns 1 and 0 use the same unit formatter and differ only in the last
            // flag.
            if (e.ColumnIndex == 1) {
                e.Value = HCollector.DataSturct.Units.ToFormatCoord(value, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                return;
            }
            if (e.ColumnIndex == 0) {
                e.Value = HCollector.DataSturct.Units.ToFormatCoord(value, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                return;
            }
        }
        private void dgvCoords_DoubleClick(object sender, System.EventArgs e) {
            // Double-clicking runs the same handler as the modify menu item.
            tsmiModiy.PerformClick();
        }
        private void dgvCoords_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (e.Button != System.Windows.Forms.MouseButtons.Right) {
                return;
            }

            // The context menu only opens when there is a current row, because each menu action
            // works on that row.
            if (dgvCoords.CurrentRow == null) {
                return;
            }

            dgvMenu.Show(System.Windows.Forms.Control.MousePosition);
        }
        /// <summary>
        /// This handler serves both radio buttons, since checking rbXY unchecks rbBL. A fresh
        /// binding list wraps the same backing list, so the data is kept.
        /// </summary>
        private void rbBL_CheckedChanged(object sender, System.EventArgs e) {
            if (rbBL.Checked) {
                blBindingList = new System.ComponentModel.BindingList<CoordDataBL>(blCoords);
                dgvCoords.DataSource = blBindingList;
            } else {
                xyBindingList = new System.ComponentModel.BindingList<CoordDataXY>(xyCoords);
                dgvCoords.DataSource = xyBindingList;
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds this form's own controls and applies resources to controls it inherits. Each
        /// SetChildIndex call with 0 brings that control to the front, so the last control set ends
        /// up on top.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonLineSetForm));
            btnSave = new System.Windows.Forms.Button();
            dgvCoords = new System.Windows.Forms.DataGridView();
            rbBL = new System.Windows.Forms.RadioButton();
            rbXY = new System.Windows.Forms.RadioButton();
            lblLineWidth = new System.Windows.Forms.Label();
            nudLineWidth = new System.Windows.Forms.NumericUpDown();
            lblColor = new System.Windows.Forms.Label();
            colorPicker = new HCollector.Controls.ColorPicker();
            ((System.ComponentModel.ISupportInitialize)dgvCoords).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudLineWidth).BeginInit();
            SuspendLayout();
            resources.ApplyResources(btnDelete, GetString(6206));
            resources.ApplyResources(lblName, GetString(6228));
            resources.ApplyResources(tbxLineName, GetString(6246));
            resources.ApplyResources(cbxDrawMode, GetString(6272));
            resources.ApplyResources(lblNunberTxt, GetString(6298));
            resources.ApplyResources(lblLineNum, GetString(6326));
            resources.ApplyResources(btnCoordLib, GetString(6350));
            resources.ApplyResources(btnSave, GetString(6376));
            btnSave.Name = GetString(6376);
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            resources.ApplyResources(dgvCoords, GetString(6394));
            dgvCoords.AllowUserToAddRows = false;
            dgvCoords.AllowUserToDeleteRows = false;
            dgvCoords.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvCoords.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            dgvCoords.Name = GetString(6394);
            dgvCoords.ReadOnly = true;
            dgvCoords.RowTemplate.Height = 23;
            dgvCoords.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvCoords.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(dgvCoords_CellBeginEdit);
            dgvCoords.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvCoords_CellFormatting);
            dgvCoords.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvCoords_RowHeaderMouseClick);
            dgvCoords.DoubleClick += new System.EventHandler(dgvCoords_DoubleClick);
            dgvCoords.MouseDown += new System.Windows.Forms.MouseEventHandler(dgvCoords_MouseDown);
            resources.ApplyResources(rbBL, GetString(6414));
            rbBL.Checked = true;
            rbBL.Name = GetString(6414);
            rbBL.TabStop = true;
            rbBL.UseVisualStyleBackColor = true;
            rbBL.CheckedChanged += new System.EventHandler(rbBL_CheckedChanged);
            resources.ApplyResources(rbXY, GetString(6428));
            rbXY.Name = GetString(6428);
            rbXY.UseVisualStyleBackColor = true;
            resources.ApplyResources(lblLineWidth, GetString(1560));
            lblLineWidth.Name = GetString(1560);
            resources.ApplyResources(nudLineWidth, GetString(6442));
            nudLineWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0});
            nudLineWidth.Name = GetString(6442);
            nudLineWidth.Value = new decimal(new int[] { 1000, 0, 0, 196608});
            resources.ApplyResources(lblColor, GetString(1746));
            lblColor.Name = GetString(1746);
            resources.ApplyResources(colorPicker, GetString(6470));
            colorPicker.Color = System.Drawing.Color.Red;
            colorPicker.EnableText = false;
            colorPicker.FormattingEnabled = true;
            colorPicker.Name = GetString(6470);
            resources.ApplyResources(this, GetString(1430));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(colorPicker);
            Controls.Add(nudLineWidth);
            Controls.Add(lblColor);
            Controls.Add(lblLineWidth);
            Controls.Add(rbXY);
            Controls.Add(rbBL);
            Controls.Add(dgvCoords);
            Controls.Add(btnSave);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = GetString(6498);
            ShowInTaskbar = false;
            Controls.SetChildIndex(btnSave, 0);
            Controls.SetChildIndex(btnCoordLib, 0);
            Controls.SetChildIndex(dgvCoords, 0);
            Controls.SetChildIndex(tbxLineName, 0);
            Controls.SetChildIndex(lblName, 0);
            Controls.SetChildIndex(lblNunberTxt, 0);
            Controls.SetChildIndex(lblLineNum, 0);
            Controls.SetChildIndex(cbxDrawMode, 0);
            Controls.SetChildIndex(btnDelete, 0);
            Controls.SetChildIndex(rbBL, 0);
            Controls.SetChildIndex(rbXY, 0);
            Controls.SetChildIndex(lblLineWidth, 0);
            Controls.SetChildIndex(lblColor, 0);
            Controls.SetChildIndex(nudLineWidth, 0);
            Controls.SetChildIndex(colorPicker, 0);
            ((System.ComponentModel.ISupportInitialize)dgvCoords).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudLineWidth).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        private void AddBasePoint(CoordDataBL coord) {
            // B becomes dNorth and L becomes dEast, the same layout AddPoint expects.
            Collector.PointXY point = new Collector.PointXY(coord.B, coord.L);
            baseline.AddBasePoint(point);
        }
        private static string GetString(int id) {
            // Control names and format strings come from PlanLineFormStrings by id.
            return (string)PlanLineFormStrings.Get(id);
        }
    }
}
