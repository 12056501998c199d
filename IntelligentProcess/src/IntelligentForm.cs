/*
 * Runs batch processing of the project's .sda survey files and edits the settings that drive it.
 * On load it reads the settings XML from the project folder, writes it back and shows a text
 * summary. Each settings button opens a dialog, stores the accepted section in intellCfg,
 * refreshes the summary and saves the XML. The OK button starts a background task that reads each
 * file, applies the GNSS filter, two filter passes and sampling, and writes a .res file, reporting
 * progress from 0 to 100. It then reads every .res file in the result folder back and hands them
 * to ResultFileManagerForm for export. The steps share AllData, collectionClass and intellCfg, so
 * they run in this order on one file at a time.
 */
using HCollector.DataSturct;
using HCollector.FunctionClass;
using IntelligentProcess.Controls;
using IntelligentProcess.DataStruct;
using IntelligentProcess.ProcessTools;
using ResultView;
using SCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WindowsAPI;

namespace IntelligentProcess
{
    public class IntelligentForm : Form
    {
        /// <summary>
        /// Closed when the project path is missing at load. GetParentForm treats null as nothing to
        /// close.
        /// </summary>
        Form MainWindow = null;
        /// <summary>
        /// Holds the points of the file being processed. SampleData replaces the list, and its
        /// contents are what WriteResultFile receives, so it never spans two files.
        /// </summary>
        List<ProcessData> AllData;
        bool bCorrectFlag;
        ResultFileManagerForm resultdata;
        Sounder sounder;
        InitialFromFile DataCls;
        /// <summary>
        /// Written by GNSSFilterData for each file from the configured GNSS state.
        /// </summary>
        EnumGNSS gnssConditions;

        public EnumGNSS m_GPSConditions;
        ResOutputForm outputForm;
        Task task;
        /// <summary>
        /// Static, and replaced by a new source on every OK click.
        /// </summary>
        static CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Static folder of the project file. Every input and output path is built from it, so it
        /// must be set in Load before a run.
        /// </summary>
        public static string fileNamePath = "";
        SamplingClassIntell collectionClass;
        IntelligentCfg intellCfg;

        /// <summary>
        /// Receives a percentage. It is subscribed only when Load finds a project folder, so
        /// otherwise the ?. invocations do nothing.
        /// </summary>
        Action<float> ProgressChangeEvent = null;

        /// <summary>
        /// Builds the helpers and a default configuration before the controls. Load replaces the
        /// configuration when the project folder is known.
        /// </summary>
        public IntelligentForm()
        {
            AllData = new List<ProcessData>();
            resultdata = new ResultFileManagerForm();
            sounder = new Sounder();
            DataCls = new InitialFromFile();
            intellCfg = new IntelligentCfg(true);

            InitializeComponent();
        }

        private void IntelligentForm_Load(object sender, EventArgs e)
        {
            // With no project path, the form shows the message and closes MainWindow if there is
            // one. intellCfg keeps the constructor defaults.
            if (string.IsNullOrEmpty(HiMaxSys.CurrentProjectPath))
            {
                MessageBox.Show(Properties.Resources.YBn22pmij5() + Properties.Resources.mftIk9GAAf());//项目路径指定有问题
                if (MainWindow != null)
                {
                    MainWindow.Close();
                }
                return;
            }

            // Takes the folder part of the project file path. For example, "D:\p\a.prj" gives
            // "D:\p".
            fileNamePath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath);

            // An empty result, such as for a bare file name with no folder, falls through to the
            // same message as a missing path.
            if (fileNamePath.Length != 0)
            {
                // The settings are read from the project folder file (the defaults where it has
                // none) and written back, so the file exists and holds what is displayed and used.
                intellCfg = IntelligentConfig.ReadXML(fileNamePath + @"\" + Properties.Resources.ConfigPath + ".xml");
                IntelligentConfig.WriteXML(intellCfg);

                UpdateDataGridView(intellCfg, textBox_name);

                // This subscription is what routes the worker's progress reports to the progress
                // bar.
                ProgressChangeEvent += progressBar_HIntoMain;
            }
            else
                MessageBox.Show(Properties.Resources.YBn22pmij5() + Properties.Resources.mftIk9GAAf());//项目路径指定有问题
        }

        /// <summary>
        /// Returns true when there is no parent window. Otherwise it closes MainWindow, sends
        /// message 1624 to the owner window, and reports whether the close disposed it.
        /// </summary>
        private bool GetParentForm()
        {
            if (MainWindow == null)
            {
                return true;
            }

            MainWindow.Close();
            WinAPI.SendMessage(this.Owner.Handle, 1624, 0, 0);

            if (MainWindow != null)
                return MainWindow.IsDisposed;
            else
                return true;
        }

