/*
 * Lets the user pick smoothing, sampling, positioning-quality and beam-angle settings and choose a
 * survey file, then passes each request on to the host through the public events and actions
 * rather than processing data itself. The constructor receives the shared sampling parameters and
 * the file-list holder. `Load` starts a background thread that reads every file's start time and
 * fills the list through the UI thread. Buttons raise `FileOpen`, `SentToSmooth`, `SentToSamping`,
 * `SaveData` or `GPSConditionChange`, then re-read `savSamClass.CurrentFile` to refresh the list
 * item's text and highlight. The beam-angle text boxes and the RPH check box write static fields
 * that the next opened file can pick up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using HCollector;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using Collector;
using SurveyLib;

using SingleSurvey.Controls;
using SingleSurveyLib;

namespace DataProcess
{
    public partial class ParasSetForm : Form
    {
        /// <summary>
        /// Each delegate has one matching event or action below; the form only raises them, so the
        /// host must subscribe before the buttons do anything.
        /// </summary>
        public delegate void FileOpenOperation(FileAttribute fileAttribute);
        public delegate void GPSConditionChangeEventHandler(RecordLimit conditions);
        public delegate void LineGoto(AreaRect rect);
        public delegate bool SaveDataOperation();
        public delegate void SendToSamping();
        /// <summary>
        /// `selectObj` is the index of `cbxOptSelectObject`, and `windowWidth` is already
        /// multiplied by five in `btnApplySmooth_Click`.
        /// </summary>
        public delegate void SendToSmooth(SmoothModel smoothModel, int windowWidth, int selectObj);

        #region 公共事件
        public event FileOpenOperation FileOpen;
        public event SendToSamping SentToSamping;
        public event SendToSmooth SentToSmooth;

        public event EventHandler RecordDisplayChanged;
        public event LineGoto LinesGoto;
        public event SaveDataOperation SaveData;
        public event GPSConditionChangeEventHandler GPSConditionChange;

        /// <summary>
        /// These are static, so they are shared by every instance of the form and keep their values
        /// after it closes.
        /// </summary>
        public static bool isRPHCorrect = false;            //是否进行了RPH较正
        /// <summary>
        /// Holds 2.9 until all four beam text boxes contain parseable numbers; then
        /// `txtbx_TextChanged` overwrites it with half the width.
        /// </summary>
        public static float BeamAngle = 2.9f;               //波束角
        /// <summary>
        /// These start at zero and are only set by `txtbx_TextChanged`.
        /// </summary>
        public static float BeamAngleP, BeamAngleR, BeamAngleH;               //波束角

        public Action RefreshWavaColor;
        public Action<DateTime> SearchTimeData;
        #endregion

        #region 局部变量
        /// <summary>
        /// The constructor replaces this instance with the caller's sampling parameters, which
        /// `ParasSetForm_Load` reads and `btnApplySampling_Click` writes back.
        /// </summary>
        private SamplingSet savSamplingParas = new SamplingSet();
        private SamplingClass savSamClass;
        private ToolTip toolTip;
        /// <summary>
        /// Kept in step with `cbxRecordLimit` by two switches: the combo handler sets it from the
        /// index, and `ParasSetForm_Load` sets the index from it.
        /// </summary>
        private RecordLimit recordLimit;
        /// <summary>
        /// The list-loading thread; `OnClosing` aborts it if it is still running.
        /// </summary>
        private Thread thread = null;
        /// <summary>
        /// `btnLinesView_Click` casts this to `SingleSurveyLineManager`, so the host must assign an
        /// instance of that type before the lines window is opened.
        /// </summary>
        public SurveyLineManager surveyLineManager;
        #endregion

        public ParasSetForm(SamplingSet samplingSet, SamplingClass samplingclss)
        {
            // Controls must exist before the indices below are set. Setting `cbxSmoothModel` to 0
            // also runs `CbxSmoothModel_SelectedIndexChanged`, which disables the point-density
            // box.
            InitializeComponent();

            //控件设置
            cbxSmoothModel.SelectedIndex = 0;
            cbxPointDensity.SelectedIndex = 0;
            // `cbxOptSelectObject` has no change handler; its index is read only when smoothing is
            // applied.
            cbxOptSelectObject.SelectedIndex = 0;

            //采样参数
            savSamplingParas = samplingSet;
            //采样文件列表
            lisFileList.ListViewItemSorter = new ListViewItemComparer();

            //设置文件列表
            savSamClass = samplingclss;
        }

        #region newui新加功能
        //平滑方式改变时，设置窗口宽度是否可选
        private void CbxSmoothModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both the smoothing combo and the point-density combo are wired to this handler.
            // Either change re-derives the same state: window width is selectable only for
            // smoothing index 1 or higher.
            cbxPointDensity.Enabled = cbxSmoothModel.SelectedIndex > 0;
        }

        /// <summary>
        /// 定位质量条件改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxRecordLimit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo order is not the enum order: index 2 is None and index 3 is Float.
            // ParasSetForm_Load maps these back, so both switches must change together.
            switch (cbxRecordLimit.SelectedIndex)
            {
                case 0:
                    recordLimit = RecordLimit.Dgps;
                    break;
                case 1:
                    recordLimit = RecordLimit.Rtk;
                    break;
                case 2:
                    recordLimit = RecordLimit.None;
                    break;
                case 3:
                    recordLimit = RecordLimit.Float;
                    break;
                default:
                    recordLimit = RecordLimit.Dgps;
                    break;
            }

            // This is raised on every index change, including the one caused when
            // `ParasSetForm_Load` sets the index, so the host receives the initial condition too.
            if (GPSConditionChange != null)
                this.GPSConditionChange(recordLimit);
        }

        /// <summary>
        /// 打开列表中选中的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // With nothing selected there is no file to pass, and nothing is raised.
            if (this.lisFileList.SelectedIndices.Count < 1)
                return;

            // Taken before `FileOpen` so that it refers to the item of the file that was current
            // beforehand. After the event, the lookup is repeated to find the newly current item.
            ListViewItem last = this.GetCurSelItem();
            FileAttribute sfileattr = (FileAttribute)(lisFileList.SelectedItems[0].Tag);

            if (this.FileOpen != null)
            {
                // The handler is expected to change `savSamClass.CurrentFile`. The two updates
                // below rely on that to reset the old item and highlight the new one.
                this.FileOpen(sfileattr);

                //文件更新
                this.UpdateSamplingFileText(last);

                //更新颜色
                this.UpdateViewColor(this.GetCurSelItem(), last);
            }
        }

        /// <summary>
        /// 单击列表后进行颜色修改
        /// </summary>
        /// <param name="cur">当前打开的文件项</param>
        /// <param name="last">上个打开的文件项</param>
        public void UpdateViewColor(ListViewItem cur, ListViewItem last)
        {
            // Either argument may be null when no list item matches the current file; that side is
            // then skipped.
            if (cur != null)
            {
                cur.BackColor = System.Drawing.Color.LightBlue;
            }

            if (last != null)
            {
                last.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// 更新列表项中的采样文件信息
        /// </summary>
        /// <param name="curItem"></param>
        private void UpdateSamplingFileText(ListViewItem curItem)
        {
            if (curItem == null)
                return;

            // The Tag must hold a `FileAttribute`, as set in `updatalist`. An empty or null
            // sampling file shows the resource text for "not sampled" in the second column.
            if (string.IsNullOrEmpty(((FileAttribute)curItem.Tag).SamplingFile))
            {
                curItem.SubItems[1].Text = Properties.Resources.NonsamplingFiles;
            }
            else
            {
                curItem.SubItems[1].Text = ((FileAttribute)curItem.Tag).SamplingFile;
            }
        }

        /// <summary>
        /// 获取当前文件对应的列表项
        /// </summary>
        /// <returns></returns>
        private ListViewItem GetCurSelItem()
        {
            // Returns null when no file is open or when the open file has no item in the list.
            // That happens, for example, while the background load has not filled the list yet.
            if (this.savSamClass.CurrentFile == null)
                return null;

            foreach (ListViewItem lv in this.lisFileList.Items)
            {
                if ((FileAttribute)lv.Tag == this.savSamClass.CurrentFile)
                {
                    return lv;
                }
            }
            return null;
        }

        private void btnLinesView_Click(object sender, EventArgs e)
        {
            // The dialog is modal. Its two events are forwarded to this form's
            // `RecordDisplayChanged` and `LinesGoto` events for as long as it is shown.
            var win = new SurveyFilesFrm((SingleSurveyLib.SurveyLine[])((SingleSurveyLineManager)(object)surveyLineManager).SurveyLines);
            win.StartPosition = FormStartPosition.CenterScreen;
            win.LinesVisibleChanged += new EventHandler(win_LinesVisibleChanged);
            win.SurveyLineGoto += new SurveyFilesFrm.SurveyLineGotoHandler(win_SurveyLineGoto);
            win.ShowDialog();
        }

        /// <summary>
        /// Passes the dialog's sender through unchanged, so subscribers see the lines window as the
        /// sender.
        /// </summary>
        void win_LinesVisibleChanged(object sender, EventArgs e)
        {
            if (this.RecordDisplayChanged != null)
                this.RecordDisplayChanged(sender, e);
        }

        void win_SurveyLineGoto(AreaRect e)
        {
            if (this.LinesGoto != null)
                this.LinesGoto(e);
        }
        #endregion

        /// <summary>
        /// 查询日期按钮，查找方式是依次读取文件头，在全文件跑的情况下，是会非常耗时的，是不可避免的。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckFileList_Click(object sender, EventArgs e)
        {
            HCollector.FunctionClass.SurveyFile surveyFile;
            DateTime datetime = this.dtPickerTimeCheck.Value;
            HCollector.DataSturct.SingleRecord[] singleRecord;
            // Files are tried in list order. Each one is opened and fully read, and the first file
            // whose first-to-last record times contain the chosen time (both ends inclusive) is
            // selected and opened.
            foreach (ListViewItem item in lisFileList.Items)
            {
                surveyFile = new HCollector.FunctionClass.SurveyFile();
                if (surveyFile.Open(((FileAttribute)item.Tag).FileDatapath, OpenMode.OpenReadOnly))
                {
                    singleRecord = (HCollector.DataSturct.SingleRecord[])surveyFile.ReadSingleRecords();
                    surveyFile.Close();

                    // A file with no records, or one that could not be opened, is skipped.
                    if (singleRecord.Length != 0
                        && datetime.CompareTo(singleRecord[0].Time) >= 0
                        && datetime.CompareTo(singleRecord[singleRecord.Length - 1].Time) <= 0)
                    {
                        item.Selected = true;
                        // Goes through the open-file button so that the same coloring and text
                        // updates happen as for a manual open.
                        this.btnOpenFile.PerformClick();
                        break;
                    }
                }

                // Tested after the match check, so a match in the last file still breaks out
                // first. An empty list skips the loop entirely and goes straight to
                // `SearchTimeData`.
                if (item.Index == lisFileList.Items.Count - 1)
                {
                    MessageBox.Show(Properties.Resources.Text_noDataFound);
                    return;
                }
            }
            // Reached only when a file was found or the list is empty; the time is then handed to
            // the host to locate within the opened data.
            if (SearchTimeData != null)
                SearchTimeData(dtPickerTimeCheck.Value);
        }

        #region 新版界面逻辑处理
        private void cbRPHState_CheckedChanged(object sender, EventArgs e)
        {
            isRPHCorrect = cbRPHState.Checked;
            // Re-opens the selected file so that the new correction flag takes effect. With no
            // selection, the click handler returns without doing anything.
            this.btnOpenFile.PerformClick();
        }//end_function

        private void txtbx_TextChanged(object sender, EventArgs e)
        {
            // All four boxes must be filled, and each is parsed with the current culture. While
            // any box is empty or unparseable, the static angles keep their previous values.
            if (this.txtbxWidth.Text.Equals(string.Empty)
                || this.txtbxHeelPara.Text.Equals(string.Empty)
                || this.txtbxHeavePara.Text.Equals(string.Empty)
                || this.txtbxTrimPara.Text.Equals(string.Empty))
                return;

            float width, heel, heave, trim;
            if (!float.TryParse(this.txtbxWidth.Text, out width)
                || !float.TryParse(this.txtbxHeelPara.Text, out heel)
                || !float.TryParse(this.txtbxHeavePara.Text, out heave)
                || !float.TryParse(this.txtbxTrimPara.Text, out trim))
                return;

            // Each entry is halved: for example, width 6 gives a `BeamAngle` of 3, and a heel of
            // 1.5 gives a `BeamAngleP` of 0.75.
            BeamAngle = width / 2;
            BeamAngleP = heel / 2;
            BeamAngleR = heave / 2;
            BeamAngleH = trim / 2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void ParasSetForm_Load(object sender, EventArgs e)
        {
            // Casts the enum straight to a combo index, so the combo items must follow the
            // `SamplingModel` order. This assignment runs `cbxSamplingModel_SelectedIndexChanged`,
            // which resets `numInservel` to 1 or 10. The next line then restores the saved
            // interval, so the order of these two lines matters.
            cbxSamplingModel.SelectedIndex = (int)savSamplingParas.Model;
            numInservel.Text = savSamplingParas.SamplingInservel.ToString();

            //后台线程加载文件列表
            thread = new Thread(new ThreadStart(ThreadUpdateList));
            thread.IsBackground = true;
            // Copies the UI thread's cultures so that the resource strings and parsing on the
            // worker follow the same language settings.
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.Start();

            // Setting the index here runs `cbxRecordLimit_SelectedIndexChanged`, which assigns
            // `recordLimit` again from the index and raises `GPSConditionChange`.
            switch (recordLimit)
            {
                case RecordLimit.None:
                    cbxRecordLimit.SelectedIndex = 2;
                    break;
                case RecordLimit.Rtk:
                    cbxRecordLimit.SelectedIndex = 1;
                    break;
                case RecordLimit.Dgps:
                    cbxRecordLimit.SelectedIndex = 0;
                    break;
                case RecordLimit.Float:
                    cbxRecordLimit.SelectedIndex = 3;
                    break;
                default:
                    recordLimit = RecordLimit.Dgps;
                    cbxRecordLimit.SelectedIndex = 0;
                    break;
            }
        }

        private void ThreadUpdateList()
        {
            updatalist();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Forces an immediate repaint once the form first appears, instead of waiting for the
            // message loop.
            this.Update();
        }

        /// <summary>
        /// 进行文件列表更新函数
        /// </summary>
        public void updatalist()
        {
            // This runs on a background thread, so it must not touch controls directly. It opens
            // every survey file once to read its start time, which can be slow for long lists.
            // The sampling window lists the files on its own thread; when that has not begun yet,
            // the list is loaded here (the loads take turns).
            if (savSamClass.FileList.Length == 0)
                savSamClass.LoadFileList();
            int m_count = savSamClass.FileList.Length;
            List<string[]> strInfoList = new List<string[]>();

            for (int i = 0; i < m_count; i++)
            {
                string[] strInfo = new string[3];
                // Columns are file name, sampling file (or the "not sampled" text), and the start
                // time read from the file. The time stays null if the file fails to open.
                strInfo[0] = ((FileAttribute)savSamClass.FileList[i]).FileName;
                if (string.IsNullOrEmpty(((FileAttribute)savSamClass.FileList[i]).SamplingFile))
                    strInfo[1] = Properties.Resources.NonsamplingFiles;
                else
                    strInfo[1] = ((FileAttribute)savSamClass.FileList[i]).SamplingFile;

                HCollector.FunctionClass.SurveyFile surveyFile = new HCollector.FunctionClass.SurveyFile();
                if (surveyFile.Open(((FileAttribute)savSamClass.FileList[i]).FileDatapath, OpenMode.OpenReadOnly))
                {
                    strInfo[2] = (string)surveyFile.RecordStartTime;
                }
                // Closed whether or not `Open` succeeded.
                surveyFile.Close();
                strInfoList.Add(strInfo);
            }

            // Results are built on the background thread and only pushed to the controls through
            // Invoke. If the handle is not yet created when the scan ends, the list is left empty
            // and the picker keeps its default. The push is posted and waited for, as Invoke does
            // from another thread: Mono raises this docked form's Load (which starts this thread)
            // while it makes the window and records the window's thread only after that, and an
            // Invoke coming first filled the list here, beside the UI thread.
            if (this.IsHandleCreated)
            {
                this.EndInvoke(this.BeginInvoke(new EventHandler(delegate
                {
                    for (int j = 0; j < m_count; j++)
                    {
                        ListViewItem lvi = new ListViewItem(strInfoList[j]);
                        // Tag holds the `FileAttribute`. `GetCurSelItem`, `btnOpenFile_Click` and
                        // the time search all cast it back.
                        lvi.Tag = savSamClass.FileList[j];
                        // The file that is already current is highlighted right away, matching
                        // what `UpdateViewColor` does after later opens.
                        if (savSamClass.CurrentFile == (FileAttribute)savSamClass.FileList[j])
                        {
                            lvi.BackColor = Color.LightBlue;
                        }
                        this.lisFileList.Items.Add(lvi);
                    }

                    //用第一个文件的开始时间设置查询日期
                    if (this.lisFileList.Items.Count > 0)
                    {
                        FileAttribute firstFile = (FileAttribute)this.lisFileList.Items[0].Tag;
                        HCollector.FunctionClass.SurveyFile surveyFile = new HCollector.FunctionClass.SurveyFile();
                        if (surveyFile.Open(firstFile.FileDatapath, OpenMode.OpenReadOnly))
                        {
                            // Re-opens the first listed file on the UI thread to read its start
                            // time again. That file is first in load order, since sorting happens
                            // afterwards.
                            string recordTime = (string)surveyFile.RecordStartTime;
                            if (recordTime != string.Empty)
                            {
                                // Expects two digit groups joined by an underscore, in the form
                                // YYYYMMDD_HHMMSS. Division and modulo by 10000 and 100 peel off
                                // the year, month and day, then the hour, minute and second. Text
                                // in any other shape makes `int.Parse` or the `DateTime`
                                // constructor throw.
                                string[] tmp = recordTime.Split('_');
                                int year = int.Parse(tmp[0]) / 10000;
                                int month = (int.Parse(tmp[0]) % 10000) / 100;
                                int day = int.Parse(tmp[0]) % 100;

                                int hour = (int.Parse(tmp[1])) / 10000;
                                int minute = (int.Parse(tmp[1]) / 100) % 100;
                                int second = int.Parse(tmp[1]) % 100;

                                this.dtPickerTimeCheck.Value = new System.DateTime(year, month, day, hour, minute, second);
                            }
                        }
                    }
                })));
            }

            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    // Sorting uses the `ListViewItemComparer` set in the constructor, after all
                    // items have been added.
                    this.lisFileList.Sort();
                }));
            }
        }

        private void lisFileList_DoubleClick(object sender, EventArgs e)
        {
            this.btnOpenFile.PerformClick();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The help button toggles the hint: a second click disposes the balloon and clears the
            // field, so the next click creates a new one.
            if (this.toolTip != null)
            {
                this.toolTip.Dispose();
                this.toolTip = null;
                return;
            }

            this.toolTip = new ToolTip();
            this.toolTip.IsBalloon = true;
            // The negative vertical offset places the balloon above the point-density label.
            this.toolTip.Show(Properties.Resources.Text_pointDensityTip, this.labPointDensity, 0, -150);
        }

        private void btnSaveData_Click(object sender, EventArgs e)
        {
            if (this.savSamClass.CurrentFile != null && this.SaveData != null)
            {
                this.SaveData();
                // Refreshes the current item's sampling-file column from `SamplingFile` as it
                // stands after the save.
                this.UpdateSamplingFileText(this.GetCurSelItem());
            }
        }

        private void btnApplySmooth_Click(object sender, EventArgs e)
        {
            if (this.savSamClass.CurrentFile == null)
                return;

            SmoothModel smoothModel = (SmoothModel)this.cbxSmoothModel.SelectedIndex;
            // The window width is five times the chosen density number; for example, density text
            // "4" gives a width of 20. It is computed even when the box is disabled for smoothing
            // index 0.
            int windowWidth = int.Parse(this.cbxPointDensity.Text) * 5;

            // Smoothing index 0 asks for confirmation, with a different message for each target
            // object. Answering anything but Yes cancels before any state changes.
            if (this.cbxSmoothModel.SelectedIndex == 0)
            {
                if (this.cbxOptSelectObject.SelectedIndex == 0)
                {
                    if (MessageBox.Show(Properties.Resources.Text_untreatedState,
                                            Properties.Resources.Text_tip,
                                            MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                else if (this.cbxOptSelectObject.SelectedIndex == 1)
                {
                    if (MessageBox.Show(Properties.Resources.Text_uprocessedFile,
                                            Properties.Resources.Text_tip,
                                            MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            if (SentToSmooth == null)
                return;

            if (this.cbxOptSelectObject.SelectedItem == null)
            {
                MessageBox.Show(Properties.Resources.Text_selectObject);
                return;
            }

            // The chosen model is recorded on the current file before the request is raised.
            this.savSamClass.CurrentFile.EditModel = smoothModel;
            SentToSmooth(smoothModel, windowWidth, this.cbxOptSelectObject.SelectedIndex);
        }

        private void btnApplySampling_Click(object sender, EventArgs e)
        {
            // Both values are written to the shared parameters before the event, so the handler
            // sees the new interval and model. The finished message appears only when a handler is
            // attached.
            this.savSamplingParas.SamplingInservel = (double)this.numInservel.Value;
            this.savSamplingParas.Model = (SamplingModel)this.cbxSamplingModel.SelectedIndex;
            if (SentToSamping != null)
            {
                SentToSamping();
                MessageBox.Show(Properties.Resources.Text_samplingFinished);
            }
        }

        private void cbxSamplingModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.cbxSamplingModel.SelectedIndex;
            // Index 1 uses a sampling interval that defaults to 1. Indices 0, 3 and 4 use a record
            // interval that defaults to 10. Any other index keeps the current value but disables
            // the input.
            if (index == 1)
            {
                this.labInservel.Text = Properties.Resources.Text_samplingInterval;
                this.numInservel.Value = 1;
                this.numInservel.Enabled = true;
            }
            else if (index == 0 || index == 3 || index == 4)
            {
                this.labInservel.Text = Properties.Resources.Text_recordInterval;
                this.numInservel.Value = 10;
                this.numInservel.Enabled = true;
            }
            else
            {
                this.labInservel.Text = Properties.Resources.Text_recordInterval;
                this.numInservel.Enabled = false;
            }
        }

        /// <summary>
        /// 关闭窗体时，强行终止后台线程工作。
        /// </summary>
        /// <param name="e">参数一</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The worker is background-only and may still be opening files. Aborting it stops it
            // from calling `Invoke` on a form that is closing.
            if (this.thread != null)
                this.thread.Abort();
            base.OnClosing(e);
        }

        public void RefreshWavaData()
        {
            // Only forwards to the host's action, if one is set; the form holds no data of its own
            // to refresh.
            if (RefreshWavaColor != null)
                RefreshWavaColor();
        }
    }
}
