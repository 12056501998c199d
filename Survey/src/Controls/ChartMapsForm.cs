/*
 * Shows a tool window with two tabs, each hosting one embedded child form at a time: a chart list
 * built from the map manager, or a map settings form built from the parameter object. The
 * childForm field holds whichever child is current. The Load handler creates the chart list. On a
 * tab switch, the Selecting handler closes the current child and builds the other one, cancelling
 * the switch if the close leaves the child undisposed. This window's visibility and closing are
 * passed on to the child.
 */
using ChartENC;
using Mariner;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Survey.Controls
{
    public partial class ChartMapsForm : Form
    {
        /// <summary>
        /// The one embedded child currently shown; it stays null until Load runs, so tab switches
        /// are refused before then.
        /// </summary>
        private Form childForm;
        private Mariner.MapManager mapManager;
        private ParamGather mapParam;
        private IContainer components;
        private Panel mainPanel;
        private TabControl mapsTabControl;
        private TabPage chartListTabPage;
        private TabPage mapSettingTabPage;

        public ChartMapsForm(Mariner.MapManager manager, ParamGather mapParam)
        {
            this.InitializeComponent();
            this.mapManager = manager;
            this.mapParam = mapParam;
            // Theme colours from the shared system settings replace the ControlDark background set
            // earlier in InitializeComponent.
            this.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.childForm != null)
            {
                // Copies this window's visibility onto the embedded child so the two stay in step.
                this.childForm.Visible = this.Visible;
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.childForm != null)
            {
                // The child may refuse to close; if it is still undisposed afterwards, closing
                // this window is cancelled as well.
                this.childForm.Close();
                if (!this.childForm.IsDisposed)
                {
                    e.Cancel = true;
                }
            }
            base.OnClosing(e);
        }

        private void ChartMapsForm_Load(object sender, EventArgs e)
        {
            ChartListForm form = new ChartListForm(this.mapManager);
            form.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            form.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            this.InitChartListForm(form);
            this.childForm = form;
            form.ShowPositionButton = true;
            // TopLevel must be false before the form is added to the tab page, because Windows
            // Forms rejects adding a top-level form as a child control.
            form.TopLevel = false;
            form.Size = this.chartListTabPage.Size;
            this.chartListTabPage.Controls.Add(form);
            form.Show();
        }

        private void mapsTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (this.childForm == null)
            {
                e.Cancel = true;
                return;
            }
            if (object.ReferenceEquals(e.TabPage, this.chartListTabPage))
            {
                // The chart list is already showing when the child is not a settings form, so
                // nothing needs rebuilding.
                if (this.childForm.GetType() != typeof(MapSettingForm))
                {
                    return;
                }
                this.childForm.Close();
                // A child that survives Close blocks the tab change, just as it blocks closing the
                // window.
                if (!this.childForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }
                ChartListForm form = new ChartListForm(this.mapManager);
                form.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                form.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                this.InitChartListForm(form);
                this.childForm = form;
                form.ShowPositionButton = true;
                form.TopLevel = false;
                form.Size = this.chartListTabPage.Size;
                this.chartListTabPage.Controls.Add(form);
                form.Show();
            }
            else if (object.ReferenceEquals(e.TabPage, this.mapSettingTabPage))
            {
                // The settings form is already showing when the child is not a chart list, so the
                // switch goes ahead unchanged.
                if (this.childForm.GetType() != typeof(ChartListForm))
                {
                    return;
                }
                this.childForm.Close();
                if (!this.childForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }
                this.childForm = new MapSettingForm(this.mapParam);
                this.childForm.TopLevel = false;
                this.childForm.Size = this.chartListTabPage.Size;
                this.mapSettingTabPage.Controls.Add(this.childForm);
                this.childForm.Show();
            }
        }

        /// <summary>
        /// The embedded child sits in a tab page's Controls, so the base disposal of the control
        /// tree releases it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from this form's resources; the Selecting and Load handlers wired
        /// here drive all child-form swapping.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartMapsForm));
            this.mainPanel = new Panel();
            this.mapsTabControl = new TabControl();
            this.chartListTabPage = new TabPage();
            this.mapSettingTabPage = new TabPage();
            this.mainPanel.SuspendLayout();
            this.mapsTabControl.SuspendLayout();
            this.SuspendLayout();
            this.mainPanel.Controls.Add(this.mapsTabControl);
            resources.ApplyResources(this.mainPanel, "qr6pnrPmC2");
            this.mainPanel.Name = "qr6pnrPmC2";
            this.mapsTabControl.Controls.Add(this.chartListTabPage);
            this.mapsTabControl.Controls.Add(this.mapSettingTabPage);
            resources.ApplyResources(this.mapsTabControl, "kyJpLdmI6g");
            this.mapsTabControl.Name = "kyJpLdmI6g";
            this.mapsTabControl.SelectedIndex = 0;
            this.mapsTabControl.Selecting += new TabControlCancelEventHandler(this.mapsTabControl_Selecting);
            resources.ApplyResources(this.chartListTabPage, "QhkpEiOUgd");
            this.chartListTabPage.Name = "QhkpEiOUgd";
            this.chartListTabPage.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.mapSettingTabPage, "XvSp5aIRYZ");
            this.mapSettingTabPage.Name = "XvSp5aIRYZ";
            this.mapSettingTabPage.UseVisualStyleBackColor = true;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ControlDark;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChartMapsForm";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.ChartMapsForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mapsTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
