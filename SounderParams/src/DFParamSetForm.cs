/*
 * Hosts one embedded child settings form at a time inside a tabbed window and swaps it as the user
 * changes tabs. Each child is created with TopLevel off, added to the selected tab page's controls
 * and shown; ActiveSetForm always points at it. Before a swap, the current child is closed, and if
 * it is still not disposed afterwards (it refused to close), the tab change or window close is
 * cancelled so that unsaved edits are not lost. Load builds the first child on the sounder tab,
 * choosing the editor by HiMaxSys.SoftwareType, and EndResize rebuilds the current child at the
 * window's new width.
 */
using System;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
namespace SounderParams
{
    public class DFParamSetForm : SkinForm
    {
        /// <summary>
        /// The single child form embedded in whichever tab is showing; it stays null until Load
        /// runs, and every handler below reads it to decide whether to reuse, close or replace the
        /// child.
        /// </summary>
        Form ActiveSetForm = null;
        public DFParamSetForm()
        {
            InitializeComponent();
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
        }
        /// <summary>
        /// The child is a non-top-level form inside a tab, so its Visible is mirrored here so that
        /// hiding or showing this window hides or shows the embedded editor with it.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (ActiveSetForm != null) ActiveSetForm.Visible = this.Visible;
            base.OnVisibleChanged(e);
        }
        /// <summary>
        /// The child is closed first so that it can refuse; if it survives the Close call, this
        /// window's close is cancelled too and both forms stay open.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (ActiveSetForm != null)
            {
                ActiveSetForm.Close();
                if (!ActiveSetForm.IsDisposed)
                {
                    e.Cancel = true;
                }
            }
            base.OnClosing(e);
        }
        /// <summary>
        /// Creates the first child; the sounder tab is selected at index 0 by InitializeComponent,
        /// so the child belongs on that tab.
        /// </summary>
        private void DFParamSetForm_Load(object sender, EventArgs e)
        {
            // Setting Parent to null takes the firmware page out of tabControl1, so its tab header
            // is no longer shown.
            this.FirmwareInfoTab.Parent = null;
            if (HiMaxSys.SoftwareType != HiMaxType.LiteSounder)
            {
                // In the full build, the sounder tab is resized to the child's own size, so the
                // child decides the page size.
                DFSounderSetForm setform = new DFSounderSetForm();
                ActiveSetForm = setform;
                setform.TopLevel = false;
                this.SounderTab.Size = setform.Size;
                this.SounderTab.Controls.Add(setform);
                setform.Show();
            }
            else
            {
                // In the lite build, the child is fitted to the tab's existing size instead.
                SounderSetForm setform = new SounderSetForm();
                ActiveSetForm = setform;
                setform.TopLevel = false;
                setform.Size = this.SounderTab.Size;
                this.SounderTab.Controls.Add(setform);
                setform.Show();
            }
            // Every other tab page gets the sounder tab's final size, so children created later on
            // those pages start from the same height.
            this.ShowTab.Size = this.SounderTab.Size;
            this.ColorTab.Size = this.SounderTab.Size;
            this.VelocityTab.Size = this.SounderTab.Size;
            this.DepthOutputSetTab.Size = this.SounderTab.Size;
        }
        /// <summary>
        /// Designer-built layout: captions, sizes and positions come from the form's resource file,
        /// and the Selecting and Load handlers are wired here, so every tab change passes through
        /// tabControl1_Selecting.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFParamSetForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.SounderTab = new System.Windows.Forms.TabPage();
            this.ShowTab = new System.Windows.Forms.TabPage();
            this.VelocityTab = new System.Windows.Forms.TabPage();
            this.ColorTab = new System.Windows.Forms.TabPage();
            this.DepthOutputSetTab = new System.Windows.Forms.TabPage();
            this.FirmwareInfoTab = new System.Windows.Forms.TabPage();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Name = "panel1";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.SounderTab);
            this.tabControl1.Controls.Add(this.ShowTab);
            this.tabControl1.Controls.Add(this.VelocityTab);
            this.tabControl1.Controls.Add(this.ColorTab);
            this.tabControl1.Controls.Add(this.DepthOutputSetTab);
            this.tabControl1.Controls.Add(this.FirmwareInfoTab);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // SounderTab
            // 
            resources.ApplyResources(this.SounderTab, "SounderTab");
            this.SounderTab.Name = "SounderTab";
            this.SounderTab.UseVisualStyleBackColor = true;
            // 
            // ShowTab
            // 
            resources.ApplyResources(this.ShowTab, "ShowTab");
            this.ShowTab.Name = "ShowTab";
            this.ShowTab.UseVisualStyleBackColor = true;
            // 
            // VelocityTab
            // 
            resources.ApplyResources(this.VelocityTab, "VelocityTab");
            this.VelocityTab.Name = "VelocityTab";
            this.VelocityTab.UseVisualStyleBackColor = true;
            // 
            // ColorTab
            // 
            resources.ApplyResources(this.ColorTab, "ColorTab");
            this.ColorTab.Name = "ColorTab";
            this.ColorTab.UseVisualStyleBackColor = true;
            // 
            // DepthOutputSetTab
            // 
            resources.ApplyResources(this.DepthOutputSetTab, "DepthOutputSetTab");
            this.DepthOutputSetTab.Name = "DepthOutputSetTab";
            this.DepthOutputSetTab.UseVisualStyleBackColor = true;
            // 
            // FirmwareInfoTab
            // 
            resources.ApplyResources(this.FirmwareInfoTab, "FirmwareInfoTab");
            this.FirmwareInfoTab.Name = "FirmwareInfoTab";
            this.FirmwareInfoTab.UseVisualStyleBackColor = true;
            // 
            // DFParamSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DFParamSetForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DFParamSetForm_Load);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Selecting fires before the tab changes, so setting e.Cancel keeps the current tab. Each
        /// branch follows the same order: keep the child if it is already the right type, otherwise
        /// close it, stop if it refused, then create the new one.
        /// </summary>
        void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Before Load has created a child, every tab change is refused.
            if (ActiveSetForm == null)
            {
                e.Cancel = true;
                return;
            }
            if (e.TabPage == SounderTab)
            {
                // In the lite build the sounder tab holds the lite editor, fitted to the tab as at
                // Load.
                if (HiMaxSys.SoftwareType == HiMaxType.LiteSounder)
                {
                    // The lite editor is already showing, so it is kept as is and its state is
                    // preserved.
                    if (ActiveSetForm.GetType() == typeof(SounderSetForm))
                        return;
                    // Close has to succeed before the replacement is created, otherwise two
                    // children would share the window and ActiveSetForm would lose track of the
                    // first one.
                    ActiveSetForm.Close();
                    if (!ActiveSetForm.IsDisposed)
                    {
                        e.Cancel = true;
                        return;
                    }
                    SounderSetForm liteform = new SounderSetForm();
                    ActiveSetForm = liteform;
                    liteform.TopLevel = false;
                    liteform.Size = this.SounderTab.Size;
                    this.SounderTab.Controls.Add(liteform);
                    liteform.Show();
                    return;
                }
                // Outside the lite build, the sounder tab always holds the full editor.
                if (ActiveSetForm.GetType() == typeof(DFSounderSetForm))
                    return;
                ActiveSetForm.Close();
                if (!ActiveSetForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }
                DFSounderSetForm setform = new DFSounderSetForm();
                ActiveSetForm = setform;
                ActiveSetForm.TopLevel = false;
                // Unlike in Load, the child is sized from the window, not the other way round: for
                // a window 600 wide and a tab 400 high, the child becomes 594 by 400.
                ActiveSetForm.Size = new System.Drawing.Size(this.Width - 6, this.SounderTab.Height);
                this.SounderTab.Controls.Add(ActiveSetForm);
                ActiveSetForm.Show();
                return;
            }
            if (e.TabPage == ColorTab)
            {
                if (ActiveSetForm.GetType() == typeof(MarkSetForm))
                    return;
                ActiveSetForm.Close();
                if (!ActiveSetForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }
                // MarkSetForm is built with the same true argument here and in EndResize.
                MarkSetForm setform = new MarkSetForm(true);
                ActiveSetForm = setform;
                ActiveSetForm.TopLevel = false;
                ActiveSetForm.Size = new System.Drawing.Size(this.Width - 6, this.ColorTab.Height);
                this.ColorTab.Controls.Add(ActiveSetForm);
                ActiveSetForm.Show();
                return;
            }
            if (e.TabPage == ShowTab)
            {
                if (ActiveSetForm.GetType() == typeof(ShowSetForm))
                    return;
                ActiveSetForm.Close();
                if (!ActiveSetForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }
                ShowSetForm setform = new ShowSetForm();
                ActiveSetForm = setform;
                ActiveSetForm.TopLevel = false;

                // The width follows the outer window and the height follows the tab page, as on
                // the other tabs.
                ActiveSetForm.Size = new System.Drawing.Size(this.Width - 6, this.ShowTab.Height);
                this.ShowTab.Controls.Add(ActiveSetForm);
                ActiveSetForm.Show();
                return;
            }
            if (e.TabPage == VelocityTab)
            {
                if (ActiveSetForm.GetType() == typeof(DFVelocitySetForm))
                    return;
                ActiveSetForm.Close();
                if (!ActiveSetForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }
                // The velocity page gets the DF variant of the velocity editor.
                DFVelocitySetForm setform = new DFVelocitySetForm();
                ActiveSetForm = setform;

                ActiveSetForm.TopLevel = false;

                ActiveSetForm.Size = new System.Drawing.Size(this.Width - 6, this.VelocityTab.Height);
                this.VelocityTab.Controls.Add(ActiveSetForm);
                ActiveSetForm.Show();
                return;

            }
            if (e.TabPage == DepthOutputSetTab)
            {
                if (ActiveSetForm.GetType() == typeof(DepthOutputForm))
                    return;
                ActiveSetForm.Close();
                if (!ActiveSetForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }
                // Depth output editor; the same close-then-create steps apply.
                DepthOutputForm setform = new DepthOutputForm();
                ActiveSetForm = setform;
                ActiveSetForm.TopLevel = false;

                ActiveSetForm.Size = new System.Drawing.Size(this.Width - 6, this.DepthOutputSetTab.Height);
                this.DepthOutputSetTab.Controls.Add(ActiveSetForm);
                ActiveSetForm.Show();
                return;

            }
            // Firmware information page, built the same way as the other pages.
            if (e.TabPage == this.FirmwareInfoTab)
            {
                if (ActiveSetForm.GetType() == typeof(SounderParams._1.Forms.DFFrmFirmwareInfo))
                    return;
                ActiveSetForm.Close();
                if (!ActiveSetForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }
                _1.Forms.DFFrmFirmwareInfo setform = new SounderParams._1.Forms.DFFrmFirmwareInfo();
                ActiveSetForm = setform;
                ActiveSetForm.TopLevel = false;
                ActiveSetForm.Size = new System.Drawing.Size(this.Width - 6, this.FirmwareInfoTab.Height);
                this.FirmwareInfoTab.Controls.Add(ActiveSetForm);
                ActiveSetForm.Show();
                return;

            }
        }
        /// <summary>
        /// Instead of stretching the current child, this closes it and builds a fresh one sized to
        /// the new window width, so its layout is laid out again from the start. If the child
        /// refuses to close, it is left as it was.
        /// </summary>
        public override void EndResize()
        {
            if (this.ActiveSetForm == null)
                return;
            // On the sounder tab, only a DFSounderSetForm child is rebuilt; any other child on
            // this tab keeps its old size.
            if (this.tabControl1.SelectedTab == this.SounderTab)
            {
                if (this.ActiveSetForm.GetType() == typeof(DFSounderSetForm))
                {
                    this.ActiveSetForm.Close();
                    if (this.ActiveSetForm.IsDisposed)
                    {
                        DFSounderSetForm setform = new DFSounderSetForm();
                        this.ActiveSetForm = setform;
                        setform.TopLevel = false;
                        setform.Size = new System.Drawing.Size(this.Width - 6, this.SounderTab.Height);
                        this.SounderTab.Controls.Add(setform);
                        setform.Show();
                    }
                }
            }
            else if (this.tabControl1.SelectedTab == this.ShowTab)
            {
                if (this.ActiveSetForm.GetType() == typeof(ShowSetForm))
                {
                    this.ActiveSetForm.Close();
                    if (this.ActiveSetForm.IsDisposed)
                    {
                        ShowSetForm setform = new ShowSetForm();
                        this.ActiveSetForm = setform;
                        setform.TopLevel = false;
                        setform.Size = new System.Drawing.Size(this.Width - 6, this.ShowTab.Height);
                        this.ShowTab.Controls.Add(setform);
                        setform.Show();
                    }
                }
            }
            else if (this.tabControl1.SelectedTab == this.VelocityTab)
            {
                // The rebuild happens only when the child's type is exactly VelocitySetForm; a
                // child of any other type on this tab is left unchanged.
                if (this.ActiveSetForm.GetType() == typeof(VelocitySetForm))
                {
                    this.ActiveSetForm.Close();
                    if (this.ActiveSetForm.IsDisposed)
                    {
                        VelocitySetForm setform = new VelocitySetForm();
                        this.ActiveSetForm = setform;
                        setform.TopLevel = false;
                        setform.Size = new System.Drawing.Size(this.Width - 6, this.VelocityTab.Height);
                        this.VelocityTab.Controls.Add(setform);
                        setform.Show();
                    }
                }
            }
            else if (this.tabControl1.SelectedTab == this.ColorTab)
            {
                // The color page child is rebuilt the same way, with a MarkSetForm.
                if (this.ActiveSetForm.GetType() == typeof(MarkSetForm))
                {
                    this.ActiveSetForm.Close();
                    if (this.ActiveSetForm.IsDisposed)
                    {
                        MarkSetForm setform = new MarkSetForm(true);
                        this.ActiveSetForm = setform;
                        setform.TopLevel = false;
                        setform.Size = new System.Drawing.Size(this.Width - 6, this.ColorTab.Height);
                        this.ColorTab.Controls.Add(setform);
                        setform.Show();
                    }
                }
            }
            else if (this.tabControl1.SelectedTab == this.DepthOutputSetTab)
            {
                if (this.ActiveSetForm.GetType() == typeof(DepthOutputForm))
                {
                    this.ActiveSetForm.Close();
                    if (this.ActiveSetForm.IsDisposed)
                    {
                        DepthOutputForm setform = new DepthOutputForm();
                        this.ActiveSetForm = setform;
                        setform.TopLevel = false;
                        setform.Size = new System.Drawing.Size(this.Width - 6, this.DepthOutputSetTab.Height);
                        this.DepthOutputSetTab.Controls.Add(setform);
                        setform.Show();
                    }
                }
            }
            // The base resize handling runs after the child has been replaced.
            base.EndResize();
        }
        /// <summary>
        /// Releases the designer component container when disposing, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// The tab pages are empty hosts: their content is the child form that is added at runtime.
        /// </summary>
        private System.Windows.Forms.TabPage SounderTab;
        private System.Windows.Forms.TabPage ShowTab;
        private System.Windows.Forms.TabPage VelocityTab;
        private System.Windows.Forms.TabPage ColorTab;
        private System.Windows.Forms.TabPage DepthOutputSetTab;
        private System.Windows.Forms.TabPage FirmwareInfoTab;
    }
}
