using System.Drawing;
using System.Windows.Forms;
using Survey;

namespace PlanLine
{
    /// <summary>
    /// The plan-line window's own controls, over BaseForm's chart, tool bar and status bar: the line tools (the
    /// last one used and the menu of all six), box select and box delete, delete all or on screen, import and
    /// export, showing the lines and their numbers, save, undo and redo; and the handlers the pieces of the
    /// window hold for them, the chart's mouse and the window's start.
    /// </summary>
    public partial class PlanLineMainForm
    {
        private ToolStripButton mi_OpenFile;
        private ToolStripButton CtBtn_SavePlanline;
        private ToolStripButton CBx_ShowPlanLine;
        private ToolStripButton CBx_ShowLabel;
        private ToolStripButton DeleteAllBtn;
        /// <summary>Saves the plan lines (enabled while they differ from the saved state).</summary>
        private ToolStripButton toolStripButtonSave;
        /// <summary>Goes back to the state saved before the last one.</summary>
        private ToolStripButton toolStripButtonUndo;
        private ToolStripButton toolStripButtonRedo;
        private ToolStripButton toolStripButtonBoxDelete;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.lineToolButton = new ToolStripButton();
            this.lineToolDropButton = new ToolStripButton();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.channelLineMenuItem = new ToolStripMenuItem();
            this.areaLineMenuItem = new ToolStripMenuItem();
            this.parallelLineMenuItem = new ToolStripMenuItem();
            this.verticalLineMenuItem = new ToolStripMenuItem();
            this.sectorLineMenuItem = new ToolStripMenuItem();
            this.semiLineMenuItem = new ToolStripMenuItem();
            this.矩形ToolStripButton = new ToolStripButton();
            this.toolStripButtonBoxDelete = new ToolStripButton();
            this.DeleteAllBtn = new ToolStripButton();
            this.mi_OpenFile = new ToolStripButton();
            this.CtBtn_SavePlanline = new ToolStripButton();
            this.CBx_ShowPlanLine = new ToolStripButton();
            this.CBx_ShowLabel = new ToolStripButton();
            this.toolStripButtonSave = new ToolStripButton();
            this.toolStripButtonUndo = new ToolStripButton();
            this.toolStripButtonRedo = new ToolStripButton();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1: the six line tools
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.channelLineMenuItem,
            this.areaLineMenuItem,
            this.parallelLineMenuItem,
            this.verticalLineMenuItem,
            this.sectorLineMenuItem,
            this.semiLineMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            InitItem(this.channelLineMenuItem, "channelLineMenuItem", "Channel lines");
            this.channelLineMenuItem.Click += new System.EventHandler(this.channelLineMenuItem_Click);
            InitItem(this.areaLineMenuItem, "areaLineMenuItem", "Area lines");
            this.areaLineMenuItem.Click += new System.EventHandler(this.areaLineMenuItem_Click);
            InitItem(this.parallelLineMenuItem, "parallelLineMenuItem", "Parallel lines");
            this.parallelLineMenuItem.Click += new System.EventHandler(this.parallelLineMenuItem_Click);
            InitItem(this.verticalLineMenuItem, "verticalLineMenuItem", "Cross lines");
            this.verticalLineMenuItem.Click += new System.EventHandler(this.verticalLineMenuItem_Click);
            InitItem(this.sectorLineMenuItem, "sectorLineMenuItem", "Sector lines");
            this.sectorLineMenuItem.Click += new System.EventHandler(this.sectorLineMenuItem_Click);
            InitItem(this.semiLineMenuItem, "semiLineMenuItem", "Lines between two edges");
            this.semiLineMenuItem.Click += new System.EventHandler(this.semiLineMenuItem_Click);
            // 
            // tool bar: after BaseForm's select, zoom, pan and zoom-all buttons
            // 
            InitItem(this.lineToolButton, "lineToolButton", "Line tool");
            this.lineToolButton.Click += new System.EventHandler(this.CreateLineAreaEvent);
            InitItem(this.lineToolDropButton, "lineToolDropButton", "More");
            this.lineToolDropButton.MouseEnter += new System.EventHandler(this.toolOpTab_MouseEnter);
            InitItem(this.矩形ToolStripButton, "矩形ToolStripButton", "Box select");
            this.矩形ToolStripButton.Click += new System.EventHandler(this.BoxSelect_Click);
            InitItem(this.toolStripButtonBoxDelete, "toolStripButtonBoxDelete", "Box delete");
            this.toolStripButtonBoxDelete.Click += new System.EventHandler(this.BoxDelete_Click);
            InitItem(this.DeleteAllBtn, "DeleteAllBtn", "Delete");
            this.DeleteAllBtn.Click += new System.EventHandler(this.DeleteAllBtn_Click);
            InitItem(this.mi_OpenFile, "mi_OpenFile", "Import");
            this.mi_OpenFile.Click += new System.EventHandler(this.mi_OpenFile_Click);
            InitItem(this.CtBtn_SavePlanline, "CtBtn_SavePlanline", "Export");
            this.CtBtn_SavePlanline.Click += new System.EventHandler(this.CtBtn_SavePlanline_Click);
            InitItem(this.CBx_ShowPlanLine, "CBx_ShowPlanLine", "Lines");
            this.CBx_ShowPlanLine.CheckOnClick = true;
            this.CBx_ShowPlanLine.Checked = true;
            this.CBx_ShowPlanLine.CheckedChanged += new System.EventHandler(this.CBx_ShowPlanLine_CheckedChanged);
            InitItem(this.CBx_ShowLabel, "CBx_ShowLabel", "Numbers");
            this.CBx_ShowLabel.CheckOnClick = true;
            this.CBx_ShowLabel.CheckedChanged += new System.EventHandler(this.CBx_ShowLabel_CheckedChanged);
            InitItem(this.toolStripButtonSave, "toolStripButtonSave", "Save");
            this.toolStripButtonSave.Enabled = false;
            this.toolStripButtonSave.Click += new System.EventHandler(this.SaveButton_Click);
            InitItem(this.toolStripButtonUndo, "toolStripButtonUndo", "Undo");
            this.toolStripButtonUndo.Enabled = false;
            this.toolStripButtonUndo.Click += new System.EventHandler(this.UndoButton_Click);
            InitItem(this.toolStripButtonRedo, "toolStripButtonRedo", "Redo");
            this.toolStripButtonRedo.Click += new System.EventHandler(this.RedoButton_Click);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripSeparator1,
            this.lineToolButton,
            this.lineToolDropButton,
            this.矩形ToolStripButton,
            this.toolStripButtonBoxDelete,
            this.DeleteAllBtn,
            this.toolStripSeparator2,
            this.mi_OpenFile,
            this.CtBtn_SavePlanline,
            this.CBx_ShowPlanLine,
            this.CBx_ShowLabel,
            this.toolStripButtonSave,
            this.toolStripButtonUndo,
            this.toolStripButtonRedo});
            // 
            // chartLayersViewer: selecting, editing and the line tools' points
            // 
            this.chartLayersViewer.MouseDown += new MouseEventHandler(this.chartLayersViewer_MouseDown);
            this.chartLayersViewer.MouseMove += new MouseEventHandler(this.chartLayersViewer_MouseMove);
            this.chartLayersViewer.MouseUp += new MouseEventHandler(this.chartLayersViewer_MouseUp);
            this.chartLayersViewer.OperationChanged += new System.EventHandler(this.chartLayersViewer_LineEditEnded);
            // 
            // PlanLineMainForm
            // 
            this.ClientSize = new Size(1032, 591);
            this.Name = "PlanLineMainForm";
            this.Text = "Plan lines";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.PlanLineMainForm_Load);
            this.Shown += new System.EventHandler(this.PlanLineMainForm_Shown);
            this.FormClosed += new FormClosedEventHandler(this.PlanLineMainForm_FormClosed);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>A tool bar button or menu item showing its text (the icons are blank).</summary>
        private static void InitItem(ToolStripItem item, string name, string text)
        {
            item.Name = name;
            item.Text = text;
            item.ToolTipText = text;
            item.DisplayStyle = ToolStripItemDisplayStyle.Text;
        }
    }
}
