/*
 * Lists the .res result files from the project's Result folder in a checkable list and tells
 * listeners which files are checked. Contour options and the re-triangulation step go out through
 * events to whatever draws the map. Export copies the checked files' data on the UI thread, then
 * runs OutPutResultFile on a worker thread through ExportTask. OutPutResultFile picks by format
 * index between the user-defined text layout, DXF and six fixed point-file writers. The worker
 * sends progress back through Invoke and ProgressUpdate. The isExporting flag is shared between
 * the two threads: the worker sets it, and the form clears it when the user forces a close, which
 * stops progress and completion callbacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Crom.Controls;

using ControlLib;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SCollector;
using SCollector.FunctionClass;
using System.ComponentModel;
using ResultView.Properties;
using DXFReader;

namespace ResultView
{
    /// <summary>
    /// Tool window form that holds the file list and option tabs, the export format chosen last,
    /// and the flag read by the export thread.
    /// </summary>
    public class ResultFileManagerForm : Form
    {

        public ResultFileManagerForm()
        {
            // Must run first, because it creates fileListView, which the sorter assignment below
            // needs.
            InitializeComponent();

            // An empty rectangle means no rubber-band frame is on screen, so the first
            // erase-redraw pair has nothing stale to clear.
            selectionRect = Rectangle.Empty;
            isDragging = false;
            // The descending sorter is a starting value only; the Load handler puts an ascending
            // sorter in its place once the files are listed.
            fileListView.ListViewItemSorter = new ListViewColumnSorter(SortOrder.Descending);
        }

        /// <summary>
        /// The result window's file manager: scrollOffset is the height of the map viewer (the band the
        /// capture copies), layerViewer the viewer itself.
        /// </summary>
        public ResultFileManagerForm(int scrollOffset, LayerViewer layerViewer)
            : this()
        {
            // scrollOffset later sets the height of the screen capture as scrollOffset - 8 pixels,
            // so 708 gives a 700-pixel band.
            this.scrollOffset = scrollOffset;
            this.layerViewer = layerViewer;
        }
        #region 内部变量
        /// <summary>
        /// 结果文件已改变
        /// </summary>
        /// <param name="data">更新后的数据</param>
        public delegate void ResultDataChangedHandler(ResFileInfo[] data);
        /// <summary>
        /// 结果文件已改变
        /// </summary>
        public event ResultDataChangedHandler ResultDataChanged;

        /// <summary>
        /// 重新构建三角网
        /// </summary>
        /// <param name="step">步长</param>
        public delegate void ResetTrigulationHandler(double step);
        /// <summary>
        /// 重新抽稀点数
        /// </summary>
        public event ResetTrigulationHandler ResetTrigulation;

        /// <summary>
        /// 构建等值线的参数改变
        /// </summary>
        /// <param name="param">参数</param>
        public delegate void CountourParameterChangedHandler(CountourParameter param);
        /// <summary>
        /// 构建等值线的参数改变
        /// </summary>
        public event CountourParameterChangedHandler CountourParameterChanged;

        /// <summary>
        /// 滚动偏移存储
        /// </summary>
        private int scrollOffset = 0;
        /// <summary>
        /// In client coordinates; the origin is the mouse-down point, and width or height go
        /// negative when the mouse is dragged up or left of it.
        /// </summary>
        private Rectangle selectionRect;

        // 拖拽框因按下鼠标左键而被激活
        private bool isDragging;
        /// <summary>
        /// Set to true by handSelectButton_Click and never reset in this class; being static, it is
        /// shared by every instance of the form.
        /// </summary>
        public static bool isHandSelect = false;

        //正在导出文件时为真
        private bool isExporting;

        /// <summary>
        /// Viewer passed to the second constructor; it stays null when only the parameterless
        /// constructor is used.
        /// </summary>
        private LayerViewer layerViewer;

        #endregion

        #region 控件绑定事件
        /// <summary>
        /// 添加文件到文件列表中
        /// </summary>
        private void ResultFileManagerForm_Load(object sender, EventArgs e)
        {
            // The folder named Result that sits beside the current project file.
            string path = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\Result";
            if (Directory.Exists(path))
            {
                // Only top-level files with the .res extension are read; subfolders are not
                // searched.
                FileInfo[] files = new DirectoryInfo(path).GetFiles("*.res");
                //读取文件

                for (int i = 0; i < files.Length; i++)
                {
                    // A file that throws while being read or turned into a row is skipped, and the
                    // remaining files still load.
                    try
                    {
                        //解析文件
                        ResFileInfo info;

                        // A null result also skips the file, so every row's Tag holds a non-null
                        // ResFileInfo.
                        info = ProjectMapFileEx.ReadResFile(files[i].FullName);
                        if (info == null)
                            continue;
                        //添加到列表
                        ListViewItem lvi = new ListViewItem(new string[] { "", Path.GetFileNameWithoutExtension(files[i].FullName), info.Points.Length.ToString(), GetStringTideStatus(info.bTideCorrect, info.bHeightCorrect), info.RecordTime });
                        // The Tag is the only link from a row to its data; the check handler and
                        // the export both read it back by casting.
                        lvi.Tag = info;
                        // Rows start checked, and ItemChecked is not yet hooked, so filling the
                        // list raises no per-row events.
                        lvi.Checked = true;
                        fileListView.Items.Add(lvi);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
                // Assigned after all items are in, so the list is ordered once in ascending order.
                fileListView.ListViewItemSorter = new ListViewColumnSorter(SortOrder.Ascending);
            }
            else
            {
                // A missing folder is created, and the list stays empty.
                Directory.CreateDirectory(path);
            }
            // Hooked only after filling, then called once by hand so listeners get the full
            // initial set in a single ResultDataChanged, or an empty array when no file loaded.
            fileListView.ItemChecked += fileListView_ItemChecked;
            //引发数据改变事件
            fileListView_ItemChecked(new object(), new ItemCheckedEventArgs(new ListViewItem()));
        }


        /// <summary>
        /// Either correction flag gives the completed text; the not-completed text comes back only
        /// when both flags are false.
        /// </summary>
        public string GetStringTideStatus(bool flagbTideCorrect, bool flagHeightCorrect)
        {
            // Checked first, though with either flag set the result is the same string.
            if (flagbTideCorrect)
                return ResultView.Properties.Resources.ResultFileManagerForm_GetStringTideStatus_已完成;
            if (flagHeightCorrect)
                return ResultView.Properties.Resources.ResultFileManagerForm_GetStringTideStatus_已完成;
            return ResultView.Properties.Resources.ResultFileManagerForm_GetStringTideStatus_未完成;
        }

        /// <summary>
        /// 当选择的文件发生改变
        /// </summary>
        private void fileListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Ignores sender and e and rebuilds the whole checked set each time, which is why
            // other methods can call it with dummy arguments.
            List<ResFileInfo> datalist = new List<ResFileInfo>();
            for (int i = 0; i < fileListView.CheckedItems.Count; i++)
            {
                // Safe to cast, because the Load handler tags every row with the ResFileInfo it
                // parsed.
                datalist.Add((ResFileInfo)fileListView.CheckedItems[i].Tag);
            }
            //引发数据改变事件
            if (ResultDataChanged != null)
                ResultDataChanged(datalist.ToArray());
        }

        /// <summary>
        /// 全选文件
        /// </summary>
        private void selectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Unhooking while checking every row means N rows cost one ResultDataChanged instead
            // of N; the handler is then re-hooked and called once.
            fileListView.ItemChecked -= fileListView_ItemChecked;
            foreach (ListViewItem lvi in fileListView.Items)
            {
                lvi.Checked = true;
            }
            fileListView.ItemChecked += fileListView_ItemChecked;
            fileListView_ItemChecked(new object(), new ItemCheckedEventArgs(new ListViewItem()));
        }

        /// <summary>
        /// 全不选文件
        /// </summary>
        private void selectNoneLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same pattern as select-all: no event per row, then one event carrying an empty
            // array.
            fileListView.ItemChecked -= fileListView_ItemChecked;
            foreach (ListViewItem lvi in fileListView.Items)
            {
                lvi.Checked = false;
            }
            fileListView.ItemChecked += fileListView_ItemChecked;
            fileListView_ItemChecked(new object(), new ItemCheckedEventArgs(new ListViewItem()));
        }

        /// <summary>
        /// 当选择的分析选项发生改变
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            // Re-triangulation needs at least one checked file; otherwise the user is told and
            // nothing is raised.
            if (fileListView.CheckedItems.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(ResultView.Properties.Resources.ResultFileManagerForm_applyButton_Click_请先选择水深数据, ResultView.Properties.Resources.ResultFileManagerForm_Caption, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            // When all three drawing options are off, contour drawing is switched on. That change
            // fires contourOption_CheckedChanged, so CountourParameterChanged is raised before
            // ResetTrigulation.
            if (drawContourCheckBox.Checked == false && drawMarkCheckBox.Checked == false && fillRegionCheckBox.Checked == false)
            {
                drawContourCheckBox.Checked = true;
            }

            // The step comes from the numeric control, which allows 0.5 to 20 in steps of 0.5,
            // with one decimal place and a starting value of 2.
            if (ResetTrigulation != null) ResetTrigulation((double)stepNumericUpDown.Value);

        }

        /// <summary>
        /// Handles all three check boxes and builds a fresh parameter set from their current states
        /// plus the step. Changing only the step raises nothing here, because the numeric control
        /// has no handler wired.
        /// </summary>
        private void contourOption_CheckedChanged(object sender, EventArgs e)
        {
            CountourParameter param = new CountourParameter();
            param.EnableDrawContour = drawContourCheckBox.Checked;
            param.EnableDrawMark = drawMarkCheckBox.Checked;
            param.Step = (double)stepNumericUpDown.Value;
            param.EnableFillRegion = fillRegionCheckBox.Checked;
            if (CountourParameterChanged != null)
                CountourParameterChanged(param);
        }
        /// <summary>
        /// 输出
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            // Export needs at least one checked file; otherwise a message box is shown and nothing
            // happens.
            if (fileListView.CheckedItems.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(ResultView.Properties.Resources.ResultFileManagerForm_exportButton_Click_请先选择水深数据, ResultView.Properties.Resources.ResultFileManagerForm_Caption, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            //选择路径
            //选择格式
            DepthFormatFrm dff = new DepthFormatFrm();
            // Cancelling the format dialog ends the export before any thread starts.
            if (dff.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            //新线程导出
            ExportTask task = new ExportTask();
            // The task calls back into this form for export, progress and state changes.
            task.form = this;
            task.outputPath = dff.FilePath;
            // The filter index picks the branch in OutPutResultFile: 0–5 are the fixed point
            // writers, 6 is DXF, and 7 or above, or -1, is the custom text layout.
            task.outputType = dff.FilterIndex;
            task.bCombine = dff.BCombine;
            task.bIsHighData = dff.IsHighData;
            // Kept on the form rather than on the task; DealOutPutFile reads this field when the
            // worker reaches the custom branch.
            outputFormat = dff.UserFormat;
            // The file and name lists are built here on the UI thread, so the worker never touches
            // the ListView. The two lists run in parallel, index for index.
            task.fileList = new List<ResFileInfo>();
            task.fileNameList = new List<string>();
            foreach (ListViewItem lvi in fileListView.CheckedItems)
            {
                task.fileList.Add((ResFileInfo)lvi.Tag);

                // Column 1 holds the file name without its extension, which becomes the output
                // name or line name later.
                task.fileNameList.Add(lvi.SubItems[1].Text);
            }
            // A plain thread, so the click handler returns at once while the export runs.
            Thread t = new Thread(new ThreadStart(task.Run));
            // Both cultures are copied from the UI thread, so number and date text and resource
            // strings in the output match the UI thread's settings.
            t.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            t.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            t.Start();
        }

        /// <summary>
        /// Runs on the worker thread. outputPath is a file when bCombine is true and a folder when
        /// it is false, in which case names are built as folder\name.
        /// </summary>
        public void OutPutResultFile(string outputPath, int outputType, List<ResFileInfo> fileList, List<string> filenameList, bool bCombine, bool IsHighData)
        {
            // Custom-layout branch. It has no return, so control goes on below: the type-6 test
            // fails, points are still collected, and the switch writes nothing because it has no
            // case for these types.
            if (outputType >= 7 || outputType == -1)
            {
                // Combined output puts every checked file into one text file at outputPath.
                if (bCombine)
                {
                    DealOutPutFile(outputPath, fileList, outputFormat, filenameList);
                }
                else
                {
                    // One file per input, named folder\name with no extension added; for example,
                    // name L01 gives outputPath\L01.
                    for (int k = 0; k < fileList.Count; k++)
                    {
                        List<ResFileInfo> temp = new List<ResFileInfo>();
                        temp.Add(fileList[k]);
                        List<string> tempNames = new List<string>();
                        tempNames.Add(filenameList[k]);
                        // Single-item lists are passed so that DealOutPutFile's line-name index 0
                        // matches this file.
                        DealOutPutFile(outputPath + "\\" + filenameList[k], temp, outputFormat, tempNames);
                    }

                }
            }

            //dxf点文件
            if (outputType == 6)
            {
                // All points go into one DXF at outputPath exactly as given.
                if (bCombine)
                {
                    WriteDXFFile(outputPath, fileList, IsHighData);
                }
                else
                {
                    // Each file gets its own folder\name.dxf.
                    for (int k = 0; k < fileList.Count; k++)
                    {
                        List<ResFileInfo> temp = new List<ResFileInfo>();
                        temp.Add(fileList[k]);
                        WriteDXFFile(outputPath + "\\" + filenameList[k] + ".dxf", temp, IsHighData);
                    }
                }
                // DXF needs none of the point-file code below.
                return;
            }


            //其他pointNED类型表达的点文件
            if (bCombine)
            {
                //读取所有点
                List<PointNED> points = new List<PointNED>();
                // Counts the files done, for progress reporting.
                int index = 0;
                // Runs across all files, so point codes stay unique in the combined file: a first
                // file with 3 points gets 1–3 and the next file starts at 4.
                int iCode = 0;
                foreach (ResFileInfo info in fileList)
                {
                    foreach (ResPointData point in info.Points)
                    {
                        PointNED p = new PointNED();
                        iCode++;
                        p.Code = iCode;
                        // East and North take longitude and latitude (SampleL, SampleB), while X
                        // and Y take the projected north and east values.
                        p.East = point.OrgData.SampleL;
                        p.North = point.OrgData.SampleB;
                        p.X = point.OrgData.SampleNorth;
                        p.Y = point.OrgData.SampleEast;
                        // The stored result is written with its sign flipped; for example, a
                        // result of 12.4 is written as -12.4.
                        p.Depth = -info.GetReslut(point, IsHighData);
                        p.Time = point.OrgData.Time;
                        points.Add(p);
                    }
                    // The total is the file count plus one, leaving a slot for the write step.
                    // With 2 files the bar shows 1/3 and 2/3 during reading, then 3/3 after
                    // writing.
                    ReportProgress(index, fileList.Count + 1);
                    index++;
                }

                //写入文件
                if (points.Count <= 0)
                    return;
                // One file at outputPath with no extension added; the integer picks the writer.
                switch (outputType)
                {
                    case 0: HCollector.FunctionClass.ProjectMapFile.WriteDatFile(outputPath, points.ToArray()); break;
                    case 1: HCollector.FunctionClass.ProjectMapFile.WriteXyzFile(outputPath, points.ToArray()); break;
                    case 2: HCollector.FunctionClass.ProjectMapFile.WriteEps1File(outputPath, points.ToArray()); break;
                    case 3: HCollector.FunctionClass.ProjectMapFile.WriteEps2File(outputPath, points.ToArray()); break;
                    case 4: HCollector.FunctionClass.ProjectMapFile.WriteEnc1File(outputPath, points.ToArray()); break;
                    case 5: HCollector.FunctionClass.ProjectMapFile.WriteEnc2File(outputPath, points.ToArray()); break;
                }
                // index equals the file count here, so the last report fills the final slot.
                ReportProgress(index, fileList.Count + 1);
            }
            else
            {
                // Per-file export: progress and point codes are tracked separately for each file.
                int index = 0;
                for (int j = 0; j < fileList.Count; j++)
                {
                    //读取点
                    List<PointNED> points = new List<PointNED>();
                    // Point codes restart at 1 in every output file.
                    int index2 = 0;
                    foreach (ResPointData point in fileList[j].Points)
                    {
                        PointNED p = new PointNED();
                        index2++;
                        p.Code = index2;
                        p.East = point.OrgData.SampleL;
                        p.North = point.OrgData.SampleB;
                        p.X = point.OrgData.SampleNorth;
                        p.Y = point.OrgData.SampleEast;
                        // Same sign flip as in the combined branch.
                        p.Depth = -fileList[j].GetReslut(point, IsHighData);
                        p.Time = point.OrgData.Time;
                        points.Add(p);
                    }
                    //写入文件
                    if (points.Count > 0)
                    {
                        switch (outputType)
                        {
                            // Only the xyz writer gets .xyz; every other fixed format is saved
                            // with .dat.
                            case 0: HCollector.FunctionClass.ProjectMapFile.WriteDatFile(outputPath + "\\" + filenameList[j] + ".dat", points.ToArray()); break;
                            case 1: HCollector.FunctionClass.ProjectMapFile.WriteXyzFile(outputPath + "\\" + filenameList[j] + ".xyz", points.ToArray()); break;
                            case 2: HCollector.FunctionClass.ProjectMapFile.WriteEps1File(outputPath + "\\" + filenameList[j] + ".dat", points.ToArray()); break;
                            case 3: HCollector.FunctionClass.ProjectMapFile.WriteEps2File(outputPath + "\\" + filenameList[j] + ".dat", points.ToArray()); break;
                            case 4: HCollector.FunctionClass.ProjectMapFile.WriteEnc1File(outputPath + "\\" + filenameList[j] + ".dat", points.ToArray()); break;
                            case 5: HCollector.FunctionClass.ProjectMapFile.WriteEnc2File(outputPath + "\\" + filenameList[j] + ".dat", points.ToArray()); break;
                        }
                    }
                    // Reports after each file against count+1; this branch has no separate write
                    // slot.
                    ReportProgress(index, fileList.Count + 1);
                    index++;
                }
            }

        }


        /// <summary>
        /// 按自定义格式导出水深点文件
        /// </summary>
        private void DealOutPutFile(string outputPath, List<ResFileInfo> fileList, OutPutCustomFormat format, List<string> fileNameList)
        {
            // Any exception, including a failure to open outputPath, ends the method without a
            // message; the caller still goes on and reports completion.
            try
            {
                // This StreamWriter constructor creates the file or overwrites an existing one.
                using (StreamWriter sw = new StreamWriter(outputPath))
                {
                    // Indexes the current file, both for progress and for the parallel name list.
                    int index = 0;
                    double tempDepth = 0;

                    //自定义格式
                    StringBuilder sb = new StringBuilder();
                    // The header row holds one title per chosen attribute, in the user's order.
                    for (int i = 0; i < format.data.Length; i++)
                    {
                        switch (format.data[i])
                        {
                            case OutPutDepthAttr.code:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_点号);

                                break;
                            case OutPutDepthAttr.RecNum:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_记录号);
                                break;
                            case OutPutDepthAttr.Time:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_采样时间);
                                break;
                            case OutPutDepthAttr.North:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_X);
                                break;
                            case OutPutDepthAttr.East:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_Y);
                                break;
                            case OutPutDepthAttr.B:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_纬度);
                                break;
                            case OutPutDepthAttr.L:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_经度);
                                break;
                            case OutPutDepthAttr.BottomHighLocal:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_相对于投影高程系的高潮水位施测水深深度L_m);
                                break;
                            case OutPutDepthAttr.DepthHigh:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_高水位水深深度H_WGS84_m);
                                break;
                            case OutPutDepthAttr.BottomLowLocal:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_相对于投影高程系的低潮水位施测水深深度L_m);
                                break;
                            case OutPutDepthAttr.DepthLow:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_低水位水深深度H_WGS84_m);
                                break;
                            case OutPutDepthAttr.WaterHeightWGS84:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_WGS84施测水深B_m);
                                break;
                            case OutPutDepthAttr.WaterHeightLocal:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_相对于投影高程系的施测水深B);
                                break;
                            case OutPutDepthAttr.RelativeHeight:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_高潮水位水深启蜗魃疃萶_m);
                                break;
                            case OutPutDepthAttr.DepthDiff:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_潮差深度DH深H_m);
                                break;
                            case OutPutDepthAttr.RelativeHeightLow:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_低潮水位水深深度HD_WGS84_m);
                                break;
                            case OutPutDepthAttr.BottomHighWGS84:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_WGS84高潮水位施测水深深度HL_m);
                                break;
                            case OutPutDepthAttr.BottomLowWGS84:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_WGS84低水位施测水深深度HD_m);
                                break;
                            case OutPutDepthAttr.Status:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_GPS解状态);
                                break;
                            case OutPutDepthAttr.LineName:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_测线名称);
                                break;
                            case OutPutDepthAttr.OriginSampleH:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_相对于投影高程系的测深仪测量深度WL_);
                                break;
                            case OutPutDepthAttr.OriginSampleL:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_WGS84测深仪测量深度WL_);
                                break;
                            case OutPutDepthAttr.OriginHeightWGS84:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_WGS84施测水深A_m);
                                break;
                            case OutPutDepthAttr.OriginHeightLocal:
                                sb.Append(ResultView.Properties.Resources.ResultFileManagerForm_DealOutPutFile_相对于投影高程系的施测水深A_m);
                                break;
                        }
                        // The separator goes only between fields, so three fields with a comma
                        // give a,b,c with no trailing separator.
                        if (i < format.data.Length - 1)
                            sb.Append(format.Separator);
                    }
                    // The header is always written, even when no file has points.
                    sw.WriteLine(sb.ToString());

                    //写入数据
                    int code = 0;
                    // code runs across all files, so point numbers stay unique in combined output.
                    foreach (ResFileInfo info in fileList)
                    {
                        foreach (ResPointData point in info.Points)
                        {
                            code = code + 1;
                            sb = new StringBuilder();
                            for (int i = 0; i < format.data.Length; i++)
                            {
                                switch (format.data[i])
                                {
                                    // code is the running number, while RecNum below is the
                                    // point's own Code from its file.
                                    case OutPutDepthAttr.code:
                                        sb.Append(code.ToString());
                                        break;
                                    case OutPutDepthAttr.RecNum:
                                        sb.Append(point.Code);
                                        break;
                                    case OutPutDepthAttr.Time:
                                        // Formatted with the worker thread's culture, which
                                        // matches the UI thread's because it was copied at thread
                                        // start.
                                        sb.Append(Units.ToDateTime(point.OrgData.Time).ToString());
                                        break;
                                    case OutPutDepthAttr.North:
                                        // Projected coordinates and depths use F3, three decimal
                                        // places.
                                        sb.Append(point.OrgData.SampleNorth.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.East:
                                        sb.Append(point.OrgData.SampleEast.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.B:
                                        // Both latitude and longitude use the current display
                                        // coordinate unit; the final argument is true for B and
                                        // false for L.
                                        sb.Append(Units.ToFormatCoord(point.OrgData.SampleB, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true));
                                        break;
                                    case OutPutDepthAttr.L:
                                        sb.Append(Units.ToFormatCoord(point.OrgData.SampleL, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false));
                                        break;
                                    case OutPutDepthAttr.BottomHighLocal:
                                        tempDepth = info.GetReslut(point, true);
                                        sb.Append(tempDepth.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.DepthHigh:
                                        tempDepth = info.GetDepth(point, true);
                                        sb.Append(tempDepth.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.BottomLowLocal:
                                        tempDepth = info.GetReslut(point, false);
                                        sb.Append(tempDepth.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.DepthLow:
                                        tempDepth = info.GetDepth(point, false);
                                        sb.Append(tempDepth.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.WaterHeightWGS84:
                                        sb.Append(point.OrgData.Height.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.WaterHeightLocal:
                                        tempDepth = info.GetEditLocalHeight(point, true);
                                        sb.Append(tempDepth.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.RelativeHeight:
                                        // The same value as BottomHighLocal with its sign flipped.
                                        tempDepth = -info.GetReslut(point, true);
                                        sb.Append(tempDepth.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.DepthDiff:
                                        // The low-water depth minus the high-water depth, floored
                                        // at zero: 5.2 - 4.9 gives 0.300, while 4.9 - 5.2 gives
                                        // 0.000.
                                        tempDepth = info.GetDepth(point, false) - info.GetDepth(point, true);
                                        if (tempDepth < 0)
                                        {
                                            tempDepth = 0;
                                        }
                                        sb.Append(tempDepth.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.RelativeHeightLow:
                                        tempDepth = -info.GetReslut(point, false);
                                        sb.Append(tempDepth.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.BottomHighWGS84:
                                        tempDepth = info.GetReslutWGS84(point, true);
                                        sb.Append(tempDepth.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.BottomLowWGS84:
                                        tempDepth = info.GetReslutWGS84(point, false);
                                        sb.Append(tempDepth.ToString("F3"));
                                        break;
                                    // A quality value that is not listed appends nothing, so that
                                    // field is empty but keeps its separators.
                                    case OutPutDepthAttr.Status:
                                        //0：定位不可用；	1：非差分定位；	2：差分定位；	4：固定解 5：浮点 6：估值 7：手动输入
                                        switch (point.OrgData.GpsQuality)
                                        {
                                            case HCollector.DataSturct.GPSInfo.GPSQuality.Invalid: sb.Append("定位不可用"); break;
                                            case HCollector.DataSturct.GPSInfo.GPSQuality.SPS: sb.Append("单点解"); break;
                                            case HCollector.DataSturct.GPSInfo.GPSQuality.DGPS: sb.Append("差分定位"); break;
                                            case HCollector.DataSturct.GPSInfo.GPSQuality.Fixed: sb.Append("固定解"); break;
                                            case HCollector.DataSturct.GPSInfo.GPSQuality.Float: sb.Append("浮点"); break;
                                            case HCollector.DataSturct.GPSInfo.GPSQuality.Velocity: sb.Append("估值"); break;
                                            case HCollector.DataSturct.GPSInfo.GPSQuality.Manual: sb.Append("人工输入"); break;
                                        }
                                        break;
                                    case OutPutDepthAttr.LineName:
                                        // index advances after each file, so this is the current
                                        // file's name, provided the name list runs parallel to
                                        // fileList.
                                        sb.Append(fileNameList[index]);
                                        break;
                                    case OutPutDepthAttr.OriginSampleH:
                                        sb.Append(point.OrgData.OriginSampleH.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.OriginSampleL:
                                        sb.Append(point.OrgData.OriginSampleL.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.OriginHeightWGS84:
                                        sb.Append(point.OrgData.Height.ToString("F3"));
                                        break;
                                    case OutPutDepthAttr.OriginHeightLocal:
                                        sb.Append(point.OrgData.WaterHeight.ToString("F3"));
                                        break;


                                }
                                if (i < format.data.Length - 1)
                                    sb.Append(format.Separator);
                            }
                            sw.WriteLine(sb.ToString());
                        }
                        // Progress is counted out of files plus one, as in the point-file path.
                        ReportProgress(index, fileList.Count + 1);
                        index++;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 导出dxf水深点
        /// </summary>
        /// <param name="outputPath"></param>
        /// <param name="fileList"></param>
        public void WriteDXFFile(string outputPath, List<ResFileInfo> fileList, bool IsHighData)
        {
            // Every survey point gives one point entity and one text label at the same place.
            List<DXFText> DataText = new List<DXFText>();
            List<DXFPoint> DataPoint = new List<DXFPoint>();
            foreach (ResFileInfo info in fileList)
            {
                foreach (ResPointData point in info.Points)
                {
                    DXFPoint dataPoint = new DXFPoint();
                    // Both entity kinds use layer "0" in red.
                    dataPoint.LayerColor = Color.Red;
                    dataPoint.LayerName = "0";
                    // Easting goes to DXF X and northing to Y, so the drawing keeps east to the
                    // right.
                    dataPoint.Point.X = point.OrgData.SampleEast;
                    dataPoint.Point.Y = point.OrgData.SampleNorth;
                    // The point and label height follow IsHighData. The label text itself
                    // shows the same result with three decimals.
                    dataPoint.Point.Z = info.GetReslut(point, IsHighData);

                    DataPoint.Add(dataPoint);

                    DXFText dataText = new DXFText();
                    dataText.LayerColor = Color.Red;
                    dataText.LayerName = "0";
                    dataText.Position.X = point.OrgData.SampleEast;
                    dataText.Position.Y = point.OrgData.SampleNorth;
                    dataText.Position.Z = info.GetReslut(point, IsHighData);
                    dataText.Text = info.GetReslut(point, IsHighData).ToString("f3");
                    // A fixed label height of 0.3 drawing units.
                    dataText.TextHeight = 0.3;
                    DataText.Add(dataText);

                }
            }

            DXFWritter writer = new DXFWritter();
            // A list is handed to the writer only when it has entries; with no points neither is
            // set, but the save call still runs.
            if (DataText.Count > 0)
            {
                writer.pro_TextList = DataText.ToArray();
            }
            if (DataPoint.Count > 0)
            {
                writer.pro_PointList = DataPoint.ToArray();
            }
            writer.DXFSave2004(outputPath);
        }

        /// <summary>
        /// 切换导出状态
        /// </summary>
        private void SetExportingState(bool exporting)
        {
            // On start, the progress controls are shown and the bar reset to 0. On finish, they
            // are hidden and a completion message is shown.
            progressTextLabel.Visible = exporting;
            progressTitleLabel.Visible = exporting;
            exportProgressBar.Visible = exporting;
            exportProgressBar.Value = 0;
            // Disabling the whole form during export blocks a second export and changes to the
            // list or options.
            this.Enabled = !exporting;
            if (!exporting)
            {
                MessageBox.Show(ResultView.Properties.Resources.ResultFileManagerForm_SetExportingState_ExportFinished, ResultView.Properties.Resources.ResultFileManagerForm_Caption);
            }
        }

        /// <summary>
        /// 更新导出进度
        /// </summary>
        private void ReportProgress(int index, int count)
        {
            // Runs on the worker thread; the update object carries the numbers to the UI thread.
            ProgressUpdate update = new ProgressUpdate();
            update.index = index;
            update.count = count;
            update.form = this;
            // After a forced close clears isExporting, further progress is dropped, so the worker
            // no longer invokes on the closing form.
            if (!isExporting)
                return;
            // Invoke needs a window handle; without one the update is skipped.
            if (!this.IsHandleCreated)
                return;
            // Invoke blocks the worker until the UI thread has applied the update.
            this.Invoke(new EventHandler(update.Apply));
        }

        /// <summary>
        /// 格式化度
        /// </summary>
        /// <param name="degree"></param>
        /// <returns></returns>
        private string FormatDegree(double degree)
        {
            // The sign is taken off first and put back as a leading minus. For example, -30.5125
            // gives 30, 30 and 45.000: the fraction 0.5125 × 60 = 30.75 gives 30 minutes, and 0.75
            // × 60 gives 45 seconds.
            bool symbol = false;
            int d, m;
            double sec;
            if (degree < 0)
            {
                symbol = true;
                degree = Math.Abs(degree);
            }
            d = (int)degree;
            m = (int)((degree - d) * 60);
            sec = ((degree - d) * 60 - m) * 60;
            return (symbol ? "-" : "") + d + ResultView.Properties.Resources.ResultFileManagerForm_FormatDegree__度_ + m + ResultView.Properties.Resources.ResultFileManagerForm_FormatDegree_分 + sec.ToString("0.000") + ResultView.Properties.Resources.ResultFileManagerForm_FormatDegree_秒;
        }

        #endregion

        #region 内部函数

        /// <summary>
        /// 当文件正在保存时，关闭窗体
        /// </summary>
        private void ResultFileManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close during export asks first. OK clears isExporting so progress stops and Run
            // skips the finish callback; Cancel keeps the form open.
            if (isExporting == true)
            {
                if (MessageBox.Show(ResultView.Properties.Resources.ResultFileManagerForm_FormClosing_当前正在保存文件是否强制退出保存, ResultView.Properties.Resources.ResultFileManagerForm_Caption, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    isExporting = false;
                    // Pauses the UI thread for 100 ms before the close goes on.
                    Thread.Sleep(100);
                }
                else
                {
                    // Cancelling the close leaves the export running and the form open.
                    e.Cancel = true;
                }
            }


        }

        /// <summary>
        /// 选择输出路径
        /// </summary>
        private void captureButton_Click(object sender, EventArgs e)
        {
            // The form hides itself first, so it does not show up in the captured image.
            string s = "";
            this.Visible = false;

            using (SaveFileDialog frm = new SaveFileDialog())
            {
                frm.Filter = ResultView.Properties.Resources.ResultFileManagerForm_captureButton_Click___res____res__res____res__;
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    // On cancel, the form comes back and nothing is captured.
                    this.Visible = true;
                    return;
                }
                s = frm.FileName;
            }

            // The 200 ms pause lets the screen repaint after the form and dialog are gone, before
            // pixels are copied.
            System.Threading.Thread.Sleep(200);

            if (s != string.Empty)
            {
                // The band is the full width of the primary screen.
                var t = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                int w = t.Width;
                // For example, a scrollOffset of 708 gives a 700-pixel-high band.
                int h = scrollOffset - 8;
                Bitmap bmp = new Bitmap(w, h);
                System.Drawing.Graphics g = Graphics.FromImage(bmp);

                // Copies from screen point (0, 63) into the bitmap's top-left corner.
                g.CopyFromScreen(new Point(0, 53 + 10), new Point(0, 0), new System.Drawing.Size(w, h));
                bmp.Save(s);
            }
            // The form is shown again whether or not a file name was given.
            this.Visible = true;
        }

        /// <summary>
        /// 选择手动按钮
        /// </summary>
        private void handSelectButton_Click(object sender, EventArgs e)
        {
            // Hides the form and raises the static flag that marks hand-select mode.
            this.Visible = false;
            isHandSelect = true;
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        private void OnSelectionMouseMove(object sender, MouseEventArgs e)
        {
            // Moves matter only between mouse-down and mouse-up. Each move redraws the old
            // reversible frame to erase it, then draws the new one. Mouse-up erases the frame
            // before resetting the rectangle; in the other order the old frame would stay on
            // screen.
            if (isDragging)
            {
                UpdateSelection(e.Location);
            }
        }

        /// <summary>
        /// 鼠标松开
        /// </summary>
        private void OnSelectionMouseUp(object sender, MouseEventArgs e)
        {
            //解锁鼠标
            this.Capture = false;

            //将定位矩形设置为指定的矩形
            Cursor.Clip = Rectangle.Empty;

            //鼠标左键提起
            isDragging = false;

            //擦除虚线矩形
            DrawSelectionFrame();

            //鼠标左键松开，虚线矩形的宽度清零
            selectionRect = Rectangle.Empty;

            //窗体处于正常状态，也就是还原状态
            this.WindowState = FormWindowState.Normal;
        }


        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void OnSelectionMouseDown(object sender, MouseEventArgs e)
        {
            //左键按下
            isDragging = true;


            //picturebox开始绘图
            BeginSelection(e.Location);
        }

        /// <summary>
        /// picturebox开始绘图
        /// </summary>
        private void BeginSelection(Point mousePosition)
        {
            //绘图时鼠标锁定，想解锁就释放鼠标左键
            this.Capture = true;

            //用于限制图形的可用空间。
            Cursor.Clip = this.RectangleToScreen(new Rectangle(0,
                0,
                this.ClientSize.Width,
                this.ClientSize.Height));

            //Point是指一组有序整数，是(x，y)
            selectionRect = new Rectangle(mousePosition.X, mousePosition.Y, 0, 0);
        }


        /// <summary>
        /// 扫描
        /// </summary>
        private void UpdateSelection(Point e)
        {
            //擦除旧的虚线矩形
            DrawSelectionFrame();

            //虚线矩形的宽度等于X+扫描线X的差
            selectionRect.Width = e.X - selectionRect.Left;

            //虚线矩形的高度等于Y+扫描线Y的差
            selectionRect.Height = e.Y - selectionRect.Top;

            //重画图形
            DrawSelectionFrame();
        }

        /// <summary>
        /// 锁定区域，反向绘制区域
        /// </summary>
        private void DrawSelectionFrame()
        {
            //屏幕客户区矩形
            Rectangle rectangle = this.RectangleToScreen(selectionRect);

            //虚线矩形框颜色为白
            ControlPaint.DrawReversibleFrame(rectangle,
                Color.White,
                FrameStyle.Dashed);

        }

        /// <summary>
        /// Called on the UI thread through Invoke from ExportTask.Run.
        /// </summary>
        private void OnExportStarted(object sender, EventArgs e)
        {
            SetExportingState(true);
        }

        /// <summary>
        /// Called through Invoke only when the export was not stopped by a forced close.
        /// </summary>
        private void OnExportFinished(object sender, EventArgs e)
        {
            SetExportingState(false);
        }

        /// <summary>
        /// The container holds the tooltip component; the controls themselves are disposed by the
        /// base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultFileManagerForm));
            this.filePanel = new System.Windows.Forms.Panel();
            this.progressTitleLabel = new System.Windows.Forms.Label();
            this.progressTextLabel = new System.Windows.Forms.Label();
            this.exportProgressBar = new System.Windows.Forms.ProgressBar();
            this.selectNoneLinkLabel = new System.Windows.Forms.LinkLabel();
            this.selectAllLinkLabel = new System.Windows.Forms.LinkLabel();
            this.fileListView = new System.Windows.Forms.ListView();
            this.checkColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.fileNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.pointCountColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.tideStatusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.recordTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.optionTabControl = new System.Windows.Forms.TabControl();
            this.exportTabPage = new System.Windows.Forms.TabPage();
            this.exportHintLabel = new System.Windows.Forms.Label();
            this.exportButton = new System.Windows.Forms.Button();
            this.contourTabPage = new System.Windows.Forms.TabPage();
            this.handSelectButton = new System.Windows.Forms.Button();
            this.captureButton = new System.Windows.Forms.Button();
            this.fillRegionCheckBox = new System.Windows.Forms.CheckBox();
            this.drawContourCheckBox = new System.Windows.Forms.CheckBox();
            this.contourOptionLabel = new System.Windows.Forms.Label();
            this.stepLabel = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            this.stepNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.drawMarkCheckBox = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainPanel = new System.Windows.Forms.Panel();
            this.filePanel.SuspendLayout();
            this.optionTabControl.SuspendLayout();
            this.exportTabPage.SuspendLayout();
            this.contourTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stepNumericUpDown)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // filePanel
            // 
            resources.ApplyResources(this.filePanel, "zRjopfH8l9");
            this.filePanel.BackColor = System.Drawing.SystemColors.Control;
            this.filePanel.Controls.Add(this.progressTitleLabel);
            this.filePanel.Controls.Add(this.progressTextLabel);
            this.filePanel.Controls.Add(this.exportProgressBar);
            this.filePanel.Controls.Add(this.selectNoneLinkLabel);
            this.filePanel.Controls.Add(this.selectAllLinkLabel);
            this.filePanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.filePanel.Name = "zRjopfH8l9";
            this.toolTip.SetToolTip(this.filePanel, resources.GetString("zRjopfH8l9.ToolTip"));
            // 
            // progressTitleLabel
            // 
            resources.ApplyResources(this.progressTitleLabel, "h6Do829os5");
            this.progressTitleLabel.ForeColor = System.Drawing.Color.White;
            this.progressTitleLabel.Name = "h6Do829os5";
            this.toolTip.SetToolTip(this.progressTitleLabel, resources.GetString("h6Do829os5.ToolTip"));
            // 
            // progressTextLabel
            // 
            resources.ApplyResources(this.progressTextLabel, "zGeodIxQA0");
            this.progressTextLabel.ForeColor = System.Drawing.Color.White;
            this.progressTextLabel.Name = "zGeodIxQA0";
            this.toolTip.SetToolTip(this.progressTextLabel, resources.GetString("zGeodIxQA0.ToolTip"));
            // 
            // exportProgressBar
            // 
            resources.ApplyResources(this.exportProgressBar, "KFAojehpO9");
            this.exportProgressBar.Name = "KFAojehpO9";
            this.exportProgressBar.Step = 1;
            this.toolTip.SetToolTip(this.exportProgressBar, resources.GetString("KFAojehpO9.ToolTip"));
            this.exportProgressBar.Value = 50;
            // 
            // selectNoneLinkLabel
            // 
            resources.ApplyResources(this.selectNoneLinkLabel, "WLtoP4uDK1");
            this.selectNoneLinkLabel.BackColor = System.Drawing.SystemColors.Control;
            this.selectNoneLinkLabel.ForeColor = System.Drawing.SystemColors.Window;
            this.selectNoneLinkLabel.LinkColor = System.Drawing.Color.Black;
            this.selectNoneLinkLabel.Name = "WLtoP4uDK1";
            this.selectNoneLinkLabel.TabStop = true;
            this.toolTip.SetToolTip(this.selectNoneLinkLabel, resources.GetString("WLtoP4uDK1.ToolTip"));
            this.selectNoneLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectNoneLinkLabel_LinkClicked);
            // 
            // selectAllLinkLabel
            // 
            resources.ApplyResources(this.selectAllLinkLabel, "B2doeKnO3c");
            this.selectAllLinkLabel.BackColor = System.Drawing.SystemColors.Control;
            this.selectAllLinkLabel.ForeColor = System.Drawing.SystemColors.Window;
            this.selectAllLinkLabel.LinkColor = System.Drawing.Color.Black;
            this.selectAllLinkLabel.Name = "B2doeKnO3c";
            this.selectAllLinkLabel.TabStop = true;
            this.toolTip.SetToolTip(this.selectAllLinkLabel, resources.GetString("B2doeKnO3c.ToolTip"));
            this.selectAllLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllLinkLabel_LinkClicked);
            // 
            // fileListView
            // 
            resources.ApplyResources(this.fileListView, "qRnovcOj6A");
            this.fileListView.CheckBoxes = true;
            this.fileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.checkColumnHeader,
            this.fileNameColumnHeader,
            this.pointCountColumnHeader,
            this.tideStatusColumnHeader,
            this.recordTimeColumnHeader});
            this.fileListView.FullRowSelect = true;
            this.fileListView.GridLines = true;
            this.fileListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.fileListView.HideSelection = false;
            this.fileListView.Name = "qRnovcOj6A";
            this.toolTip.SetToolTip(this.fileListView, resources.GetString("qRnovcOj6A.ToolTip"));
            this.fileListView.UseCompatibleStateImageBehavior = false;
            this.fileListView.View = System.Windows.Forms.View.Details;
            // 
            // checkColumnHeader
            // 
            resources.ApplyResources(this.checkColumnHeader, "g4soNVXTxI");
            // 
            // fileNameColumnHeader
            // 
            resources.ApplyResources(this.fileNameColumnHeader, "nvXoX7qFsF");
            // 
            // pointCountColumnHeader
            // 
            resources.ApplyResources(this.pointCountColumnHeader, "MIqot0SCsi");
            // 
            // tideStatusColumnHeader
            // 
            resources.ApplyResources(this.tideStatusColumnHeader, "TWToHvbsF5");
            // 
            // recordTimeColumnHeader
            // 
            resources.ApplyResources(this.recordTimeColumnHeader, "QIaoA5OygP");
            // 
            // optionTabControl
            // 
            resources.ApplyResources(this.optionTabControl, "AGcoOnppNX");
            this.optionTabControl.Controls.Add(this.exportTabPage);
            this.optionTabControl.Controls.Add(this.contourTabPage);
            this.optionTabControl.Name = "AGcoOnppNX";
            this.optionTabControl.SelectedIndex = 0;
            this.toolTip.SetToolTip(this.optionTabControl, resources.GetString("AGcoOnppNX.ToolTip"));
            // 
            // exportTabPage
            // 
            resources.ApplyResources(this.exportTabPage, "H1toyKMFDH");
            this.exportTabPage.Controls.Add(this.exportHintLabel);
            this.exportTabPage.Controls.Add(this.exportButton);
            this.exportTabPage.Name = "H1toyKMFDH";
            this.toolTip.SetToolTip(this.exportTabPage, resources.GetString("H1toyKMFDH.ToolTip"));
            this.exportTabPage.UseVisualStyleBackColor = true;
            // 
            // exportHintLabel
            // 
            resources.ApplyResources(this.exportHintLabel, "KGxoMbguxU");
            this.exportHintLabel.Name = "KGxoMbguxU";
            this.toolTip.SetToolTip(this.exportHintLabel, resources.GetString("KGxoMbguxU.ToolTip"));
            // 
            // exportButton
            // 
            resources.ApplyResources(this.exportButton, "IwYoT33Eb1");
            this.exportButton.Name = "IwYoT33Eb1";
            this.toolTip.SetToolTip(this.exportButton, resources.GetString("IwYoT33Eb1.ToolTip"));
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // contourTabPage
            // 
            resources.ApplyResources(this.contourTabPage, "YFcoIKUBbd");
            this.contourTabPage.Controls.Add(this.handSelectButton);
            this.contourTabPage.Controls.Add(this.captureButton);
            this.contourTabPage.Controls.Add(this.fillRegionCheckBox);
            this.contourTabPage.Controls.Add(this.drawContourCheckBox);
            this.contourTabPage.Controls.Add(this.contourOptionLabel);
            this.contourTabPage.Controls.Add(this.stepLabel);
            this.contourTabPage.Controls.Add(this.applyButton);
            this.contourTabPage.Controls.Add(this.stepNumericUpDown);
            this.contourTabPage.Controls.Add(this.drawMarkCheckBox);
            this.contourTabPage.Name = "YFcoIKUBbd";
            this.toolTip.SetToolTip(this.contourTabPage, resources.GetString("YFcoIKUBbd.ToolTip"));
            this.contourTabPage.UseVisualStyleBackColor = true;
            // 
            // handSelectButton
            // 
            resources.ApplyResources(this.handSelectButton, "F9voVs8DkR");
            this.handSelectButton.Name = "F9voVs8DkR";
            this.toolTip.SetToolTip(this.handSelectButton, resources.GetString("F9voVs8DkR.ToolTip"));
            this.handSelectButton.UseVisualStyleBackColor = true;
            this.handSelectButton.Click += new System.EventHandler(this.handSelectButton_Click);
            // 
            // captureButton
            // 
            resources.ApplyResources(this.captureButton, "M4ZouFcAsA");
            this.captureButton.Name = "M4ZouFcAsA";
            this.toolTip.SetToolTip(this.captureButton, resources.GetString("M4ZouFcAsA.ToolTip"));
            this.captureButton.UseVisualStyleBackColor = true;
            this.captureButton.Click += new System.EventHandler(this.captureButton_Click);
            // 
            // fillRegionCheckBox
            // 
            resources.ApplyResources(this.fillRegionCheckBox, "hOSokCWsyS");
            this.fillRegionCheckBox.Name = "hOSokCWsyS";
            this.toolTip.SetToolTip(this.fillRegionCheckBox, resources.GetString("hOSokCWsyS.ToolTip"));
            this.fillRegionCheckBox.UseVisualStyleBackColor = true;
            this.fillRegionCheckBox.CheckedChanged += new System.EventHandler(this.contourOption_CheckedChanged);
            // 
            // drawContourCheckBox
            // 
            resources.ApplyResources(this.drawContourCheckBox, "gIWo7gOmFV");
            this.drawContourCheckBox.Name = "gIWo7gOmFV";
            this.toolTip.SetToolTip(this.drawContourCheckBox, resources.GetString("gIWo7gOmFV.ToolTip"));
            this.drawContourCheckBox.UseVisualStyleBackColor = true;
            this.drawContourCheckBox.CheckedChanged += new System.EventHandler(this.contourOption_CheckedChanged);
            // 
            // contourOptionLabel
            // 
            resources.ApplyResources(this.contourOptionLabel, "oGjoBja6ZD");
            this.contourOptionLabel.Name = "oGjoBja6ZD";
            this.toolTip.SetToolTip(this.contourOptionLabel, resources.GetString("oGjoBja6ZD.ToolTip"));
            // 
            // stepLabel
            // 
            resources.ApplyResources(this.stepLabel, "APBoZOCYTI");
            this.stepLabel.Name = "APBoZOCYTI";
            this.toolTip.SetToolTip(this.stepLabel, resources.GetString("APBoZOCYTI.ToolTip"));
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "Ww4ocATblQ");
            this.applyButton.Name = "Ww4ocATblQ";
            this.toolTip.SetToolTip(this.applyButton, resources.GetString("Ww4ocATblQ.ToolTip"));
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // stepNumericUpDown
            // 
            resources.ApplyResources(this.stepNumericUpDown, "WbXoaBYrIx");
            this.stepNumericUpDown.DecimalPlaces = 1;
            this.stepNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.stepNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.stepNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.stepNumericUpDown.Name = "WbXoaBYrIx";
            this.toolTip.SetToolTip(this.stepNumericUpDown, resources.GetString("WbXoaBYrIx.ToolTip"));
            this.stepNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // drawMarkCheckBox
            // 
            resources.ApplyResources(this.drawMarkCheckBox, "tpSoRswkQr");
            this.drawMarkCheckBox.Name = "tpSoRswkQr";
            this.toolTip.SetToolTip(this.drawMarkCheckBox, resources.GetString("tpSoRswkQr.ToolTip"));
            this.drawMarkCheckBox.UseVisualStyleBackColor = true;
            this.drawMarkCheckBox.CheckedChanged += new System.EventHandler(this.contourOption_CheckedChanged);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "fncorGZ2UG");
            this.mainPanel.Controls.Add(this.fileListView);
            this.mainPanel.Controls.Add(this.filePanel);
            this.mainPanel.Controls.Add(this.optionTabControl);
            this.mainPanel.Name = "fncorGZ2UG";
            this.toolTip.SetToolTip(this.mainPanel, resources.GetString("fncorGZ2UG.ToolTip"));
            // 
            // ResultFileManagerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResultFileManagerForm";
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ResultFileManagerForm_FormClosing);
            this.Load += new System.EventHandler(this.ResultFileManagerForm_Load);
            this.filePanel.ResumeLayout(false);
            this.filePanel.PerformLayout();
            this.optionTabControl.ResumeLayout(false);
            this.exportTabPage.ResumeLayout(false);
            this.contourTabPage.ResumeLayout(false);
            this.contourTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stepNumericUpDown)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Set on the UI thread before the worker starts, and read by the worker in the
        /// custom-layout branch.
        /// </summary>
        private OutPutCustomFormat outputFormat;
        /// <summary>
        /// Created in InitializeComponent to own the tooltip, and disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Panel filePanel;
        /// <summary>
        /// Each row's Tag is a ResFileInfo, and column 1 holds the file name used for export names.
        /// </summary>
        private ListView fileListView;
        private ColumnHeader checkColumnHeader;
        private ColumnHeader fileNameColumnHeader;
        private LinkLabel selectNoneLinkLabel;
        private LinkLabel selectAllLinkLabel;
        private ColumnHeader pointCountColumnHeader;
        private Label progressTitleLabel;
        private Label progressTextLabel;
        /// <summary>
        /// The designer gives a value of 50, but SetExportingState resets it to 0 when an export
        /// starts.
        /// </summary>
        private ProgressBar exportProgressBar;
        private TabControl optionTabControl;
        private TabPage contourTabPage;
        private Label stepLabel;
        private Button applyButton;
        private NumericUpDown stepNumericUpDown;
        private TabPage exportTabPage;
        private CheckBox drawContourCheckBox;
        private Label contourOptionLabel;
        private Button exportButton;
        private CheckBox drawMarkCheckBox;
        private CheckBox fillRegionCheckBox;
        private ToolTip toolTip;
        private ColumnHeader tideStatusColumnHeader;
        private Panel mainPanel;
        private ColumnHeader recordTimeColumnHeader;
        private Label exportHintLabel;
        private Button captureButton;
        private Button handSelectButton;

        /// <summary>
        /// 后台导出任务
        /// </summary>
        private sealed class ExportTask
        {
            /// <summary>
            /// All fields are filled on the UI thread before the thread starts and are only read
            /// after that.
            /// </summary>
            public string outputPath;
            /// <summary>
            /// The format dialog's filter index, interpreted by OutPutResultFile.
            /// </summary>
            public int outputType;
            public List<ResFileInfo> fileList;
            public List<string> fileNameList;
            public bool bCombine;
            public bool bIsHighData;
            public ResultFileManagerForm form;

            /// <summary>
            /// Order matters. isExporting is set before the start callback so that ReportProgress
            /// accepts updates, and it is checked again after export so that a forced close skips
            /// the finish message.
            /// </summary>
            internal void Run()
            {
                form.isExporting = true;
                if (form.IsHandleCreated == true)
                {
                    // Switches the form into its exporting state on the UI thread; Invoke waits
                    // until that is done.
                    form.Invoke(new EventHandler(form.OnExportStarted));
                }
                // The whole export, including file writes, runs on this worker thread.
                form.OutPutResultFile(outputPath, outputType, fileList, fileNameList, bCombine, bIsHighData);
                if (form.isExporting == true)
                {
                    if (form.IsHandleCreated == true)
                    {
                        form.Invoke(new EventHandler(form.OnExportFinished));
                    }
                }
                // Cleared in every case, so a later export starts from a known state.
                form.isExporting = false;
            }
        }

        /// <summary>
        /// 在界面线程上更新进度
        /// </summary>
        private sealed class ProgressUpdate
        {
            /// <summary>
            /// index is zero-based and count is the total number of steps, for example files plus
            /// one.
            /// </summary>
            public int index;
            public int count;
            public ResultFileManagerForm form;

            internal void Apply(object sender, EventArgs e)
            {
                // Integer percentage of steps done: index 0 of 3 gives 33, and index 2 of 3 gives
                // 100.
                int value = (index + 1) * 100 / count;
                // Clamped so that setting Value never goes outside the bar's range.
                if (value > form.exportProgressBar.Maximum)
                    value = form.exportProgressBar.Maximum;
                if (value < form.exportProgressBar.Minimum)
                    value = form.exportProgressBar.Minimum;
                // Shows a one-based step count, for example 1/3.
                form.progressTextLabel.Text = (index + 1).ToString() + "/" + count.ToString();
                form.exportProgressBar.Value = value;
            }
        }
    }
}
