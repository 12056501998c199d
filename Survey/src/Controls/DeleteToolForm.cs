/*
 * Shows a small balloon popup with four links that let the user pick what to delete, or cancel.
 * Each link's handler stores the choice in mToolResult, sets DialogResult and closes the form, so
 * a caller shows it as a dialog and reads ToolResult only after getting OK. The constructor builds
 * the controls, then colors them from HiMaxSys.themestyle. A Paint handler draws a separator line
 * just below labelDeleteTar.
 */
using System.Drawing;
using System.Windows.Forms;

using HCollector.DataSturct;
using HCollector.Controls;

namespace Survey.Controls
{
    /// <summary>
    /// 删除工具窗体类
    /// </summary>
    public partial class DeleteToolForm : BalloonWindow
    {
        /// <summary>
        /// 删除工具结果标志定义
        /// </summary>
        public enum DeleteToolResult
        {
            DeleteMark      = 0x0,  //删除标志结果
            DeletePlanLine  = 0x1,  //删除计划线结果
            DeleteAll       = 0x2,  //全部删除
        }
        /// <summary>
        /// Starts as DeleteAll, and Cancel leaves it untouched, so ToolResult is only meaningful
        /// when DialogResult is OK; after Cancel it still reads DeleteAll, or the last choice if
        /// the same form is shown again.
        /// </summary>
        private DeleteToolResult mToolResult = DeleteToolResult.DeleteAll;   //删除工具结果变量
        /// <summary>
        /// 删除工具结果
        /// </summary>
        public DeleteToolResult ToolResult
        {
            get { return mToolResult; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeleteToolForm()
        {
            // Must come first: the link labels are created here, and the theme code below would
            // otherwise touch null fields.
            InitializeComponent();

            //皮肤设置
            ThemeStyle lThemeChange = HiMaxSys.themestyle;
            this.BackColor = lThemeChange.Backgroudcolor;
            this.ForeColor = lThemeChange.Text_forecolor;
            linkLabelDeleteMark.BackColor = lThemeChange.Backgroudcolor;
            linkLabelDeleteMark.ForeColor = lThemeChange.Text_forecolor;
            linkLabelDeletePlanLine.BackColor = lThemeChange.Backgroudcolor;
            linkLabelDeletePlanLine.ForeColor = lThemeChange.Text_forecolor;
            linkLabelDeleteAll.BackColor = lThemeChange.Backgroudcolor;
            linkLabelDeleteAll.ForeColor = lThemeChange.Text_forecolor;
            linkLabelCancel.BackColor = lThemeChange.Backgroudcolor;
            linkLabelCancel.ForeColor = lThemeChange.Text_forecolor;
            // LinkColor is set separately because a LinkLabel draws its link text with LinkColor,
            // not ForeColor.
            linkLabelDeleteMark.LinkColor = lThemeChange.Text_forecolor;
            linkLabelDeletePlanLine.LinkColor = lThemeChange.Text_forecolor;
            linkLabelDeleteAll.LinkColor = lThemeChange.Text_forecolor;
            linkLabelCancel.LinkColor = lThemeChange.Text_forecolor;
        }

        /// <summary>
        /// 选择删除标志事件
        /// </summary>
        private void DeleteMark(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The result is set before Close so it is already in place when ShowDialog returns to
            // the caller.
            mToolResult = DeleteToolResult.DeleteMark;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 选择删除计划线事件
        /// </summary>
        private void DeletePlanLine(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mToolResult = DeleteToolResult.DeletePlanLine;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 选择删除所有事件
        /// </summary>
        private void DeleteAll(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mToolResult = DeleteToolResult.DeleteAll;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 选择退出事件
        /// </summary>
        private void Cancel(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only DialogResult changes here; mToolResult keeps its earlier value.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 绘制分割线
        /// </summary>
        private void MenuPaint(object sender, PaintEventArgs e)
        {
            // A new Pen is made on each paint and released in finally, so repeated repaints don't
            // keep GDI handles.
            Pen p = new Pen(System.Drawing.SystemColors.InactiveBorder);
            try
            {
                // The line sits 3 pixels under the label and spans the full form width; with
                // labelDeleteTar.Bottom at 20, it runs at y = 23 from x = 0 to Width.
                e.Graphics.DrawLine(p, 0, labelDeleteTar.Bottom + 3, this.Width, labelDeleteTar.Bottom + 3);
            }
            finally
            {
                if (p != null) p.Dispose();
            }
        }

        /// <summary>
        /// 窗体释放消息重载
        /// </summary>
        /// <param name="disposing">标志量</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and can stay null, hence the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace Survey.Controls
{
    partial class DeleteToolForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteToolForm));
            this.linkLabelDeleteMark = new System.Windows.Forms.LinkLabel();
            this.linkLabelDeletePlanLine = new System.Windows.Forms.LinkLabel();
            this.linkLabelDeleteAll = new System.Windows.Forms.LinkLabel();
            this.linkLabelCancel = new System.Windows.Forms.LinkLabel();
            this.labelDeleteTar = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // linkLabelDeleteMark
            //
            this.linkLabelDeleteMark.AccessibleDescription = null;
            this.linkLabelDeleteMark.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDeleteMark, "linkLabelDeleteMark");
            this.linkLabelDeleteMark.Name = "linkLabelDeleteMark";
            this.linkLabelDeleteMark.TabStop = true;
            this.linkLabelDeleteMark.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DeleteMark);
            //
            // linkLabelDeletePlanLine
            //
            this.linkLabelDeletePlanLine.AccessibleDescription = null;
            this.linkLabelDeletePlanLine.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDeletePlanLine, "linkLabelDeletePlanLine");
            this.linkLabelDeletePlanLine.Name = "linkLabelDeletePlanLine";
            this.linkLabelDeletePlanLine.TabStop = true;
            this.linkLabelDeletePlanLine.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DeletePlanLine);
            //
            // linkLabelDeleteAll
            //
            this.linkLabelDeleteAll.AccessibleDescription = null;
            this.linkLabelDeleteAll.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDeleteAll, "linkLabelDeleteAll");
            this.linkLabelDeleteAll.Name = "linkLabelDeleteAll";
            this.linkLabelDeleteAll.TabStop = true;
            this.linkLabelDeleteAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DeleteAll);
            //
            // linkLabelCancel
            //
            this.linkLabelCancel.AccessibleDescription = null;
            this.linkLabelCancel.AccessibleName = null;
            resources.ApplyResources(this.linkLabelCancel, "linkLabelCancel");
            this.linkLabelCancel.Name = "linkLabelCancel";
            this.linkLabelCancel.TabStop = true;
            this.linkLabelCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Cancel);
            //
            // labelDeleteTar
            //
            this.labelDeleteTar.AccessibleDescription = null;
            this.labelDeleteTar.AccessibleName = null;
            resources.ApplyResources(this.labelDeleteTar, "labelDeleteTar");
            this.labelDeleteTar.Name = "labelDeleteTar";
            //
            // DeleteToolForm
            //
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.labelDeleteTar);
            this.Controls.Add(this.linkLabelCancel);
            this.Controls.Add(this.linkLabelDeleteAll);
            this.Controls.Add(this.linkLabelDeleteMark);
            this.Controls.Add(this.linkLabelDeletePlanLine);
            this.Icon = null;
            this.Name = "DeleteToolForm";
            this.Sleek = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MenuPaint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent, where each link's LinkClicked event is wired to the
        /// handler for the same choice.
        /// </summary>
        private LinkLabel linkLabelDeleteMark;      //删除标志标签链接
        private LinkLabel linkLabelDeletePlanLine;  //删除计划线标签链接
        private LinkLabel linkLabelDeleteAll;       //全部删除标签链接
        private LinkLabel linkLabelCancel;          //取消标签链接   
        private Label labelDeleteTar;               //删除目标标签 
    }
}
