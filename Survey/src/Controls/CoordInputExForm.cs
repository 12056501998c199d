/*
 * A dialog for entering one point either as grid north/east values or as latitude/longitude,
 * returned as a grid PointXY through Pos. The constructor stores the starting point and applies
 * theme colours. Load switches to grid mode and fills the numeric boxes from that point. Toggling
 * the mode radio converts the current entry between the two forms through HiMaxSys.CurrentCoord,
 * and the library button fills the visible pair from the first picked record. OK converts the
 * entry to grid, converts it back to check the latitude/longitude range, and only then closes the
 * dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using HCollector;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using HCollector.Controls;
using Collector;
using SurveyLib;

namespace Survey.Controls
{
    /// <summary>
    /// 坐标输入窗体(功能加强版)
    /// </summary>
    public class CoordInputExForm : Form
    {
        #region 变量
        /// <summary>
        /// Grid point in north/east order. It holds the constructor's value until OK replaces it,
        /// and OK replaces it before the range check, so a rejected OK still leaves the rejected
        /// point here.
        /// </summary>
        private PointXY pos;
        private IContainer components;
        private CoordTextBoxEx ttY;
        private CoordTextBoxEx ttX;
        private Button btnCancel;
        private Button btnOK;
        private Label lblB;
        private Label lblL;
        private Label lblNote;
        private NumericUpDown nudx;
        private NumericUpDown nudy;
        private RadioButton rbL;
        private RadioButton rbXY;
        private Button btnUnit;
        private ToolTip toolTip;
        private Button btnLibery;
        #endregion

        #region 属性
        /// <summary>
        /// 获取坐标点
        /// </summary>
        public PointXY Pos
        {
            get { return pos; }
        }
        #endregion

        #region 方法
        public CoordInputExForm(PointXY pt)
        {
            InitializeComponent();
            // The numeric grid boxes sit on top of the latitude/longitude boxes;
            // rbL_CheckedChanged keeps only one pair visible.
            this.nudx.Location = this.ttX.Location;
            this.nudy.Location = this.ttY.Location;
            // Widens the designer's ±999999999 limits to the full decimal range.
            this.nudy.Maximum = decimal.MaxValue;
            this.nudx.Maximum = decimal.MaxValue;
            this.nudy.Minimum = decimal.MinValue;
            this.nudx.Minimum = decimal.MinValue;
            this.pos = pt;
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            // Only controls added directly to the form are themed; buttons get the button colour
            // and everything else the background colour.
            foreach (Control control in this.Controls)
            {
                control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                if (control is Button)
                {
                    control.BackColor = HiMaxSys.themestyle.Button_backcolor;
                }
                else
                {
                    control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                }
            }
        }

        private void CoordInputExForm_Load(object sender, EventArgs e)
        {
            // Checking rbXY unchecks rbL, which fires rbL_CheckedChanged; that writes a conversion
            // of the latitude/longitude boxes into nudx/nudy, so the next two lines must follow it
            // to load pos instead.
            this.rbXY.Checked = true;
            this.nudx.Text = this.pos.dNorth.ToString();
            this.nudy.Text = this.pos.dEast.ToString();
        }

        private void Btn_Libery_Click(object sender, EventArgs e)
        {
            CoordLibraryForm coordLibraryForm = new CoordLibraryForm(false);
            coordLibraryForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            coordLibraryForm.StartPosition = FormStartPosition.CenterScreen;
            if (coordLibraryForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Only the first selected record is used; an empty selection leaves the inputs
            // unchanged.
            CoordLib[] coordData = coordLibraryForm.CoordData;
            if (coordData.Length == 0)
            {
                return;
            }
            if (this.rbXY.Checked)
            {
                this.nudx.Text = coordData[0].Coord.dNorth.ToString();
                this.nudy.Text = coordData[0].Coord.dEast.ToString();
                return;
            }
            double num = 0.0;
            double num2 = 0.0;
            // Gives latitude in num and longitude in num2. A result outside ±90/±180 is replaced
            // by 0,0 before it is shown.
            HiMaxSys.CurrentCoord.xytoBL(coordData[0].Coord.dNorth, coordData[0].Coord.dEast, ref num, ref num2);
            if (num > 90.0 || num < -90.0 || num2 > 180.0 || num2 < -180.0)
            {
                num = 0.0;
                num2 = 0.0;
            }
            this.ttX.Value = num;
            this.ttY.Value = num2;
        }

        /// <summary>
        /// 窗体确定时响应
        /// </summary>
        private void CoordInputForm_OK(object sender, EventArgs e)
        {
            double num = 0.0;
            double num2 = 0.0;
            if (this.rbL.Checked)
            {
                double num3 = 0.0;
                double num4 = 0.0;
                // ttX holds latitude (IsLatitude is true) and ttY holds longitude; they are
                // converted to north/east.
                HiMaxSys.CurrentCoord.BLtoxy(this.ttX.Value, this.ttY.Value, ref num3, ref num4);
                this.pos = new PointXY(num3, num4);
            }
            else
            {
                this.pos = new PointXY((double)this.nudx.Value, (double)this.nudy.Value);
            }
            // Converts the grid point back to check its range. If the latitude comes out as 95,
            // for example, the message is shown and the dialog stays open.
            HiMaxSys.CurrentCoord.xytoBL(this.pos.dNorth, this.pos.dEast, ref num, ref num2);
            if (num > 90.0 || num < -90.0 || num2 > 180.0 || num2 < -180.0)
            {
                MessageBox.Show(Survey.Properties.Resources.CoordRangeMessage(), Survey.Properties.Resources.CoordRangeCaption());
                return;
            }
            // Setting DialogResult on a modal dialog closes it and returns OK to the ShowDialog
            // caller.
            base.DialogResult = DialogResult.OK;
        }

        private void CoordInputForm_Cancel(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// rbXY has no handler, so this one runs on both check and uncheck of rbL and converts the
        /// entry toward whichever mode is now active.
        /// </summary>
        private void rbL_CheckedChanged(object sender, EventArgs e)
        {
            this.ttX.Visible = this.rbL.Checked;
            this.ttY.Visible = this.rbL.Checked;
            this.btnUnit.Visible = this.rbL.Checked;
            this.nudx.Visible = !this.rbL.Checked;
            this.nudy.Visible = !this.rbL.Checked;
            this.lblB.Text = this.rbL.Checked ? Survey.Properties.Resources.BLabelText() : Survey.Properties.Resources.XLabelText();
            this.lblL.Text = this.rbL.Checked ? Survey.Properties.Resources.LLabelText() : Survey.Properties.Resources.YLabelText();
            if (this.rbL.Checked)
            {
                double num = 0.0;
                double num2 = 0.0;
                HiMaxSys.CurrentCoord.xytoBL((double)this.nudx.Value, (double)this.nudy.Value, ref num, ref num2);
                if (num > 90.0 || num < -90.0 || num2 > 180.0 || num2 < -180.0)
                {
                    num = 0.0;
                    num2 = 0.0;
                }
                this.ttX.Value = num;
                this.ttY.Value = num2;
            }
            else
            {
                double num3 = 0.0;
                double num4 = 0.0;
                HiMaxSys.CurrentCoord.BLtoxy(this.ttX.Value, this.ttY.Value, ref num3, ref num4);
                this.nudx.Text = num3.ToString();
                this.nudy.Text = num4.ToString();
            }
        }

        private void btnUnit_Click(object sender, EventArgs e)
        {
            // Steps through the three unit modes: mode 2 gives 3 % 3 = 0. Both boxes take ttX's
            // next mode, so they stay in step.
            int num = (int)this.ttX.InputMode + 1;
            this.ttX.InputMode = (CoordUnits)(num % 3);
            this.ttY.InputMode = (CoordUnits)(num % 3);
        }

        /// <summary>
        /// components owns the tooltip.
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
        /// rbL is checked here before its CheckedChanged handler is attached, so no conversion runs
        /// during construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CoordInputExForm));
            this.ttY = new HCollector.Controls.CoordTextBoxEx();
            this.ttX = new HCollector.Controls.CoordTextBoxEx();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblB = new System.Windows.Forms.Label();
            this.lblL = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.nudx = new System.Windows.Forms.NumericUpDown();
            this.nudy = new System.Windows.Forms.NumericUpDown();
            this.rbL = new System.Windows.Forms.RadioButton();
            this.rbXY = new System.Windows.Forms.RadioButton();
            this.btnUnit = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnLibery = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudy)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.ttY, "ttY");
            this.ttY.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.ttY.IsLatitude = false;
            this.ttY.Name = "ttY";
            this.ttY.Value = 0;

            resources.ApplyResources(this.ttX, "ttX");
            this.ttX.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.ttX.IsLatitude = true;
            this.ttX.Name = "ttX";
            this.ttX.Value = 0;

            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.CoordInputForm_Cancel);

            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.CoordInputForm_OK);

            resources.ApplyResources(this.lblB, "lblB");
            this.lblB.Name = "lblB";

            resources.ApplyResources(this.lblL, "lblL");
            this.lblL.Name = "lblL";

            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";

            this.nudx.DecimalPlaces = 4;
            resources.ApplyResources(this.nudx, "nudx");
            this.nudx.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudx.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.nudx.Name = "nudx";
            this.nudx.Value = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});

            this.nudy.DecimalPlaces = 4;
            resources.ApplyResources(this.nudy, "nudy");
            this.nudy.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudy.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.nudy.Name = "nudy";

            resources.ApplyResources(this.rbL, "rbL");
            this.rbL.Checked = true;
            this.rbL.Name = "rbL";
            this.rbL.TabStop = true;
            this.rbL.UseVisualStyleBackColor = true;
            this.rbL.CheckedChanged += new System.EventHandler(this.rbL_CheckedChanged);

            resources.ApplyResources(this.rbXY, "rbXY");
            this.rbXY.Name = "rbXY";
            this.rbXY.UseVisualStyleBackColor = true;

            this.btnUnit.Image = global::Survey.Properties.Resources.UnitButtonImage();
            resources.ApplyResources(this.btnUnit, "btnUnit");
            this.btnUnit.Name = "btnUnit";
            this.toolTip.SetToolTip(this.btnUnit, resources.GetString("btnUnit.ToolTip"));
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);

            resources.ApplyResources(this.btnLibery, "btnLibery");
            this.btnLibery.Name = "btnLibery";
            this.btnLibery.UseVisualStyleBackColor = true;
            this.btnLibery.Click += new System.EventHandler(this.Btn_Libery_Click);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnLibery);
            this.Controls.Add(this.btnUnit);
            this.Controls.Add(this.rbXY);
            this.Controls.Add(this.rbL);
            this.Controls.Add(this.nudy);
            this.Controls.Add(this.nudx);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.ttY);
            this.Controls.Add(this.ttX);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblB);
            this.Controls.Add(this.lblL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CoordInputExForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CoordInputExForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
