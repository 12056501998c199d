/*
 * A base window for drawing or editing one survey line on a plan. Subclasses override the empty
 * hooks (AddPoint, Save, ResetBaseCoord and the context-menu handlers), and this class routes map
 * picks into those hooks and raises change events. Point picks go to AddPoint, and base-line picks
 * go to AddBaseLine. CreateNewLine must be set before the form is shown, because OnShown uses it
 * to choose between the draw-mode combo box and the delete button. OnDataChanged clears it after
 * the first notification.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Collector;
using SurveyLib;

namespace Survey.Controls
{
    public class PlanDrawForm : Form
    {
        /// <summary>
        /// 坐标是否改变过，如果坐标改变过，则更改所有坐标后，需要重新计算高程
        /// </summary>
        protected bool CoordChenged = false;

        /// <summary>
        /// Backing delegate for DataChangeEventHander. The custom add and remove only forward to
        /// it, so OnDataChanged invokes this field directly.
        /// </summary>
        private EventHandler<BaseLineArgs> DataChanged;
        /// <summary>
        /// 数据改变事件
        /// </summary>
        public event EventHandler<BaseLineArgs> DataChangeEventHander {
            add
            {
                DataChanged += value;
            }

            remove
            {
                DataChanged -= value;
            }
        }

        public delegate void LinePointsChangedHandler(object sender, PointXY[] points);

        /// <summary>
        /// 测线坐标改变事件
        /// </summary>
        public event LinePointsChangedHandler LinePointsChanged;



        /// <summary>
        /// 基线
        /// </summary>
        public BaseLine baseline;

        /// <summary>
        /// 是否是绘制新的线
        /// </summary>
        public bool CreateNewLine=false;

        /// <summary>
        /// 是否是以测线绘制
        /// </summary>
        public bool IsDrawFromLine
        {
            get
            {
                // Of the two combo box items, index 1 means drawing from a picked base line; index
                // 0, set by the constructor, means point-by-point drawing.
                return (cbxDrawMode.SelectedIndex == 1) ? true : false;
            }
        }  

        public PlanDrawForm()
        {
            InitializeComponent();

		    cbxDrawMode.SelectedIndex = 0;
        }

        protected override void OnShown(EventArgs e)
        {
            // Read here rather than in the constructor, so a caller can set CreateNewLine after
            // construction but before Show. A new line shows the mode choice; an existing line
            // shows delete instead.
            cbxDrawMode.Visible = CreateNewLine;
            btnDelete.Visible = !CreateNewLine;

            base.OnShown(e);
        }
     


            

        /// <summary>
        /// 增加一条基线
        /// </summary>
        /// <param name="line"></param>
        public virtual void AddBaseLine(BaseLine line)
        {
            // When baseline is null, no points are copied and only the picked line is deselected.
            // Otherwise the current points are cleared and each point of line.BaseLines is passed,
            // in order, to the overridable AddPoint.
            if (baseline != null)
            {
                baseline.BasePointClear();

                for (int i = 0; i < line.BaseLines.Length; i++)
                {
                    AddPoint(line.BaseLines[i]);
                }
            }

            // Runs in both branches, so the source line is deselected even when nothing was
            // copied.
            line.Selected = false;
        }

        /// <summary>
        /// 线点数据更改，比如更改测线时，会激发此事件，绑定的CollectContrl
        /// 会被激发点改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="points"></param>
        public void OnLinePointsChanged(object sender,PointXY[] points)
        {
            if (LinePointsChanged != null)
            {
                LinePointsChanged(sender, points);
            }
        }

        public void OnDataChanged(BaseLine baseline,BaseLineArgs arg)
        {

            // Subscribers receive the baseline as the sender.
            if (DataChanged != null )
            {
                DataChanged(baseline, arg);
            }

            // After the first notification CreateNewLine is false, so any later change, including
            // a delete, reports IsNewLine as false.
            if (CreateNewLine)
            {
                CreateNewLine = false;
            }

        }

       



        /// <summary>
        /// 更新UI
        /// </summary>
        public virtual void UpdateUI(BaseLine baseline)
        {
            this.tbxLineName.Text = baseline.lineName;
            // lineNum is shown one-based: a lineNum of 0 displays "1".
            this.lblLineNum.Text = (baseline.lineNum+1).ToString();
        }



        public virtual void btnDelete_Click(object sender, EventArgs e)
        {
            // Disabled before notifying, so the button cannot send a second delete for the same
            // line.
            btnDelete.Enabled = false;
            OnDataChanged(baseline,new BaseLineArgs() { IsDelete = true,IsNewLine = CreateNewLine});
        }

        /// <summary>
        /// Empty hook for subclasses. PointSelect, Controller_HandlePointSelect, AddPlanPoint and
        /// AddBaseLine all add points through it.
        /// </summary>
        public virtual void AddPoint(PointXY point)
        { }

        /// <summary>Whether a click on the map picks a base line to draw from (rather than a point).</summary>
        public bool IsSelectLine
        {
            // IsSelectLine and IsSelectBaseLine both just mirror IsDrawFromLine.
            get { return IsDrawFromLine; }
        }

        /// <summary>A point picked on the map joins the line.</summary>
        public void PointSelect(PointXY point)
        {
            AddPoint(point);
        }

        public void Controller_HandlePointSelect(PointXY point)
        {
            AddPoint(point);
        }

        /// <summary>A base line picked on the map gives the line its points.</summary>
        public void Controller_HandleLineSelect(BaseLine line)
        {
            AddBaseLine(line);
        }

        public bool IsSelectBaseLine
        {
            get { return IsDrawFromLine; }
        }

        public void AddPlanPoint(PointXY point)
        {
            AddPoint(point);
        }

        public void SetSelectBaseLine(BaseLine line)
        {
            AddBaseLine(line);
        }

        /// <summary>The drawing is finished: the line drawn so far is kept (Save).</summary>
        public void FinishedDrawPL()
        {
            Save();
        }

        /// <summary>The drawing ends: the tool window closes.</summary>
        public void Stop()
        {
            Close();
        }

        public void CloseTool()
        {
            Close();
        }

        /// <summary>
        /// Empty hook for subclasses. It is reached from FinishedDrawPL, the Save(sender, e)
        /// handler overload and OnFormClosing.
        /// </summary>
        public virtual void Save()
        { }

        public virtual void Save(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// 坐标改变后，高程需要重新计算的时候，需要重置基线高程值
        /// </summary>
        public virtual void ResetBaseCoord()
        { }

        #region 右键菜单

			
        /// <summary>
        /// The coordinate-library button and the three context-menu handlers do nothing here;
        /// subclasses override them.
        /// </summary>
        protected virtual void btnCoordLib_Click(object sender, EventArgs e)
        {
            
        }

        protected virtual void tsmiDelete_Click(object sender, EventArgs e)
        {
         
        }

        protected virtual void tsmiModiy_Click(object sender, EventArgs e)
        {
          
        }

        protected virtual void tsmiInsert_Click(object sender, EventArgs e)
        {
          
        }

        #endregion

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Save runs before base.OnFormClosing raises the FormClosing event, so it happens even
            // if a subscriber then cancels the close.
            Save();
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(PlanDrawForm));
			this.cbxDrawMode = new System.Windows.Forms.ComboBox();
			this.btnDelete = new System.Windows.Forms.Button();
			this.lblName = new System.Windows.Forms.Label();
			this.dgvMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiModiy = new System.Windows.Forms.ToolStripMenuItem();
			this.lblNunberTxt = new System.Windows.Forms.Label();
			this.tbxLineName = new System.Windows.Forms.TextBox();
			this.lblLineNum = new System.Windows.Forms.Label();
			this.btnCoordLib = new System.Windows.Forms.Button();
			this.dgvMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbxDrawMode
			// 
			this.cbxDrawMode.AccessibleDescription = null;
			this.cbxDrawMode.AccessibleName = null;
			resources.ApplyResources(this.cbxDrawMode, "cbxDrawMode");
			this.cbxDrawMode.BackgroundImage = null;
			this.cbxDrawMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDrawMode.Font = null;
			this.cbxDrawMode.FormattingEnabled = true;
			this.cbxDrawMode.Items.AddRange(new object[] {
            resources.GetString("cbxDrawMode.Items"),
            resources.GetString("cbxDrawMode.Items1")});
			this.cbxDrawMode.Name = "cbxDrawMode";
			// 
			// btnDelete
			// 
			this.btnDelete.AccessibleDescription = null;
			this.btnDelete.AccessibleName = null;
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.BackgroundImage = null;
			this.btnDelete.Font = null;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// lblName
			// 
			this.lblName.AccessibleDescription = null;
			this.lblName.AccessibleName = null;
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.Font = null;
			this.lblName.Name = "lblName";
			// 
			// dgvMenu
			// 
			this.dgvMenu.AccessibleDescription = null;
			this.dgvMenu.AccessibleName = null;
			resources.ApplyResources(this.dgvMenu, "dgvMenu");
			this.dgvMenu.BackgroundImage = null;
			this.dgvMenu.Font = null;
			this.dgvMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDelete,
            this.tsmiModiy,
            this.tsmiInsert});
			this.dgvMenu.Name = "dgvMenu";
			// 
			// tsmiDelete
			// 
			this.tsmiDelete.AccessibleDescription = null;
			this.tsmiDelete.AccessibleName = null;
			resources.ApplyResources(this.tsmiDelete, "tsmiDelete");
			this.tsmiDelete.BackgroundImage = null;
			this.tsmiDelete.Name = "tsmiDelete";
			this.tsmiDelete.ShortcutKeyDisplayString = null;
			this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
			// 
			// tsmiInsert
			// 
			this.tsmiInsert.AccessibleDescription = null;
			this.tsmiInsert.AccessibleName = null;
			resources.ApplyResources(this.tsmiInsert, "tsmiInsert");
			this.tsmiInsert.BackgroundImage = null;
			this.tsmiInsert.Name = "tsmiInsert";
			this.tsmiInsert.ShortcutKeyDisplayString = null;
			this.tsmiInsert.Click += new System.EventHandler(this.tsmiInsert_Click);
			// 
			// tsmiModiy
			// 
			this.tsmiModiy.AccessibleDescription = null;
			this.tsmiModiy.AccessibleName = null;
			resources.ApplyResources(this.tsmiModiy, "tsmiModiy");
			this.tsmiModiy.BackgroundImage = null;
			this.tsmiModiy.Name = "tsmiModiy";
			this.tsmiModiy.ShortcutKeyDisplayString = null;
			this.tsmiModiy.Click += new System.EventHandler(this.tsmiModiy_Click);
			// 
			// lblNunberTxt
			// 
			this.lblNunberTxt.AccessibleDescription = null;
			this.lblNunberTxt.AccessibleName = null;
			resources.ApplyResources(this.lblNunberTxt, "lblNunberTxt");
			this.lblNunberTxt.Font = null;
			this.lblNunberTxt.Name = "lblNunberTxt";
			// 
			// tbxLineName
			// 
			this.tbxLineName.AccessibleDescription = null;
			this.tbxLineName.AccessibleName = null;
			resources.ApplyResources(this.tbxLineName, "tbxLineName");
			this.tbxLineName.BackgroundImage = null;
			this.tbxLineName.Font = null;
			this.tbxLineName.Name = "tbxLineName";
			// 
			// lblLineNum
			// 
			this.lblLineNum.AccessibleDescription = null;
			this.lblLineNum.AccessibleName = null;
			resources.ApplyResources(this.lblLineNum, "lblLineNum");
			this.lblLineNum.Font = null;
			this.lblLineNum.Name = "lblLineNum";
			// 
			// btnCoordLib
			// 
			this.btnCoordLib.AccessibleDescription = null;
			this.btnCoordLib.AccessibleName = null;
			resources.ApplyResources(this.btnCoordLib, "btnCoordLib");
			this.btnCoordLib.BackgroundImage = null;
			this.btnCoordLib.Font = null;
			this.btnCoordLib.Name = "btnCoordLib";
			this.btnCoordLib.UseVisualStyleBackColor = true;
			this.btnCoordLib.Click += new System.EventHandler(this.btnCoordLib_Click);
			// 
			// PlanDrawForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnCoordLib);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblLineNum);
			this.Controls.Add(this.tbxLineName);
			this.Controls.Add(this.cbxDrawMode);
			this.Controls.Add(this.lblNunberTxt);
			this.Icon = null;
			this.Name = "PlanDrawForm";
			this.ShowIcon = false;
			this.dgvMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
		protected System.Windows.Forms.Button btnDelete;
		protected System.Windows.Forms.Label lblName;
		protected System.Windows.Forms.TextBox tbxLineName;
		protected System.Windows.Forms.ComboBox cbxDrawMode;
		protected System.Windows.Forms.Label lblNunberTxt;
		protected System.Windows.Forms.Label lblLineNum;
		protected System.Windows.Forms.Button btnCoordLib;
        /// <summary>
        /// Owns the context menu dgvMenu, which Dispose releases through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.ToolStripMenuItem tsmiDelete;
		protected System.Windows.Forms.ToolStripMenuItem tsmiInsert;
		protected System.Windows.Forms.ToolStripMenuItem tsmiModiy;
		protected System.Windows.Forms.ContextMenuStrip dgvMenu;
    }
}
