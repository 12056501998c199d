using System;
using System.Drawing;
using System.Windows.Forms;
using Survey;

namespace PlanLine
{
    /// <summary>
    /// 设计和规划线
    /// </summary>
    public partial class PlanLineMainForm : BaseForm
    {
        public delegate void DrawHandler();

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.layerViewer1.SuspendLayout();
            this.SuspendLayout();
            this.layerViewer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LayerViewer1_MouseMove);
            this.layerViewer1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LayerViewer1_MouseDoubleClick);
            this.layerViewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LayerViewer1_MouseDown);
            this.layerViewer1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LayerViewer1_MouseLeaveOrUp);
            this.layerViewer1.MouseEnter += new System.EventHandler(this.LayerViewer1_MouseLeaveOrUp);
            // 
            // layerViewer1
            //
            this.layerViewer1.OperationStart += new System.EventHandler(this.LayerViewer1_OperationStart);

            // 
            // PlanLineMainForm
            // 
            this.ClientSize = new System.Drawing.Size(1032, 591);
            this.ControlBox = true;
            this.Name = "PlanLineMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.PlanLineMainForm_Load);
            this.Shown += new System.EventHandler(this.PlanLineMainForm_Shown);
            this.layerViewer1.ResumeLayout(false);
            this.layerViewer1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private void PlanLineMainForm_Shown(object sender, EventArgs e)
        {
            this.Init();
            this.InitViewerCursor();


            this.ChartMapInit();

            this.PlanLineInit();


            // Load's return value becomes EnableRedo, so redo is enabled only when Load reports
            // that kept plan lines were restored.
            this.plManager.EnableRedo = plManager.Load(); // 加载保留的规划线

            // The save handler is attached after Load, so restoring kept lines cannot raise a save
            // back through this form.
            this.plManager.SaveEvent += new EventHandler(this.PlanLineManager_Save);

        }

        #region Event Handler

        private void LayerViewer1_MouseDown(object sender, MouseEventArgs e)
        { 

            Point p = new Point(e.X, e.Y);
            evt_Point = GlobalObject.CoordTransformer.ClientToPhysical(p);
            this.isMouseDown = true;
        }

     
        private void LayerViewer1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            evt_Point = GlobalObject.CoordTransformer.ClientToPhysical(p);

            double ptr = SmartPlane.PDT.GlobalObject.AxisPointRecord.GetClosetPoint(evt_Point.X, evt_Point.Y);
            SurveyLib.AxisPoint axisPoint = SmartPlane.PDT.GlobalObject.AxisPointRecord.GetPointOf(ptr);
            // The point is fetched a second time by its ICode, so the record found by that code is
            // used instead of the nearest-point result.
            if (axisPoint != null)
                axisPoint = SmartPlane.PDT.GlobalObject.AxisPointRecord.GetPointOf(axisPoint.ICode);

            evt_Info = GlobalObject.PLManager.GetPoint(
                GlobalObject.AxisPointRecord, axisPoint,
                SmartPlane.PDT.GlobalObject.PlanLineXY.PointX, SmartPlane.PDT.GlobalObject.PlanLineXY.PointY,
                SmartPlane.PDT.GlobalObject.PlanLineXY.ICode, SmartPlane.PDT.GlobalObject.PlanLineXY.StationNumber);
            // A target point is inserted only when Goals.Status is on; evt_Info is passed by ref,
            // so Insertgoals may replace it.
            if(GlobalObject.Goals.Status)
            {
                this.GoalsManager.Insertgoals(ref evt_Info, Pname);
            }
            this.isMouseDown = false;
        }

        private void LayerViewer1_MouseMove(object sender, MouseEventArgs e)
        {
            mouse = e.Location;
            SmartPlane.PDT.GlobalObject.FloatPoint = GlobalObject.CoordTransformer.ClientToPhysical(mouse);

            // While a button is held, the position is still recorded in FloatPoint, but the view
            // is not shifted.
            if (isMouseDown)
            {
                return;
            }

            // The offset is the physical distance from the client origin to the pointer, taken
            // separately for X and Y; the same offset goes to MoveGraphic.
            double variePointX = GlobalObject.CoordTransformer.ClientToPhysical(System.Drawing.Point.Empty).X - GlobalObject.CoordTransformer.ClientToPhysical(e.Location).X;
            double variePointY = GlobalObject.CoordTransformer.ClientToPhysical(System.Drawing.Point.Empty).Y - GlobalObject.CoordTransformer.ClientToPhysical(e.Location).Y;
            this.layerViewer1.MoveGraphic(variePointX, variePointY);
        }

        private void LayerViewer1_MouseLeaveOrUp(object sender, EventArgs e)
        {
            isMouseDown = false;
        }

        /// <summary>
        /// 放大缩小事件
        /// </summary>
        private void LayerViewer1_OperationStart(object sender, EventArgs e)
        {
            // Zoom starting clears the pressed state, so later moves shift the view again.
            this.isMouseDown = false;
        }




        #endregion

        #region Load
        private void PlanLineMainForm_Load(object sender, EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = this.EnableCloseBox;
        }
        #endregion
    }
}
