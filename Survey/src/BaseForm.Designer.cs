namespace Survey
{
    partial class BaseForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources
                        = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm
                                ));
            this.panelStatus = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslRecordStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmsIconSize = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmstsmiBigIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.cmstsmiMidIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.cmstsmiSmallIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.cmstsmiDisplayText = new System.Windows.Forms.ToolStripMenuItem();
            this.cmstsmiDisplayBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMaps = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRuler = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDrawLine = new System.Windows.Forms.ToolStripButton();
            this.panelWorkArea = new System.Windows.Forms.Panel();
            this.chartLayersViewer = new ControlLib.LayerViewer();
            this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPan = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomAll = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.panelStatus.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.cmsIconSize.SuspendLayout();
            this.panelWorkArea.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.statusStrip1);
            resources.ApplyResources(this.panelStatus, "panelStatus");
            this.panelStatus.Name = "panelStatus";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{this.toolStripStatusLabel1, this.toolStripStatusLabel2, this.toolStripStatusLabel3, this.toolStripStatusLabel4, this.toolStripStatusLabel5, this.toolStripStatusLabelTip, this.toolStripStatusLabel6, this.tsslRecordStatus});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.AutoToolTip = true;
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // toolStripStatusLabel2
            // 
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.AutoToolTip = true;
            this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            // 
            // toolStripStatusLabel3
            // 
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            this.toolStripStatusLabel3.AutoToolTip = true;
            this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            // 
            // toolStripStatusLabel4
            // 
            resources.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");
            this.toolStripStatusLabel4.AutoToolTip = true;
            this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            resources.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");
            // 
            // toolStripStatusLabelTip
            // 
            this.toolStripStatusLabelTip.AutoToolTip = true;
            this.toolStripStatusLabelTip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelTip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripStatusLabelTip.Name = "toolStripStatusLabelTip";
            resources.ApplyResources(this.toolStripStatusLabelTip, "toolStripStatusLabelTip");
            // 
            // toolStripStatusLabel6
            // 
            this.toolStripStatusLabel6.Name = "toolStripStatusLabel6";
            resources.ApplyResources(this.toolStripStatusLabel6, "toolStripStatusLabel6");
            this.toolStripStatusLabel6.Spring = true;
            // 
            // tsslRecordStatus
            // 
            this.tsslRecordStatus.BackColor = System.Drawing.Color.Transparent;
            this.tsslRecordStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsslRecordStatus.Name = "tsslRecordStatus";
            resources.ApplyResources(this.tsslRecordStatus, "tsslRecordStatus");
            // 
            // cmsIconSize
            // 
            this.cmsIconSize.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{this.cmstsmiBigIcon, this.cmstsmiMidIcon, this.cmstsmiSmallIcon, this.cmstsmiDisplayText, this.cmstsmiDisplayBackground});
            this.cmsIconSize.Name = "cmsIconSize";
            this.cmsIconSize.ShowCheckMargin = true;
            this.cmsIconSize.ShowImageMargin = false;
            resources.ApplyResources(this.cmsIconSize, "cmsIconSize");
            // 
            // cmstsmiBigIcon
            // 
            this.cmstsmiBigIcon.CheckOnClick = true;
            this.cmstsmiBigIcon.Name = "cmstsmiBigIcon";
            resources.ApplyResources(this.cmstsmiBigIcon, "cmstsmiBigIcon");
            this.cmstsmiBigIcon.Click += new System.EventHandler(this.OnBigIconClick);
            // 
            // cmstsmiMidIcon
            // 
            this.cmstsmiMidIcon.CheckOnClick = true;
            this.cmstsmiMidIcon.Name = "cmstsmiMidIcon";
            resources.ApplyResources(this.cmstsmiMidIcon, "cmstsmiMidIcon");
            this.cmstsmiMidIcon.Click += new System.EventHandler(this.cmstsmiMidIcon_Click);
            // 
            // cmstsmiSmallIcon
            // 
            this.cmstsmiSmallIcon.CheckOnClick = true;
            this.cmstsmiSmallIcon.Name = "cmstsmiSmallIcon";
            resources.ApplyResources(this.cmstsmiSmallIcon, "cmstsmiSmallIcon");
            this.cmstsmiSmallIcon.Click += new System.EventHandler(this.cmstsmiSmallIcon_Click);
            // 
            // cmstsmiDisplayText
            // 
            this.cmstsmiDisplayText.CheckOnClick = true;
            this.cmstsmiDisplayText.Name = "cmstsmiDisplayText";
            resources.ApplyResources(this.cmstsmiDisplayText, "cmstsmiDisplayText");
            this.cmstsmiDisplayText.Click += new System.EventHandler(this.cmstsmiDisplayText_Click);
            // 
            // cmstsmiDisplayBackground
            // 
            this.cmstsmiDisplayBackground.CheckOnClick = true;
            this.cmstsmiDisplayBackground.Name = "cmstsmiDisplayBackground";
            resources.ApplyResources(this.cmstsmiDisplayBackground, "cmstsmiDisplayBackground");
            this.cmstsmiDisplayBackground.Click += new System.EventHandler(this.cmstsmiDisplay3DBackground_Click);
            // 
            // toolStripButtonSearch
            // 
            this.toolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonSearch.Image = global::Survey.Properties.Resources.IconSearch;
            resources.ApplyResources(this.toolStripButtonSearch, "toolStripButtonSearch");
            this.toolStripButtonSearch.Name = "toolStripButtonSearch";
            this.toolStripButtonSearch.Text = global::Survey.Properties.Resources.TextSearch;
            this.toolStripButtonSearch.Click += new System.EventHandler(this.toolStripButtonSearch_Click);
            // 
            // toolStripButtonMaps
            // 
            this.toolStripButtonMaps.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMaps.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonMaps.Image = global::Survey.Properties.Resources.IconMaps;
            resources.ApplyResources(this.toolStripButtonMaps, "toolStripButtonMaps");
            this.toolStripButtonMaps.Name = "toolStripButtonMaps";
            this.toolStripButtonMaps.Text = global::Survey.Properties.Resources.TextMaps;
            this.toolStripButtonMaps.Click += new System.EventHandler(this.ChartMapsButton_Click);
            // 
            // toolStripButtonNode
            // 
            this.toolStripButtonNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonNode.Image = global::Survey.Properties.Resources.IconNode;
            resources.ApplyResources(this.toolStripButtonNode, "toolStripButtonNode");
            this.toolStripButtonNode.Name = "toolStripButtonNode";
            this.toolStripButtonNode.Text = global::Survey.Properties.Resources.TextNode;
            this.toolStripButtonNode.Click += new System.EventHandler(this.MarkForm_Load);
            // 
            // toolStripButtonRuler
            // 
            this.toolStripButtonRuler.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRuler.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonRuler.Image = global::Survey.Properties.Resources.IconRuler;
            resources.ApplyResources(this.toolStripButtonRuler, "toolStripButtonRuler");
            this.toolStripButtonRuler.Name = "toolStripButtonRuler";
            this.toolStripButtonRuler.Text = global::Survey.Properties.Resources.TextRuler;
            this.toolStripButtonRuler.Click += new System.EventHandler(this.MeasureDistance_Click);
            // 
            // toolStripButtonDrawLine
            // 
            this.toolStripButtonDrawLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDrawLine.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonDrawLine.Image = global::Survey.Properties.Resources.IconDrawLine;
            resources.ApplyResources(this.toolStripButtonDrawLine, "toolStripButtonDrawLine");
            this.toolStripButtonDrawLine.Name = "toolStripButtonDrawLine";
            this.toolStripButtonDrawLine.Text = global::Survey.Properties.Resources.TextDrawLine;
            this.toolStripButtonDrawLine.ToolTipText = global::Survey.Properties.Resources.TextDrawLine;
            this.toolStripButtonDrawLine.Click += new System.EventHandler(this.toolStripButtonDrawLine_Click);
            // 
            // panelWorkArea
            // 
            this.panelWorkArea.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelWorkArea, "panelWorkArea");
            this.panelWorkArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWorkArea.Controls.Add(this.chartLayersViewer);
            this.panelWorkArea.Name = "panelWorkArea";
            // 
            // chartLayersViewer
            // 
            this.chartLayersViewer.Operation = Collector.Operation.Selection;
            resources.ApplyResources(this.chartLayersViewer, "chartLayersViewer");
            this.chartLayersViewer.Layers = new Collector.ChartLayer[0];
            this.chartLayersViewer.Name = "chartLayersViewer";
            this.chartLayersViewer.MouseEnter += new System.EventHandler(this.chartLayersViewer_MouseEnter);
            this.chartLayersViewer.Resize += new System.EventHandler(this.chartLayersViewer_Resize);
            // 
            // toolStripButtonSelect
            // 
            resources.ApplyResources(this.toolStripButtonSelect, "toolStripButtonSelect");
            this.toolStripButtonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonSelect.Image = global::Survey.Properties.Resources.IconSelect;
            this.toolStripButtonSelect.Name = "toolStripButtonSelect";
            this.toolStripButtonSelect.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButtonZoomIn
            // 
            resources.ApplyResources(this.toolStripButtonZoomIn, "toolStripButtonZoomIn");
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonZoomIn.Image = global::Survey.Properties.Resources.IconZoomIn;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButtonZoomOut
            // 
            resources.ApplyResources(this.toolStripButtonZoomOut, "toolStripButtonZoomOut");
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonZoomOut.Image = global::Survey.Properties.Resources.IconZoomOut;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButtonPan
            // 
            resources.ApplyResources(this.toolStripButtonPan, "toolStripButtonPan");
            this.toolStripButtonPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonPan.Image = global::Survey.Properties.Resources.IconPan;
            this.toolStripButtonPan.Name = "toolStripButtonPan";
            this.toolStripButtonPan.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButtonZoomAll
            // 
            resources.ApplyResources(this.toolStripButtonZoomAll, "toolStripButtonZoomAll");
            this.toolStripButtonZoomAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonZoomAll.Image = global::Survey.Properties.Resources.IconZoomAll;
            this.toolStripButtonZoomAll.Name = "toolStripButtonZoomAll";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.ContextMenuStrip = this.cmsIconSize;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{this.toolStripButtonSelect, this.toolStripButtonZoomIn, this.toolStripButtonZoomOut, this.toolStripButtonPan, this.toolStripButtonZoomAll});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // BaseForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelWorkArea);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panelStatus);
            this.Name = "BaseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.BaseForm_Activated);
            this.Deactivate += new System.EventHandler(this.BaseForm_Deactivate);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnMainFormKeyDown);
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.cmsIconSize.ResumeLayout(false);
            this.panelWorkArea.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
