/*
 * Hosts another form inside a tool window, under a toolbar where the user types a coordinate pair
 * and passes it on as a point. A caller assigns ChildForm to embed its form in panel1, and sets
 * CurPosition to show a position in the two text boxes, either in the configured display format
 * (combo index 0) or converted by CurrentCoord.BLtoxy to X/Y (index 1). The style button parses
 * the boxes back into m_CurPosition, which display and parsing share, and raises LinePointAdd. The
 * save button raises LinePointsAddComplete and closes. The cancel button toggles between the
 * collapsed toolbar and the size needed to show the child form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using HCollector.DataSturct;
using Collector;

namespace Survey.Controls
{
    public class DrawPLContainer : Form
    {
        /// <summary>
        /// True while the form is expanded; it starts true, but the constructor's CollapseForm call
        /// leaves it false.
        /// </summary>
        bool isResume = true;
        public delegate void LinePointAddHandler(PointXY point);
        /// <summary>
        /// Raised once for each point the user confirms with the style button, carrying
        /// m_CurPosition after parsing.
        /// </summary>
        public event LinePointAddHandler LinePointAdd;
        public delegate void LinePointsAddCompleteHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised by the save button just before the container closes.
        /// </summary>
        public event LinePointsAddCompleteHandler LinePointsAddComplete;
        private Form m_ChildForm;

        /// <summary>
        /// Clearing TopLevel is required before a Form can be added to panel1's Controls. Show is
        /// needed because a non-top-level form stays hidden otherwise. Assigning a second form adds
        /// it alongside the first, which is not removed, and hooks another FormClosed handler.
        /// </summary>
        public Form ChildForm
        {
            set
            {
                m_ChildForm = value;
                m_ChildForm.FormBorderStyle = FormBorderStyle.None;
                m_ChildForm.TopLevel = false;
                m_ChildForm.Location = new System.Drawing.Point(0, 0);
                panel1.Controls.Add(m_ChildForm);
                this.Text = m_ChildForm.Text;
                m_ChildForm.FormClosed += this.CloseForm;
                m_ChildForm.Show();
            }
        }

        /// <summary>
        /// Closing the embedded form closes this container too.
        /// </summary>
        void CloseForm(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }

        PointXY m_CurPosition;
        /// <summary>
        /// Write-only: each assignment immediately refreshes the text boxes through
        /// CurPositionChanged.
        /// </summary>
        public PointXY CurPosition
        {
            set
            {
                m_CurPosition = value;
                CurPositionChanged();
            }
        }

        public DrawPLContainer()
        {
            InitializeComponent();
            // Collapses the form without touching m_ChildForm, so it is valid before ChildForm is
            // assigned.
            CollapseForm();
            // Setting SelectedIndex raises SelectedIndexChanged, so CurPositionChanged already
            // runs here on the initial m_CurPosition.
            this.cbCooordUnit.SelectedIndex = 0;
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.tool_mark.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.tool_mark.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.toStyle.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.toStyle.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.tb_save.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.tb_save.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.tb_cancle.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.tb_cancle.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.txtEast.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.txtEast.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.txtNorth.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.txtNorth.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.cbCooordUnit.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.cbCooordUnit.ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }

        void tb_save_Click(object sender, EventArgs e)
        {
            if (LinePointsAddComplete != null)
                LinePointsAddComplete(this, new EventArgs());
            this.Close();
        }

        /// <summary>
        /// In format 0, txtEast receives dNorth and txtNorth receives dEast; toStyle_Click reads
        /// them back in the same crossed pairing. Any selected index other than 0 or 1 leaves the
        /// labels and boxes unchanged.
        /// </summary>
        private void CurPositionChanged()
        {
            if (cbCooordUnit.SelectedIndex == 0)
            {
                lb_coords.Text = LoadString(114);
                label2.Text = LoadString(122);
                txtEast.Text = Units.ToFormatCoord(m_CurPosition.dNorth, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                txtNorth.Text = Units.ToFormatCoord(m_CurPosition.dEast, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
            }
            else if (cbCooordUnit.SelectedIndex == 1)
            {
                double dCoordDegreeX = 0.0, dCoordDegreeY = 0.0;
                lb_coords.Text = LoadString(130);
                label2.Text = LoadString(152);
                HiMaxSys.CurrentCoord.BLtoxy(m_CurPosition.dNorth, m_CurPosition.dEast, ref dCoordDegreeX, ref dCoordDegreeY);
                // Both values use the same format string from the string table.
                txtEast.Text = dCoordDegreeX.ToString(LoadString(138));
                txtNorth.Text = dCoordDegreeY.ToString(LoadString(138));
            }
        }

        private void tool_mark_MouseEnter(object sender, EventArgs e)
        {
            // Gives the toolbar keyboard focus as soon as the pointer enters it, without needing a
            // click.
            tool_mark.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All control names and resource keys are looked up through LoadString, so these ids must
        /// match entries in both PlanLineFormStrings and the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawPLContainer));
            this.tool_mark = new System.Windows.Forms.ToolStrip();
            this.cbCooordUnit = new System.Windows.Forms.ToolStripComboBox();
            this.lb_coords = new System.Windows.Forms.ToolStripLabel();
            this.txtEast = new System.Windows.Forms.ToolStripTextBox();
            this.label2 = new System.Windows.Forms.ToolStripLabel();
            this.txtNorth = new System.Windows.Forms.ToolStripTextBox();
            this.toStyle = new System.Windows.Forms.ToolStripButton();
            this.tb_save = new System.Windows.Forms.ToolStripButton();
            this.tb_cancle = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tool_mark.SuspendLayout();
            this.SuspendLayout();
            // 
            // tool_mark
            // 
            resources.ApplyResources(this.tool_mark, LoadString(1406));
            this.tool_mark.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tool_mark.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cbCooordUnit,
            this.lb_coords,
            this.txtEast,
            this.label2,
            this.txtNorth,
            this.toStyle,
            this.tb_save,
            this.tb_cancle});
            this.tool_mark.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tool_mark.Name = LoadString(1406);
            this.tool_mark.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tool_mark.MouseEnter += new System.EventHandler(this.tool_mark_MouseEnter);
            // 
            // cbCooordUnit
            // 
            resources.ApplyResources(this.cbCooordUnit, LoadString(7110));
            this.cbCooordUnit.Items.AddRange(new object[] {
            resources.GetString(LoadString(7150)),
            resources.GetString(LoadString(7202))});
            this.cbCooordUnit.Name = LoadString(7110);
            this.cbCooordUnit.SelectedIndexChanged += new System.EventHandler(this.cbCooordUnit_SelectedIndexChanged);
            // 
            // lb_coords
            // 
            resources.ApplyResources(this.lb_coords, LoadString(7256));
            this.lb_coords.Name = LoadString(7256);
            // 
            // txtEast
            // 
            resources.ApplyResources(this.txtEast, LoadString(7290));
            this.txtEast.Name = LoadString(7290);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, LoadString(7304));
            this.label2.Name = LoadString(7304);
            // 
            // txtNorth
            // 
            resources.ApplyResources(this.txtNorth, LoadString(7338));
            this.txtNorth.Name = LoadString(7338);
            // 
            // toStyle
            // 
            resources.ApplyResources(this.toStyle, LoadString(7352));
            this.toStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toStyle.Name = LoadString(7352);
            this.toStyle.Click += new System.EventHandler(this.toStyle_Click);
            // 
            // tb_save
            // 
            resources.ApplyResources(this.tb_save, LoadString(7388));
            this.tb_save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tb_save.Name = LoadString(7388);
            this.tb_save.Click += new System.EventHandler(this.tb_save_Click);
            // 
            // tb_cancle
            // 
            resources.ApplyResources(this.tb_cancle, LoadString(7424));
            this.tb_cancle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tb_cancle.Name = LoadString(7424);
            this.tb_cancle.Click += new System.EventHandler(this.tb_cancle_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, LoadString(7442));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panel1.Name = LoadString(7442);
            // 
            // DrawPLContainer
            // 
            resources.ApplyResources(this, LoadString(1430));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tool_mark);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = LoadString(7474);
            this.tool_mark.ResumeLayout(false);
            this.tool_mark.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void tb_cancle_Click(object sender, EventArgs e)
        {
            // Toggles the layout: a collapsed form expands, and an expanded one collapses.
            if (!isResume)
                ExpandForm();
            else
                CollapseForm();
        }

        /// <summary>
        /// Requires ChildForm to have been assigned. Example: a 300x200 child under a 250x30
        /// toolbar gives a 300x230 client area; with a 400-wide toolbar, the client becomes 400x230
        /// and the child is widened to 400.
        /// </summary>
        private void ExpandForm()
        {
            this.ClientSize = new Size(
                Math.Max(m_ChildForm.Width, this.tool_mark.Width),
                m_ChildForm.Height + this.tool_mark.Height);
            m_ChildForm.Size = new Size(
                Math.Max(m_ChildForm.Width, this.tool_mark.Width), m_ChildForm.Height);
            this.tb_cancle.Text = Survey.Properties.Resources.CollapseButtonText();
            isResume = true;
        }

        private void CollapseForm()
        {
            // Shrinks the window to MinimumSize, leaving only the toolbar area, and relabels the
            // button so the next click expands.
            this.Size = this.MinimumSize;
            this.tb_cancle.Text = Survey.Properties.Resources.ExpandButtonText();
            this.isResume = false;
        }

        private void cbCooordUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurPositionChanged();
        }

        private void toStyle_Click(object sender, EventArgs e)
        {
            if (cbCooordUnit.SelectedIndex == 0)
            {
                if (HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit == CoordUnits.Degree)
                {
                    try
                    {
                        // Degree format: the last two characters of each box are dropped as a
                        // suffix before parsing. A value shorter than two characters throws, and
                        // the catch keeps the previous position and adds no point.
                        double dNorth = double.Parse(txtEast.Text.ToString().Substring(0, txtEast.Text.ToString().Length - 2));
                        double dEast = double.Parse(txtNorth.Text.ToString().Substring(0, txtNorth.Text.ToString().Length - 2));
                        m_CurPosition.dEast = dEast;
                        m_CurPosition.dNorth = dNorth;
                    }
                    catch
                    {
                        return;
                    }
                }
                else if (HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit == CoordUnits.DegreeMinute)
                {
                    try
                    {
                        string s1 = txtEast.Text;
                        int s1_1 = int.Parse(s1.Substring(0, 3));
                        double s1_2 = double.Parse(s1.Substring(4, s1.Length - 5));
                        double dN = s1_1 + s1_2 / 60.0;
                        s1 = txtNorth.Text;
                        s1_1 = int.Parse(s1.Substring(0, 3));
                        // If the second box fails to parse, neither dNorth nor dEast is
                        // updated.
                        s1_2 = double.Parse(s1.Substring(4, s1.Length - 5));
                        m_CurPosition.dEast = s1_1 + s1_2 / 60.0;
                        m_CurPosition.dNorth = dN;
                    }
                    catch
                    {
                        return;
                    }
                }
                else
                {
                    try
                    {
                        string s2 = txtEast.Text;
                        int s2_1 = int.Parse(s2.Substring(0, 3));
                        double s2_2 = double.Parse(s2.Substring(4, 2));
                        double s2_3 = double.Parse(s2.Substring(7, s2.Length - 9));
                        double dN = s2_1 + s2_2 / 60.0 + s2_3 / 3600.0;
                        s2 = txtNorth.Text;
                        s2_1 = int.Parse(s2.Substring(0, 3));
                        s2_2 = double.Parse(s2.Substring(4, 2));
                        s2_3 = double.Parse(s2.Substring(7, s2.Length - 9));
                        m_CurPosition.dEast = s2_1 + s2_2 / 60.0 + s2_3 / 3600.0;
                        m_CurPosition.dNorth = dN;
                    }
                    catch
                    {
                        return;
                    }
                }
            }
            else if (cbCooordUnit.SelectedIndex == 1)
            {
                try
                {
                    // X is read from txtEast and Y from txtNorth. xytoBL writes straight into
                    // m_CurPosition's fields through ref.
                    double dX = double.Parse(txtEast.Text.ToString());
                    double dY = double.Parse(txtNorth.Text.ToString());
                    HiMaxSys.CurrentCoord.xytoBL(dX, dY, ref m_CurPosition.dNorth, ref m_CurPosition.dEast);
                }
                catch
                {
                    return;
                }
            }
            // The point is raised only when parsing succeeded.
            if (LinePointAdd != null)
                LinePointAdd(m_CurPosition);
            // The boxes are cleared only after a point has been raised, ready for the next entry.
            this.txtEast.Text = "";
            this.txtNorth.Text = "";
        }

        private static string LoadString(int id)
        {
            // The string table returns object, so each entry is cast to string.
            return (string)PlanLineFormStrings.Get(id);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip tool_mark;
        private System.Windows.Forms.ToolStripComboBox cbCooordUnit;
        private System.Windows.Forms.ToolStripLabel lb_coords;
        private System.Windows.Forms.ToolStripTextBox txtEast;
        private System.Windows.Forms.ToolStripLabel label2;
        private System.Windows.Forms.ToolStripTextBox txtNorth;
        private System.Windows.Forms.ToolStripButton toStyle;
        private System.Windows.Forms.ToolStripButton tb_save;
        private System.Windows.Forms.ToolStripButton tb_cancle;
        private System.Windows.Forms.Panel panel1;
    }
}
