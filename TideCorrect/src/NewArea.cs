/*
 * Provides a form for defining tide-correction areas: a grid lists the areas held by the
 * TideManager, and a DrawArea control shows their polygons over the work rectangle for drawing and
 * moving vertices. Each grid row keeps its TideArea in Row.Tag. The last row is always a blank row
 * with a null Tag, used to create a new area. Area edits go through EditAreaFrm and are passed to
 * the manager, after which the DrawArea's area list is refreshed from the manager. Areas are
 * loaded in the Load handler and saved on closing, and also after every edit or removal when
 * AutoSave is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Collector;
using TideCorrect.Controls;
using TideCorrect.FunctionClass;
using TideCorrect.Properties;
using HCollector.DataSturct;

namespace TideCorrect
{
    public class NewArea : Form
    {
        /// <summary>
        /// Path of the tide data folder under the current project's directory, set and created on
        /// load.
        /// </summary>
        private string ProjectPath = null;
        /// <summary>
        /// Shared tide data; its TideAreas array is the list that the grid rows and the DrawArea
        /// are rebuilt from.
        /// </summary>
        private TideCorrect.FunctionClass.TideManager tideManager;
        /// <summary>
        /// Survey work bounds, used to initialise the view and to build the default polygon of a
        /// newly created area.
        /// </summary>
        private Collector.AreaRect workRect;
        /// <summary>
        /// Edit dialog for the current row, kept in a field but recreated on every edit.
        /// </summary>
        private TideCorrect.Controls.EditAreaFrm ea;

        /// <summary>
        /// When true, areas are saved after each edit or removal as well as on closing.
        /// </summary>
        public bool AutoSave = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private TideCorrect.Controls.DrawArea drawArea1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLblNorthCaption;
        private System.Windows.Forms.ToolStripStatusLabel statusLblNorth;
        private System.Windows.Forms.ToolStripStatusLabel statusLblEastCaption;
        private System.Windows.Forms.ToolStripStatusLabel statusLblEast;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton buttonDraw;
        private System.Windows.Forms.ToolStripButton buttonMove;
        private System.Windows.Forms.ToolStripButton buttonPanView;
        private System.Windows.Forms.ToolStripButton buttonZoomIn;
        private System.Windows.Forms.ToolStripButton buttonZoomOut;
        private System.Windows.Forms.ToolStripButton button1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新建ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStations;
        private System.Windows.Forms.DataGridViewLinkColumn ColumnDetail;
        private System.Windows.Forms.DataGridViewLinkColumn ColumnRemove;

        /// <summary>
        /// 创建新的区域
        /// </summary>
        /// <param name="workRect">工作区范围</param>
        /// <param name="tideManager">验潮数据</param>
        public NewArea(Collector.AreaRect workRect, TideCorrect.FunctionClass.TideManager tideManager)
        {
            // The constructor only stores its arguments; the grid and the drawing view are filled
            // later, in NewArea_Load.
            InitializeComponent();
            this.workRect = workRect;
            this.tideManager = tideManager;

        }

        public void getStationPosition(TideFile[] tides)
        {
            // Reinitialises the view with the caller's tide files instead of the manager's
            // TideFiles, keeping the manager's areas.
            this.drawArea1.Init(this.workRect, tides,this.tideManager.TideAreas);
        }

        public void SetSurveyLine(List<DrawLineStruct> lines)
        {
            this.drawArea1.OriLineData = lines;
        }

        //坐标库
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.drawArea1.CurrentArea != null)
            {
                // Opens the coordinate library on the selected area's vertex list and places it
                // near the bottom-left of the drawing panel; OK replaces that area's points.
                CoordLibraryFrm cdlFrm = new CoordLibraryFrm(this.drawArea1.CurrentArea.Area);
                cdlFrm.Location = this.PointToScreen(new Point(groupBox1.Left, drawArea1.Bottom - cdlFrm.Height));
                if (cdlFrm.ShowDialog() == DialogResult.OK)
                {
                    this.drawArea1.SetCurrentAreaPoints(cdlFrm.CoordPoints);
                }
            }
        }

        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            this.drawArea1.ZoomOutView();
        }

        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            this.drawArea1.ZoomInView();
        }

        private void buttonPanView_Click(object sender, EventArgs e)
        {
            this.drawArea1.MouseOperation = TideCorrect.Controls.MouseOperation.PanView;
        }

        private void buttonMove_Click(object sender, EventArgs e)
        {
            this.drawArea1.MouseOperation = TideCorrect.Controls.MouseOperation.MovePoint;
        }

        private void buttonDraw_Click(object sender, EventArgs e)
        {
            this.drawArea1.MouseOperation = TideCorrect.Controls.MouseOperation.DrawArea;
        }

        private void drawArea1_MousePosChanged(Collector.PointXY p)
        {
            // Both north and east are formatted with the same NorthFormat resource string.
            this.statusLblNorth.Text = p.dNorth.ToString(Resources.NorthFormat);
            this.statusLblEast.Text = p.dEast.ToString(Resources.NorthFormat);
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; the blank trailing row yields a
            // null current area.
            if (this.dataGridView1.SelectedRows.Count > 0)
            {
                this.drawArea1.CurrentArea = (TideCorrect.FunctionClass.TideArea)this.dataGridView1.CurrentRow.Tag;
                // Switching area clears the active mouse tool before the new area becomes current
                // in both the view and the manager.
                this.drawArea1.MouseOperation = TideCorrect.Controls.MouseOperation.Nothing;
                this.tideManager.CurrentTideArea = (TideCorrect.FunctionClass.TideArea)this.dataGridView1.CurrentRow.Tag;
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Indices 3 and 4 are the Detail and Remove link columns, in the order they are added
            // in InitializeComponent.
            if (e.ColumnIndex == 3)
            {
                editTide();
            }
            else if (e.ColumnIndex == 4)
            {
                removeTide();
            }
        }

        private void 新建ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addRow();
        }

        private void 编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editTide();
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            removeTide();
        }

        private void resetList()
        {
            // Leaves only the single blank row, the state used when loading areas fails.
            this.dataGridView1.Rows.Clear();
            addRow();
        }

        private void editTide()
        {
            bool isNew = false;
            // A null Tag marks the blank trailing row, so a confirmed dialog creates an area
            // instead of editing one.
            if (this.dataGridView1.CurrentRow.Tag == null)
                isNew = true;
            ea = new EditAreaFrm(this.tideManager.TideFiles, this.dataGridView1.CurrentRow.Tag as TideArea);
            ea.TopMost = true;
            if (ea.ShowDialog() == DialogResult.OK)
            {
                this.dataGridView1.CurrentRow.Cells[0].Value = ea.TideArea.Name;
                switch (ea.TideArea.Model)
                {
                    case TideCorrect.FunctionClass.AreaModel.OneStation:
                        this.dataGridView1.CurrentRow.Cells[1].Value = Resources.OneStation;
                        break;
                    case TideCorrect.FunctionClass.AreaModel.TwoStation:
                        this.dataGridView1.CurrentRow.Cells[1].Value = Resources.TwoStation;
                        break;
                    case TideCorrect.FunctionClass.AreaModel.ThreeStation:
                        this.dataGridView1.CurrentRow.Cells[1].Value = Resources.ThreeStation;
                        break;
                    case TideCorrect.FunctionClass.AreaModel.TwoStationCJ:
                        this.dataGridView1.CurrentRow.Cells[1].Value = Resources.TwoStationCJ;
                        break;
                    case TideCorrect.FunctionClass.AreaModel.MultiStation:
                        this.dataGridView1.CurrentRow.Cells[1].Value = Resources.MultiStation;
                        break;
                }
                // Each station name is followed by "+", so stations A and B show as "A+B+".
                string buf = "";
                for (int i = 0; i < ea.TideArea.TideFiles.Length; ++i)
                {
                    buf += ea.TideArea.TideFiles[i].StationName + "+";
                }
                this.dataGridView1.CurrentRow.Cells[2].Value = buf;
                // Filling the trailing blank row uses it up, so a new blank row is appended to
                // keep one at the end.
                if (this.dataGridView1.CurrentRow.Index == this.dataGridView1.Rows.Count - 1)
                {
                    addRow();
                }
                if (isNew)
                {
                    // A new area starts as the work rectangle rounded outward to whole units,
                    // corners in north-west, north-east, south-east, south-west order; for
                    // example, ToNorth 3205.4 gives 3206 and ToSouth 3100.7 gives 3100.
                    ea.TideArea.Area = new Collector.PointXY[] { 
                        new Collector.PointXY(Math.Ceiling(this.workRect.ToNorth),Math.Floor(this.workRect.ToWest)),
                        new Collector.PointXY(Math.Ceiling(this.workRect.ToNorth),Math.Ceiling(this.workRect.ToEast)),
                        new Collector.PointXY(Math.Floor(this.workRect.ToSouth),Math.Ceiling(this.workRect.ToEast)),
                        new Collector.PointXY(Math.Floor(this.workRect.ToSouth),Math.Floor(this.workRect.ToWest)),
                    };
                    // The polygon is assigned before cloning, and the manager receives the same
                    // object that is stored in the row's Tag.
                    this.dataGridView1.CurrentRow.Tag = ea.TideArea.Clone();
                    this.tideManager.AddArea((TideArea)this.dataGridView1.CurrentRow.Tag);
                }
                else
                {
                    // The manager replaces the row's old area with a clone of the dialog's result,
                    // and the row then points at that clone.
                    TideArea track = (TideArea)ea.TideArea.Clone();
                    this.tideManager.EditArea((TideArea)this.dataGridView1.CurrentRow.Tag, track);
                    this.dataGridView1.CurrentRow.Tag = track;
                }
                // The view's list is reassigned from the manager after every add or edit.
                this.drawArea1.TideAreas = this.tideManager.TideAreas;
                this.drawArea1.CurrentArea = (TideArea)this.dataGridView1.CurrentRow.Tag;
            }

            // This runs whether or not the dialog was confirmed.
            if (this.AutoSave)
            {
                this.tideManager.SaveAreas();
            }
        }

        private void addRow()
        {
            // Rows are only added here, because AllowUserToAddRows is off; both link cells get
            // their captions from resources.
            this.dataGridView1.Rows.Add();
            this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].Cells[3].Value = Resources.Detail;
            this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].Cells[4].Value = Resources.Remove;
        }

        private void removeTide()
        {
            // With one row left, only the blank trailing row remains and nothing is removed.
            if (this.dataGridView1.Rows.Count > 1)
            {
                TideArea area = (TideArea)this.dataGridView1.CurrentRow.Tag;
                // A blank row that is not the last one holds no area, so it is dropped without
                // going through the manager.
                if (area == null && this.dataGridView1.CurrentRow.Index != this.dataGridView1.Rows.Count - 1)
                {
                    this.dataGridView1.Rows.RemoveAt(this.dataGridView1.CurrentRow.Index);
                    return;
                }
                // The grid row is removed only after the manager confirms the removal; otherwise
                // the row stays and a failure message is shown.
                if (this.tideManager.RemoveAreaEx(area) == true)
                {
                    this.dataGridView1.Rows.RemoveAt(this.dataGridView1.CurrentRow.Index);
                }
                else
                {
                    MessageBox.Show(Resources.OpRemoveFailed);
                }
                this.drawArea1.TideAreas = this.tideManager.TideAreas;
            }

            if (this.AutoSave)
            {
                this.tideManager.SaveAreas();
            }
        }

        private void loadList()
        {
            // The row for area i is filled after one more row has been added, so a blank row
            // always ends the grid. For two areas: row 0 is added, then row 1 is added and row 0
            // filled, then row 2 is added and row 1 filled, leaving row 2 blank.
            addRow();
            for (int i = 0; i < this.tideManager.TideAreas.Length; ++i)
            {
                addRow();
                TideArea area = this.tideManager.TideAreas[i];
                DataGridViewRow row = this.dataGridView1.Rows[i];
                row.Cells[0].Value = area.Name;
                switch (area.Model)
                {
                    case TideCorrect.FunctionClass.AreaModel.OneStation:
                        row.Cells[1].Value = Resources.OneStation;
                        break;
                    case TideCorrect.FunctionClass.AreaModel.TwoStation:
                        row.Cells[1].Value = Resources.TwoStation;
                        break;
                    case TideCorrect.FunctionClass.AreaModel.ThreeStation:
                        row.Cells[1].Value = Resources.ThreeStation;
                        break;
                    case TideCorrect.FunctionClass.AreaModel.TwoStationCJ:
                        row.Cells[1].Value = Resources.TwoStationCJ;
                        break;
                    case TideCorrect.FunctionClass.AreaModel.MultiStation:
                        row.Cells[1].Value = Resources.MultiStation;
                        break;
                }
                string ss = "";
                for (int i11 = 0; i11 < area.TideFiles.Length; ++i11)
                {
                    ss += area.TideFiles[i11].StationName + "+";
                }
                row.Cells[2].Value = ss;
                // The row keeps the manager's own TideArea instance, not a copy.
                row.Tag = area;
            }
        }

        private void NewArea_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The view is released first, then areas are saved regardless of AutoSave and the
            // result is reported to the user.
            this.drawArea1.Release();
            if (this.tideManager.SaveAreas())
            {
                MessageBox.Show(Resources.OpSaveSucceed);
            }
            else
            {
                MessageBox.Show(Resources.OpSaveFaield);
            }
        }

        private void NewArea_Load(object sender, EventArgs e)
        {
            // If loading fails, the grid falls back to a single blank row; the view is still
            // initialised afterwards with whatever the manager holds.
            if (this.tideManager.LoadAreas())
            {
                loadList();
            }
            else
            {
                resetList();
                MessageBox.Show(Resources.LoadAreasFailed);
            }
            this.drawArea1.DirInfo = new DirectoryInfo(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\" + "验潮数据");
            this.drawArea1.Init(this.workRect, this.tideManager.TideFiles, this.tideManager.TideAreas);
            this.drawArea1.MousePosChanged += drawArea1_MousePosChanged;
            this.drawArea1.TideAreas = this.tideManager.TideAreas;
            // After loading, the current row is the first row, which is the first area or, when
            // there are no areas, the blank row.
            this.drawArea1.CurrentArea = (TideCorrect.FunctionClass.TideArea)this.dataGridView1.CurrentRow.Tag;

            // Builds the same "验潮数据" folder path given to the view and creates that folder if it
            // does not exist.
            ProjectPath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\" + "验潮数据";
            if (!Directory.Exists(ProjectPath))
            {
                Directory.CreateDirectory(ProjectPath);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components, such as the context menu, along with the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid is read-only, single-select and row-selecting, and the order
        /// of its column list fixes the cell indices 0 to 4 used elsewhere in the form. The Load
        /// and FormClosing handlers and all toolbar, menu and grid events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewArea));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.drawArea1 = new TideCorrect.Controls.DrawArea();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLblNorthCaption = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLblNorth = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLblEastCaption = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLblEast = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buttonDraw = new System.Windows.Forms.ToolStripButton();
            this.buttonMove = new System.Windows.Forms.ToolStripButton();
            this.button1 = new System.Windows.Forms.ToolStripButton();
            this.buttonPanView = new System.Windows.Forms.ToolStripButton();
            this.buttonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.buttonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStations = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDetail = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ColumnRemove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新建ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drawArea1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.drawArea1);
            this.groupBox1.Controls.Add(this.statusStrip1);
            this.groupBox1.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // drawArea1
            // 
            this.drawArea1.BackColor = System.Drawing.Color.White;
            this.drawArea1.CurrentArea = null;
            this.drawArea1.DirInfo = null;
            resources.ApplyResources(this.drawArea1, "drawArea1");
            this.drawArea1.MouseOperation = TideCorrect.Controls.MouseOperation.Nothing;
            this.drawArea1.Name = "drawArea1";
            this.drawArea1.TabStop = false;
            this.drawArea1.TideAreas = null;
            this.drawArea1.ZoomScale = 0.05;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLblNorthCaption,
            this.statusLblNorth,
            this.statusLblEastCaption,
            this.statusLblEast});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // statusLblNorthCaption
            // 
            this.statusLblNorthCaption.Name = "statusLblNorthCaption";
            resources.ApplyResources(this.statusLblNorthCaption, "statusLblNorthCaption");
            // 
            // statusLblNorth
            // 
            this.statusLblNorth.Name = "statusLblNorth";
            resources.ApplyResources(this.statusLblNorth, "statusLblNorth");
            // 
            // statusLblEastCaption
            // 
            this.statusLblEastCaption.Name = "statusLblEastCaption";
            resources.ApplyResources(this.statusLblEastCaption, "statusLblEastCaption");
            // 
            // statusLblEast
            // 
            this.statusLblEast.Name = "statusLblEast";
            resources.ApplyResources(this.statusLblEast, "statusLblEast");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonDraw,
            this.buttonMove,
            this.button1,
            this.buttonPanView,
            this.buttonZoomIn,
            this.buttonZoomOut});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // buttonDraw
            // 
            this.buttonDraw.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonDraw.Image = Resources.DrawIcon;
            resources.ApplyResources(this.buttonDraw, "buttonDraw");
            this.buttonDraw.Name = "buttonDraw";
            this.buttonDraw.Click += new System.EventHandler(this.buttonDraw_Click);
            // 
            // buttonMove
            // 
            this.buttonMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonMove.Image = Resources.MovePointIcon;
            this.buttonMove.Name = "buttonMove";
            resources.ApplyResources(this.buttonMove, "buttonMove");
            this.buttonMove.Click += new System.EventHandler(this.buttonMove_Click);
            // 
            // button1
            // 
            this.button1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.button1.Image = Resources.CoordLibraryIcon;
            this.button1.Name = "button1";
            resources.ApplyResources(this.button1, "button1");
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonPanView
            // 
            this.buttonPanView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonPanView.Image = Resources.PanIcon;
            resources.ApplyResources(this.buttonPanView, "buttonPanView");
            this.buttonPanView.Name = "buttonPanView";
            this.buttonPanView.Click += new System.EventHandler(this.buttonPanView_Click);
            // 
            // buttonZoomIn
            // 
            this.buttonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonZoomIn.Image = Resources.ZoomInIcon;
            this.buttonZoomIn.Name = "buttonZoomIn";
            resources.ApplyResources(this.buttonZoomIn, "buttonZoomIn");
            this.buttonZoomIn.Click += new System.EventHandler(this.buttonZoomIn_Click);
            // 
            // buttonZoomOut
            // 
            this.buttonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonZoomOut.Image = Resources.ZoomOutIcon;
            resources.ApplyResources(this.buttonZoomOut, "buttonZoomOut");
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dataGridView1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnModel,
            this.ColumnStations,
            this.ColumnDetail,
            this.ColumnRemove});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // ColumnName
            // 
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnModel
            // 
            resources.ApplyResources(this.ColumnModel, "ColumnModel");
            this.ColumnModel.Name = "ColumnModel";
            this.ColumnModel.ReadOnly = true;
            this.ColumnModel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnStations
            // 
            resources.ApplyResources(this.ColumnStations, "ColumnStations");
            this.ColumnStations.Name = "ColumnStations";
            this.ColumnStations.ReadOnly = true;
            this.ColumnStations.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDetail
            // 
            resources.ApplyResources(this.ColumnDetail, "ColumnDetail");
            this.ColumnDetail.LinkColor = System.Drawing.Color.Cyan;
            this.ColumnDetail.Name = "ColumnDetail";
            this.ColumnDetail.ReadOnly = true;
            // 
            // ColumnRemove
            // 
            resources.ApplyResources(this.ColumnRemove, "ColumnRemove");
            this.ColumnRemove.LinkColor = System.Drawing.Color.Cyan;
            this.ColumnRemove.Name = "ColumnRemove";
            this.ColumnRemove.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建ToolStripMenuItem,
            this.编辑ToolStripMenuItem,
            this.删除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // 新建ToolStripMenuItem
            // 
            this.新建ToolStripMenuItem.Name = "新建ToolStripMenuItem";
            resources.ApplyResources(this.新建ToolStripMenuItem, "新建ToolStripMenuItem");
            this.新建ToolStripMenuItem.Click += new System.EventHandler(this.新建ToolStripMenuItem_Click);
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            resources.ApplyResources(this.编辑ToolStripMenuItem, "编辑ToolStripMenuItem");
            this.编辑ToolStripMenuItem.Click += new System.EventHandler(this.编辑ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            resources.ApplyResources(this.删除ToolStripMenuItem, "删除ToolStripMenuItem");
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // NewArea
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NewArea";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewArea_FormClosing);
            this.Load += new System.EventHandler(this.NewArea_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drawArea1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
