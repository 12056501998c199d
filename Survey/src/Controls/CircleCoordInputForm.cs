/*
 * Dialog that edits a circle by its centre and radius, letting the centre be typed either as
 * projected north/east values or as latitude/longitude. The constructor seeds the radius box and
 * stores the incoming centre. Load switches to north/east entry and shows that centre. Toggling
 * the radio pair converts between the two sets of boxes through the shared CurrentCoord converter.
 * On OK the visible boxes become a new north/east centre, which is converted back to
 * latitude/longitude for a range check before DialogResult is set to OK, and callers then read Pos
 * and Radius.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;


namespace Survey.Controls
{
    /// <summary>
    /// Pop-up for a circle's centre and radius. Pos holds the centre as north/east, whichever
    /// system it was entered in.
    /// </summary>
    public class CircleCoordInputForm:HCollector.Controls.BalloonWindow
    {
        /// <summary>
        /// Only the constructor and okButton_Click write this field; after Load the form never
        /// copies it back into the boxes.
        /// </summary>
        private Collector.PointXY position;
        public Collector.PointXY Pos {
            get { return position; }
        }
        /// <summary>
        /// Returns the same field as Pos, so both properties give the same point.
        /// </summary>
        public Collector.PointXY Psd {
            get { return position; }
        }
        public double Radius
        {
            // Read straight from the box, so it holds the edited radius even after Cancel.
            get { return (double)radiusBox.Value ; }

        }
        /// <summary>
        /// pt stays the result until OK replaces it. r must fit radiusBox's designer range of
        /// ±999999999, because that box is never widened and setting a NumericUpDown Value outside
        /// its range throws.
        /// </summary>
        public CircleCoordInputForm(Collector.PointXY pt,double r)
        {
            InitializeComponent();

            // The projected and geographic boxes share one position and the radio choice toggles
            // their visibility, so moving either pair in the designer has no effect here.
            northBox.Location = latitudeBox.Location;
            eastBox.Location = longitudeBox.Location;
            radiusBox.Value = (decimal)r;
            this.position = pt;
            // Widens the designer range of ±999999999 to the full decimal range so that any
            // projected value from the Pos passed in can be set without the box rejecting it.
            northBox.Maximum = decimal.MaxValue;
            eastBox.Maximum = decimal.MaxValue;
            northBox.Minimum = decimal.MinValue;
            eastBox.Minimum = decimal.MinValue;

            // Colours are read from the shared theme once, during construction, so an open form
            // keeps the colours that were current when it was built.
            this.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HCollector. DataSturct. HiMaxSys.themestyle.Text_forecolor;
            // Applies the theme only to controls that already exist, so it has to run after
            // InitializeComponent.
            foreach (Control c in this.Controls)
            {
                // Only direct children of the form are visited; the loop does not recurse into
                // nested controls.
                if (c is Button)
                {
                    c.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Button_backcolor;
                }
                else
                {
                    c.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                }
                c.ForeColor = HCollector. DataSturct. HiMaxSys.themestyle.Text_forecolor;
            }
        }

        private void CircleCoordInputForm_Load(object sender, EventArgs e)
        {
            // The designer checks latLonRadio, so checking xyRadio here raises
            // latLonRadio_CheckedChanged, which swaps the visible boxes to north/east before the
            // text is filled in.
            xyRadio.Checked = true;
            // These lines run after the toggle, so they replace the north/east text that the
            // handler computed from the latitude/longitude boxes, which still hold their designer
            // value of 0.
            northBox.Text = position.dNorth.ToString();
            eastBox.Text = position.dEast.ToString();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (latLonRadio.Checked)
            {
                double x = 0, y = 0;
                // x and y are passed to PointXY in that order, the same north-then-east order that
                // the else branch uses with northBox and eastBox.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(latitudeBox.Value, longitudeBox.Value, ref x, ref y);
                position = new Collector.PointXY(x, y);
            }
            else
            {
                position = new Collector.PointXY(
                    (double)northBox.Value, (double)eastBox.Value);
            }

            // Whichever entry mode was used, the centre is converted back to latitude/longitude
            // and checked, so Pos is only accepted when it maps into ±90 / ±180.
            double b = 0, l = 0;
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(position.dNorth, position.dEast, ref b, ref l);

            if (b < -90 || b > 90)
            {
                 System.Windows.Forms.MessageBox.Show(Survey.Properties.Resources.CoordOutofRange,Survey.Properties.Resources.InfomationCaption);
                // Returns without setting DialogResult, so the dialog stays open. Pos has already
                // been overwritten with the rejected value at this point.
                return;
            }
            if (l < -180 || l > 180)
            {
                 System.Windows.Forms.MessageBox.Show(Survey.Properties.Resources.CoordOutofRange, Survey.Properties.Resources.InfomationCaption);
                return    ;
            }
            // Reached only when both checks pass; for example, b = 45 with l = 200 passes the
            // latitude test but stops at the longitude test.
            this.DialogResult    = System.Windows.Forms.DialogResult.OK;

        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

     
        /// <summary>
        /// Fires both when latLonRadio becomes checked and when xyRadio takes the check from it, so
        /// this one handler covers both directions.
        /// </summary>
        private void latLonRadio_CheckedChanged(object sender, EventArgs e)
        {
            //改变状态切换经纬度
            latitudeBox.Visible = latLonRadio.Checked;
            longitudeBox.Visible = latLonRadio.Checked;
            unitButton.Visible = latLonRadio.Checked;
            northBox.Visible = !latLonRadio.Checked;
            eastBox.Visible = !latLonRadio.Checked;

            if (latLonRadio.Checked)
            {
                eastLabel.Text = Survey.Properties.Resources.Longtitude;
                northLabel.Text = Survey.Properties.Resources.Latitude;

                double b = 0, l = 0;
                // The projected values are converted before the range check, so a northing/easting
                // that falls outside valid latitude/longitude shows as 0,0 instead of pushing an
                // out-of-range value into the coordinate boxes.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL((double)northBox.Value, (double)eastBox.Value, ref b, ref l);
                if (b > 90 || b < -90 || l > 180 || l < -180)
                {
                    b = 0;
                    l = 0;
                }
                latitudeBox.Value = b;
                longitudeBox.Value = l;
            }
            else
            {
                eastLabel.Text = Survey.Properties.Resources.YCoordlabelText;
                northLabel.Text = Survey.Properties.Resources.XCoordlabelText;

                double x = 0, y = 0;
                // Switching back overwrites the north/east boxes with the conversion of the
                // latitude/longitude boxes. An earlier north/east entry therefore survives only as
                // far as the xytoBL and BLtoxy round trip keeps it, and an entry that mapped out
                // of range comes back as the projection of 0,0.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(latitudeBox.Value, longitudeBox.Value, ref x, ref y);
                northBox.Text = x.ToString();
                eastBox.Text = y.ToString();
            }

        }

        private void unitButton_Click(object sender, EventArgs e)
        {
            // Cycles the angle format through the three CoordUnits values: 0 goes to 1, 1 to 2,
            // and 2 wraps back to 0. Both boxes are always set to the same mode.
            int mode = (int)latitudeBox.InputMode + 1;
            latitudeBox.InputMode = (HCollector.DataSturct.CoordUnits)(mode % 3);
            longitudeBox.InputMode = (HCollector.DataSturct.CoordUnits)(mode % 3);

        }



        /// <summary>
        /// components owns the tooltip created in InitializeComponent, so disposing it also
        /// releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CircleCoordInputForm));
            this.longitudeBox = new HCollector.Controls.CoordTextBoxEx();
            this.latitudeBox = new HCollector.Controls.CoordTextBoxEx();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.eastLabel = new System.Windows.Forms.Label();
            this.northLabel = new System.Windows.Forms.Label();
            this.centerLabel = new System.Windows.Forms.Label();
            this.northBox = new System.Windows.Forms.NumericUpDown();
            this.eastBox = new System.Windows.Forms.NumericUpDown();
            this.latLonRadio = new System.Windows.Forms.RadioButton();
            this.xyRadio = new System.Windows.Forms.RadioButton();
            this.unitButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.radiusLabel = new System.Windows.Forms.Label();
            this.radiusBox = new System.Windows.Forms.NumericUpDown();
            this.unitLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.northBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eastBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiusBox)).BeginInit();
            this.SuspendLayout();
            // 
            // longitudeBox
            // 
            this.longitudeBox.AccessibleDescription = null;
            this.longitudeBox.AccessibleName = null;
            resources.ApplyResources(this.longitudeBox, "pJUn1vFh5C");
            this.longitudeBox.BackgroundImage = null;
            this.longitudeBox.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.longitudeBox.IsLatitude = false;
            this.longitudeBox.Name = "pJUn1vFh5C";
            this.toolTip.SetToolTip(this.longitudeBox, resources.GetString("pJUn1vFh5C.ToolTip"));
            this.longitudeBox.Value = 0;
            // 
            // latitudeBox
            // 
            this.latitudeBox.AccessibleDescription = null;
            this.latitudeBox.AccessibleName = null;
            resources.ApplyResources(this.latitudeBox, "ofBnbmTOMv");
            this.latitudeBox.BackgroundImage = null;
            this.latitudeBox.InputMode = default(HCollector.DataSturct.CoordUnits);
            this.latitudeBox.IsLatitude = true;
            this.latitudeBox.Name = "ofBnbmTOMv";
            this.toolTip.SetToolTip(this.latitudeBox, resources.GetString("ofBnbmTOMv.ToolTip"));
            this.latitudeBox.Value = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = null;
            this.cancelButton.AccessibleName = null;
            resources.ApplyResources(this.cancelButton, "Lf3nwDUisk");
            this.cancelButton.BackgroundImage = null;
            this.cancelButton.Name = "Lf3nwDUisk";
            this.toolTip.SetToolTip(this.cancelButton, resources.GetString("Lf3nwDUisk.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.AccessibleDescription = null;
            this.okButton.AccessibleName = null;
            resources.ApplyResources(this.okButton, "vTUnXSAqhr");
            this.okButton.BackgroundImage = null;
            this.okButton.Name = "vTUnXSAqhr";
            this.toolTip.SetToolTip(this.okButton, resources.GetString("vTUnXSAqhr.ToolTip"));
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // eastLabel
            // 
            this.eastLabel.AccessibleDescription = null;
            this.eastLabel.AccessibleName = null;
            resources.ApplyResources(this.eastLabel, "JpTn4QGplF");
            this.eastLabel.Name = "JpTn4QGplF";
            this.toolTip.SetToolTip(this.eastLabel, resources.GetString("JpTn4QGplF.ToolTip"));
            // 
            // northLabel
            // 
            this.northLabel.AccessibleDescription = null;
            this.northLabel.AccessibleName = null;
            resources.ApplyResources(this.northLabel, "zphnWuGOPF");
            this.northLabel.Name = "zphnWuGOPF";
            this.toolTip.SetToolTip(this.northLabel, resources.GetString("zphnWuGOPF.ToolTip"));
            // 
            // centerLabel
            // 
            this.centerLabel.AccessibleDescription = null;
            this.centerLabel.AccessibleName = null;
            resources.ApplyResources(this.centerLabel, "dUunmYG9En");
            this.centerLabel.Name = "dUunmYG9En";
            this.toolTip.SetToolTip(this.centerLabel, resources.GetString("dUunmYG9En.ToolTip"));
            // 
            // northBox
            // 
            this.northBox.AccessibleDescription = null;
            this.northBox.AccessibleName = null;
            resources.ApplyResources(this.northBox, "CZWnOft2nJ");
            this.northBox.DecimalPlaces = 4;
            this.northBox.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.northBox.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.northBox.Name = "CZWnOft2nJ";
            this.toolTip.SetToolTip(this.northBox, resources.GetString("CZWnOft2nJ.ToolTip"));
            this.northBox.Value = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            // 
            // eastBox
            // 
            this.eastBox.AccessibleDescription = null;
            this.eastBox.AccessibleName = null;
            resources.ApplyResources(this.eastBox, "LxrnhZZyNH");
            this.eastBox.DecimalPlaces = 4;
            this.eastBox.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.eastBox.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.eastBox.Name = "LxrnhZZyNH";
            this.toolTip.SetToolTip(this.eastBox, resources.GetString("LxrnhZZyNH.ToolTip"));
            // 
            // latLonRadio
            // 
            this.latLonRadio.AccessibleDescription = null;
            this.latLonRadio.AccessibleName = null;
            resources.ApplyResources(this.latLonRadio, "cjcnTlFXsW");
            this.latLonRadio.BackgroundImage = null;
            this.latLonRadio.Checked = true;
            this.latLonRadio.Name = "cjcnTlFXsW";
            this.latLonRadio.TabStop = true;
            this.toolTip.SetToolTip(this.latLonRadio, resources.GetString("cjcnTlFXsW.ToolTip"));
            this.latLonRadio.UseVisualStyleBackColor = true;
            this.latLonRadio.CheckedChanged += new System.EventHandler(this.latLonRadio_CheckedChanged);
            // 
            // xyRadio
            // 
            this.xyRadio.AccessibleDescription = null;
            this.xyRadio.AccessibleName = null;
            resources.ApplyResources(this.xyRadio, "Ly5ncvnk4h");
            this.xyRadio.BackgroundImage = null;
            this.xyRadio.Name = "Ly5ncvnk4h";
            this.toolTip.SetToolTip(this.xyRadio, resources.GetString("Ly5ncvnk4h.ToolTip"));
            this.xyRadio.UseVisualStyleBackColor = true;
            // 
            // unitButton
            // 
            this.unitButton.AccessibleDescription = null;
            this.unitButton.AccessibleName = null;
            resources.ApplyResources(this.unitButton, "WFsnVXeant");
            this.unitButton.BackgroundImage = null;
            this.unitButton.Font = null;
            this.unitButton.Image = Survey.Properties.Resources.SwitchUnit;
            this.unitButton.Name = "WFsnVXeant";
            this.toolTip.SetToolTip(this.unitButton, resources.GetString("WFsnVXeant.ToolTip"));
            this.unitButton.UseVisualStyleBackColor = true;
            this.unitButton.Click += new System.EventHandler(this.unitButton_Click);
            // 
            // radiusLabel
            // 
            this.radiusLabel.AccessibleDescription = null;
            this.radiusLabel.AccessibleName = null;
            resources.ApplyResources(this.radiusLabel, "nePnBtXOrS");
            this.radiusLabel.Name = "nePnBtXOrS";
            this.toolTip.SetToolTip(this.radiusLabel, resources.GetString("nePnBtXOrS.ToolTip"));
            // 
            // radiusBox
            // 
            this.radiusBox.AccessibleDescription = null;
            this.radiusBox.AccessibleName = null;
            resources.ApplyResources(this.radiusBox, "BkindDmH8u");
            this.radiusBox.DecimalPlaces = 4;
            this.radiusBox.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.radiusBox.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.radiusBox.Name = "BkindDmH8u";
            this.toolTip.SetToolTip(this.radiusBox, resources.GetString("BkindDmH8u.ToolTip"));
            // 
            // unitLabel
            // 
            this.unitLabel.AccessibleDescription = null;
            this.unitLabel.AccessibleName = null;
            resources.ApplyResources(this.unitLabel, "RkAnM4QQpw");
            this.unitLabel.Name = "RkAnM4QQpw";
            this.toolTip.SetToolTip(this.unitLabel, resources.GetString("RkAnM4QQpw.ToolTip"));
            // 
            // CircleCoordInputForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.radiusBox);
            this.Controls.Add(this.radiusLabel);
            this.Controls.Add(this.unitButton);
            this.Controls.Add(this.xyRadio);
            this.Controls.Add(this.latLonRadio);
            this.Controls.Add(this.eastBox);
            this.Controls.Add(this.northBox);
            this.Controls.Add(this.centerLabel);
            this.Controls.Add(this.longitudeBox);
            this.Controls.Add(this.latitudeBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.eastLabel);
            this.Controls.Add(this.northLabel);
            this.Icon = null;
            this.Name = "CircleCoordInputForm";
            this.Sleek = true;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.CircleCoordInputForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.northBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eastBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radiusBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows窗体设计器生成的代码

        private System.ComponentModel.IContainer components;
        private HCollector.Controls.CoordTextBoxEx longitudeBox;
        private HCollector.Controls.CoordTextBoxEx latitudeBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label eastLabel;
        private System.Windows.Forms.Label northLabel;
        private System.Windows.Forms.Label centerLabel;
        /// <summary>
        /// Projected centre boxes with four decimal places; unlike radiusBox, their range is
        /// widened in the constructor.
        /// </summary>
        private System.Windows.Forms.NumericUpDown northBox;
        private System.Windows.Forms.NumericUpDown eastBox;
        private System.Windows.Forms.RadioButton latLonRadio;
        private System.Windows.Forms.RadioButton xyRadio;
        private System.Windows.Forms.Button unitButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label radiusLabel;
        private System.Windows.Forms.NumericUpDown radiusBox;
        private System.Windows.Forms.Label unitLabel;
    }
}
