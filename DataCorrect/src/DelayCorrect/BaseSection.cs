/*
 * Shows an outbound and a return survey line side by side so a user can find and send the delay
 * between them. At load it lists the temporary delay text files under the project folder and opens
 * a picker. The chosen pair and its end points are cut into two survey lines with Functions, and
 * these are handed to the scroll viewer. Each range picked there is matched by AutoSectionDelay at
 * twice the current offset and drawn in the delay and distance viewers. A background search over a
 * symmetric delay range opens a result form whose choice redraws the section through
 * ShowBestDelay. The toolbar stays disabled until the first range selection has filled the
 * matcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SCollector.FunctionClass;
using DataCorrect.Properties;

namespace DataCorrect.DelayCorrect
{
    /// <summary>
    /// 延迟剖面图查看器
    /// </summary>
    public class BaseSection : Form
    {
        #region 临时文件存储位置
        /// <summary>
        /// 工程路径
        /// </summary>
        private string mProjectPath;
        /// <summary>
        /// 文件列表
        /// </summary>
        private List<string> mFileList;
        #endregion

        #region 全局变量
        /// <summary>
        /// 缩放级别
        /// </summary>
        private double nScale;
        /// <summary>
        /// 延时
        /// </summary>
        private double mCurrentOffset;
        /// <summary>
        /// 去延迟数据
        /// </summary>
        private DelayDataStruct[] nGoDelayData;
        /// <summary>
        /// 回延迟数据
        /// </summary>
        private DelayDataStruct[] nBackDelayData;
        /// <summary>
        /// 自动生成去延迟结果
        /// </summary>
        private AutoDelayStruct[] mGoResultData;
        /// <summary>
        /// 自动得到延迟结果
        /// </summary>
        private AutoCorrelationStruct[] mBaseSectionResult;

        /// <summary>
        /// 选线的起止点
        /// </summary>
        private List<System.Drawing.PointF> mPointList;

        /// <summary>
        /// 延迟距离数据
        /// </summary>
        private List<System.Drawing.PointF> nBackDataList;

        /// <summary>
        /// 读取的原始测区数据信息
        /// </summary>
        private List<System.Drawing.PointF[]> mSectionData;

        /// <summary>
        /// 选择范围内的去、回原始数据
        /// </summary>
        private List<System.Drawing.PointF[]> mAutoDelayData;

        /// <summary>
        /// 显示自动去延迟结果
        /// </summary>
        private List<System.Drawing.PointF[]> mAutoGoDelayData;
        #endregion

        #region 局部变量
        /// <summary>
        /// 测道数据处理
        /// </summary>
        private Functions mFunctions;
        /// <summary>
        /// 自动延迟处理
        /// </summary>
        private AutoSectionDelay mAutoSectionDelay;
        /// <summary>
        /// 选择文件显示延迟
        /// </summary>
        private OpenFileForm mOpenFileForm;
        #endregion

        #region 控件
        /// <summary>
        /// Designer container. Both DrawViewers and the ScrollBarViewer are built with it, and
        /// Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripLabel stepLabel;
        private System.Windows.Forms.ToolStripTextBox stepTextBox;
        private System.Windows.Forms.ToolStripLabel rangeLabel;
        private System.Windows.Forms.ToolStripTextBox rangeTextBox;
        private System.Windows.Forms.ToolStripButton autoDelayButton;
        private System.Windows.Forms.ToolStripButton decreaseButton;
        private System.Windows.Forms.ToolStripButton increaseButton;
        private System.Windows.Forms.ToolStripLabel delayLabel;
        private System.Windows.Forms.ToolStripTextBox delayTextBox;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// Overview strip that shows the whole outbound and return lines from mSectionData. Its
        /// DataChangeF event reports the picked range, which drives all matching and drawing.
        /// </summary>
        private HCollector.Controls.ScrollBarViewer scrollBarViewer;
        private System.Windows.Forms.Splitter splitter2;
        /// <summary>
        /// Runs the automatic delay search off the UI thread. InitializeComponent enables progress
        /// reports and cancellation for it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker autoDelayWorker;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripLabel statusLabel;
        private System.Windows.Forms.ToolStripButton sendDelayButton;
        private System.Windows.Forms.ToolStripLabel stepUnitLabel;
        private System.Windows.Forms.ToolStripLabel rangeUnitLabel;
        private System.Windows.Forms.ToolStripLabel delayUnitLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Panel scrollPanel;
        private System.Windows.Forms.Panel delayPanel;
        private System.Windows.Forms.Panel distancePanel;
        private System.Windows.Forms.ToolStripButton openButton;
        private System.Windows.Forms.ToolStripDropDownButton displayDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem showDelayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showDistanceMenuItem;
        private System.Windows.Forms.ToolStripButton zoomButton;
        private System.Windows.Forms.ToolStripButton extraButton;
        private System.Windows.Forms.ToolStrip viewToolStrip;
        /// <summary>
        /// Upper chart with the matched outbound and return depths. Its height is scaled by the
        /// mouse wheel inside delayPanel.
        /// </summary>
        private HCollector.Controls.DrawViewer delayViewer;
        /// <summary>
        /// Lower chart with either the raw outbound and return depths in Multiple mode, or the
        /// delay distance in Single mode.
        /// </summary>
        private HCollector.Controls.DrawViewer distanceViewer;
        #endregion

        #region 发送延迟的事件
        /// <summary>
        /// 发送延迟的事件
        /// </summary>
        public event SendDelayEventHandler SendDelay;
        /// <summary>
        /// 发送延迟的事件委托
        /// </summary>
        /// <param name="delay">延迟</param>
        public delegate void SendDelayEventHandler(double delay);
        #endregion

        #region 子程序
        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseSection()
        {

            // The controls must exist first, because later handlers and InitToolBar reach them
            // through these fields.
            this.InitializeComponent();

            // Plain string concatenation, so Resources.TempDelayPath must carry its own
            // separators. ReadPathPoint and GetDelayFileList both use this folder as it stands.
            this.mProjectPath =
                Path.GetDirectoryName(HCollector.DataSturct.HiMaxSys.CurrentProjectPath) +
                Resources.TempDelayPath;

            this.mSectionData = new List<System.Drawing.PointF[]>();
            this.mPointList = new List<System.Drawing.PointF>();

            this.nBackDataList = new List<System.Drawing.PointF>();

            this.mAutoDelayData = new List<System.Drawing.PointF[]>();

            this.mAutoGoDelayData = new List<System.Drawing.PointF[]>();

            // A zero offset means the first range selection is matched with no shift, and
            // DataMatch receives 0.
            this.mCurrentOffset = 0;

            // Both lines stay null until a line is chosen, and GetSectionResult refuses to run
            // while either is null.
            this.nGoDelayData = null;
            this.nBackDelayData = null;
            // One Functions instance is reused for both lines, so its properties are overwritten
            // between the outbound and return passes.
            this.mFunctions = new Functions();
            // The matcher keeps the last selected rectangle and line data. ShowBestDelay and the
            // background search depend on GetSectionResult having set them.
            this.mAutoSectionDelay = new AutoSectionDelay();
            this.mGoResultData = null;
            this.mBaseSectionResult = null;

        }

        /// <summary>
        /// 读取测线的临时数据文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        private SCollector.FunctionClass.TempPointData[] ReadPathPoint(string fileName)
        {
            // The file name is built as the project path, then the name as listed, then ".txt".
            return ProjectMapFileEx.ReadTempFile
                (this.mProjectPath + fileName + ".txt");

        }

        /// <summary>
        /// 选线，获得共中心点测线，并生成控制段数据
        /// </summary>
        /// <returns></returns>
        private bool GetSectionLineAndData(List<System.Drawing.PointF> sectionPathPoint, Rectangle decoderRegion,
                                          SCollector.FunctionClass.TempPointData[] goTempPointDatas,
                                          SCollector.FunctionClass.TempPointData[] backTempPointDatas)
        {
            #region 获得选择的延迟数据
            this.mSectionData.Clear();
            // The point's X is taken as the north coordinate and Y as the east coordinate, for
            // both the start and end points.
            this.mFunctions.StartNorth = System.Convert.ToDouble(sectionPathPoint[0].X);
            this.mFunctions.StartEast = System.Convert.ToDouble(sectionPathPoint[0].Y);
            this.mFunctions.EndNorth = System.Convert.ToDouble(sectionPathPoint[1].X);
            this.mFunctions.EndEast = System.Convert.ToDouble(sectionPathPoint[1].Y);
            // The scroll viewer's client rectangle is passed in as the region that both lines are
            // laid out against.
            this.mFunctions.Region = decoderRegion;
            //去延迟数据
            this.mFunctions.OriSurveyData = goTempPointDatas;
            //得到测线深度最大值与最小值
            if (!this.mFunctions.SetMaxMinDepth())
            {
                // The depth range is computed from the outbound data only. It is not recomputed
                // before the return pass below.
                return false;
            }
            //得到测线数据
            if (!this.mFunctions.GetSurveyLineData())
            {
                return false;
            }
            // The result is read before the return data is loaded, because the next
            // GetSurveyLineData call sets SurveyLineData again.
            this.nGoDelayData = this.mFunctions.SurveyLineData;

            //回延迟数据
            this.mFunctions.OriSurveyData = backTempPointDatas;
            if (!this.mFunctions.GetSurveyLineData())
            {
                return false;
            }
            this.nBackDelayData = this.mFunctions.SurveyLineData;
            #endregion

            #region 生成全局数据

            // Builds mileage-against-depth points, with outbound added at index 0 and return at
            // index 1 of mSectionData.
            List<PointF> oTemppointList = new List<PointF>();
            //去延迟
            foreach (DelayDataStruct item in this.nGoDelayData)
            {
                PointF oTemppoint = new PointF((float)item.Mileage, (float)item.Depth);
                oTemppointList.Add(oTemppoint);
            }
            this.mSectionData.Add(oTemppointList.ToArray());
            // ToArray has already copied the outbound points, so clearing the list for reuse
            // leaves the stored array intact.
            oTemppointList.Clear();
            //回延迟
            foreach (DelayDataStruct item in this.nBackDelayData)
            {
                PointF oTemppoint = new PointF((float)item.Mileage, (float)item.Depth);
                oTemppointList.Add(oTemppoint);
            }
            this.mSectionData.Add(oTemppointList.ToArray());
            return true;
            #endregion
        }

        /// <summary>
        /// 生成控制段原始数据
        /// </summary>
        private bool GetSectionResult(System.Drawing.RectangleF rectSelect)
        {
            // Both lines must be loaded by OpenFileForm_SelectLine before a range can be
            // processed.
            if (this.nGoDelayData == null)
            {
                return false;
            }
            if (this.nBackDelayData == null)
            {
                return false;
            }
            // All three display lists are rebuilt from scratch on each selection, so stale points
            // never mix with new ones.
            this.mAutoDelayData.Clear();
            this.mAutoGoDelayData.Clear();
            this.nBackDataList.Clear();

            #region 得到原始的去延迟数据
            List<PointF> OriBackPoint = new List<PointF>();
            // GetSelectData works on whatever SurveyLineData holds, so the property is set to each
            // line in turn before selecting.
            this.mFunctions.SurveyLineData = this.nGoDelayData;
            if (!this.mFunctions.GetSelectData(rectSelect))
            {
                return false;
            }
            DelayDataStruct[] mTempOri = this.mFunctions.SelectData;
            foreach (DelayDataStruct onepoint in mTempOri)
            {
                // Mileage is X and depth is Y here. mAutoDelayData keeps outbound at index 0 and
                // return at index 1, which the display code indexes directly.
                PointF oTemp = new PointF((float)onepoint.Mileage, (float)onepoint.Depth);
                OriBackPoint.Add(oTemp);
            }
            this.mAutoDelayData.Add(OriBackPoint.ToArray());
            // The list is reused for the return line. The outbound array added above is a separate
            // copy.
            OriBackPoint.Clear();
            #endregion

            #region 得到原始的回延迟数据
            this.mFunctions.SurveyLineData = this.nBackDelayData;
            if (!this.mFunctions.GetSelectData(rectSelect))
            {
                return false;
            }
            mTempOri = this.mFunctions.SelectData;
            foreach (DelayDataStruct onepoint in mTempOri)
            {
                PointF oTemp = new PointF((float)onepoint.Mileage, (float)onepoint.Depth);
                OriBackPoint.Add(oTemp);
            }
            this.mAutoDelayData.Add(OriBackPoint.ToArray());
            #endregion

            #region 得到去延迟的剖面图数据
            this.mAutoSectionDelay.SelectRectangle = rectSelect;
            this.mAutoSectionDelay.GoLineData = this.nGoDelayData;
            this.mAutoSectionDelay.BackLineData = this.nBackDelayData;
            // The offset is doubled before matching, the same as in ShowBestDelay. For example, an
            // offset of 0.5 gives DataMatch(1.0).
            this.mAutoSectionDelay.DataMatch(this.mCurrentOffset * 2);
            this.mGoResultData = this.mAutoSectionDelay.SelectData;

            List<PointF> GoList = new List<PointF>();
            List<PointF> BackList = new List<PointF>();
            // Each matched point feeds three series that share its mileage: outbound depth, return
            // depth and distance. The series therefore have equal lengths.
            foreach (AutoDelayStruct onepoint in this.mGoResultData)
            {
                PointF oTemp = new PointF((float)onepoint.Mileage, (float)onepoint.GoDepth);
                GoList.Add(oTemp);
                oTemp = new PointF((float)onepoint.Mileage, (float)onepoint.BackDepth);
                BackList.Add(oTemp);
                oTemp = new PointF((float)onepoint.Mileage, (float)onepoint.Distance);
                this.nBackDataList.Add(oTemp);
            }
            // Outbound goes at index 0 and return at index 1, which both display methods read
            // directly.
            this.mAutoGoDelayData.Add(GoList.ToArray());
            this.mAutoGoDelayData.Add(BackList.ToArray());
            #endregion
            return true;
        }
        #endregion

        #region 选择范围变化后显示剖面图
        /// <summary>
        /// 选择范围变化后显示剖面图
        /// </summary>
        /// <param name="rectSelect">选择范围</param>
        private void scrollBarViewer_DataChangeF(System.Drawing.RectangleF rectSelect)
        {
            // While the automatic delay search runs, the matcher is the worker's and the toolbar
            // stays disabled, so a new stretch is not processed until the search has ended.
            if (this.autoDelayWorker.IsBusy || !this.GetSectionResult(rectSelect))
            {
                return;
            }

            #region 生成距离图或原始剖面图
            // The distanceViewer's current mode, set by the two display menu items, decides
            // whether the distance series or the raw depths are redrawn for the new range.
            if (this.distanceViewer.DisplayMode == HCollector.Controls.DisplayModeType.Single)
            {
                this.distanceViewer.SetDisplayData(this.nBackDataList.ToArray(), Color.Red, "去延迟剖面图");
            }
            else
            {
                HCollector.Controls.DisplayDataStruct GoOriData = new HCollector.Controls.DisplayDataStruct();
                GoOriData.Data = this.mAutoDelayData[0];
                GoOriData.DataColor = Color.Blue;
                GoOriData.Name = "去延迟深度";
                HCollector.Controls.DisplayDataStruct BackOriData = new HCollector.Controls.DisplayDataStruct();
                BackOriData.Data = this.mAutoDelayData[1];
                BackOriData.DataColor = Color.Red;
                BackOriData.Name = "回延迟深度";
                List<HCollector.Controls.DisplayDataStruct> oriDisplayData = new List<HCollector.Controls.DisplayDataStruct>();
                oriDisplayData.Add(GoOriData);
                oriDisplayData.Add(BackOriData);
                this.distanceViewer.SetDisplayData(oriDisplayData.ToArray());
            }
            #endregion

            #region 生成去回延迟剖面图
            // Shows the matched outbound and return depths at the current offset.
            HCollector.Controls.DisplayDataStruct GoDisplayData = new HCollector.Controls.DisplayDataStruct();
            GoDisplayData.Data = this.mAutoGoDelayData[0];
            GoDisplayData.DataColor = Color.Blue;
            GoDisplayData.Name = "去延迟深度";
            HCollector.Controls.DisplayDataStruct BackDisplayData = new HCollector.Controls.DisplayDataStruct();
            BackDisplayData.Data = this.mAutoGoDelayData[1];
            BackDisplayData.DataColor = Color.Red;
            BackDisplayData.Name = "回延迟深度";
            List<HCollector.Controls.DisplayDataStruct> p_DisPlayData = new List<HCollector.Controls.DisplayDataStruct>();
            p_DisPlayData.Add(GoDisplayData);
            p_DisPlayData.Add(BackDisplayData);
            this.delayViewer.SetDisplayData(p_DisPlayData.ToArray());
            // Turned on only after a range has been matched, so the step, send and search buttons
            // always find the matcher loaded.
            this.mainToolStrip.Enabled = true;
            #endregion
        }
        #endregion

        #region 显示最佳延迟的剖面图
        /// <summary>
        /// 显示最佳延迟的剖面图
        /// </summary>
        /// <param name="delay">延迟值</param>
        private void ShowBestDelay(double delay)
        {
            // Reuses the rectangle and line data that the last GetSectionResult gave the matcher,
            // and only changes the shift.
            this.mAutoSectionDelay.DataMatch(delay * 2);
            this.mGoResultData = mAutoSectionDelay.SelectData;

            #region 得到去延迟的数据
            List<PointF> GoList = new List<PointF>();
            List<PointF> BackList = new List<PointF>();
            //去往回延迟
            List<HCollector.Controls.DisplayDataStruct> p_DisPlayData = new List<HCollector.Controls.DisplayDataStruct>();

            HCollector.Controls.DisplayDataStruct GoDisplayData = new HCollector.Controls.DisplayDataStruct();
            HCollector.Controls.DisplayDataStruct BackDisplayData = new HCollector.Controls.DisplayDataStruct();
            // Unlike GetSectionResult, this loop does not rebuild nBackDataList or the raw data.
            // The distance viewer keeps the values from the last range selection.
            foreach (AutoDelayStruct ont_point in mGoResultData)
            {
                PointF mpoint = new PointF((float)ont_point.Mileage, (float)ont_point.GoDepth);
                GoList.Add(mpoint);

                mpoint = new PointF((float)ont_point.Mileage, (float)ont_point.BackDepth);
                BackList.Add(mpoint);
            }

            GoDisplayData.Data = GoList.ToArray();
            GoDisplayData.DataColor = Color.Blue;
            GoDisplayData.Name = "去延迟深度";
            BackDisplayData.Data = BackList.ToArray();
            BackDisplayData.DataColor = Color.Red;
            BackDisplayData.Name = "回延迟深度";
            p_DisPlayData.Add(GoDisplayData);
            p_DisPlayData.Add(BackDisplayData);
            #endregion
            #region 生成剖面图
            this.delayViewer.SetDisplayData(p_DisPlayData.ToArray());
            // The offset is stored as given, and the box shows its negation to two places. For
            // example, a delay of 1.234 shows "-1.23" and matches at 2.468.
            this.mCurrentOffset = delay;
            this.delayTextBox.Text = (-delay).ToString("0.00");
            #endregion

        }
        #endregion

        #region 窗体加载
        /// <summary>
        /// 窗体加载，读取延迟数据文件列表
        /// </summary>
        private void BaseSection_Load(object sender, EventArgs e)
        {
            // The toolbar is reset before the file list is read, so it starts disabled whether or
            // not any files exist.
            this.InitToolBar();
            this.mFileList = this.GetDelayFileList();
            // With at least one delay file present, the line picker opens at once. Otherwise the
            // user has to press Open and gets the warning.
            if (this.mFileList.Count != 0)
            {
                this.openButton.PerformClick();
            }
        }
        #endregion

        #region 选择测线
        /// <summary>
        /// 打开选择测线的窗体
        /// </summary>
        private void openButton_Click(object sender, EventArgs e)
        {
            if (this.mFileList.Count == 0)
            {
                MessageBox.Show(Resources.OpenBaseSectionChartFailMessageText, Resources.TipCaptionText);
                return;
            }
            // A new picker is created each time, holding the current file names. Its SelectLine
            // event delivers the chosen pair and end points.
            this.mOpenFileForm = new OpenFileForm(this.mFileList.ToArray());
            this.mOpenFileForm.SelectLine += this.OpenFileForm_SelectLine;
            this.mOpenFileForm.TopMost = true;
            this.mOpenFileForm.StartPosition = FormStartPosition.CenterParent;
            // Modal, so the lines are loaded by the SelectLine handler before this call returns.
            this.mOpenFileForm.ShowDialog();
        }

        /// <summary>
        /// 选中测线后读取去、回数据
        /// </summary>
        /// <param name="goFileName">去测线文件</param>
        /// <param name="backFileName">回测线文件</param>
        /// <param name="startPoint">起点</param>
        /// <param name="endPoint">终点</param>
        private void OpenFileForm_SelectLine(string goFileName, string backFileName, PointF startPoint, PointF endPoint)
        {
            // Exactly two points are stored, start then end, which GetSectionLineAndData reads as
            // indices 0 and 1.
            this.mPointList.Clear();
            this.mPointList.Add(new PointF(startPoint.X, startPoint.Y));
            this.mPointList.Add(new PointF(endPoint.X, endPoint.Y));
            // The names come from GetDelayFileList without extensions, and ReadPathPoint adds
            // ".txt" back.
            this.GetSectionLineAndData(this.mPointList, this.scrollBarViewer.ClientRectangle,
                                       this.ReadPathPoint(goFileName),
                                       this.ReadPathPoint(backFileName));
            // Handing the lists to the scroll viewer is what later lets the user pick ranges that
            // raise DataChangeF.
            this.scrollBarViewer.DataList = this.mSectionData;
        }
        #endregion

        #region 剖面图显示
        /// <summary>
        /// 获取剖面图的数据个数
        /// </summary>
        private void delayViewer_Click(object sender, EventArgs e)
        {
            int count = this.delayViewer.DisplayData.Count;
        }

        /// <summary>
        /// 获取距离图的数据个数
        /// </summary>
        private void distanceViewer_Click(object sender, EventArgs e)
        {
            int count = this.distanceViewer.DisplayData.Count;
        }

        /// <summary>
        /// 滚轮缩放剖面图
        /// </summary>
        private void delayViewer_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
            // Each wheel notch moves nScale by one within 0 to 20. The height factor nScale / 10 +
            // 1 therefore runs from 1.0 to 3.0. For example, nScale 5 makes the viewer 1.5 times
            // the panel height.
            if (e.Delta > 0)
            {
                this.nScale++;
                if (this.nScale > 20)
                {
                    this.nScale = 20;
                }
            }
            else
            {
                this.nScale--;
                if (this.nScale < 0)
                {
                    this.nScale = 0;
                }
            }
            double scale = this.nScale / 10 + 1;
            this.delayViewer.Height = (int)(this.delayPanel.Height * scale);
        }

        /// <summary>
        /// 面板大小变化时调整剖面图高度
        /// </summary>
        private void delayPanel_SizeChanged(object sender, EventArgs e)
        {
            // Only grows the viewer. A zoomed viewer that is taller than the panel keeps its
            // height until the wheel changes it.
            if (this.delayViewer.Height < this.delayPanel.Height)
            {
                this.delayViewer.Height = this.delayPanel.Height;
            }
        }

        /// <summary>
        /// 显示原始的去、回延迟数据
        /// </summary>
        private void showDelayMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing is shown until a range has been selected, because the raw depths are built
            // only by GetSectionResult.
            if (this.mAutoDelayData.Count == 0)
            {
                return;
            }
            this.distanceViewer.DisplayName = Resources.DelaySectionDisplayName;
            HCollector.Controls.DisplayDataStruct GoOriData = new HCollector.Controls.DisplayDataStruct();
            GoOriData.Data = this.mAutoDelayData[0];
            GoOriData.DataColor = Color.Blue;
            GoOriData.Name = "去延迟深度";
            HCollector.Controls.DisplayDataStruct BackOriData = new HCollector.Controls.DisplayDataStruct();
            BackOriData.Data = this.mAutoDelayData[1];
            BackOriData.DataColor = Color.Red;
            BackOriData.Name = "回延迟深度";
            List<HCollector.Controls.DisplayDataStruct> oriDisplayData = new List<HCollector.Controls.DisplayDataStruct>();
            oriDisplayData.Add(GoOriData);
            oriDisplayData.Add(BackOriData);
            this.distanceViewer.SetDisplayData(oriDisplayData.ToArray());
            // Switching to Multiple mode makes later range selections redraw the raw depths here
            // as well.
            this.distanceViewer.DisplayMode = HCollector.Controls.DisplayModeType.Multiple;
        }

        /// <summary>
        /// 显示延迟距离图
        /// </summary>
        private void showDistanceMenuItem_Click(object sender, EventArgs e)
        {
            // Single mode makes later range selections redraw the distance series here as well.
            // Before any selection the series is empty.
            this.distanceViewer.DisplayName = Resources.DistanceSectionDisplayName;
            this.distanceViewer.DisplayMode = HCollector.Controls.DisplayModeType.Single;
            this.distanceViewer.SetDisplayData(this.nBackDataList.ToArray(), Color.Red, "延迟距离图");
        }

        /// <summary>
        /// 切换剖面图的选择模式
        /// </summary>
        private void zoomButton_Click(object sender, EventArgs e)
        {
            // Each viewer's mode is toggled on its own, so both switch together only if they start
            // in the same mode.
            if (this.delayViewer.OperationMode != HCollector.Controls.OperationModeType.Select)
            {
                this.delayViewer.OperationMode = HCollector.Controls.OperationModeType.Select;
            }
            else
            {
                this.delayViewer.OperationMode = HCollector.Controls.OperationModeType.None;
            }
            if (this.distanceViewer.OperationMode != HCollector.Controls.OperationModeType.Select)
            {
                this.distanceViewer.OperationMode = HCollector.Controls.OperationModeType.Select;
            }
            else
            {
                this.distanceViewer.OperationMode = HCollector.Controls.OperationModeType.None;
            }
            // The cursors and button colour follow delayViewer's mode, and both viewers get the
            // same cursor.
            if (this.delayViewer.OperationMode != HCollector.Controls.OperationModeType.Select)
            {
                this.delayViewer.Cursor = Cursors.Default;
                this.distanceViewer.Cursor = Cursors.Default;
                this.zoomButton.BackColor = SystemColors.Control;
            }
            else
            {
                this.delayViewer.Cursor = Cursors.Cross;
                this.distanceViewer.Cursor = Cursors.Cross;
                this.zoomButton.BackColor = SystemColors.ControlDark;
            }
        }
        #endregion

        #region 延迟调整
        /// <summary>
        /// 开始自动延迟
        /// </summary>
        private void autoDelayButton_Click(object sender, EventArgs e)
        {
            // Disabling the toolbar stops a second RunWorkerAsync while the worker is busy, which
            // would throw. The completed handler turns it back on.
            this.mainToolStrip.Enabled = false;
            this.autoDelayWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 按步长减小延迟
        /// </summary>
        private void decreaseButton_Click(object sender, EventArgs e)
        {
            double step = Convert.ToDouble(this.stepTextBox.Text);
            // Steps move the stored offset, which appears negated in the box. For example, offset
            // 0 with step 0.1 gives offset -0.1, DataMatch(-0.2) and the box shows "0.10".
            this.mCurrentOffset -= step;
            this.ShowBestDelay(this.mCurrentOffset);
        }

        /// <summary>
        /// 按步长增加延迟
        /// </summary>
        private void increaseButton_Click(object sender, EventArgs e)
        {
            double step = Convert.ToDouble(this.stepTextBox.Text);
            this.mCurrentOffset += step;
            this.ShowBestDelay(this.mCurrentOffset);
        }

        /// <summary>
        /// 发送延迟
        /// </summary>
        private void sendDelayButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The value sent is the box text, which is the negation of mCurrentOffset.
                double delay = Convert.ToDouble(this.delayTextBox.Text);
                // Any exception from parsing or from the subscribers lands in the catch and shows
                // the failure message.
                this.SendDelay(delay);
                MessageBox.Show(Resources.SendDelaySuccessMessageText);
            }
            catch
            {
                MessageBox.Show(Resources.SendDelayFailMessageText);
            }
        }

        /// <summary>
        /// 延迟输入框失去焦点
        /// </summary>
        private void delayTextBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Typing a delay only stores its negation. Nothing is redrawn until the next range
                // selection or step.
                this.mCurrentOffset = -double.Parse(this.delayTextBox.Text);
            }
            catch
            {
                // Text that is not a number is replaced with the current offset, negated and
                // unformatted.
                this.delayTextBox.Text = (-this.mCurrentOffset).ToString();
            }
        }

        /// <summary>
        /// 延迟范围输入框失去焦点
        /// </summary>
        private void rangeTextBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Only checks that the text parses, and the value is discarded. RunAutoDelay reads
                // the box again when a search starts.
                double.Parse(this.rangeTextBox.Text);
            }
            catch
            {
                this.rangeTextBox.Text = Resources.DelayRangeText;
            }
        }

        /// <summary>
        /// 步长输入框失去焦点
        /// </summary>
        private void stepTextBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                double.Parse(this.stepTextBox.Text);
            }
            catch
            {
                // Falls back to the same default that InitToolBar sets.
                this.stepTextBox.Text = Resources.DelayStepText;
            }
        }
        #endregion

        #region 自动延迟完成后，得到延迟值
        /// <summary>
        /// 自动延迟完成事件响应函数
        /// </summary>
        /// <param name="sender">输入BackgroundWorker</param>
        /// <param name="e">完毕事件</param>
        private void autoDelayWorker_RunWorkerCompleted
            (object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed search, or a null result (the search returned nothing), resets the progress
            // bar instead of opening the result form, which would show the last search's result;
            // a failure shows its own message.
            if (e.Error != null || this.mBaseSectionResult == null)
            {
                // The progress bar goes back to zero, and the message is either the innermost
                // exception text or the stop text.
                this.progressBar.Value = 0;
                MessageBox.Show(e.Error != null ? e.Error.GetBaseException().Message : Resources.StopMessageText);
            }
            else
            {
                this.progressBar.Value = 100;
                //延迟赋值
                this.statusLabel.Text = Resources.OverMessageText;
                // The result form receives this search's results. Its SendDelay is wired to
                // ShowBestDelay, so picking a delay there redraws this form's section.
                SectionResult oAutoResult = new SectionResult(this.mBaseSectionResult);
                oAutoResult.SendDelay += this.ShowBestDelay;
                oAutoResult.Owner = this;
                oAutoResult.StartPosition = FormStartPosition.CenterScreen;
                oAutoResult.TopMost = true;
                // Non-modal, so this form stays usable while the results are shown.
                oAutoResult.Show();
            }
            // Re-enabled whether the search succeeded or failed, matching the disable in
            // autoDelayButton_Click.
            this.mainToolStrip.Enabled = true;
        }
        #endregion

        #region 自动延迟进度
        /// <summary>
        /// 自动延迟进度变化
        /// </summary>
        private void autoDelayWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. Each report's percentage must fall within the bar's Minimum
            // and Maximum, and UserState must not be null.
            this.progressBar.Value = e.ProgressPercentage;
            this.statusLabel.Text = e.UserState.ToString();
        }
        #endregion

        #region 自动延迟处理
        /// <summary>
        ///  自动延迟处理
        /// </summary>
        /// <param name="sender">当前线程</param>
        /// <param name="e">响应时间</param>
        private void autoDelayWorker_DoWork
            (object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Any exception thrown here is carried to RunWorkerCompleted as e.Error, and the
            // boolean result is discarded.
            BackgroundWorker oBackgroundWorker = sender as BackgroundWorker;
            this.RunAutoDelay(oBackgroundWorker);
        }
        #endregion

        #region 自动延迟函数
        /// <summary>
        /// 自动延迟
        /// </summary>
        /// <param name="e">当前线程</param>
        /// <returns></returns>
        private bool RunAutoDelay(BackgroundWorker e)
        {
            // A pending cancellation ends the run before searching, and mBaseSectionResult keeps
            // whatever it held.
            if (e.CancellationPending)
            {
                e.ReportProgress(0, Resources.AutoDelayMessageText);
                return false;
            }
            // This runs on the worker thread, so the boxes are read on the window's own thread.
            double step = (double)this.Invoke(new Func<double>(() => Convert.ToDouble(this.stepTextBox.Text)));
            // The range is used symmetrically. For example, a range of 5 searches from -5 to 5 in
            // steps of the step value.
            double range = (double)this.Invoke(new Func<double>(() => Convert.ToDouble(this.rangeTextBox.Text)));
            // The worker is passed on so GetAutoDelay can report progress. The result is written
            // on the worker thread and read by RunWorkerCompleted after the work ends.
            this.mBaseSectionResult = this.mAutoSectionDelay.GetAutoDelay(step, -range, range, e);
            return true;
        }
        #endregion

        #region 获取延迟数据文件列表
        /// <summary>
        /// 获取延迟数据文件列表
        /// </summary>
        private List<string> GetDelayFileList()
        {
            // Only the names without extensions are kept, so they can be shown to the user and
            // passed back to ReadPathPoint.
            List<string> FileList = new List<string>();
            // GetFiles throws if the temporary delay folder does not exist, and the form's load
            // handler does not catch it.
            DirectoryInfo orifolder = new DirectoryInfo(this.mProjectPath);
            FileInfo[] tempfiles = orifolder.GetFiles("*.txt");
            foreach (FileInfo tempfilename in tempfiles)
            {
                FileList.Add(Path.GetFileNameWithoutExtension(tempfilename.Name));
            }
            return FileList;
        }
        #endregion

        #region 初始化工具栏
        /// <summary>
        /// 初始化工具栏
        /// </summary>
        private void InitToolBar()
        {
            // The boxes start with the default range and step. Their LostFocus handlers also fall
            // back to these when the input is not a number.
            this.rangeTextBox.Text = Resources.DelayRangeText;
            // The toolbar starts disabled until the first range selection enables it.
            this.stepTextBox.Text = Resources.DelayStepText;
            this.mainToolStrip.Enabled = false;

        }
        #endregion

        #region 备用按钮
        /// <summary>
        /// 备用按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void extraButton_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region 设置剖面图的操作模式
        /// <summary>
        /// 设置剖面图的操作模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fMouseButton_Click(object sender, EventArgs e)
        {
            // Sets only the delay viewer's mode. The distance viewer keeps its own mode.
            this.delayViewer.OperationMode = HCollector.Controls.OperationModeType.FMouse;
        }
        #endregion

        #region 窗体设计
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, before the base
            // form disposes its controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base form must still run in both cases to release its window and child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSection));
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.stepLabel = new System.Windows.Forms.ToolStripLabel();
            this.stepTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.stepUnitLabel = new System.Windows.Forms.ToolStripLabel();
            this.rangeLabel = new System.Windows.Forms.ToolStripLabel();
            this.rangeTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.rangeUnitLabel = new System.Windows.Forms.ToolStripLabel();
            this.delayLabel = new System.Windows.Forms.ToolStripLabel();
            this.delayTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.delayUnitLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.autoDelayButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.decreaseButton = new System.Windows.Forms.ToolStripButton();
            this.increaseButton = new System.Windows.Forms.ToolStripButton();
            this.statusLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.sendDelayButton = new System.Windows.Forms.ToolStripButton();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.delayPanel = new System.Windows.Forms.Panel();
            this.delayViewer = new HCollector.Controls.DrawViewer(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.scrollPanel = new System.Windows.Forms.Panel();
            this.scrollBarViewer = new HCollector.Controls.ScrollBarViewer(this.components);
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.distancePanel = new System.Windows.Forms.Panel();
            this.distanceViewer = new HCollector.Controls.DrawViewer(this.components);
            this.autoDelayWorker = new System.ComponentModel.BackgroundWorker();
            this.openButton = new System.Windows.Forms.ToolStripButton();
            this.displayDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.showDelayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDistanceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomButton = new System.Windows.Forms.ToolStripButton();
            this.extraButton = new System.Windows.Forms.ToolStripButton();
            this.viewToolStrip = new System.Windows.Forms.ToolStrip();
            this.mainToolStrip.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.delayPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delayViewer)).BeginInit();
            this.scrollPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scrollBarViewer)).BeginInit();
            this.distancePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.distanceViewer)).BeginInit();
            this.viewToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stepLabel,
            this.stepTextBox,
            this.stepUnitLabel,
            this.rangeLabel,
            this.rangeTextBox,
            this.rangeUnitLabel,
            this.delayLabel,
            this.delayTextBox,
            this.delayUnitLabel,
            this.toolStripSeparator1,
            this.autoDelayButton,
            this.toolStripSeparator2,
            this.decreaseButton,
            this.increaseButton,
            this.statusLabel,
            this.toolStripSeparator3,
            this.sendDelayButton,
            this.progressBar});
            this.mainToolStrip.Name = "mainToolStrip";
            // 
            // stepLabel
            // 
            resources.ApplyResources(this.stepLabel, "stepLabel");
            this.stepLabel.Name = "stepLabel";
            // 
            // stepTextBox
            // 
            resources.ApplyResources(this.stepTextBox, "stepTextBox");
            this.stepTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stepTextBox.Name = "stepTextBox";
            this.stepTextBox.LostFocus += new System.EventHandler(this.stepTextBox_LostFocus);
            // 
            // stepUnitLabel
            // 
            resources.ApplyResources(this.stepUnitLabel, "stepUnitLabel");
            this.stepUnitLabel.Name = "stepUnitLabel";
            // 
            // rangeLabel
            // 
            resources.ApplyResources(this.rangeLabel, "rangeLabel");
            this.rangeLabel.Name = "rangeLabel";
            // 
            // rangeTextBox
            // 
            resources.ApplyResources(this.rangeTextBox, "rangeTextBox");
            this.rangeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rangeTextBox.Name = "rangeTextBox";
            this.rangeTextBox.LostFocus += new System.EventHandler(this.rangeTextBox_LostFocus);
            // 
            // rangeUnitLabel
            // 
            resources.ApplyResources(this.rangeUnitLabel, "rangeUnitLabel");
            this.rangeUnitLabel.Name = "rangeUnitLabel";
            // 
            // delayLabel
            // 
            resources.ApplyResources(this.delayLabel, "delayLabel");
            this.delayLabel.Name = "delayLabel";
            // 
            // delayTextBox
            // 
            resources.ApplyResources(this.delayTextBox, "delayTextBox");
            this.delayTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.delayTextBox.Name = "delayTextBox";
            this.delayTextBox.LostFocus += new System.EventHandler(this.delayTextBox_LostFocus);
            // 
            // delayUnitLabel
            // 
            resources.ApplyResources(this.delayUnitLabel, "delayUnitLabel");
            this.delayUnitLabel.Name = "delayUnitLabel";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // autoDelayButton
            // 
            resources.ApplyResources(this.autoDelayButton, "autoDelayButton");
            this.autoDelayButton.AutoToolTip = false;
            this.autoDelayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.autoDelayButton.Name = "autoDelayButton";
            this.autoDelayButton.Click += new System.EventHandler(this.autoDelayButton_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // decreaseButton
            // 
            resources.ApplyResources(this.decreaseButton, "decreaseButton");
            this.decreaseButton.AutoToolTip = false;
            this.decreaseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.decreaseButton.Name = "decreaseButton";
            this.decreaseButton.Click += new System.EventHandler(this.decreaseButton_Click);
            // 
            // increaseButton
            // 
            resources.ApplyResources(this.increaseButton, "increaseButton");
            this.increaseButton.AutoToolTip = false;
            this.increaseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.increaseButton.Name = "increaseButton";
            this.increaseButton.Click += new System.EventHandler(this.increaseButton_Click);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.statusLabel.Name = "statusLabel";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // sendDelayButton
            // 
            resources.ApplyResources(this.sendDelayButton, "sendDelayButton");
            this.sendDelayButton.AutoToolTip = false;
            this.sendDelayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sendDelayButton.Name = "sendDelayButton";
            this.sendDelayButton.Click += new System.EventHandler(this.sendDelayButton_Click);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.progressBar.Name = "progressBar";
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.delayPanel);
            this.mainPanel.Controls.Add(this.splitter1);
            this.mainPanel.Controls.Add(this.scrollPanel);
            this.mainPanel.Controls.Add(this.splitter2);
            this.mainPanel.Controls.Add(this.distancePanel);
            this.mainPanel.Name = "mainPanel";
            // 
            // delayPanel
            // 
            resources.ApplyResources(this.delayPanel, "delayPanel");
            this.delayPanel.Controls.Add(this.delayViewer);
            this.delayPanel.Name = "delayPanel";
            this.delayPanel.SizeChanged += new System.EventHandler(this.delayPanel_SizeChanged);
            // 
            // delayViewer
            // 
            resources.ApplyResources(this.delayViewer, "delayViewer");
            this.delayViewer.BackColor = System.Drawing.SystemColors.Control;
            this.delayViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.delayViewer.Checked = false;
            this.delayViewer.DisplayName = "";
            this.delayViewer.HRulerHeight = 20;
            this.delayViewer.HRulerMainScaleColor = System.Drawing.SystemColors.ControlText;
            this.delayViewer.HRulerMarkColor = System.Drawing.SystemColors.ControlText;
            this.delayViewer.HScale = double.PositiveInfinity;
            this.delayViewer.Name = "delayViewer";
            this.delayViewer.TabStop = false;
            this.delayViewer.VRulerMainScaleColor = System.Drawing.SystemColors.ControlText;
            this.delayViewer.VRulerMarkColor = System.Drawing.SystemColors.ControlText;
            this.delayViewer.VRulerMarkUnit = "m";
            this.delayViewer.VScale = double.PositiveInfinity;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // scrollPanel
            // 
            resources.ApplyResources(this.scrollPanel, "scrollPanel");
            this.scrollPanel.Controls.Add(this.scrollBarViewer);
            this.scrollPanel.Name = "scrollPanel";
            // 
            // scrollBarViewer
            // 
            resources.ApplyResources(this.scrollBarViewer, "scrollBarViewer");
            this.scrollBarViewer.BackColor = System.Drawing.SystemColors.Control;
            this.scrollBarViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scrollBarViewer.DataList = null;
            this.scrollBarViewer.DataViewer = null;
            this.scrollBarViewer.DisplayText = Resources.ScrollBarViewerDisplayText;
            this.scrollBarViewer.Name = "scrollBarViewer";
            this.scrollBarViewer.TabStop = false;
            this.scrollBarViewer.DataChangeF += new HCollector.Controls.ScrollBarViewer.DataChangeFEventHandler(this.scrollBarViewer_DataChangeF);
            // 
            // splitter2
            // 
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            // 
            // distancePanel
            // 
            resources.ApplyResources(this.distancePanel, "distancePanel");
            this.distancePanel.Controls.Add(this.distanceViewer);
            this.distancePanel.Name = "distancePanel";
            // 
            // distanceViewer
            // 
            resources.ApplyResources(this.distanceViewer, "distanceViewer");
            this.distanceViewer.BackColor = System.Drawing.SystemColors.Control;
            this.distanceViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.distanceViewer.Checked = false;
            this.distanceViewer.DisplayName = "";
            this.distanceViewer.HRulerHeight = 30;
            this.distanceViewer.HRulerMainScaleColor = System.Drawing.SystemColors.ControlText;
            this.distanceViewer.HRulerMarkColor = System.Drawing.SystemColors.ControlText;
            this.distanceViewer.HScale = double.PositiveInfinity;
            this.distanceViewer.Name = "distanceViewer";
            this.distanceViewer.TabStop = false;
            this.distanceViewer.VRulerMainScaleColor = System.Drawing.SystemColors.ControlText;
            this.distanceViewer.VRulerMarkColor = System.Drawing.SystemColors.ControlText;
            this.distanceViewer.VRulerMarkUnit = "m";
            this.distanceViewer.VScale = double.PositiveInfinity;
            // 
            // autoDelayWorker
            // 
            this.autoDelayWorker.WorkerReportsProgress = true;
            this.autoDelayWorker.WorkerSupportsCancellation = true;
            this.autoDelayWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.autoDelayWorker_DoWork);
            this.autoDelayWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.autoDelayWorker_ProgressChanged);
            this.autoDelayWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.autoDelayWorker_RunWorkerCompleted);
            // 
            // openButton
            // 
            resources.ApplyResources(this.openButton, "openButton");
            this.openButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openButton.Name = "openButton";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // displayDropDownButton
            // 
            resources.ApplyResources(this.displayDropDownButton, "displayDropDownButton");
            this.displayDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.displayDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showDelayMenuItem,
            this.showDistanceMenuItem});
            this.displayDropDownButton.Name = "displayDropDownButton";
            // 
            // showDelayMenuItem
            // 
            resources.ApplyResources(this.showDelayMenuItem, "showDelayMenuItem");
            this.showDelayMenuItem.Name = "showDelayMenuItem";
            this.showDelayMenuItem.Click += new System.EventHandler(this.showDelayMenuItem_Click);
            // 
            // showDistanceMenuItem
            // 
            resources.ApplyResources(this.showDistanceMenuItem, "showDistanceMenuItem");
            this.showDistanceMenuItem.Name = "showDistanceMenuItem";
            this.showDistanceMenuItem.Click += new System.EventHandler(this.showDistanceMenuItem_Click);
            // 
            // zoomButton
            // 
            resources.ApplyResources(this.zoomButton, "zoomButton");
            this.zoomButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomButton.Name = "zoomButton";
            this.zoomButton.Click += new System.EventHandler(this.zoomButton_Click);
            // 
            // extraButton
            // 
            resources.ApplyResources(this.extraButton, "extraButton");
            this.extraButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.extraButton.Name = "extraButton";
            this.extraButton.Click += new System.EventHandler(this.extraButton_Click);
            // 
            // viewToolStrip
            // 
            resources.ApplyResources(this.viewToolStrip, "viewToolStrip");
            this.viewToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.viewToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openButton,
            this.displayDropDownButton,
            this.zoomButton,
            this.extraButton});
            this.viewToolStrip.Name = "viewToolStrip";
            // 
            // BaseSection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.viewToolStrip);
            this.Controls.Add(this.mainToolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "BaseSection";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.BaseSection_Load);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.delayPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.delayViewer)).EndInit();
            this.scrollPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scrollBarViewer)).EndInit();
            this.distancePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.distanceViewer)).EndInit();
            this.viewToolStrip.ResumeLayout(false);
            this.viewToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
