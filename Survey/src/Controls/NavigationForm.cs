/*
 * Edits a navigation target, made of north and east coordinates plus a radius, held in a
 * UserEventArgs, and lets the user switch navigation on or off. The constructor keeps the given
 * args, or a fresh one when null, and OnLoad shows their values and applies theme colours.
 * Coordinates come from typing, from the coordinate library dialog, or from SetPickCoord while
 * pick mode is armed. Checking the box, and also closing the form, parses the text boxes and
 * converts the plane coordinates to B, L and H through the current coordinate system. Both write
 * the result into userArgs, but only the check box raises NavigationStateChange. The combo box
 * index is stored in a static field shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Survey.Controls
{
    public class NavigationForm : Form, ICoordPick
    {       
        /// <summary>
        /// IsNaviSetMode starts as true here, so groupBox2 is shown unless the caller sets it to
        /// false before the form loads.
        /// </summary>
        public NavigationForm(UserEventArgs usr)
        {
            InitializeComponent();
            this.IsNaviSetMode = true;
            userArgs = usr == null ? new UserEventArgs() : usr;
            navigationCoord = userArgs.NavigationCoord;
        }

        /// <summary>
        /// Show_Info runs before the theme is applied and may already raise NavigationStateChange
        /// when the args are open. In Collector builds, setting SelectedIndex to 0 fires
        /// SelectedIndexChanged, which resets the shared static index to 0 on every load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.Show_Info(userArgs);
            this.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            buttonSelect.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            buttonSelect.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            groupBox1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            groupBox1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            groupBox2.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            groupBox2.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            buttonPick.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            buttonPick.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HCollector.DataSturct.HiMaxType.Collector)
            {
                label6.Visible = true;
                comboBoxWorkedSelect.Visible = true;
                comboBoxWorkedSelect.SelectedIndex = 0;
            }
            base.OnLoad(e);
        }
       
        /// <summary>
        /// Setting Checked to true when the box was unchecked fires
        /// checkBoxSearchTask_CheckedChanged, so opening the form with IsOpen already true
        /// re-parses the boxes and raises NavigationStateChange. Setting it to false on an
        /// unchecked box fires nothing.
        /// </summary>
        private void Show_Info(UserEventArgs e)
        {
            textBoxRadius.Text = e.Radius.ToString();
            textBoxNorth.Text = e.NavigationCoord.Coord.dNorth.ToString();
            textBoxEast.Text = e.NavigationCoord.Coord.dEast.ToString();
            if (e.IsOpen)
            {
                this.checkBoxSearchTask.Checked = true;
                this.textBoxNorth.Enabled = false;
                this.textBoxEast.Enabled = false;
                this.buttonSelect.Enabled = false;
            }
            else
            {
                this.checkBoxSearchTask.Checked = false;
                this.textBoxNorth.Enabled = true;
                this.textBoxEast.Enabled = true;
                this.buttonSelect.Enabled = true;
            }
            this.groupBox2.Visible = this.IsNaviSetMode;
        }

        /// <summary>
        /// The checked branch locks every input, stores the parsed target in userArgs and raises
        /// the event. The unchecked branch re-enables the inputs and clears IsOpen but leaves the
        /// stored coordinate and radius as they were. Both branches raise NavigationStateChange.
        /// </summary>
        private void checkBoxSearchTask_CheckedChanged(object sender, EventArgs e)
        {
            int result;
            if (checkBoxSearchTask.Checked)
            {
                this.checkBoxSearchTask.Checked = true;
                this.textBoxNorth.Enabled = false;
                this.textBoxEast.Enabled = false;
                this.buttonSelect.Enabled = false;
                this.textBoxRadius.Enabled = false;
                try
                {
                    this.navigationCoord.Coord.dNorth = Convert.ToDouble(this.textBoxNorth.Text);
                    this.navigationCoord.Coord.dEast = Convert.ToDouble(this.textBoxEast.Text);
                    // xyhtoBLH reads north, east and the record's own h, and writes B, L and H
                    // back through ref into navigationCoord.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(this.navigationCoord.Coord.dNorth, this.navigationCoord.Coord.dEast, this.navigationCoord.h, ref this.navigationCoord.B, ref this.navigationCoord.L, ref this.navigationCoord.H);
                }
                catch
                {
                    // If either box fails to parse, both coordinates fall back to 0, so north
                    // "12.5" with east "abc" gives 0,0 rather than 12.5,0.
                    this.navigationCoord.Coord.dEast =0; this.navigationCoord.Coord.dNorth =0;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(this.navigationCoord.Coord.dNorth, this.navigationCoord.Coord.dEast, this.navigationCoord.h, ref this.navigationCoord.B, ref this.navigationCoord.L, ref this.navigationCoord.H);
                }
                result = 0;
                try
                {
                    result = Convert.ToInt32(this.textBoxRadius.Text);
                }
                catch
                {
                    // Any radius that Convert.ToInt32 rejects becomes 100, for example an empty
                    // box or "12.5".
                    result = 100;
                }
                this.userArgs.NavigationCoord = this.navigationCoord;
                this.userArgs.Radius = result;
                this.userArgs.IsOpen = true;
                // Pick mode is cancelled while navigation is on, so later SetPickCoord calls are
                // ignored until the pick button is pressed again.
                this.isPick = false;
                this.buttonPick.Enabled = false;
                this.buttonPick.Text = Properties.Resources.PickButtonIdleText();
            }
            else
            {
                this.checkBoxSearchTask.Enabled = true;
                this.textBoxNorth.Enabled = true;
                this.textBoxEast.Enabled = true;
                this.buttonSelect.Enabled = true;
                this.textBoxRadius.Enabled = true;
                this.userArgs.IsOpen = false;
                this.buttonPick.Enabled = true;
            }
            if (this.NavigationStateChange != null)
            {
                this.NavigationStateChange(this, this.userArgs);
            }
        }

        /// <summary>
        /// Only the first returned record is used, and an empty array leaves the target unchanged.
        /// The record replaces navigationCoord, including its h, but B, L and H are recomputed only
        /// when the box is checked or the form closes.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            HCollector.FunctionClass.CoordLib[] data;
            HCollector.Controls.CoordLibraryForm form = new HCollector.Controls.CoordLibraryForm(false);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            if (form.ShowDialog() == DialogResult.OK)
            {
                data = (HCollector.FunctionClass.CoordLib[])form.CoordData;
                if (data.Length > 0)
                {
                    this.navigationCoord = data[0];
                    this.textBoxNorth.Text = data[0].Coord.dNorth.ToString();
                    this.textBoxEast.Text = data[0].Coord.dEast.ToString();
                }
            }
        }

        /// <summary>
        /// Pick mode stays armed until the search check box is checked.
        /// </summary>
        private void buttonPick_Click(object sender, EventArgs e)
        {
            this.isPick = true;
            this.buttonPick.Text = Properties.Resources.PickButtonPickingText();
        }

        /// <summary>
        /// Repeats the parse and fallback rules of the checked branch without touching IsOpen or
        /// raising NavigationStateChange. It runs before base.OnFormClosing, so FormClosing
        /// subscribers already see the updated userArgs.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            int result;
            try
            {
                this.navigationCoord.Coord.dNorth = Convert.ToDouble(this.textBoxNorth.Text);
                this.navigationCoord.Coord.dEast = Convert.ToDouble(this.textBoxEast.Text);
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(this.navigationCoord.Coord.dNorth, this.navigationCoord.Coord.dEast, this.navigationCoord.h, ref this.navigationCoord.B, ref this.navigationCoord.L, ref this.navigationCoord.H);
            }
            catch
            {
                this.navigationCoord.Coord.dEast = 0; this.navigationCoord.Coord.dNorth = 0;
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xyhtoBLH(this.navigationCoord.Coord.dNorth, this.navigationCoord.Coord.dEast, this.navigationCoord.h, ref this.navigationCoord.B, ref this.navigationCoord.L, ref this.navigationCoord.H);
            }
            result = 0;
            try
            {
                result = Convert.ToInt32(this.textBoxRadius.Text);
            }
            catch
            {
                result = 100;
            }
            this.userArgs.NavigationCoord = this.navigationCoord;
            this.userArgs.Radius = result;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Only the text boxes change; navigationCoord picks up the value at the next parse. "F3"
        /// rounds to three decimals, so 3456.78951 is shown as 3456.790.
        /// </summary>
        public void SetPickCoord(Collector.PointXY pickCoord)
        {
            if(!this.isPick)
            {
                return;
            }
            this.textBoxNorth.Text = pickCoord.dNorth.ToString("F3");
            textBoxEast.Text = pickCoord.dEast.ToString("F3");
        }
        public event EventHandler<UserEventArgs> NavigationStateChange; 
        private UserEventArgs userArgs;
        private HCollector.FunctionClass.CoordLib navigationCoord;
        private bool isNaviSetMode;

        public bool IsNaviSetMode   { get { return this.isNaviSetMode; } set { this.isNaviSetMode = value; } }
        /// <summary>
        /// Static, so the last selection outlives the form and is readable through cmbWorkedSelect
        /// after it closes; it is 0 until a selection is made.
        /// </summary>
        private static int workedSelectIndex;
        public static int cmbWorkedSelect { get { return NavigationForm.workedSelectIndex; } }

        private void comboBoxWorkedSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            NavigationForm.workedSelectIndex = this.comboBoxWorkedSelect.SelectedIndex;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set by buttonPick_Click and cleared by the checked branch; SetPickCoord reads it.
        /// </summary>
        public bool isPick;
        private IContainer components;
        private GroupBox groupBox1;
        private TextBox textBoxEast;
        private TextBox textBoxNorth;
        private Label label3;
        private Label label5;
        private Label label4;
        private CheckBox checkBoxSearchTask;
        private TextBox textBoxRadius;
        private Button buttonSelect;
        private GroupBox groupBox2;
        private Button buttonPick;
        private Label label6;
        private ComboBox comboBoxWorkedSelect;

        /// <summary>
        /// Layout, text and positions come from the form's resources through ApplyResources. The
        /// combo box gets its three items from resource strings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(NavigationForm));
            this.groupBox1 = new GroupBox();
            this.buttonPick = new Button();
            this.textBoxRadius = new TextBox();
            this.buttonSelect = new Button();
            this.textBoxEast = new TextBox();
            this.label4 = new Label();
            this.textBoxNorth = new TextBox();
            this.label3 = new Label();
            this.label5 = new Label();
            this.checkBoxSearchTask = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.label6 = new Label();
            this.comboBoxWorkedSelect = new ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.buttonPick);
            this.groupBox1.Controls.Add(this.textBoxRadius);
            this.groupBox1.Controls.Add(this.buttonSelect);
            this.groupBox1.Controls.Add(this.textBoxEast);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBoxNorth);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            manager.ApplyResources(this.buttonPick, "buttonPick");
            this.buttonPick.Name = "buttonPick";
            this.buttonPick.UseVisualStyleBackColor = true;
            this.buttonPick.Click += new EventHandler(this.buttonPick_Click);
            manager.ApplyResources(this.textBoxRadius, "textBoxRadius");
            this.textBoxRadius.Name = "textBoxRadius";
            manager.ApplyResources(this.buttonSelect, "buttonSelect");
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new EventHandler(this.buttonSelect_Click);
            manager.ApplyResources(this.textBoxEast, "textBoxEast");
            this.textBoxEast.Name = "textBoxEast";
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            manager.ApplyResources(this.textBoxNorth, "textBoxNorth");
            this.textBoxNorth.Name = "textBoxNorth";
            manager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            manager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            manager.ApplyResources(this.checkBoxSearchTask, "checkBoxSearchTask");
            this.checkBoxSearchTask.Name = "checkBoxSearchTask";
            this.checkBoxSearchTask.UseVisualStyleBackColor = true;
            this.checkBoxSearchTask.CheckedChanged += new EventHandler(this.checkBoxSearchTask_CheckedChanged);
            manager.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.comboBoxWorkedSelect);
            this.groupBox2.Controls.Add(this.checkBoxSearchTask);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            manager.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            manager.ApplyResources(this.comboBoxWorkedSelect, "cmbWorkedSelect");
            this.comboBoxWorkedSelect.FormattingEnabled = true;
            this.comboBoxWorkedSelect.Items.AddRange(new object[] { manager.GetString("cmbWorkedSelect.Items"), manager.GetString("cmbWorkedSelect.Items1"), manager.GetString("cmbWorkedSelect.Items2") });
            this.comboBoxWorkedSelect.Name = "cmbWorkedSelect";
            this.comboBoxWorkedSelect.SelectedIndexChanged += new EventHandler(this.comboBoxWorkedSelect_SelectedIndexChanged);
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "PickCoordFrom";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