        /// <summary>
        /// Builds the multi-line summary: GNSS state, water filter method and intensity, height
        /// filter method and intensity, sampling method and intensity, then output data and file
        /// type. The intensities and output file type are read from the intellCfg field rather than
        /// from o. Every caller here passes intellCfg, so both give the same values.
        /// </summary>
        private void UpdateDataGridView(IntelligentCfg o, TextBox ab)
        {
            // Each helper returns its second argument when the enum value matches none of its
            // branches, so an unmatched setting shows as empty text.
            string c = "", d = "", g = "", i = "", gnss = "";

            c = GetStringFileTypes(o.WaterFilter, c);
            d = GetStringFileTypes(o.HeighFilter, d);
            g = GetStringFileTypess(o.Sample, g);
            i = GetOutputIndex(o.Resoutput, i);
            gnss = GetOuputGNSS(o.GNSSFilter, gnss);

            ab.Text = Properties.Resources.rmIISVl5oI() + "：" + Environment.NewLine
                + Properties.Resources.j39IWjDapV() + "：" + gnss + Environment.NewLine + Environment.NewLine
                + Properties.Resources.snn2F8b9qc() + "：" + Environment.NewLine
                + Properties.Resources.yjOILaZeaA() + "：" + c + "，"
                + Properties.Resources.AdaIF3hDNK() + "：" + intellCfg.WaterFilter.FilterIntensity.ToString() + Environment.NewLine + Environment.NewLine
                + Properties.Resources.RmNIy5SNcE() + "：" + Environment.NewLine
                + Properties.Resources.yjOILaZeaA() + "：" + d + "，"
                + Properties.Resources.AdaIF3hDNK() + "：" + intellCfg.HeighFilter.FilterIntensity.ToString() + Environment.NewLine + Environment.NewLine
                + Properties.Resources.b5g2u5vHSG() + "：" + Environment.NewLine
                + Properties.Resources.RR126GhWwi() + "：" + g + "，"
                + Properties.Resources.el92dq12r0() + "：" + o.Sample.SampleIntensity.ToString() + Environment.NewLine + Environment.NewLine
                + Properties.Resources.rW128CrIr5() + "：" + Environment.NewLine
                + Properties.Resources.QJyIM71bu1() + "：" + i + "，"
                + Properties.Resources.FhnIf0aSIO() + "：" + intellCfg.Resoutput.Resputefile.ToString() + Environment.NewLine;
        }

        /// <summary>
        /// Replaces textBox2's contents with a single line. UpData also writes the progress
        /// percentage into the same box.
        /// </summary>
        void UpdataSoundInfo(string news)
        {
            textBox2.Text = "";
            textBox2.AppendText(news + "\r\n");
        }

