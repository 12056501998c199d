/*
 * Hosts a tide-correction window with three tabs, each showing one embedded child form built on a
 * shared TideManager, which the constructor fills with tide files and areas. On Load it scans the
 * project's MapDB folder for .Mapx files and grows ProjectRect to the north, south, east and west
 * extent of their sample points; the area tab later receives that rectangle. On Shown the
 * tide-file form is embedded in the first tab. Each later tab switch closes the current embedded
 * form and builds a fresh one for the target tab, so at most one embedded form is alive, tracked
 * in SetLastTopLevelForm.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HCollector.Controls;
using Collector;
using TideCorrect.FunctionClass;
using HCollector.DataSturct;
using SCollector.FunctionClass;

namespace TideCorrect
{
    public class TideCorrectForm : SkinForm
    {
        /// <summary>
        /// The embedded form currently shown inside a tab page; it stays null until the Shown
        /// handler embeds one, and while it is null every tab switch is cancelled.
        /// </summary>
        private Form SetLastTopLevelForm;
        /// <summary>
        /// Extent of all .Mapx sample points, filled by the Load handler and passed to NewArea when
        /// the second tab is opened.
        /// </summary>
        private AreaRect ProjectRect;
        /// <summary>
        /// One manager shared by every embedded form, so tide files and areas loaded in the
        /// constructor are visible from each tab.
        /// </summary>
        private TideManager mTideManager;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel_head;
        private System.Windows.Forms.TabControl xTabControl;
        private System.Windows.Forms.TabPage tabPageTide;
        private System.Windows.Forms.TabPage tabPageArea;
        private System.Windows.Forms.TabPage tabPageComposite;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Init must run before the two loads because Init is what creates mTideManager; both loads
        /// finish before Load and Shown fire, so every child form starts with a populated manager.
        /// </summary>
        public TideCorrectForm()
        {

            Init();

            mTideManager.LoadTideFiles();
            mTideManager.LoadAreas();
        }

        private void PictureBox1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shown fires after Load, and Init sets SelectedIndex to 0, so this normally embeds the
        /// tide-file form in the first tab. Setting TopLevel to false is what allows a Form to be
        /// added as a child control of a tab page.
        /// </summary>
        private void TideCorrectForm_Shown(object sender, EventArgs e)
        {
            TideFileForm frmTide;
            if (xTabControl.SelectedIndex == 0)
            {
                frmTide = new TideFileForm(mTideManager);
                frmTide.TopLevel = false;
                tabPageTide.Controls.Add(frmTide);
                SetLastTopLevelForm = frmTide;
                SetLastTopLevelForm.Show();
            }
        }

        /// <summary>
        /// Swaps the embedded form when the user picks another tab: the old form is closed first,
        /// then a new form for the chosen page is created with the shared manager and shown inside
        /// that page.
        /// </summary>
        private void XTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            TideFileForm frmTide;
            // Nothing is embedded yet (for example, Shown has not run), so there is no form to
            // replace and the switch is refused.
            if (SetLastTopLevelForm == null)
            {
                e.Cancel = true;
                return;
            }

            // Closing a non-modal form disposes it unless its closing is cancelled; a form that is
            // still undisposed afterwards refused to close, so the tab change is cancelled and
            // that form stays in place.
            SetLastTopLevelForm.Close();
            if (!SetLastTopLevelForm.IsDisposed)
            {
                e.Cancel = true;
                return;
            }

            // The branch is picked from xTabControl.SelectedIndex: 0 is the tide-file page, 1 the
            // area page and 2 the composite page, matching the order the pages are added in Init.
            if (xTabControl.SelectedIndex == 0)
            {
                frmTide = new TideFileForm(mTideManager);
                frmTide.TopLevel = false;
                tabPageTide.Controls.Add(frmTide);
                SetLastTopLevelForm = frmTide;
                SetLastTopLevelForm.Show();
            }
            else
            {
                if (xTabControl.SelectedIndex == 1)
                {
                    // The area form gets ProjectRect as computed in the Load handler, which has
                    // already run by the time the user can switch tabs.
                    SetLastTopLevelForm = new NewArea(ProjectRect, mTideManager);
                    SetLastTopLevelForm.TopLevel = false;
                    tabPageArea.Controls.Add(SetLastTopLevelForm);
                    SetLastTopLevelForm.Show();
                }
                else
                {
                    if (xTabControl.SelectedIndex == 2 )
                    {
                        SetLastTopLevelForm = new CompositeForm(mTideManager);
                        SetLastTopLevelForm.TopLevel = false;
                        tabPageComposite.Controls.Add(SetLastTopLevelForm);
                        SetLastTopLevelForm.Show();
                    }
                }
            }
        }


        /// <summary>
        /// Computes the bounding box of every sample point in every readable .Mapx file in the
        /// MapDB folder next to the current project file, storing it in ProjectRect.
        /// </summary>
        private void YTideCorrectForm_Load(object sender, EventArgs e)
        {
            DirectoryInfo di;
            FileInfo[] tFiles;
            ResFileInfo rFile;
            bool isFirst;
            int i;
            int j;
            double north;
            double east;

            // The folder is taken from the directory of TalsaTecSys.CurrentProjectPath.
            // DirectoryInfo.GetFiles throws if that MapDB folder does not exist.
            di = new DirectoryInfo(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\MapDB");
            // Only files directly in MapDB with the .Mapx extension are read; subfolders are not
            // searched.
            tFiles = di.GetFiles("*.Mapx");
            // Despite its name, isFirst is false until the first point has been seen; that first
            // point seeds all four edges, and it then flips to true for every later point.
            isFirst = false;
            for ( i = 0; i < tFiles.Length; i++ )
            {
                rFile = ProjectMapFileEx.ReadResFile(tFiles[i].FullName);

                // A file that ReadResFile cannot read yields null and is skipped, contributing
                // nothing to the extent.
                if (rFile == null)
                {
                    continue;
                }

                for (j = 0; j < rFile.Points.Length; j++)
                {
                    north = rFile.Points[j].OrgData.SampleNorth;
                    east = rFile.Points[j].OrgData.SampleEast;

                    // Example: points (N 10, E 5) then (N 12, E 3) give ToNorth 12, ToSouth 10,
                    // ToEast 5, ToWest 3. If no file holds any point, ProjectRect is left as it
                    // was.
                    if (!isFirst)
                    {
                        ProjectRect.ToNorth = ProjectRect.ToSouth = north;
                        ProjectRect.ToEast = ProjectRect.ToWest = east;
                    }
                    else
                    {
                        if (north > ProjectRect.ToNorth)
                        {
                            ProjectRect.ToNorth = north;
                        }

                        if (north < ProjectRect.ToSouth)
                        {
                            ProjectRect.ToSouth = north;
                        }

                        if (east < ProjectRect.ToWest)
                        {
                            ProjectRect.ToWest = east;
                        }

                        if (east > ProjectRect.ToEast)
                        {
                            ProjectRect.ToEast = east;
                        }
                    }

                    isFirst = true;
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container if one was created, then lets the base form
        /// dispose its child controls, including any embedded form still attached to a tab page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 设计器生成代码
        /// <summary>
        /// Creates the shared TideManager and then builds the header panel, close button, caption,
        /// icon and three-page tab control, wiring the Click, Selecting, Load and Shown handlers.
        /// </summary>
        private void Init()
        {
            mTideManager = new TideManager();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TideCorrectForm));
            this.panel_head = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.xTabControl = new System.Windows.Forms.TabControl();
            this.tabPageTide = new System.Windows.Forms.TabPage();
            this.tabPageArea = new System.Windows.Forms.TabPage();
            this.tabPageComposite = new System.Windows.Forms.TabPage();
            // Layout is suspended on the panel, the tab control and the form while properties are
            // set, and resumed at the end, so layout runs once per container instead of once per
            // property.
            this.panel_head.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.xTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_head
            // 
            this.panel_head.AccessibleDescription = null;
            this.panel_head.AccessibleName = null;
            // Size, position, text and similar properties come from the form's resources under the
            // key passed here, applied before the explicit settings that follow.
            resources.ApplyResources(this.panel_head, "panel_head");
            this.panel_head.BackgroundImage = null;
            this.panel_head.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_head.Controls.Add(this.pictureBox1);
            this.panel_head.Controls.Add(this.label1);
            this.panel_head.Controls.Add(this.pictureBox2);
            this.panel_head.Controls.Add(this.xTabControl);
            this.panel_head.Font = null;
            this.panel_head.Name = "panel_head";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = Properties.Resources.iBtn_Close;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // The borderless form has no caption buttons, so this picture box is the close
            // control.
            this.pictureBox1.Click += new System.EventHandler(this.PictureBox1_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox2
            // 
            this.pictureBox2.AccessibleDescription = null;
            this.pictureBox2.AccessibleName = null;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackgroundImage = null;
            this.pictureBox2.ErrorImage = null;
            this.pictureBox2.Font = null;
            this.pictureBox2.ImageLocation = null;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // xTabControl
            // 
            this.xTabControl.AccessibleDescription = null;
            this.xTabControl.AccessibleName = null;
            resources.ApplyResources(this.xTabControl, "xTabControl");
            this.xTabControl.BackgroundImage = null;
            this.xTabControl.Controls.Add(this.tabPageTide);
            this.xTabControl.Controls.Add(this.tabPageArea);
            this.xTabControl.Controls.Add(this.tabPageComposite);
            this.xTabControl.Multiline = true;
            this.xTabControl.Name = "xTabControl";
            this.xTabControl.SelectedIndex = 0;
            this.xTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.XTabControl_Selecting);
            // 
            // tabPageTide
            // 
            this.tabPageTide.AccessibleDescription = null;
            this.tabPageTide.AccessibleName = null;
            // The tab pages are looked up in resources under keys that differ from their field
            // names, so renaming these fields does not change which resources apply.
            resources.ApplyResources(this.tabPageTide, "sBTabPage");
            this.tabPageTide.BackgroundImage = null;
            this.tabPageTide.Name = "sBTabPage";
            this.tabPageTide.UseVisualStyleBackColor = true;
            // 
            // tabPageArea
            // 
            this.tabPageArea.AccessibleDescription = null;
            this.tabPageArea.AccessibleName = null;
            resources.ApplyResources(this.tabPageArea, "X2ejectPage");
            this.tabPageArea.BackgroundImage = null;
            this.tabPageArea.Font = null;
            this.tabPageArea.Name = "X2ejectPage";
            this.tabPageArea.UseVisualStyleBackColor = true;
            // 
            // tabPageComposite
            // 
            this.tabPageComposite.AccessibleDescription = null;
            this.tabPageComposite.AccessibleName = null;
            resources.ApplyResources(this.tabPageComposite, "sBtSelectPage");
            this.tabPageComposite.BackgroundImage = null;
            this.tabPageComposite.Font = null;
            this.tabPageComposite.Name = "sBtSelectPage";
            this.tabPageComposite.UseVisualStyleBackColor = true;
            // 
            // TideCorrectForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.panel_head);
            // With no border and no taskbar entry, the header panel and its close picture box are
            // the only window chrome.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "TideCorrectForm";
            this.ShowInTaskbar = false;
            // Load computes ProjectRect before Shown embeds the first child form.
            this.Load += new System.EventHandler(this.YTideCorrectForm_Load);
            this.Shown += new System.EventHandler(this.TideCorrectForm_Shown);

            // Resumes layout only after every child control has been added and configured, in the
            // reverse order of the earlier SuspendLayout and BeginInit calls.
            this.panel_head.ResumeLayout(false);
            this.panel_head.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.xTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
