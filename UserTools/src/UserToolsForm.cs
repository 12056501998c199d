/*
 * Embeds one tool form at a time inside a borderless tabbed window, with one tab per tool. On load
 * it reads a shared point file collection and places the first tool on the first tab. Each tab
 * change closes the current tool and builds the tool for the newly selected tab. The point
 * collection is passed to the tools on the first three tabs, and the GPS object, when one was
 * supplied, to the tools on tabs 3 and 8. Closing the window first closes the embedded tool, and
 * the close is cancelled if that tool is not disposed afterwards.
 */
namespace UserTools
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using DeviceDriver.GpsDriver;

    using HCollector.Controls;

    using UserTools.Properties;

    public class UserToolsForm : SkinForm
    {
        // Fields
        private Form currentTool;
        /// <summary>
        /// Loaded once in OnLoad; the tools on tabs 0 to 2 all receive this same instance.
        /// </summary>
        private PointFiles pointFiles = new PointFiles();
        /// <summary>
        /// Null when the parameterless constructor was used; tabs 3 and 8 then build their tools
        /// without it.
        /// </summary>
        private QuadatiaGpsEx currentGps;
        private IContainer components;
        private Panel panel1;
        private Label labelHeader;
        private PictureBox picLine;
        private PictureBox picClose;
        private TabControl tabMain;
        private TabPage pageDist;
        private TabPage pageCZ;
        private TabPage pageFD;
        private TabPage pageZB;
        private TabPage pageMove;
        private TabPage pageUnit;
        private TabPage pageSide;
        private TabPage pageCenter;
        private TabPage pageChange;

        // Properties
        public bool ShowClose { [MethodImpl(MethodImplOptions.NoInlining)] set => this.picClose.Visible = value; }

        public bool ShowLine { [MethodImpl(MethodImplOptions.NoInlining)] set => this.picLine.Visible = value; }

        public bool ShowHeaderText { [MethodImpl(MethodImplOptions.NoInlining)] set => this.labelHeader.Visible = value; }

        /// <summary>
        /// Docks only the tab control, for example DockStyle.Fill to make the tabs fill the panel.
        /// </summary>
        public DockStyle FillForm { [MethodImpl(MethodImplOptions.NoInlining)] set => this.tabMain.Dock = value; }

        // Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserToolsForm()
        {
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserToolsForm(QuadatiaGpsEx currentGPS)
        {
            this.InitializeComponent();
            this.currentGps = currentGPS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            // Must run before the first tool is built, because that tool receives the collection.
            this.pointFiles.Load();
            this.currentTool = new CalcSeven(this.pointFiles);
            // WinForms refuses to add a top-level control to another control's Controls
            // collection, so the form has to stop being top level before it can be embedded in the
            // tab page.
            this.currentTool.TopLevel = false;
            this.pageDist.Controls.Add(this.currentTool);
            this.currentTool.Show();
            base.OnLoad(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous tool is closed before the next one is created. The case values follow
            // the order in which InitializeComponent adds the pages to tabMain, so index 3, for
            // example, is pageZB.
            this.currentTool.Close();
            switch (this.tabMain.SelectedIndex)
            {
                case 0:
                    this.currentTool = new CalcSeven(this.pointFiles);
                    this.currentTool.TopLevel = false;
                    this.pageDist.Controls.Add(this.currentTool);
                    break;

                case 1:
                    this.currentTool = new CalcFour(this.pointFiles);
                    this.currentTool.TopLevel = false;
                    this.pageCZ.Controls.Add(this.currentTool);
                    break;

                case 2:
                    this.currentTool = new CalcHFix(this.pointFiles);
                    this.currentTool.TopLevel = false;
                    this.pageFD.Controls.Add(this.currentTool);
                    break;

                case 3:
                    // If a GPS object was supplied, the tool receives it; otherwise the tool's
                    // parameterless constructor is used.
                    if (this.currentGps != null)
                    {
                        this.currentTool = new CalcPointMove(this.currentGps);
                    }
                    else
                    {
                        this.currentTool = new CalcPointMove();
                    }
                    this.currentTool.TopLevel = false;
                    this.pageZB.Controls.Add(this.currentTool);
                    break;

                case 4:
                    this.currentTool = new CoordTransfer();
                    this.currentTool.TopLevel = false;
                    this.pageMove.Controls.Add(this.currentTool);
                    break;

                case 5:
                    this.currentTool = new CalcDisAndAzi();
                    this.currentTool.TopLevel = false;
                    this.pageUnit.Controls.Add(this.currentTool);
                    break;

                case 6:
                    this.currentTool = new UnitConversion();
                    this.currentTool.TopLevel = false;
                    this.pageSide.Controls.Add(this.currentTool);
                    break;

                case 7:
                    this.currentTool = new HCollector.Controls.CoordLibraryForm(true);
                    this.currentTool.TopLevel = false;
                    // Only this tool is docked to fill its page; the other tools keep their own
                    // size.
                    this.currentTool.Dock = DockStyle.Fill;
                    this.pageCenter.Controls.Add(this.currentTool);
                    break;

                case 8:
                    if (this.currentGps != null)
                    {
                        this.currentTool = new CentralMeridian(this.currentGps);
                    }
                    else
                    {
                        this.currentTool = new CentralMeridian();
                    }
                    this.currentTool.TopLevel = false;
                    this.pageChange.Controls.Add(this.currentTool);
                    break;

                default:
                    // An index outside 0 to 8 returns here, so no new tool is shown.
                    return;
            }
            this.currentTool.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing the embedded tool lets it run its own closing logic first. If the tool is
            // still undisposed afterwards, for example because it cancelled its own close, this
            // window's close is cancelled as well.
            this.currentTool.Close();
            if (!this.currentTool.IsDisposed)
            {
                e.Cancel = true;
            }
            // The base call raises the Closing event with the possibly cancelled arguments.
            base.OnClosing(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PicClose_Click(object sender, EventArgs e)
        {
            // An owned window closes its owner instead, and WinForms then closes this owned form
            // along with it.
            if (this.Owner == null)
            {
                this.Close();
            }
            else
            {
                this.Owner.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SelectedIndex is set to 0 before the change handler is attached, so no tool is built
        /// during setup; OnLoad creates the first tool instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserToolsForm));
            this.panel1 = new Panel();
            this.tabMain = new TabControl();
            this.pageDist = new TabPage();
            this.pageCZ = new TabPage();
            this.pageFD = new TabPage();
            this.pageZB = new TabPage();
            this.pageMove = new TabPage();
            this.pageUnit = new TabPage();
            this.pageSide = new TabPage();
            this.pageCenter = new TabPage();
            this.pageChange = new TabPage();
            this.picClose = new PictureBox();
            this.labelHeader = new Label();
            this.picLine = new PictureBox();
            this.panel1.SuspendLayout();
            this.tabMain.SuspendLayout();
            ((ISupportInitialize)this.picClose).BeginInit();
            ((ISupportInitialize)this.picLine).BeginInit();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.tabMain);
            this.panel1.Controls.Add(this.picClose);
            this.panel1.Controls.Add(this.labelHeader);
            this.panel1.Controls.Add(this.picLine);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.tabMain.Controls.Add(this.pageDist);
            this.tabMain.Controls.Add(this.pageCZ);
            this.tabMain.Controls.Add(this.pageFD);
            this.tabMain.Controls.Add(this.pageZB);
            this.tabMain.Controls.Add(this.pageMove);
            this.tabMain.Controls.Add(this.pageUnit);
            this.tabMain.Controls.Add(this.pageSide);
            this.tabMain.Controls.Add(this.pageCenter);
            this.tabMain.Controls.Add(this.pageChange);
            resources.ApplyResources(this.tabMain, "tcl_Main");
            this.tabMain.Name = "tcl_Main";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.SelectedIndexChanged += new EventHandler(this.TabMain_SelectedIndexChanged);
            resources.ApplyResources(this.pageDist, "page_Dist");
            this.pageDist.Name = "page_Dist";
            this.pageDist.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.pageCZ, "page_CZ");
            this.pageCZ.Name = "page_CZ";
            this.pageCZ.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.pageFD, "page_FD");
            this.pageFD.Name = "page_FD";
            this.pageFD.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.pageZB, "page_ZB");
            this.pageZB.Name = "page_ZB";
            this.pageZB.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.pageMove, "page_Move");
            this.pageMove.Name = "page_Move";
            this.pageMove.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.pageUnit, "page_Unit");
            this.pageUnit.Name = "page_Unit";
            this.pageUnit.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.pageSide, "page_Side");
            this.pageSide.Name = "page_Side";
            this.pageSide.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.pageCenter, "page_Center");
            this.pageCenter.Name = "page_Center";
            this.pageCenter.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.pageChange, "page_Change");
            this.pageChange.Name = "page_Change";
            this.pageChange.UseVisualStyleBackColor = true;
            this.picClose.Cursor = Cursors.Hand;
            this.picClose.Image = Resources.Close;
            resources.ApplyResources(this.picClose, "pic_Close");
            this.picClose.Name = "pic_Close";
            this.picClose.TabStop = false;
            this.picClose.Click += new EventHandler(this.PicClose_Click);
            resources.ApplyResources(this.labelHeader, "label_Header");
            this.labelHeader.Name = "label_Header";
            this.picLine.Image = Resources.Line;
            resources.ApplyResources(this.picLine, "line");
            this.picLine.Name = "line";
            this.picLine.TabStop = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.ForeColor = SystemColors.ControlText;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "UserToolsForm";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabMain.ResumeLayout(false);
            ((ISupportInitialize)this.picClose).EndInit();
            ((ISupportInitialize)this.picLine).EndInit();
            this.ResumeLayout(false);
        }
    }
}
