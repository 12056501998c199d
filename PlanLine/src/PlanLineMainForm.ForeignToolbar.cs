/*
 * Builds the form's toolbar: tool buttons and a mode button with a six-item mode menu, placed
 * after the zoom-all button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Survey;
using Crom.Controls.Docking;
using System.Runtime.CompilerServices;

namespace PlanLine {
    public partial class PlanLineMainForm : BaseForm {


        /// <summary>
        /// The inserts count their offsets from the zoom-all button's index, so that button must
        /// already be on toolStrip1, and the items appear in call order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanLineMainForm));
            this.contextMenuToolButtons = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripButtonTool1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTool2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonToggle = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMode = new System.Windows.Forms.ToolStripButton();
            this.contextMenuModes = new System.Windows.Forms.ContextMenuStrip();
            this.toolStripMenuItemMode1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMode2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMode3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMode4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMode5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMode6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonTool3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTool4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTool5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorTools1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparatorTools2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuToolButtons.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelWorkArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuToolButtons
            // 
            this.contextMenuToolButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonTool1,
            this.toolStripButtonTool2});
            this.contextMenuToolButtons.Name = "contextMenuToolButtons";
            this.contextMenuToolButtons.ShowCheckMargin = true;
            this.contextMenuToolButtons.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuToolButtons, "contextMenuToolButtons");
            // 
            // toolStripButtonTool1
            // 
            resources.ApplyResources(this.toolStripButtonTool1, "toolStripButtonTool1");
            this.toolStripButtonTool1.AutoToolTip = false;
            this.toolStripButtonTool1.CheckOnClick = false;
            this.toolStripButtonTool1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTool1.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonTool1.Image = global::PlanLine.Resources.tool1;
            this.toolStripButtonTool1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonTool1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTool1.Name = "toolStripButtonTool1";
            this.toolStripButtonTool1.Text = global::PlanLine.Resources.Tool1Text;
            this.toolStripButtonTool1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonTool1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonTool1.Click += new System.EventHandler(this.toolStripButtonTool1_Click);
            // 
            // toolStripButtonTool2
            // 
            resources.ApplyResources(this.toolStripButtonTool2, "toolStripButtonTool2");
            this.toolStripButtonTool2.AutoToolTip = false;
            this.toolStripButtonTool2.CheckOnClick = false;
            this.toolStripButtonTool2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTool2.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonTool2.Image = global::PlanLine.Resources.tool2;
            this.toolStripButtonTool2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonTool2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTool2.Name = "toolStripButtonTool2";
            this.toolStripButtonTool2.Text = global::PlanLine.Resources.Tool2Text;
            this.toolStripButtonTool2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonTool2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonTool2.Click += new System.EventHandler(this.toolStripButtonTool2_Click);
            // 
            // toolStripButtonToggle
            // 
            resources.ApplyResources(this.toolStripButtonToggle, "toolStripButtonToggle");
            this.toolStripButtonToggle.AutoToolTip = false;
            this.toolStripButtonToggle.CheckOnClick = true;
            this.toolStripButtonToggle.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonToggle.Image = global::PlanLine.Resources.toggle;
            this.toolStripButtonToggle.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonToggle.Name = "toolStripButtonToggle";
            this.toolStripButtonToggle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonToggle.Size = this.toolStripButtonMode.Size;
            this.toolStripButtonToggle.MouseEnter += new System.EventHandler(this.toolStripButtonZoom_MouseEnter);
            this.toolStripButtonToggle.MouseLeave += new System.EventHandler(this.toolStripButtonZoom_MouseLeave);
            this.toolStripButtonToggle.Click += new System.EventHandler(this.toolStripButtonToggle_Click);
            // 
            // toolStripButtonMode
            // 
            resources.ApplyResources(this.toolStripButtonMode, "toolStripButtonMode");
            this.toolStripButtonMode.AutoToolTip = false;
            this.toolStripButtonMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMode.Image = global::PlanLine.Resources.mode1;
            this.toolStripButtonMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonMode.Text = global::PlanLine.Resources.Mode1Text;
            this.toolStripButtonMode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonMode.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonMode.Tag = this.toolStripMenuItemMode1;
            this.toolStripButtonMode.Click += new System.EventHandler(this.toolStripButtonMode_Click);
            this.toolStripButtonMode.MouseEnter += new System.EventHandler(this.toolStripButtonZoom_MouseEnter);
            this.toolStripButtonMode.MouseLeave += new System.EventHandler(this.toolStripButtonZoom_MouseLeave);
            // 
            // contextMenuModes
            // 
            resources.ApplyResources(this.contextMenuModes, "contextMenuModes");
            this.contextMenuModes.Items.Add(this.toolStripMenuItemMode1);
            this.contextMenuModes.Items.Add(this.toolStripMenuItemMode2);
            this.contextMenuModes.Items.Add(this.toolStripMenuItemMode3);
            this.contextMenuModes.Items.Add(this.toolStripMenuItemMode4);
            this.contextMenuModes.Items.Add(this.toolStripMenuItemMode5);
            this.contextMenuModes.Items.Add(this.toolStripMenuItemMode6);
            // 
            // toolStripMenuItemMode1
            // 
            resources.ApplyResources(this.toolStripMenuItemMode1, "toolStripMenuItemMode1");
            this.toolStripMenuItemMode1.Text = global::PlanLine.Resources.Mode1Text;
            this.toolStripMenuItemMode1.Image = global::PlanLine.Resources.mode1;
            this.toolStripMenuItemMode1.Font = new System.Drawing.Font("MenuFontFamily", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemMode1.Click += new System.EventHandler(this.toolStripMenuItemMode1_Click);
            // 
            // toolStripMenuItemMode2
            // 
            resources.ApplyResources(this.toolStripMenuItemMode2, "toolStripMenuItemMode2");
            this.toolStripMenuItemMode2.Text = global::PlanLine.Resources.Mode2Text;
            this.toolStripMenuItemMode2.Image = global::PlanLine.Resources.mode2;
            this.toolStripMenuItemMode2.Font = new System.Drawing.Font("MenuFontFamily", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemMode2.Click += new System.EventHandler(this.toolStripMenuItemMode2_Click);
            // 
            // toolStripMenuItemMode3
            // 
            resources.ApplyResources(this.toolStripMenuItemMode3, "toolStripMenuItemMode3");
            this.toolStripMenuItemMode3.Text = global::PlanLine.Resources.Mode3Text;
            this.toolStripMenuItemMode3.Image = global::PlanLine.Resources.mode3;
            this.toolStripMenuItemMode3.Font = new System.Drawing.Font("MenuFontFamily", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemMode3.Click += new System.EventHandler(this.toolStripMenuItemMode3_Click);
            // 
            // toolStripMenuItemMode4
            // 
            resources.ApplyResources(this.toolStripMenuItemMode4, "toolStripMenuItemMode4");
            this.toolStripMenuItemMode4.Text = global::PlanLine.Resources.Mode4Text;
            this.toolStripMenuItemMode4.Image = global::PlanLine.Resources.mode4;
            this.toolStripMenuItemMode4.Font = new System.Drawing.Font("MenuFontFamily", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemMode4.Click += new System.EventHandler(this.toolStripMenuItemMode4_Click);
            // 
            // toolStripMenuItemMode5
            // 
            resources.ApplyResources(this.toolStripMenuItemMode5, "toolStripMenuItemMode5");
            this.toolStripMenuItemMode5.Text = global::PlanLine.Resources.Mode5Text;
            this.toolStripMenuItemMode5.Image = global::PlanLine.Resources.mode5;
            this.toolStripMenuItemMode5.Font = new System.Drawing.Font("MenuFontFamily", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemMode5.Click += new System.EventHandler(this.toolStripMenuItemMode5_Click);
            // 
            // toolStripMenuItemMode6
            // 
            resources.ApplyResources(this.toolStripMenuItemMode6, "toolStripMenuItemMode6");
            this.toolStripMenuItemMode6.Text = global::PlanLine.Resources.Mode6Text;
            this.toolStripMenuItemMode6.Image = global::PlanLine.Resources.mode6;
            this.toolStripMenuItemMode6.Font = new System.Drawing.Font("MenuFontFamily", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMenuItemMode6.Click += new System.EventHandler(this.toolStripMenuItemMode6_Click);
            // 
            // toolStripButtonTool3
            // 
            resources.ApplyResources(this.toolStripButtonTool3, "toolStripButtonTool3");
            this.toolStripButtonTool3.AutoToolTip = false;
            this.toolStripButtonTool3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTool3.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonTool3.Image = global::PlanLine.Resources.tool3;
            this.toolStripButtonTool3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonTool3.Name = "toolStripButtonTool3";
            this.toolStripButtonTool3.Text = global::PlanLine.Resources.Tool3Text;
            this.toolStripButtonTool3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonTool3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonTool3.Click += new System.EventHandler(this.toolStripButtonTool3_Click);
            // 
            // toolStripButtonTool4
            // 
            resources.ApplyResources(this.toolStripButtonTool4, "toolStripButtonTool4");
            this.toolStripButtonTool4.AutoToolTip = false;
            this.toolStripButtonTool4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTool4.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonTool4.Image = global::PlanLine.Resources.tool4;
            this.toolStripButtonTool4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonTool4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTool4.Name = "toolStripButtonTool4";
            this.toolStripButtonTool4.Text = global::PlanLine.Resources.Tool4Text;
            this.toolStripButtonTool4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonTool4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonTool4.Click += new System.EventHandler(this.toolStripButtonTool4_Click);
            // 
            // toolStripButtonTool5
            // 
            resources.ApplyResources(this.toolStripButtonTool5, "toolStripButtonTool5");
            this.toolStripButtonTool5.AutoToolTip = false;
            this.toolStripButtonTool5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTool5.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonTool5.Image = global::PlanLine.Resources.tool5;
            this.toolStripButtonTool5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonTool5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTool5.Name = "toolStripButtonTool5";
            this.toolStripButtonTool5.Text = global::PlanLine.Resources.Tool5Text;
            this.toolStripButtonTool5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonTool5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonTool5.Click += new System.EventHandler(this.toolStripButtonTool5_Click);
            // 
            // toolStripSeparatorTools1
            // 
            resources.ApplyResources(this.toolStripSeparatorTools1, "toolStripSeparatorTools1");
            // 
            // toolStripSeparatorTools2
            // 
            resources.ApplyResources(this.toolStripSeparatorTools2, "toolStripSeparatorTools1");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 1, this.toolStripButtonSearch);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 2, this.toolStripButtonRuler);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 3, this.toolStripSeparatorTools1);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 4, this.toolStripButtonTool1);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 5, this.toolStripButtonTool2);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 6, this.toolStripButtonDrawLine);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 7, this.toolStripButtonMode);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 8, this.toolStripButtonToggle);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 9, this.toolStripButtonTool3);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 10, this.toolStripButtonTool4);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 11, this.toolStripButtonTool5);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 12, this.toolStripSeparatorTools2);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 13, this.toolStripButtonMaps);
            // 
            // chartLayersViewer
            // 
            resources.ApplyResources(this.chartLayersViewer, "chartLayersViewer");
            this.chartLayersViewer.Click += new System.EventHandler(this.chartLayersViewer_Click);
            this.chartLayersViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseDown);
            this.chartLayersViewer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseMove);
            this.chartLayersViewer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseUp);
            this.chartLayersViewer.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseWheel);
            this.chartLayersViewer.Resize += new System.EventHandler(this.chartLayersViewer_Resize);
            this.chartLayersViewer.SizeChanged += new System.EventHandler(this.chartLayersViewer_SizeChanged);
            // 
            // PlanLineMainForm
            // 
            this.ClientSize = new System.Drawing.Size(878, 483);
            this.ControlBox = false;
            this.Name = "PlanLineMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.contextMenuToolButtons.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelWorkArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
