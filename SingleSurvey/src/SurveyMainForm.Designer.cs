using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey
{
    public partial class SurveyMainForm : Survey.BaseForm
    {
        /// <summary>
        /// Builds this form's toolbar items and inserts them among the base form's buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurveyMainForm));
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSwitchLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLayoutMenu = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLayout = new System.Windows.Forms.ToolStripButton();
            this.layoutMenu = new System.Windows.Forms.ContextMenuStrip();
            this.toolStripMenuItemChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemArea = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemParallel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVerticlal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSector = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSemi = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDrawLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPlanLineForm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHeadUp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLineUp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonUpModeMenu = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUpMode = new System.Windows.Forms.ToolStripButton();
            this.toolUpModeMenu = new System.Windows.Forms.ContextMenuStrip();
            this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLineUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBoat = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonThemeChange = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItemSounderForm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSplitButtonView = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItemStatusForm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemYawForm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCamera = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonSurveyParam = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSurveyLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLayers = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNavigation = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCamera = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDxf = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWindowsLayout = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItemWindowLayoutSet = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsLayoutMenu = new System.Windows.Forms.ContextMenuStrip();
            this.toolStripMenuItemWindowLayoutNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWindowLayoutReset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonSelectLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPreLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNextLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReverse = new System.Windows.Forms.ToolStripButton();
            this.panelWorkArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 22);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 22);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 22);
            // 
            // toolStripButtonRecord
            // 
            this.toolStripButtonRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRecord.Enabled = false;
            this.toolStripButtonRecord.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRecord.Image")));
            this.toolStripButtonRecord.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonRecord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRecord.Name = "toolStripButtonRecord";
            this.toolStripButtonRecord.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRecord.Text = "toolStripButton1";
            this.toolStripButtonRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonRecord.Click += new System.EventHandler(this.toolStripButtonRecord_Click);
            // 
            // toolStripButtonSwitchLine
            // 
            this.toolStripButtonSwitchLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSwitchLine.Enabled = false;
            this.toolStripButtonSwitchLine.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSwitchLine.Image")));
            this.toolStripButtonSwitchLine.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonSwitchLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonSwitchLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSwitchLine.Name = "toolStripButtonSwitchLine";
            this.toolStripButtonSwitchLine.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSwitchLine.Text = "toolStripButton2";
            this.toolStripButtonSwitchLine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonSwitchLine.Click += new System.EventHandler(this.toolStripButtonSwitchLine_Click);
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStop.Enabled = false;
            this.toolStripButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStop.Image")));
            this.toolStripButtonStop.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonStop.Text = "toolStripButton3";
            this.toolStripButtonStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // toolStripMenuItemPlanLineForm
            // 
            this.toolStripMenuItemPlanLineForm.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemPlanLineForm.Image")));
            this.toolStripMenuItemPlanLineForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemPlanLineForm.Name = "toolStripMenuItemPlanLineForm";
            this.toolStripMenuItemPlanLineForm.Size = new System.Drawing.Size(70, 24);
            this.toolStripMenuItemPlanLineForm.Text = "手动";
            this.toolStripMenuItemPlanLineForm.Click += new System.EventHandler(this.toolStripMenuItemPlanLineForm_Click);
            // 
            // toolStripMenuItemDrawLine
            // 
            this.toolStripMenuItemDrawLine.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemDrawLine.Image")));
            this.toolStripMenuItemDrawLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemDrawLine.Name = "toolStripMenuItemDrawLine";
            this.toolStripMenuItemDrawLine.Size = new System.Drawing.Size(70, 24);
            this.toolStripMenuItemDrawLine.Text = "画线";
            this.toolStripMenuItemDrawLine.Click += new System.EventHandler(this.toolStripButtonDrawLine_Click);
            // 
            // toolStripMenuItemChannel
            // 
            this.toolStripMenuItemChannel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemChannel.Image")));
            this.toolStripMenuItemChannel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemChannel.Name = "toolStripMenuItemChannel";
            this.toolStripMenuItemChannel.Size = new System.Drawing.Size(70, 24);
            this.toolStripMenuItemChannel.Text = "通达";
            this.toolStripMenuItemChannel.Click += new System.EventHandler(this.toolStripMenuItemChannel_Click);
            // 
            // toolStripMenuItemArea
            // 
            this.toolStripMenuItemArea.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemArea.Image")));
            this.toolStripMenuItemArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemArea.Name = "toolStripMenuItemArea";
            this.toolStripMenuItemArea.Size = new System.Drawing.Size(70, 24);
            this.toolStripMenuItemArea.Text = "范围";
            this.toolStripMenuItemArea.Click += new System.EventHandler(this.toolStripMenuItemArea_Click);
            // 
            // toolStripMenuItemParallel
            // 
            this.toolStripMenuItemParallel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemParallel.Image")));
            this.toolStripMenuItemParallel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemParallel.Name = "toolStripMenuItemParallel";
            this.toolStripMenuItemParallel.Size = new System.Drawing.Size(70, 24);
            this.toolStripMenuItemParallel.Text = "平行";
            this.toolStripMenuItemParallel.Click += new System.EventHandler(this.toolStripMenuItemParallel_Click);
            // 
            // toolStripMenuItemVerticlal
            // 
            this.toolStripMenuItemVerticlal.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemVerticlal.Image")));
            this.toolStripMenuItemVerticlal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemVerticlal.Name = "toolStripMenuItemVerticlal";
            this.toolStripMenuItemVerticlal.Size = new System.Drawing.Size(70, 24);
            this.toolStripMenuItemVerticlal.Text = "垂直";
            this.toolStripMenuItemVerticlal.Click += new System.EventHandler(this.toolStripMenuItemVerticlal_Click);
            // 
            // toolStripMenuItemSector
            // 
            this.toolStripMenuItemSector.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemSector.Image")));
            this.toolStripMenuItemSector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemSector.Name = "toolStripMenuItemSector";
            this.toolStripMenuItemSector.Size = new System.Drawing.Size(70, 24);
            this.toolStripMenuItemSector.Text = "扇形";
            this.toolStripMenuItemSector.Click += new System.EventHandler(this.sectorStripMenuItem_Click);
            // 
            // toolStripMenuItemSemi
            // 
            this.toolStripMenuItemSemi.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemSemi.Image")));
            this.toolStripMenuItemSemi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemSemi.Name = "toolStripMenuItemSemi";
            this.toolStripMenuItemSemi.Size = new System.Drawing.Size(70, 24);
            this.toolStripMenuItemSemi.Text = "半扇";
            this.toolStripMenuItemSemi.Click += new System.EventHandler(this.semiSectorStripMenuItem_Click);
            // 
            // layoutMenu
            // 
            this.layoutMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDrawLine,
            this.toolStripMenuItemChannel,
            this.toolStripMenuItemArea,
            this.toolStripMenuItemParallel,
            this.toolStripMenuItemVerticlal,
            this.toolStripMenuItemSector,
            this.toolStripMenuItemSemi,
            this.toolStripMenuItemPlanLineForm});
            this.layoutMenu.Name = "contextMenuStrip1";
            this.layoutMenu.Size = new System.Drawing.Size(71, 192);
            // 
            // toolStripButtonLayout
            // 
            this.toolStripButtonLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLayout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLayout.Image")));
            this.toolStripButtonLayout.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonLayout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLayout.Name = "toolStripButtonLayout";
            this.toolStripButtonLayout.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonLayout.Click += new System.EventHandler(this.toolStripButtonLayout_Click);
            // 
            // toolStripButtonLayoutMenu
            // 
            this.toolStripButtonLayoutMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLayoutMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLayoutMenu.Image")));
            this.toolStripButtonLayoutMenu.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonLayoutMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonLayoutMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLayoutMenu.Name = "toolStripButtonLayoutMenu";
            this.toolStripButtonLayoutMenu.Size = new System.Drawing.Size(13, 22);
            this.toolStripButtonLayoutMenu.Click += new System.EventHandler(this.toolStripButtonLayoutMenu_Click);
            // 
            // toolUpModeMenu
            // 
            this.toolUpModeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemUp,
            this.toolStripMenuItemHeadUp,
            this.toolStripMenuItemLineUp});
            this.toolUpModeMenu.Name = "toolUpModeMenu";
            this.toolUpModeMenu.Size = new System.Drawing.Size(93, 70);
            // 
            // toolStripMenuItemUp
            // 
            this.toolStripMenuItemUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemUp.Image")));
            this.toolStripMenuItemUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemUp.Name = "toolStripMenuItemUp";
            this.toolStripMenuItemUp.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItemUp.Text = "正下";
            this.toolStripMenuItemUp.Click += new System.EventHandler(this.toolStripMeauItemUp_Click);
            // 
            // toolStripMenuItemHeadUp
            // 
            this.toolStripMenuItemHeadUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemHeadUp.Image")));
            this.toolStripMenuItemHeadUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemHeadUp.Name = "toolStripMenuItemHeadUp";
            this.toolStripMenuItemHeadUp.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItemHeadUp.Text = "航向";
            this.toolStripMenuItemHeadUp.Click += new System.EventHandler(this.toolStripMeauItemHeadUp_Click);
            // 
            // toolStripMenuItemLineUp
            // 
            this.toolStripMenuItemLineUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemLineUp.Image")));
            this.toolStripMenuItemLineUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemLineUp.Name = "toolStripMenuItemLineUp";
            this.toolStripMenuItemLineUp.Size = new System.Drawing.Size(92, 22);
            this.toolStripMenuItemLineUp.Text = "设计";
            this.toolStripMenuItemLineUp.Click += new System.EventHandler(this.toolStripMeauItemLineUp_Click);
            // 
            // toolStripButtonUpMode
            // 
            this.toolStripButtonUpMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUpMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUpMode.Image")));
            this.toolStripButtonUpMode.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonUpMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonUpMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUpMode.Name = "toolStripButtonUpMode";
            this.toolStripButtonUpMode.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUpMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonUpMode.MouseLeave += new System.EventHandler(this.itemUpModeMenu_MouseLeave);
            this.toolStripButtonUpMode.Click += new System.EventHandler(this.toolStripMenuItemUpMode_Click);
            this.toolStripButtonUpMode.MouseEnter += new System.EventHandler(this.itemUpModeMenu_MouseEnter);
            // 
            // toolStripButtonUpModeMenu
            // 
            this.toolStripButtonUpModeMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUpModeMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUpModeMenu.Image")));
            this.toolStripButtonUpModeMenu.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonUpModeMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonUpModeMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUpModeMenu.Name = "toolStripButtonUpModeMenu";
            this.toolStripButtonUpModeMenu.Size = new System.Drawing.Size(13, 22);
            this.toolStripButtonUpModeMenu.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonUpModeMenu.Click += new System.EventHandler(this.toolStripButtonUpMenu_Click);
            this.toolStripButtonUpModeMenu.MouseLeave += new System.EventHandler(this.itemUpModeMenu_MouseLeave);
            this.toolStripButtonUpModeMenu.MouseEnter += new System.EventHandler(this.itemUpModeMenu_MouseEnter);
            // 
            // toolStripButtonUp
            // 
            this.toolStripButtonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUp.Enabled = false;
            this.toolStripButtonUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUp.Image")));
            this.toolStripButtonUp.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUp.Name = "toolStripButtonUp";
            this.toolStripButtonUp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUp.Text = "toolStripButton7";
            this.toolStripButtonUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonUp.Click += new System.EventHandler(this.toolStripButtonUp_Click);
            // 
            // toolStripButtonLineUp
            // 
            this.toolStripButtonLineUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLineUp.Enabled = false;
            this.toolStripButtonLineUp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLineUp.Image")));
            this.toolStripButtonLineUp.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonLineUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonLineUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLineUp.Name = "toolStripButtonLineUp";
            this.toolStripButtonLineUp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLineUp.Text = "toolStripButton8";
            this.toolStripButtonLineUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonLineUp.Click += new System.EventHandler(this.toolStripButtonLineUp_Click);
            // 
            // toolStripButtonBoat
            // 
            this.toolStripButtonBoat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBoat.Enabled = false;
            this.toolStripButtonBoat.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBoat.Image")));
            this.toolStripButtonBoat.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonBoat.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonBoat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBoat.Name = "toolStripButtonBoat";
            this.toolStripButtonBoat.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonBoat.Text = "toolStripButton9";
            this.toolStripButtonBoat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonBoat.Click += new System.EventHandler(this.toolStripButtonBoat_Click);
            // 
            // toolStripButtonThemeChange
            // 
            this.toolStripButtonThemeChange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonThemeChange.Enabled = false;
            this.toolStripButtonThemeChange.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonThemeChange.Image")));
            this.toolStripButtonThemeChange.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonThemeChange.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonThemeChange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonThemeChange.Name = "toolStripButtonThemeChange";
            this.toolStripButtonThemeChange.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonThemeChange.Text = "toolStripButton1";
            this.toolStripButtonThemeChange.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonThemeChange.Click += new System.EventHandler(this.toolStripButtonThemeChange_Click);
            // 
            // toolStripMenuItemSounderForm
            // 
            this.toolStripMenuItemSounderForm.CheckOnClick = true;
            this.toolStripMenuItemSounderForm.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemSounderForm.Image")));
            this.toolStripMenuItemSounderForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemSounderForm.Name = "toolStripMenuItemSounderForm";
            this.toolStripMenuItemSounderForm.Size = new System.Drawing.Size(117, 24);
            this.toolStripMenuItemSounderForm.Text = "声纳图";
            this.toolStripMenuItemSounderForm.Click += new System.EventHandler(this.toolStripMenuItemSounderForm_Click);
            // 
            // toolStripSplitButtonView
            // 
            this.toolStripSplitButtonView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButtonView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemStatusForm,
            this.toolStripMenuItemSounderForm,
            this.toolStripMenuItemYawForm});
            this.toolStripSplitButtonView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButtonView.Image")));
            this.toolStripSplitButtonView.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripSplitButtonView.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripSplitButtonView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonView.Name = "toolStripSplitButtonView";
            this.toolStripSplitButtonView.Size = new System.Drawing.Size(23, 22);
            this.toolStripSplitButtonView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripMenuItemStatusForm
            // 
            this.toolStripMenuItemStatusForm.CheckOnClick = true;
            this.toolStripMenuItemStatusForm.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemStatusForm.Image")));
            this.toolStripMenuItemStatusForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemStatusForm.Name = "toolStripMenuItemStatusForm";
            this.toolStripMenuItemStatusForm.Size = new System.Drawing.Size(117, 24);
            this.toolStripMenuItemStatusForm.Text = "运行状态";
            // 
            // toolStripMenuItemYawForm
            // 
            this.toolStripMenuItemYawForm.CheckOnClick = true;
            this.toolStripMenuItemYawForm.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemYawForm.Image")));
            this.toolStripMenuItemYawForm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemYawForm.Name = "toolStripMenuItemYawForm";
            this.toolStripMenuItemYawForm.Size = new System.Drawing.Size(117, 24);
            this.toolStripMenuItemYawForm.Text = "偏航图";
            // 
            // toolStripMenuItemAlarm
            // 
            this.toolStripMenuItemAlarm.CheckOnClick = true;
            this.toolStripMenuItemAlarm.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemAlarm.Image")));
            this.toolStripMenuItemAlarm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemAlarm.Name = "toolStripMenuItemAlarm";
            this.toolStripMenuItemAlarm.Size = new System.Drawing.Size(119, 24);
            this.toolStripMenuItemAlarm.Text = "提示框";
            this.toolStripMenuItemAlarm.Click += new System.EventHandler(this.ToolStripMenuItemAlertInfo_Click);
            // 
            // toolStripMenuItemCamera
            // 
            this.toolStripMenuItemCamera.CheckOnClick = true;
            this.toolStripMenuItemCamera.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemCamera.Image")));
            this.toolStripMenuItemCamera.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemCamera.Name = "toolStripMenuItemCamera";
            this.toolStripMenuItemCamera.Size = new System.Drawing.Size(119, 24);
            this.toolStripMenuItemCamera.Text = "探头摄影";
            this.toolStripMenuItemCamera.Click += new System.EventHandler(this.toolStripButtonVideo_Click);
            // 
            // toolStripButtonSurveyParam
            // 
            this.toolStripButtonSurveyParam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSurveyParam.Enabled = false;
            this.toolStripButtonSurveyParam.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSurveyParam.Image")));
            this.toolStripButtonSurveyParam.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonSurveyParam.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonSurveyParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSurveyParam.Name = "toolStripButtonSurveyParam";
            this.toolStripButtonSurveyParam.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSurveyParam.Text = "toolStripButton8";
            this.toolStripButtonSurveyParam.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonSurveyParam.Click += new System.EventHandler(this.toolStripButtonSurveyParam_Click);
            // 
            // toolStripButtonSurveyLine
            // 
            this.toolStripButtonSurveyLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSurveyLine.Enabled = false;
            this.toolStripButtonSurveyLine.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSurveyLine.Image")));
            this.toolStripButtonSurveyLine.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonSurveyLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonSurveyLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSurveyLine.Name = "toolStripButtonSurveyLine";
            this.toolStripButtonSurveyLine.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSurveyLine.Text = "toolStripButton9";
            this.toolStripButtonSurveyLine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonSurveyLine.Click += new System.EventHandler(this.toolStripButtonSurveyLine_Click);
            // 
            // toolStripButtonLayers
            // 
            this.toolStripButtonLayers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLayers.Enabled = false;
            this.toolStripButtonLayers.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLayers.Image")));
            this.toolStripButtonLayers.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonLayers.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonLayers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLayers.Name = "toolStripButtonLayers";
            this.toolStripButtonLayers.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLayers.Text = "toolStripButton7";
            this.toolStripButtonLayers.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonLayers.Click += new System.EventHandler(this.toolStripButtonLayers_Click);
            // 
            // toolStripButtonNavigation
            // 
            this.toolStripButtonNavigation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNavigation.Enabled = false;
            this.toolStripButtonNavigation.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNavigation.Image")));
            this.toolStripButtonNavigation.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonNavigation.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonNavigation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNavigation.Name = "toolStripButtonNavigation";
            this.toolStripButtonNavigation.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNavigation.Text = "toolStripButton8";
            this.toolStripButtonNavigation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonNavigation.Click += new System.EventHandler(this.toolStripButtonNav_Click);
            // 
            // toolStripButtonCamera
            // 
            this.toolStripButtonCamera.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCamera.Enabled = false;
            this.toolStripButtonCamera.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCamera.Image")));
            this.toolStripButtonCamera.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonCamera.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonCamera.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCamera.Name = "toolStripButtonCamera";
            this.toolStripButtonCamera.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCamera.Text = "toolStripButton10";
            this.toolStripButtonCamera.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonCamera.Click += new System.EventHandler(this.toolStripButtonVideo_Click);
            // 
            // toolStripButtonDxf
            // 
            this.toolStripButtonDxf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDxf.Enabled = false;
            this.toolStripButtonDxf.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDxf.Image")));
            this.toolStripButtonDxf.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonDxf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonDxf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDxf.Name = "toolStripButtonDxf";
            this.toolStripButtonDxf.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDxf.Text = "toolStripButton9";
            this.toolStripButtonDxf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // windowsLayoutMenu
            // 
            this.windowsLayoutMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemWindowLayoutNew,
            this.toolStripMenuItemWindowLayoutReset});
            this.windowsLayoutMenu.Name = "windowsLayoutMenu";
            this.windowsLayoutMenu.Size = new System.Drawing.Size(121, 48);
            // 
            // toolStripMenuItemWindowLayoutSet
            // 
            this.toolStripMenuItemWindowLayoutSet.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemWindowLayoutSet.Image")));
            this.toolStripMenuItemWindowLayoutSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemWindowLayoutSet.Name = "toolStripMenuItemWindowLayoutSet";
            this.toolStripMenuItemWindowLayoutSet.Size = new System.Drawing.Size(119, 24);
            this.toolStripMenuItemWindowLayoutSet.Text = "窗口布局";
            this.toolStripMenuItemWindowLayoutSet.Click += new System.EventHandler(this.toolStripMenuItemWindowLayoutSet_Click);
            // 
            // toolStripMenuItemWindowLayoutNew
            // 
            this.toolStripMenuItemWindowLayoutNew.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemWindowLayoutNew.Image")));
            this.toolStripMenuItemWindowLayoutNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemWindowLayoutNew.Name = "toolStripMenuItemWindowLayoutNew";
            this.toolStripMenuItemWindowLayoutNew.Size = new System.Drawing.Size(120, 22);
            this.toolStripMenuItemWindowLayoutNew.Text = "布局保存";
            this.toolStripMenuItemWindowLayoutNew.Click += new System.EventHandler(this.toolStripMenuItemWindowLayoutNew_Click);
            // 
            // toolStripMenuItemWindowLayoutReset
            // 
            this.toolStripMenuItemWindowLayoutReset.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemWindowLayoutReset.Image")));
            this.toolStripMenuItemWindowLayoutReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripMenuItemWindowLayoutReset.Name = "toolStripMenuItemWindowLayoutReset";
            this.toolStripMenuItemWindowLayoutReset.Size = new System.Drawing.Size(120, 22);
            this.toolStripMenuItemWindowLayoutReset.Text = "布局重置";
            this.toolStripMenuItemWindowLayoutReset.Click += new System.EventHandler(this.toolStripMenuItemWindowLayoutReset_Click);
            // 
            // toolStripButtonWindowsLayout
            // 
            this.toolStripButtonWindowsLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWindowsLayout.Enabled = false;
            this.toolStripButtonWindowsLayout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonWindowsLayout.Image")));
            this.toolStripButtonWindowsLayout.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonWindowsLayout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonWindowsLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWindowsLayout.Name = "toolStripButtonWindowsLayout";
            this.toolStripButtonWindowsLayout.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWindowsLayout.Text = "toolStripButton7";
            this.toolStripButtonWindowsLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonWindowsLayout.Click += new System.EventHandler(this.toolStripButtonWindowsLayout_Click);
            // 
            // toolStripButtonSelectLine
            // 
            this.toolStripButtonSelectLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectLine.Enabled = false;
            this.toolStripButtonSelectLine.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelectLine.Image")));
            this.toolStripButtonSelectLine.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonSelectLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonSelectLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectLine.Name = "toolStripButtonSelectLine";
            this.toolStripButtonSelectLine.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSelectLine.Text = "toolStripButton8";
            this.toolStripButtonSelectLine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonSelectLine.Click += new System.EventHandler(this.toolStripButtonSelectLine_Click);
            // 
            // toolStripButtonNextLine
            // 
            this.toolStripButtonNextLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNextLine.Enabled = false;
            this.toolStripButtonNextLine.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNextLine.Image")));
            this.toolStripButtonNextLine.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonNextLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonNextLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNextLine.Name = "toolStripButtonNextLine";
            this.toolStripButtonNextLine.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNextLine.Text = "toolStripButton10";
            this.toolStripButtonNextLine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonNextLine.Click += new System.EventHandler(this.NextLine_Click);
            // 
            // toolStripButtonPreLine
            // 
            this.toolStripButtonPreLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPreLine.Enabled = false;
            this.toolStripButtonPreLine.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPreLine.Image")));
            this.toolStripButtonPreLine.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonPreLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonPreLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPreLine.Name = "toolStripButtonPreLine";
            this.toolStripButtonPreLine.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPreLine.Text = "toolStripButton11";
            this.toolStripButtonPreLine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonPreLine.Click += new System.EventHandler(this.PreviousLine_Click);
            // 
            // toolStripButtonReverse
            // 
            this.toolStripButtonReverse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonReverse.Enabled = false;
            this.toolStripButtonReverse.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonReverse.Image")));
            this.toolStripButtonReverse.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonReverse.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonReverse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReverse.Name = "toolStripButtonReverse";
            this.toolStripButtonReverse.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonReverse.Text = "toolStripButton12";
            this.toolStripButtonReverse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonReverse.Click += new System.EventHandler(this.ReverseLine_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.Insert(0, this.toolStripButtonRecord);
            this.toolStrip1.Items.Insert(1, this.toolStripButtonSwitchLine);
            this.toolStrip1.Items.Insert(2, this.toolStripSeparator1);
            this.toolStrip1.Items.Insert(3, this.toolStripButtonStop);
            this.toolStrip1.Items.Insert(4, this.toolStripSeparator1);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 1, this.toolStripButtonDrawLine);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 2, this.toolStripButtonLayout);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 3, this.toolStripButtonLayoutMenu);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 4, this.toolStripButtonNode);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 5, this.toolStripButtonRuler);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 6, this.toolStripSeparator2);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 7, this.toolStripButtonUp);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 8, this.toolStripButtonBoat);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 9, this.toolStripSplitButtonView);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 10, this.toolStripSeparator3);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 11, this.toolStripButtonSurveyParam);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 12, this.toolStripButtonSelectLine);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 13, this.toolStripButtonPreLine);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 14, this.toolStripButtonNextLine);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 15, this.toolStripButtonReverse);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 16, this.toolStripButtonSurveyLine);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 17, this.toolStripButtonDxf);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 18, this.toolStripButtonLayers);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 19, this.toolStripButtonWindowsLayout);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 20, this.toolStripButtonCamera);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 21, this.toolStripButtonNavigation);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 22, this.toolStripButtonMaps);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 23, this.toolStripButtonSearch);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 24, this.toolStripButtonThemeChange);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripSplitButtonView), this.toolStripButtonLineUp);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonBoat), this.toolStripButtonUpMode);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonBoat), this.toolStripButtonUpModeMenu);
            // 
            // chartLayersViewer
            // 
            this.chartLayersViewer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseDoubleClick);
            this.chartLayersViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseDown);
            // 
            // SurveyMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(913, 690);
            this.Name = "SurveyMainForm";
            this.Text = "HCSurvey";
            this.Controls.SetChildIndex(this.panelStatus, 0);
            this.Controls.SetChildIndex(this.panelWorkArea, 0);
            this.panelWorkArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
