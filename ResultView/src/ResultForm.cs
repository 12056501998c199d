/*
 * Sets up the result window. It lays out the viewer, stacks the contour, point and section layers,
 * adds the result and section buttons to the toolbar, opens the result manager once the window is
 * shown, and saves sections when the window closes. The constructor lays out and wires the viewer
 * first, then builds the layers and the toolbar buttons. currentToolForm holds the open tool
 * window; the result manager's FormClosed handler clears it, and each tool button closes an open
 * tool window before it will open another.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ResultView.FunctionClass;
using Collector;
using Survey;
using ControlLib;
using SCollector.FunctionClass;
using ResultView.Controls;

namespace ResultView
{
    public partial class ResultForm : BaseForm
    {
        /// <summary>
        /// Created in InitChartLayer as a layer compatible with the viewer, and painted with dots
        /// by PointLayer_Redraw.
        /// </summary>
        Collector.ChartLayer pointLayer = null;
        //等高线绘图层
        ContourLayer contourLayer;
        //断面绘图层
        SectionLayer sectionLayer;
        //断面管理类
        public SectionManager sectionManager = null;
        //数据点集合
        VertexCollcetion vertices = new VertexCollcetion();
        //数据集地理范围
        AreaRect dataArea;
        //是否包含文件数据
        bool hasFileData = false;
        //结果文件管理窗口
        ResultFileManagerForm resultFileManagerForm;
        //开始矩形选择的位置
        Point selectStartPoint;
        /// <summary>
        /// Time and position of the last event MouseMove handled, used to drop small or rapid
        /// moves.
        /// </summary>
        int lastMoveTick;
        Point lastMousePoint;
        //是否处于子选择模式
        bool isSubSelecting = false;
        //选择的子窗口矩形范围
        Rectangle selectRect = Rectangle.Empty;
        /// <summary>
        /// The most recent cross section window, or null; MouseDown passes it a picked section
        /// while it is hidden.
        /// </summary>
        SectionSettingHorizon sectionSettingHorizon;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResultForm()
        {
            ChildType = 0x3;
            InitLayout();

            //全屏显示按钮
            toolStripButtonZoomAll.Click += new EventHandler(ZoomAllButton_Click);
            // The inherited select button is hidden, and the viewer starts in Pan.
            toolStripButtonSelect.Visible = false;
            chartLayersViewer.CurrentOperation = Operation.Pan;

            InitChartLayer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitLayout()
        {
            // Layout is suspended so that the size and position changes below are applied together
            // at ResumeLayout.
            this.panelWorkArea.SuspendLayout();
            this.SuspendLayout();

            this.chartLayersViewer.Size = new Size(0x3fe, 270);
            this.chartLayersViewer.OperationStart += new EventHandler(ChartLayersViewer_OperationStart);
            this.chartLayersViewer.OperationEnd += new EventHandler(ChartLayersViewer_OperationEnd);
            this.chartLayersViewer.MouseDown += new MouseEventHandler(ChartLayersViewer_MouseDown);
            this.chartLayersViewer.MouseMove += new MouseEventHandler(ChartLayersViewer_MouseMove);
            this.chartLayersViewer.MouseUp += new MouseEventHandler(ChartLayersViewer_MouseUp);
            this.panelStatus.Location = new Point(0, 0x129);
            this.panelStatus.Size = new Size(0x400, 20);
            this.panelWorkArea.Size = new Size(0x400, 0x110);
            this.ClientSize = new Size(0x400, 0x13d);
            this.ControlBox = false;
            this.Name = "FORM_NAME_PLACEHOLDER";
            this.TopMost = true;
            this.Load += new EventHandler(ResultForm_Load);
            this.Shown += new EventHandler(ResultForm_Shown);
            // The open tool window closes with the window (and can keep it open).
            this.FormClosing += new FormClosingEventHandler(ResultForm_FormClosing);
            // Setting the status panel to index 0 and then the work area to index 0 leaves the
            // work area in front, with the status panel just behind it in z-order.
            this.Controls.SetChildIndex(this.panelStatus, 0);
            this.Controls.SetChildIndex(this.panelWorkArea, 0);
            this.panelWorkArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResultForm_Load(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ResultForm_Shown(object sender, EventArgs e)
        {
            // The result manager is created once the window is shown, and its position is computed
            // from the shown form.
            resultFileManagerForm = new ResultFileManagerForm(chartLayersViewer.Height, chartLayersViewer);
            resultFileManagerForm.Owner = this;
            this.currentToolForm = resultFileManagerForm;
            // Aligns the manager's bottom left corner with the work area's bottom left corner,
            // shifted by currentToolFormOffset. For example, a bottom of 290, a height of 200 and
            // a zero offset put its top at 90 in client values, which are then mapped to the
            // screen.
            resultFileManagerForm.Location = base.PointToScreen(new Point(base.workArea.Left + currentToolFormOffset.X, base.workArea.Bottom - currentToolForm.Height + currentToolFormOffset.Y));
            resultFileManagerForm.ResultDataChanged += new ResultFileManagerForm.ResultDataChangedHandler(ResultFileManagerForm_ResultDataChanged);
            resultFileManagerForm.ResetTrigulation += new ResultFileManagerForm.ResetTrigulationHandler(ResultFileManagerForm_ResetTrigulation);
            resultFileManagerForm.CountourParameterChanged += new ResultFileManagerForm.CountourParameterChangedHandler(ResultFileManagerForm_CountourParameterChanged);
            // Closing the manager clears currentToolForm, so the tool buttons open windows again.
            resultFileManagerForm.FormClosed += new FormClosedEventHandler(ResultFileManagerForm_FormClosed);
            resultFileManagerForm.Show();
            chartLayersViewer.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ResultFileManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.currentToolForm = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClosed(EventArgs e)
        {
            // The sections are kept with the project for the next time the window opens.
            sectionManager.Save();
            // Cursors are freed and the viewer is released only after the sections are saved.
            DisposeCursors();
            chartLayersViewer.Release();
            base.OnClosed(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitChartLayer()
        {
            ToolStripButton toolStripButton;

            InitViewerCursor();
            //等高线绘图层
            contourLayer = new ContourLayer(chartLayersViewer.Handle, chartLayersViewer.CoordinateLayer);
            this.chartLayersViewer.AddLayer(contourLayer);
            // The point layer is created by the viewer so that it is compatible with it;
            // PointLayer_Redraw paints it.
            pointLayer = (Collector.ChartLayer)chartLayersViewer.CreateCompatibleLayer();
            pointLayer.RedrawEvent += new EventHandler(PointLayer_Redraw);
            this.chartLayersViewer.AddLayer(pointLayer);
            // The project's saved sections, drawn above the points.
            sectionManager = new SectionManager(chartLayersViewer.CoordinateLayer);
            sectionManager.Load();
            // Whenever the current section changes, ShowSection recentres the view.
            sectionManager.OnCurrentSectionChange += new SectionManager.OnCurrentSectionChangeEventHandler(ShowSection);
            sectionLayer = new SectionLayer(chartLayersViewer.Handle, chartLayersViewer.CoordinateLayer);
            sectionLayer.Sections = sectionManager;
            sectionLayer.RedrawEvent += new EventHandler(SectionLayer_Redraw);
            this.chartLayersViewer.AddLayer(sectionLayer);
            // CursorLayer_Redraw draws the rubber line of a section that is being drawn.
            chartLayersViewer.CursorLayer.RedrawEvent += new EventHandler(CursorLayer_Redraw);

            toolStripButton = new ToolStripButton();
            toolStripButton.AutoSize = false;
            toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton.Image = Properties.Resources.OLaClYxWgf();
            toolStripButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            toolStripButton.ImageTransparentColor = Color.White;
            toolStripButton.Name = "toolStripButtonSelect";
            toolStripButton.Text = Properties.Resources.AXOQEZAeUw();
            toolStripButton.TextAlign = ContentAlignment.BottomCenter;
            toolStripButton.TextImageRelation = TextImageRelation.ImageAboveText;
            // The result manager button goes directly after zoom-all.
            toolStrip1.Items.Insert(toolStrip1.Items.IndexOf(toolStripButtonZoomAll) + 1, toolStripButton);
            toolStripButton.Click += new EventHandler(ResultFileButton_Click);
            // The section tools follow it: the vertical section line, the cross sections along it, the
            // section list.
            string[] sectionTexts = { Properties.Resources.ResultForm_SectionSetting, Properties.Resources.ResultForm_SectionHorizon, Properties.Resources.ResultForm_SectionInfo };
            EventHandler[] sectionClicks = { SectionSettingButton_Click, SectionHorizonButton_Click, SectionInfoButton_Click };
            for (int i = 0; i < sectionTexts.Length; i++)
            {
                ToolStripButton sectionButton = new ToolStripButton(sectionTexts[i]);
                sectionButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                sectionButton.Click += sectionClicks[i];
                // Each button is inserted after the previous one, so the toolbar keeps the array
                // order right after the result manager button.
                toolStrip1.Items.Insert(toolStrip1.Items.IndexOf(toolStripButton) + 1 + i, sectionButton);
            }

            chartLayersViewer.CoordinateLayer.MinScale = 100;
            chartLayersViewer.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ResultFileButton_Click(object sender, EventArgs e)
        {
            // The same toggle as the section buttons: an open tool window is closed and nothing
            // opens.
            if (currentToolForm != null)
            {
                currentToolForm.Close();
                currentToolForm = null;
                return;
            }
            // A new manager is built each time the button opens one, wired with the same four
            // handlers as in ResultForm_Shown.
            resultFileManagerForm = new ResultFileManagerForm(chartLayersViewer.Height, chartLayersViewer);
            resultFileManagerForm.ResultDataChanged += new ResultFileManagerForm.ResultDataChangedHandler(ResultFileManagerForm_ResultDataChanged);
            resultFileManagerForm.CountourParameterChanged += new ResultFileManagerForm.CountourParameterChangedHandler(ResultFileManagerForm_CountourParameterChanged);
            resultFileManagerForm.FormClosed += new FormClosedEventHandler(ResultFileManagerForm_FormClosed);
            this.currentToolForm = resultFileManagerForm;
            resultFileManagerForm.Owner = this;
            resultFileManagerForm.ResetTrigulation += new ResultFileManagerForm.ResetTrigulationHandler(ResultFileManagerForm_ResetTrigulation);
            resultFileManagerForm.Location = base.PointToScreen(new Point(base.workArea.Left + currentToolFormOffset.X, base.workArea.Bottom - currentToolForm.Height + currentToolFormOffset.Y));
            resultFileManagerForm.Show();
            chartLayersViewer.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ToolButton_Click(object sender, EventArgs e)
        {
            if (sender == toolStripButtonSelect)
            {
                chartLayersViewer.CurrentOperation = Operation.ChartSelect;
            }
            else if (sender == toolStripButtonZoomIn)
            {
                chartLayersViewer.CurrentOperation = Operation.ZoomIn;
                // Zoom in halves the scale value around the client centre, for example from 2000
                // to 1000; zoom out doubles it.
                this.chartLayersViewer.ZoomView(
                    this.chartLayersViewer.CoordinateLayer.CurrentScale / 2,
                    this.chartLayersViewer.ClientCenter);
            }
            else if (sender == toolStripButtonZoomOut)
            {
                chartLayersViewer.CurrentOperation = Operation.ZoomOut;
                this.chartLayersViewer.ZoomView(
                    this.chartLayersViewer.CoordinateLayer.CurrentScale * 2,
                    this.chartLayersViewer.ClientCenter);
            }
            else if (sender == toolStripButtonPan)
            {
                chartLayersViewer.CurrentOperation = Operation.Pan;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Close goes through ResultForm_FormClosing, which cancels the close if the open tool
            // window stays open.
            Close();
        }
    }
}