        /// <summary>
        /// Edits the water filter section through the WaterFilter dialog. Cancel leaves intellCfg
        /// and the XML untouched, and the dialog is disposed on every path.
        /// </summary>
        void btnClear_Click(object sender, EventArgs e)
        {
            WaterFilter fmWaterFilter = new WaterFilter(intellCfg.WaterFilter);
            try
            {
                if (fmWaterFilter.ShowDialog() == DialogResult.OK)
                {
                    intellCfg.WaterFilter = fmWaterFilter.FilterCfg;

                    UpdateDataGridView(intellCfg, textBox_name);
                    IntelligentConfig.WriteXML(intellCfg);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnHeightCfg_Click：" + ex.Message);
            }
            finally
            {
                if (fmWaterFilter != null)
                {
                    fmWaterFilter.Dispose();
                }
            }
        }

        /// <summary>
        /// Same flow as the water filter button, but for the HeighFilter section through
        /// LevelFilter.
        /// </summary>
        void btnHeightCfg_Click(object o, EventArgs ab)
        {
            LevelFilter fmHeightFilter = new LevelFilter(intellCfg.HeighFilter);
            try
            {
                if (fmHeightFilter.ShowDialog() == DialogResult.OK)
                {
                    intellCfg.HeighFilter = fmHeightFilter.FilterWay;
                    UpdateDataGridView(intellCfg, textBox_name);
                    IntelligentConfig.WriteXML(intellCfg);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnHeightCfg_Click：" + ex.Message);
            }
            finally
            {
                if (fmHeightFilter != null)
                {
                    fmHeightFilter.Dispose();
                }
            }
        }

        /// <summary>
        /// Same flow for the Sample section, which decides how SampleData marks points.
        /// </summary>
        void btnSampleCfg_Click(object o, EventArgs ab)
        {
            Sampling fmSampling = new Sampling(intellCfg.Sample);
            try
            {
                if (fmSampling.ShowDialog() == DialogResult.OK)
                {
                    intellCfg.Sample = fmSampling.sampleCfg;
                    UpdateDataGridView(intellCfg, textBox_name);
                    IntelligentConfig.WriteXML(intellCfg);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnHeightCfg_Click：" + ex.Message);
            }
            finally
            {
                if (fmSampling != null)
                {
                    fmSampling.Dispose();
                }
            }
        }

        /// <summary>
        /// Passes the chosen .txt file to sounder.ReadFile. A cancelled dialog or an empty name
        /// only writes to the console. The return inside try still runs finally, so the dialog is
        /// disposed.
        /// </summary>
        void btnSound_Click(object o, EventArgs ab)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            try
            {
                dialog.Title = "选择声速文件";
                dialog.InitialDirectory = "";
                dialog.Filter = "声速文件(*.txt)|*.txt";
                dialog.Multiselect = false;
                if (dialog.ShowDialog() == DialogResult.OK && dialog.FileName != "")
                {
                    Console.WriteLine("读取声速文件：{0}", dialog.FileName);
                    sounder.ReadFile(dialog.FileName);
                    return;
                }

                Console.WriteLine("未选择声速文件");
            }
            finally
            {
                if (dialog != null)
                {
                    dialog.Dispose();
                }
            }
        }

        void Empty_Click(object o, EventArgs ab)
        {

        }

        /// <summary>
        /// Collects the input files on the UI thread, then runs the whole per-file pipeline on a
        /// separate task so the form keeps repainting. Exceptions before the task starts go only to
        /// the console.
        /// </summary>
        void btnOK_Click(object o, EventArgs ab)
        {
            List<string> fileNames = null;
            try
            {
                cancellationTokenSource = new CancellationTokenSource();

                fileNames = new List<string>();
                fileNames.Clear();

                // The input folder is a fixed subfolder of the project folder. If it is missing,
                // Directory.GetFiles throws and the catch below writes the message to the console.
                string surveyingDataPath = fileNamePath + @"\测量数据";
                if (surveyingDataPath.Length == 0)
                {
                    return;
                }

                // Only .sda files directly in that folder are taken, not subfolders.
                string[] files = Directory.GetFiles(surveyingDataPath, "*.sda");

                // A value of 0 sets the bar to 0 but does not show countPanel, because UpData
                // shows it only above 0.
                ProgressChangeEvent?.Invoke(0);

                foreach (string file in files)
                {
                    fileNames.Add(file);
                }

                // With no files, nothing starts and the button stays enabled.
                if (fileNames.Count <= 0)
                {
                    return;
                }

                if (task != null)
                {
                    cancellationTokenSource.Cancel();
                    CancellationToken cancellationToken = cancellationTokenSource.Token;
                    cancellationToken.ThrowIfCancellationRequested();
                    task = null;
                }

                // The body runs on a thread-pool thread. Progress and the final button state reach
                // the UI through Invoke.
                task = new Task(() =>
                {
                    try
                    {
                        string fileName = "";
                        ProgressChangeEvent?.Invoke(5);

                        int total = fileNames.Count;
                        int count = 0;
                        foreach (var file in fileNames)
                        {
                            AllData.Clear();

                            // Stores a fresh SamplingClassIntell for this file in collectionClass.
                            // Every following call in this loop uses that field.
                            GetFileType(file, fileName);

                            // Fills collectionClass.processDataList, which is copied to an array
                            // next.
                            collectionClass.ReadSurveydata();

                            ProcessData[] realProcessdata = collectionClass.processDataList.ToArray();

                            // May drop points, but only for one software type. The depth array
                            // below is built afterwards, so its indices match the remaining
                            // points.
                            realProcessdata = GNSSFilterData(intellCfg, realProcessdata);

                            // The depths are copied as doubles before the water pass, so the
                            // height pass works on the values from before that pass.
                            double[] waterDepth = new double[realProcessdata.Length];
                            for (int i = 0; i < waterDepth.Length; i++)
                            {
                                waterDepth[i] = realProcessdata[i].OriginalData.WaterHeight;
                            }

                            // Starts as all zeros and is filled only by the height pass when its
                            // intensity is above 0.
                            double[] changeFilteredDepth = new double[waterDepth.Length];

                            // First the water filter acts on the points themselves, then the
                            // height filter sets each point's HeightCorrect from the filtered
                            // depth copy.
                            realProcessdata = Heightfilter(0, realProcessdata, intellCfg.WaterFilter.FilterIntensity, waterDepth, changeFilteredDepth);
                            realProcessdata = Heightfilter(1, realProcessdata, intellCfg.HeighFilter.FilterIntensity, waterDepth, changeFilteredDepth);

                            // The returned list is not needed because SampleData leaves its result
                            // in AllData, which is written next.
                            SampleData(realProcessdata, intellCfg.Sample.SampleMethod, intellCfg.Sample.SampleIntensity);

                            WriteResultFile(AllData.ToArray());

                            // Maps finished files onto 5..95: progress = 5 + 90 * count / total.
                            // For example, 2 of 4 files gives 0.5 * 90 + 5 = 50, and the last file
                            // gives 95.
                            count++;
                            float step = (float)count / (float)total;
                            step = step * 90 + 5;

                            ProgressChangeEvent?.Invoke(step);
                        }

                        List<ResFileInfo> FileInformation = new List<ResFileInfo>();
                        List<string> FileInformationName = new List<string>();

                        // Reads back every .res file in the result folder, including ones from
                        // earlier runs, not only those just written.
                        DatadealwithOutFileInfo(FileInformation, FileInformationName);

                        // With nothing read back, the message is shown and the run ends at 95.
                        // countPanel then stays visible and ControlBox stays off, because only 100
                        // resets them.
                        if (FileInformation.Count != 0)
                        {
                            PresentationInformation(FileInformation, FileInformationName);
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.ECxIgjrr3g());//当前文件下数据文件有问题
                            return;
                        }
                        // Reaching 100 hides the progress panel and restores the title-bar
                        // controls.
                        ProgressChangeEvent?.Invoke(100);
                    }
                    catch (Exception ex)
                    {
                        // Failures inside the task are shown in a message box raised from the
                        // worker thread.
                        MessageBox.Show("btnHeightCfg_Click：" + ex.Message);
                    }
                    finally
                    {
                        // The button comes back once this run has ended, however it ended.
                        this.Invoke(new EventHandler((sender, e) => btnOK.Enabled = true));
                    }
                });

                // A second run on the same AllData, collectionClass and settings would race this
                // one, so the button stays disabled while it runs.
                btnOK.Enabled = false;
                // Start queues the task and the handler returns at once without waiting for it.
                task.Start();
            }
            catch (Exception ex)
            {
                task = null;
                Console.WriteLine(ex.Message);
            }

            // The field is cleared right after the start, so this class keeps no handle on the
            // running task. The disabled button is what blocks a second run.
            task = null;
        }

        /// <summary>
        /// Copies the configured GNSS state into gnssConditions, with any value outside the four
        /// cases treated as RTK. It then applies the filter through Waterlevelfilter.
        /// </summary>
        ProcessData[] GNSSFilterData(IntelligentCfg cfg, ProcessData[] realprocessdata)
        {
            switch (cfg.GNSSFilter.GNSSState)
            {
                case EnumGNSS.RTK:
                    gnssConditions = EnumGNSS.RTK;
                    break;
                case EnumGNSS.Difference:
                    gnssConditions = EnumGNSS.Difference;
                    break;
                case EnumGNSS.Float:
                    gnssConditions = EnumGNSS.Float;
                    break;
                case EnumGNSS.Single:
                    gnssConditions = EnumGNSS.Single;
                    break;
                default:
                    gnssConditions = EnumGNSS.RTK;
                    break;
            }

            realprocessdata = Waterlevelfilter(gnssConditions, realprocessdata);

            return realprocessdata;
        }

        /// <summary>
        /// Only when SoftwareType is (HiMaxType)1 does collectionClass filter the points by the
        /// GNSS condition. Otherwise the array comes back unchanged.
        /// </summary>
        ProcessData[] Waterlevelfilter(EnumGNSS conditions, ProcessData[] realprocessdata)
        {
            if (HiMaxSys.SoftwareType == (HiMaxType)1)
            {
                realprocessdata = collectionClass.GetFilteredData(realprocessdata, conditions);
            }

            return realprocessdata;
        }

        /// <summary>
        /// type 0 runs the water filter on the points through ClassFilter; type 1 runs the height
        /// filter on the depth array through CurveFit and sets HeightCorrect. Any other type only
        /// saves the log.
        /// </summary>
        ProcessData[] Heightfilter(int type, ProcessData[] realprocessdata, int liter, double[] dat, double[] datChange)
        {
            // Scales the configured intensity by 5 before passing it on. For example, intensity 3
            // gives 15, and intensity 0 or below skips filtering entirely.
            liter = liter * 5;

            if (type == 0)
            {
                if (liter > 0)
                {
                    if (intellCfg.WaterFilter.FilterMethod == EnumFilterWay.Median)
                    {
                        // Each water filter method is applied twice to the same points, first with
                        // the flag true and then false.
                        ClassFilter.Median(realprocessdata, liter, true);
                        ClassFilter.Median(realprocessdata, liter, false);
                    }
                    else if (intellCfg.WaterFilter.FilterMethod == EnumFilterWay.WeightAverage)
                    {
                        ClassFilter.Weighing(realprocessdata, liter, true);
                        ClassFilter.Weighing(realprocessdata, liter, false);
                    }
                    else if (intellCfg.WaterFilter.FilterMethod == EnumFilterWay.Statistics)
                    {
                        ClassFilter.Statistics(realprocessdata, liter, 1.7f, true);
                        ClassFilter.Statistics(realprocessdata, liter, 1.7f, false);
                    }
                }
            }
            else if (type == 1)
            {
                if (liter > 0)
                {
                    if (intellCfg.HeighFilter.FilterMethod == EnumFilterWay.Median)
                    {
                        // The CurveFit methods write the filtered depths into datChange, leaving
                        // dat unchanged.
                        CurveFit.midfilter(dat, liter, ref datChange);
                    }
                    else if (intellCfg.HeighFilter.FilterMethod == EnumFilterWay.WeightAverage)
                    {
                        CurveFit.WeightedAverage(dat, liter, ref datChange);
                    }
                    else if (intellCfg.HeighFilter.FilterMethod == EnumFilterWay.Statistics)
                    {
                        CurveFit.StatisticMethod(dat, liter, 1.7f, ref datChange);
                    }

                    // Converts the filtered depths into per-point corrections. This runs only when
                    // the intensity was above 0.
                    SetHeightCorrect(0, datChange, realprocessdata);
                }
            }

            // Runs after both passes, even when neither filtered anything.
            collectionClass.SaveLogInfo();

            return realprocessdata;
        }

        /// <summary>
        /// Sets HeightCorrect[j] = datChange[j] − OriginalData.Height. For example, a filtered
        /// value of 12.4 and a height of 12.1 give 0.3. realprocessdata must have at least
        /// datChange.Length elements; here both come from the same array.
        /// </summary>
        void SetHeightCorrect(int defaultValue, double[] datChange, ProcessData[] realprocessdata)
        {
            for (int j = 0; j < datChange.Length; j++)
            {
                if (datChange != null)
                {
                    realprocessdata[j].HeightCorrect = datChange[j] - realprocessdata[j].OriginalData.Height;
                }
                else
                {
                    realprocessdata[j].HeightCorrect = defaultValue;
                }
            }
        }

        /// <summary>
        /// The result folder path ends with a separator; the file name is joined to it here and in
        /// WriteResultFile.
        /// </summary>
        SamplingClassIntell GetFileType(string filepath, string filename)
        {
            // The file name is derived from the path, so the argument passed in is not used. For
            // example, "...\line01.sda" gives "line01".
            filename = Path.GetFileNameWithoutExtension(filepath);

            FileAttribute fileAttribute = new FileAttribute();

            string Surveydatapath = fileNamePath + @"\测量数据";
            string Resultdatapath = fileNamePath + @"\成果\";

            // A new instance per call replaces the previous file's collectionClass, so no state
            // carries from one file to the next.
            collectionClass = new SamplingClassIntell(Surveydatapath, Resultdatapath);

            fileAttribute.FileName = filename;

            fileAttribute.FileDatapath = filepath;

            // For "line01" this is "<result folder>line01_temp".
            fileAttribute.FileTempPath = Resultdatapath + filename + "_temp";

            collectionClass.CurrentFile = fileAttribute;

            return collectionClass;
        }

        /// <summary>
        /// Marks IsSampled on the points by the chosen method and returns them as AllData. The list
        /// holds the same ProcessData objects as d, so the marks also show in the array.
        /// </summary>
        List<ProcessData> SampleData(ProcessData[] d, EnumSampleWay e, double n)
        {
            AllData = d.ToList<ProcessData>();

            int count = AllData.Count;
            // With zero or one point no method runs, and each point keeps its existing IsSampled
            // value.
            if (count > 1)
            {
                switch (e)
                {
                    case EnumSampleWay.DistenceSample:
                        {
                            DataCls.DistenceSampleFrame(n, AllData);

                            break;
                        }
                    case EnumSampleWay.MaxSample:
                        {
                            DataCls.MaxOrMinDepthFrame(n, 0, AllData);

                            break;
                        }
                    case EnumSampleWay.MinSample:
                        {
                            DataCls.MaxOrMinDepthFrame(n, 1, AllData);

                            break;
                        }
                    // A point is kept when bit value 4 of SampleQuality is set or MarkStr parses
                    // to 1. For example, SampleQuality 6 (6 & 4 = 4) is kept. A MarkStr that does
                    // not parse counts as 0.
                    case EnumSampleWay.SignAndManuSample:
                        {
                            for (int i = 0; i < count; i++)
                            {
                                AllData[i].IsSampled = false;

                                int dd;
                                int.TryParse(AllData[i].MarkStr, out dd);
                                if (((int)AllData[i].OriginalData.SampleQuality & 4) != 0 || dd == 1)
                                {
                                    AllData[i].IsSampled = true;
                                }
                            }
                            break;
                        }
                    // Same as the previous case, using bit value 4 alone.
                    case EnumSampleWay.SignSample:
                        {
                            for (int i = 0; i < count; i++)
                            {
                                AllData[i].IsSampled = false;

                                if (((int)AllData[i].OriginalData.SampleQuality & 4) != 0)
                                {
                                    AllData[i].IsSampled = true;
                                }
                            }
                            break;
                        }
                    case EnumSampleWay.TimeSample:
                        {
                            DataCls.TimeSampleFrame(n, AllData);

                            break;
                        }
                    case EnumSampleWay.ALLSample:
                        {
                            for (int i = 0; i < count; i++)
                            {
                                AllData[i].IsSampled = true;
                            }
                            break;
                        }
                }
            }

            return AllData;
        }

        /// <summary>
        /// Names the output after the input file plus a suffix for the sampling method, and writes
        /// every point with its IsSampled mark. Distance and time sampling use the intensity as the
        /// suffix; for example, "line01" with intensity 5 gives "line01_5.res".
        /// </summary>
        bool WriteResultFile(ProcessData[] points)
        {
            bool Flag = false;

            string bb = "_";
            if (intellCfg.Sample.SampleMethod == EnumSampleWay.SignSample)
            {
                bb = "_符合采样";
            }
            else if (intellCfg.Sample.SampleMethod == EnumSampleWay.MaxSample)
            {
                bb = "_" + intellCfg.Sample.SampleMethod.ToString() + "_最大抽条";
            }
            else if (intellCfg.Sample.SampleMethod == EnumSampleWay.MinSample)
            {
                bb = "_" + intellCfg.Sample.SampleMethod.ToString() + "_最小抽条";
            }
            else if (intellCfg.Sample.SampleMethod == EnumSampleWay.SignAndManuSample)
            {
                bb = "_人工抽条";
            }
            else if (intellCfg.Sample.SampleMethod == EnumSampleWay.ALLSample)
            {
                bb = "_全部采样";
            }
            else
            {
                bb = "_" + intellCfg.Sample.SampleIntensity.ToString();
            }

            string outputfile = collectionClass.ResultDatapath + collectionClass.CurrentFile.FileName + bb + ".res"; //输出成果文件名保持与输入一致

            // Converts every point, sampled or not, to result points.
            ResPointData[] resPoints = ProcessData.ProcessToResult(points);

            ResFileInfo resFileInfo = new ResFileInfo();

            resFileInfo.bCoordCorrect = false;

            resFileInfo.bDelayCorrect = false;

            resFileInfo.bDraftCorrect = false;

            // Height correction is the only correction flagged, matching the HeightCorrect values
            // set by the height pass.
            resFileInfo.bHeightCorrect = true;

            resFileInfo.bTideCorrect = false;

            resFileInfo.Points = resPoints;

            resFileInfo.EchoType = (int)collectionClass.CurrentFile.DepthM;

            // An empty point array leaves RecordTime at its default.
            if (resPoints.Length != 0)
            {
                resFileInfo.RecordTime = Units.ToDateTime(resPoints[0].OrgData.Time);
            }

            // On a failed write it returns false, and SamplingFile, bCorrectFlag and the log are
            // left unchanged.
            if (!ProjectMapFileEx.WriteResFile(outputfile, resFileInfo))
            {
                return Flag;
            }

            Flag = true;

            // Stores the output name without extension, for example "line01_5".
            collectionClass.CurrentFile.SamplingFile = Path.GetFileNameWithoutExtension(outputfile);

            bCorrectFlag = true;

            collectionClass.SaveLogInfo();

            return Flag;
        }

        /// <summary>
        /// Exports the read-back result files to the chosen folder in the configured format. A
        /// ResultData value other than DataAll or DataLow exports nothing.
        /// </summary>
        void PresentationInformation(List<ResFileInfo> outfileinfo, List<String> outfilename)
        {
            string outResults = "";
            // The static path from the output dialog wins. When it is empty, a fixed folder under
            // the result folder is used.
            if (ResOutputForm.selectedPath == "")
            {
                outResults = fileNamePath + @"\成果\处理数据";
            }
            else
            {
                outResults = ResOutputForm.selectedPath;
            }

            // Maps the file type to the exporter's index: TXT 0, HYPACK 1, EPS1 2, EPS2 3, ENC1 4,
            // ENC2 5, CAD 6. Any other value stays at 0.
            int outputtype = 0;

            if (intellCfg.Resoutput.Resputefile == EnumResoutputFile.TXT)
            {
                outputtype = 0;
            }
            else if (intellCfg.Resoutput.Resputefile == EnumResoutputFile.HYPACK)
            {
                outputtype = 1;
            }
            else if (intellCfg.Resoutput.Resputefile == EnumResoutputFile.EPS1)
            {
                outputtype = 2;
            }
            else if (intellCfg.Resoutput.Resputefile == EnumResoutputFile.EPS2)
            {
                outputtype = 3;
            }
            else if (intellCfg.Resoutput.Resputefile == EnumResoutputFile.ENC1)
            {
                outputtype = 4;
            }
            else if (intellCfg.Resoutput.Resputefile == EnumResoutputFile.ENC2)
            {
                outputtype = 5;
            }
            else if (intellCfg.Resoutput.Resputefile == EnumResoutputFile.CAD)
            {
                outputtype = 6;
            }
            // Until the output dialog has been opened once the flag is true. After that it is the
            // Combine value of the last dialog shown.
            bool aa = true;
            if (outputForm == null)
            {
                aa = true;
            }
            else
            {
                aa = outputForm.Combine;
            }
            // The last export argument is true for DataAll and false for DataLow.
            bool bb = true;
            if (intellCfg.Resoutput.ResultData == EnumResoutputData.DataAll)
            {
                resultdata.OutPutResultFile(outResults, outputtype, outfileinfo, outfilename, aa, bb);
            }
            else if (intellCfg.Resoutput.ResultData == EnumResoutputData.DataLow)
            {
                resultdata.OutPutResultFile(outResults, outputtype, outfileinfo, outfilename, aa, false);
            }
        }

        /// <summary>
        /// Fills both lists in parallel, one entry per readable .res file in the result folder;
        /// files that read back as null are skipped. Each display name is the file name with .eps1
        /// for DataAll or .eps2 for DataLow. Only the second element of date1, the name, is kept.
        /// </summary>
        List<ResFileInfo> DatadealwithOutFileInfo(List<ResFileInfo> outfileinfo, List<String> outfilename)
        {
            string outputPath = fileNamePath + @"\成果";

            if (Directory.Exists(outputPath))
            {
                DirectoryInfo d = new DirectoryInfo(outputPath);
                FileInfo[] fileInfos = d.GetFiles("*.res");
                int aa = fileInfos.Length;

                if (intellCfg.Resoutput.ResultData == EnumResoutputData.DataAll)
                {
                    for (int i = 0; i < aa; i++)
                    {
                        ResFileInfo resFileInfo = ProjectMapFileEx.ReadResFile(fileInfos[i].FullName);
                        if (resFileInfo != null)
                        {
                            string[] date1 = new string[]{
                            "", System.IO.Path.GetFileNameWithoutExtension
                            (fileInfos[i].FullName) + ".eps1", resFileInfo.Points.Length.ToString(),
                        resultdata.GetStringTideStatus(resFileInfo.bTideCorrect,resFileInfo.bHeightCorrect)
                            ,resFileInfo.RecordTime};
                            outfileinfo.Add(resFileInfo);

                            outfilename.Add(date1[1]);
                        }
                    }
                }
                else if (intellCfg.Resoutput.ResultData == EnumResoutputData.DataLow)
                {
                    for (int i = 0; i < aa; i++)
                    {
                        ResFileInfo resFileInfo = ProjectMapFileEx.ReadResFile(fileInfos[i].FullName);
                        if (resFileInfo != null)
                        {
                            string[] date1 = new string[]{
                            "", System.IO.Path.GetFileNameWithoutExtension
                            (fileInfos[i].FullName) + ".eps2", resFileInfo.Points.Length.ToString(),
                        resultdata.GetStringTideStatus(resFileInfo.bTideCorrect,resFileInfo.bHeightCorrect)
                            ,resFileInfo.RecordTime};

                            outfileinfo.Add(resFileInfo);

                            outfilename.Add(date1[1]);
                        }
                    }
                }
            }
            else
            {
                // A missing result folder shows the message and returns the lists empty, which
                // leads the caller to its error message.
                MessageBox.Show(Properties.Resources.JmOIhLue5M());
            }

            return outfileinfo;
        }

        /// <summary>
        /// Returns the display text for the filter method, or outputname unchanged for any other
        /// value.
        /// </summary>
        string GetStringFileTypes(FilterConfig cfg, string outputname)
        {
            if (cfg.FilterMethod == EnumFilterWay.Median)
            {
                outputname = Properties.Resources.hEdI62lRSH();//中值滤波
            }
            else if (cfg.FilterMethod == EnumFilterWay.WeightAverage)
            {
                outputname = Properties.Resources.ain2LuLCMi();
            }
            else if (cfg.FilterMethod == EnumFilterWay.Statistics)
            {
                outputname = Properties.Resources.EF12UjlLem();
            }
            return outputname;
        }

        /// <summary>
        /// Returns the display text for the sampling method, or outputname unchanged for any other
        /// value.
        /// </summary>
        string GetStringFileTypess(SampleConfig cfg, string outputname)
        {
            if (cfg.SampleMethod == EnumSampleWay.DistenceSample)
            {
                outputname = Properties.Resources.o06IU0EFGf();
            }
            else if (cfg.SampleMethod == EnumSampleWay.SignSample)
            {
                outputname = Properties.Resources.jiP2gZt5MK();
            }
            else if (cfg.SampleMethod == EnumSampleWay.ALLSample)
            {
                outputname = Properties.Resources.tVxIusR6uo();
            }
            else if (cfg.SampleMethod == EnumSampleWay.MaxSample)
            {
                outputname = Properties.Resources.BRPIXaGKtN();
            }
            else if (cfg.SampleMethod == EnumSampleWay.MinSample)
            {
                outputname = Properties.Resources.k2L2h3iLSA();
            }
            else if (cfg.SampleMethod == EnumSampleWay.SignAndManuSample)
            {
                outputname = Properties.Resources.AlE2XIPyIf();
            }
            else if (cfg.SampleMethod == EnumSampleWay.TimeSample)
            {
                outputname = Properties.Resources.y8l2fSgYnT();
            }
            return outputname;
        }

        /// <summary>
        /// Returns the display text for the GNSS state, or outputname unchanged for any other
        /// value.
        /// </summary>
        string GetOuputGNSS(GNSSConfig cfg, string outputname)
        {
            if (cfg.GNSSState == EnumGNSS.RTK)
            {
                outputname = Properties.Resources.VOv2ZmeP1H();
            }
            else if (cfg.GNSSState == EnumGNSS.Difference)
            {
                outputname = Properties.Resources.OpEIoYBZWG();
            }
            else if (cfg.GNSSState == EnumGNSS.Float)
            {
                outputname = Properties.Resources.IRsIDtQi1g();
            }
            else if (cfg.GNSSState == EnumGNSS.Single)
            {
                outputname = Properties.Resources.fOW2o3ckWZ();
            }

            return outputname;
        }

        /// <summary>
        /// Returns the display text for the output data choice, or outputname unchanged for any
        /// other value.
        /// </summary>
        string GetOutputIndex(ResoutputConfig cfg, string outputname)
        {
            if (cfg.ResultData == EnumResoutputData.DataAll)
            {
                outputname = Properties.Resources.o64ICpIVWt();
            }
            else if (cfg.ResultData == EnumResoutputData.DataLow)
            {
                outputname = Properties.Resources.GVJ2ARA3o9();
            }
            return outputname;
        }

        /// <summary>
        /// Called from the worker task. Once the window handle exists, Invoke runs UpData on the UI
        /// thread and blocks the worker until it returns.
        /// </summary>
        void progressBar_HIntoMain(float step)
        {
            if (IsHandleCreated)
            {
                this.Invoke(new EventHandler((sender, e) => UpData(step)));
            }
            else
            {
                UpData(step);
            }
        }

        /// <summary>
        /// Above 0 it shows the progress panel and hides the title-bar buttons so the window cannot
        /// be closed mid-run. The bar gets the floored value, for example 50.7 becomes 50, while
        /// the text shows "50.7%".
        /// </summary>
        void UpData(float Process)
        {
            if (Process > 0)
            {
                countPanel.Visible = true;
                this.ControlBox = false;
            }

            int Pro = (int)Math.Floor(Process);
            progressBar_HInto.Value = Pro;
            textBox2.Text = Process.ToString() + "%";

            if (Process >= 100)
            {
                countPanel.Visible = false;
                this.ControlBox = true;
            }
        }

        /// <summary>
        /// The dialog is kept in outputForm even after disposal, so PresentationInformation can
        /// read its Combine value later.
        /// </summary>
        void btnOutputCfg_Click(object o, EventArgs ab)
        {
            ResOutputForm fmOutput = new ResOutputForm(intellCfg.Resoutput);

            try
            {
                outputForm = fmOutput;
                if (fmOutput.ShowDialog() == DialogResult.OK)
                {
                    intellCfg.Resoutput = fmOutput.Resoutputcfg;

                    UpdateDataGridView(intellCfg, textBox_name);
                    IntelligentConfig.WriteXML(intellCfg);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnHeightCfg_Click：" + ex.Message);
            }
            finally
            {
                if (fmOutput != null)
                {
                    fmOutput.Dispose();
                }
            }
        }

        /// <summary>
        /// Same flow as the other settings buttons, for the GNSSFilter section used by
        /// GNSSFilterData.
        /// </summary>
        void btnGNSSCfg_Click(object o, EventArgs ab)
        {
            GNSSFilter fmGNSSFilter = new GNSSFilter(intellCfg.GNSSFilter);
            try
            {
                if (fmGNSSFilter.ShowDialog() == DialogResult.OK)
                {
                    intellCfg.GNSSFilter = fmGNSSFilter.GNSSFilterWay;
                    UpdateDataGridView(intellCfg, textBox_name);
                    IntelligentConfig.WriteXML(intellCfg);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnHeightCfg_Click：" + ex.Message);
            }
            finally
            {
                if (fmGNSSFilter != null)
                {
                    fmGNSSFilter.Dispose();
                }
            }
        }
        #region 组件代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base Form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        Panel panel_Main;
        /// <summary>
        /// 用来对所有组件进行管理
        /// </summary>
        TableLayoutPanel tableLayoutPanel_BoxContainer;
        Panel topPanel;
        Panel contentPanel;
        Button btn_LoginOk;
        Panel ListBoxStatic;
        Label lblMessage;
        Panel cfgPanel;
        /// <summary>
        /// Read-only box that shows the settings summary built by UpdateDataGridView.
        /// </summary>
        TextBox textBox_name;
        /// <summary>
        /// Visible only while progress is above 0 and below 100.
        /// </summary>
        Panel countPanel;

        ProgressBar progressBar_HInto;
        /// <summary>
        /// 存放界面上一些操作按钮
        /// </summary>
        Panel operationPanel;
        /// <summary>
        /// Starts the batch run, and is disabled until that run ends.
        /// </summary>
        Button btnOK;
        Button btnGNSSCfg;
        Button btnHeightCfg;
        Button btnSampleCfg;
        Button btnOutputCfg;
        Button btnClear;

        /// <summary>
        /// Creates the controls and takes their layout and text from the form's resources. It wires
        /// the Load handler and one Click handler per settings button and OK; the button labelled
        /// btnClear opens the water filter dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntelligentForm));
            this.panel_Main = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_BoxContainer = new System.Windows.Forms.TableLayoutPanel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.operationPanel = new System.Windows.Forms.Panel();
            this.btnGNSSCfg = new System.Windows.Forms.Button();
            this.btnOutputCfg = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSampleCfg = new System.Windows.Forms.Button();
            this.btnHeightCfg = new System.Windows.Forms.Button();
            this.btn_LoginOk = new System.Windows.Forms.Button();
            this.ListBoxStatic = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.cfgPanel = new System.Windows.Forms.Panel();
            this.countPanel = new System.Windows.Forms.Panel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.progressBar_HInto = new System.Windows.Forms.ProgressBar();
            this.textBox_name = new System.Windows.Forms.TextBox();

            this.panel_Main.SuspendLayout();

            this.tableLayoutPanel_BoxContainer.SuspendLayout();

            this.topPanel.SuspendLayout();

            this.contentPanel.SuspendLayout();

            this.operationPanel.SuspendLayout();

            this.ListBoxStatic.SuspendLayout();

            this.cfgPanel.SuspendLayout();

            this.countPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Main
            // 
            this.panel_Main.Controls.Add(this.tableLayoutPanel_BoxContainer);
            resources.ApplyResources(this.panel_Main, "panel_Main");
            this.panel_Main.Name = "panel_Main";
            // 
            // tableLayoutPanel_BoxContainer
            // 
            resources.ApplyResources(this.tableLayoutPanel_BoxContainer, "tableLayoutPanel_BoxContainer");
            this.tableLayoutPanel_BoxContainer.Controls.Add(this.topPanel, 0, 0);
            this.tableLayoutPanel_BoxContainer.Controls.Add(this.ListBoxStatic, 1, 0);
            this.tableLayoutPanel_BoxContainer.Controls.Add(this.cfgPanel, 2, 0);
            this.tableLayoutPanel_BoxContainer.Name = "tableLayoutPanel_BoxContainer";
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.contentPanel);
            this.topPanel.Controls.Add(this.btn_LoginOk);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            this.tableLayoutPanel_BoxContainer.SetRowSpan(this.topPanel, 2);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.operationPanel);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Name = "contentPanel";
            // 
            // operationPanel
            // 
            this.operationPanel.Controls.Add(this.btnGNSSCfg);
            this.operationPanel.Controls.Add(this.btnOutputCfg);
            this.operationPanel.Controls.Add(this.btnOK);
            this.operationPanel.Controls.Add(this.btnClear);
            this.operationPanel.Controls.Add(this.btnSampleCfg);
            this.operationPanel.Controls.Add(this.btnHeightCfg);
            resources.ApplyResources(this.operationPanel, "operationPanel");
            this.operationPanel.Name = "operationPanel";
            // 
            // btnGNSSCfg
            // 
            this.btnGNSSCfg.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnGNSSCfg.FlatAppearance.BorderColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnGNSSCfg, "btnGNSSCfg");
            this.btnGNSSCfg.Name = "btnGNSSCfg";
            this.btnGNSSCfg.UseVisualStyleBackColor = false;
            btnGNSSCfg.Click += new EventHandler(btnGNSSCfg_Click);
            // 
            // btnOutputCfg
            // 
            this.btnOutputCfg.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOutputCfg.FlatAppearance.BorderColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnOutputCfg, "btnOutputCfg");
            this.btnOutputCfg.Name = "btnOutputCfg";
            this.btnOutputCfg.UseVisualStyleBackColor = false;
            this.btnOutputCfg.Click += new System.EventHandler(this.btnOutputCfg_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear.FlatAppearance.BorderColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += new EventHandler(btnClear_Click);
            // 
            // btnSampleCfg
            // 
            this.btnSampleCfg.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSampleCfg.FlatAppearance.BorderColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnSampleCfg, "btnSampleCfg");
            this.btnSampleCfg.Name = "btnSampleCfg";
            this.btnSampleCfg.UseVisualStyleBackColor = false;
            btnSampleCfg.Click += new EventHandler(btnSampleCfg_Click);
            // 
            // btnHeightCfg
            // 
            this.btnHeightCfg.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnHeightCfg.FlatAppearance.BorderColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnHeightCfg, "btnHeightCfg");
            this.btnHeightCfg.Name = "btnHeightCfg";
            this.btnHeightCfg.UseVisualStyleBackColor = false;
            btnHeightCfg.Click += new EventHandler(btnHeightCfg_Click);
            // 
            // btn_LoginOk
            // 
            resources.ApplyResources(this.btn_LoginOk, "btn_LoginOk");
            this.btn_LoginOk.Name = "btn_LoginOk";
            this.btn_LoginOk.UseVisualStyleBackColor = true;
            // 
            // ListBoxStatic
            // 
            this.ListBoxStatic.Controls.Add(this.lblMessage);
            resources.ApplyResources(this.ListBoxStatic, "ListBoxStatic");
            this.ListBoxStatic.Name = "ListBoxStatic";
            this.tableLayoutPanel_BoxContainer.SetRowSpan(this.ListBoxStatic, 2);
            // 
            // lblMessage
            // 
            this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // cfgPanel
            // 
            this.cfgPanel.Controls.Add(this.countPanel);
            this.cfgPanel.Controls.Add(this.textBox_name);
            resources.ApplyResources(this.cfgPanel, "cfgPanel");
            this.cfgPanel.Name = "cfgPanel";
            this.tableLayoutPanel_BoxContainer.SetRowSpan(this.cfgPanel, 3);
            // 
            // countPanel
            // 
            this.countPanel.Controls.Add(this.textBox2);
            this.countPanel.Controls.Add(this.progressBar_HInto);
            resources.ApplyResources(this.countPanel, "countPanel");
            this.countPanel.Name = "countPanel";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // progressBar_HInto
            // 
            resources.ApplyResources(this.progressBar_HInto, "progressBar_HInto");
            this.progressBar_HInto.Name = "progressBar_HInto";
            // 
            // textBox_name
            // 
            resources.ApplyResources(this.textBox_name, "textBox_name");
            this.textBox_name.Name = "textBox_name";
            this.textBox_name.ReadOnly = true;
            // 
            // IntelligentForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.panel_Main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IntelligentForm";
            this.Load += new System.EventHandler(this.IntelligentForm_Load);

            this.panel_Main.ResumeLayout(false);

            this.tableLayoutPanel_BoxContainer.ResumeLayout(false);

            this.topPanel.ResumeLayout(false);

            this.contentPanel.ResumeLayout(false);

            this.operationPanel.ResumeLayout(false);

            this.ListBoxStatic.ResumeLayout(false);

            this.cfgPanel.ResumeLayout(false);
            this.cfgPanel.PerformLayout();

            this.countPanel.ResumeLayout(false);
            this.countPanel.PerformLayout();

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 扫描测量数据进度显示控件
        /// </summary>
        TextBox textBox2;

       #endregion

    }
}
