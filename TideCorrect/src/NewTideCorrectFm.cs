/*
 * Lists the current project's survey-line result files in a checkable list and applies a tide
 * correction to every point of each checked file. The correction uses one of three modes, chosen
 * by radio buttons: selected tide stations, selected tide areas, or a fixed value. The right-hand
 * panel hosts one child form at a time in tmp; switching modes closes that form and embeds a new
 * one. btnCorrect_Click casts tmp to the type that matches the checked mode to read its selection.
 * Each file is then written back through SaveCorrectedFile, which sets the status column, and a
 * run log is shown in TxtFixAera.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Collector;
using HCollector;
using HCollector.DataSturct;

using SCollector;
using SCollector.FunctionClass;

using TideCorrect.Controls;
using TideCorrect.FunctionClass;
using TideCorrect.Properties;


namespace TideCorrect
{
    public class NewTideCorrectFm : Form
    {
        /// <summary>
        /// Filled once in the constructor; its TideFiles and TideAreas are handed to the embedded
        /// child forms and tm itself to NewStationForm, so they all work on the same station and
        /// area data.
        /// </summary>
        private TideManager tm;                 //定义潮位管理器
        private string tdeFileDefaultPath;      //潮位数据文件默认保存路径
        /// <summary>
        /// Holds exactly one embedded child form, whose type must match the checked radio button,
        /// because btnCorrect_Click casts it by mode and a mismatch would throw
        /// InvalidCastException.
        /// </summary>
        private Form tmp;		                //定义界面管理中临时存放其他子界面的变量

        private NewStationForm newSatFm;		//添加新潮位站的界面

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton tFix;
        private System.Windows.Forms.RadioButton tAreas;
        private System.Windows.Forms.RadioButton tStations;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ListView lvFiles;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.LinkLabel lnkUncheckAll;
        private System.Windows.Forms.LinkLabel lnkCheckAll;
        private System.Windows.Forms.Button btnCorrect;
        private System.Windows.Forms.LinkLabel lnkInvert;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.TextBox TxtFixAera;
        private System.Windows.Forms.Splitter splitter1;


        /// <summary>
        /// 加载程序
        /// </summary>
        public NewTideCorrectFm()
        {
            InitializeComponent();

            // The tide folder sits next to the project file: the directory part of
            // CurrentProjectPath followed by \TideFiles.
            tdeFileDefaultPath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\TideFiles";

            tm = new TideManager();
            // tm must be loaded here, before the Load event, because LoadData passes tm.TideFiles
            // to the first child form.
            tm.LoadTideFiles();
            tm.LoadAreas();
            
            if (!Directory.Exists(tdeFileDefaultPath)) Directory.CreateDirectory(tdeFileDefaultPath);

            // Only the sorter is set here; LoadData calls Sort once all items are added.
            this.lvFiles.ListViewItemSorter = new Comparers.ListViewItemSorter();
        }

        /// <summary>
        /// 读取加密保存的界面字符串
        /// </summary>
        private static string GetString(int id)
        {
            // Looks up text in ResourceHost.StringTable by numeric id; the form uses these ids for
            // folder names, search patterns, log separators and control names.
            return (string)ResourceHost.StringTable.GetString(id);
        }

        /// <summary>
        /// 界面加载，显示测线文件并切换到定值修正
        /// </summary>
        private void NewTideCorrectFm_Load(object sender, EventArgs e)
        {
            // LoadData runs first so tmp already holds a form; otherwise the tFix change below
            // would call Close on a null tmp inside fixCorrect.
            LoadData();
            tFix.Checked = true;
        }

        /// <summary>
        /// 打开潮位站界面并加载测线文件列表
        /// </summary>
        private void LoadData()
        {
            // The stations form is embedded before any radio is checked; it is replaced as soon as
            // tFix becomes checked.
            tmp = new TideStationsFrm(this.tm.TideFiles);
            tmp.TopLevel = false;
            tmp.Dock = DockStyle.Fill;
            splitContainer2.Panel2.Controls.Add(tmp);
            tmp.Show();

            // If the results folder does not exist, the list stays empty and nothing can be
            // corrected.
            DirectoryInfo resDir = new DirectoryInfo(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + GetString(848));
            if (!resDir.Exists) return;
            FileInfo[] files = resDir.GetFiles(GetString(868));
            foreach (FileInfo file in files)
            {
                ResFileInfo head = ProjectMapFileEx.ReadResFileHead(file.FullName);
                // Files whose header cannot be read are skipped silently.
                if (head == null) continue;
                ListViewItem item = new ListViewItem(Path.GetFileNameWithoutExtension(file.Name));
                item.SubItems.Add(head.bTideCorrect ? Properties.Resources.CorrectedMark : Properties.Resources.UncorrectedMark);
                ResFileInfo resfile = ProjectMapFileEx.ReadResFile(file.FullName);
                // The item is built but added only when the full file reads and has at least one
                // point, since the end time comes from the last point.
                if (resfile == null || resfile.Points.Length == 0) continue;
                DateTime endTime = resfile.Points[resfile.Points.Length - 1].OrgData.Time;
                // Third column is the header's record time, a separator string, then the last
                // point's time.
                item.SubItems.Add(head.RecordTime + GetString(882) + Units.ToDateTime(endTime));
                // The full path in Tag is the only link back to the file; btnCorrect_Click reads
                // the file again from it.
                item.Tag = file.FullName;
                lvFiles.Items.Add(item);
            }
            lvFiles.Sort();
        }

        /// <summary>
        /// 潮位站点管理了，切换到潮位站点
        /// </summary>
        private void stationManage(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the radio losing and the one gaining the check; this
            // guard lets only the newly checked one rebuild the panel.
            if (!tStations.Checked) return;
            // The old child is closed before its replacement, and the new one gets tm.TideFiles as
            // it is now, so stations added meanwhile appear.
            tmp.Close();
            tmp = new TideStationsFrm(this.tm.TideFiles);
            tmp.Dock = DockStyle.Fill;
            tmp.TopLevel = false;
            splitContainer2.Panel2.Controls.Add(tmp);
            tmp.Show();
        }

        /// <summary>
        /// 潮位站点切换到潮位区域界面
        /// </summary>
        private void areaManager(object sender, EventArgs e)
        {
            if (!tAreas.Checked) return;
            tmp.Close();
            // Same replacement pattern as stationManage, fed with tm.TideAreas for area selection.
            tmp = new TideAreasFrm(this.tm.TideAreas);
            tmp.Dock = DockStyle.Fill;
            tmp.TopLevel = false;
            splitContainer2.Panel2.Controls.Add(tmp);
            tmp.Show();
        }

        /// <summary>
        /// 切换到定值修正界面
        /// </summary>
        private void fixCorrect(object sender, EventArgs e)
        {
            if (!tFix.Checked) return;
            tmp.Close();
            // The fixed-value form gets no data from tm; its value is read later through
            // FixTideValue.
            tmp = new FixTideFrm();
            tmp.Dock = DockStyle.Fill;
            tmp.TopLevel = false;
            splitContainer2.Panel2.Controls.Add(tmp);
            tmp.Show();
        }

        /// <summary>
        /// 准备添加新潮位站
        /// </summary>
        private void tStations_Click(object sender, EventArgs e)
        {
            // Runs on tStations.Click; the dialog is only built and kept in newSatFm, with
            // TmpUpdata subscribed to its InfoUpdata.
            newSatFm = new NewStationForm(tm, true);
            newSatFm.typeFlg = false;
            newSatFm.InfoUpdata += new EventHandler(TmpUpdata);
        }

        /// <summary>
        /// 添加新潮位站
        /// </summary>
        private void addStation(object sender, EventArgs e)
        {
            // Runs on tAreas.Click; the dialog is shown modally, and TmpUpdata runs whenever it
            // raises InfoUpdata.
            newSatFm = new NewStationForm(tm, false);
            newSatFm.typeFlg = true;
            newSatFm.InfoUpdata += new EventHandler(TmpUpdata);
            newSatFm.ShowDialog();
        }

        /// <summary>
        /// 添加新潮位站完成更新潮位到界面事件
        /// </summary>
        private void TmpUpdata(object sender, EventArgs e)
        {
            // Each handler returns unless its own radio is checked, so only the view for the
            // active mode is rebuilt; in fixed mode neither does anything.
            stationManage(sender, e);
            areaManager(sender, e);
        }

        /// <summary>
        /// 对选中的测线文件进行潮位修正
        /// </summary>
        private void btnCorrect_Click(object sender, EventArgs e)
        {
            // With no checked files, nothing is read, written or logged.
            if (this.lvFiles.CheckedItems.Count == 0) return;

            if (tStations.Checked)
            {
                // This cast is valid only because tStations being checked means stationManage last
                // put a TideStationsFrm in tmp.
                TideFile[] tdefiles = ((TideStationsFrm)tmp).SelectedTideStations;
                // With no stations selected the method returns before any file is read, and the
                // log text is left unchanged.
                if (tdefiles.Length < 1) return;
                string lstrmsg = Properties.Resources.CorrectStartText + GetString(892);
                for (int i = 0; i < this.lvFiles.CheckedItems.Count; i++)
                {
                    ListViewItem item = this.lvFiles.CheckedItems[i];
                    string path = (string)item.Tag;
                    ResFileInfo lresfileifo = ProjectMapFileEx.ReadResFile(path);
                    // A file that can no longer be read is marked failed and the next one goes on.
                    if (lresfileifo == null)
                    {
                        item.SubItems[1].Text = Properties.Resources.CorrectFailedText;
                        continue;
                    }
                    ResPointData[] lpnts = lresfileifo.Points;
                    bool lflage = true;	//是否全部测点修正成功
                    // The loop stops at the first point that cannot be corrected. For example,
                    // with 100 points and point 40 failing, points 0 to 39 get values in memory,
                    // but lflage is false, so the file is not written.
                    for (int j = 0; j < lpnts.Length; j++)
                    {
                        CorrectPointInfo cpntinf = new CorrectPointInfo();
                        cpntinf.Time = lpnts[j].OrgData.Time;
                        // PointXY is built from north first, then east.
                        cpntinf.Position = new PointXY(lpnts[j].OrgData.SampleNorth, lpnts[j].OrgData.SampleEast);
                        // MultiStations uses the point's time and position and returns the result
                        // through cpntinf.CorrectValue; false means the stations have no usable
                        // tide data.
                        if (!TideCorrectMethods.MultiStations(tdefiles, ref cpntinf))
                        {
                            lstrmsg = lstrmsg + Properties.Resources.CorrectFailedText + GetString(906) + Path.GetFileNameWithoutExtension(path) + GetString(914) + Properties.Resources.NoTideDataText + GetString(920);
                            lflage = false;
                            break;
                        }
                        lpnts[j].TideCorrect = cpntinf.CorrectValue;
                    }
                    SaveCorrectedFile(item, path, lresfileifo, lpnts, lflage);
                }
                // The separator is appended once per run, after all files, so the box shows the
                // whole run's failures together.
                lstrmsg = lstrmsg + Properties.Resources.SeparatorText + GetString(920);
                TxtFixAera.Text = lstrmsg;
            }
            else if (tAreas.Checked)
            {
                // Unlike station mode there is no early return on an empty selection; every point
                // then finds no area, so each file with points fails.
                TideArea[] areas = ((TideAreasFrm)tmp).SelectedAreas;
                string lstrmsg = Properties.Resources.CorrectStartText + GetString(892);
                for (int i = 0; i < this.lvFiles.CheckedItems.Count; i++)
                {
                    ListViewItem item = this.lvFiles.CheckedItems[i];
                    string path = (string)item.Tag;
                    ResFileInfo lresfileifo = ProjectMapFileEx.ReadResFile(path);
                    if (lresfileifo == null)
                    {
                        item.SubItems[1].Text = Properties.Resources.CorrectFailedText;
                        continue;
                    }
                    ResPointData[] lpnts = lresfileifo.Points;
                    bool lflage = true;	//是否全部测点修正成功
                    // A file with zero points skips this loop with lflage still true, so it is
                    // saved as corrected; the same holds in the other two modes.
                    for (int j = 0; j < lpnts.Length; j++)
                    {
                        CorrectPointInfo cpntinf = new CorrectPointInfo();
                        cpntinf.Time = lpnts[j].OrgData.Time;
                        cpntinf.Position = new PointXY(lpnts[j].OrgData.SampleNorth, lpnts[j].OrgData.SampleEast);

                        //查找测点所在的潮位区域
                        TideArea area = null;
                        // Areas are tried in selection order, and the first that contains the
                        // point wins, so where areas overlap the earlier one is used.
                        for (int n = 0; n < areas.Length; n++)
                        {
                            if (areas[n].Contain(cpntinf.Position))
                            {
                                area = areas[n];
                                break;
                            }
                        }
                        if (area == null)
                        {
                            lstrmsg = lstrmsg + Properties.Resources.CorrectFailedText + GetString(906) + Path.GetFileNameWithoutExtension(path) + GetString(914) + Properties.Resources.NoTideAreaText + GetString(920);
                            lflage = false;
                            break;
                        }
                        if (!TideCorrectMethods.AreaCorrect(area, ref cpntinf))
                        {
                            lstrmsg = lstrmsg + Properties.Resources.CorrectFailedText + GetString(906) + Path.GetFileNameWithoutExtension(path) + GetString(914) + Properties.Resources.NoTideDataText + GetString(920);
                            lflage = false;
                            break;
                        }
                        lpnts[j].TideCorrect = cpntinf.CorrectValue;
                    }
                    SaveCorrectedFile(item, path, lresfileifo, lpnts, lflage);
                }
                lstrmsg = lstrmsg + Properties.Resources.SeparatorText + GetString(920);
                TxtFixAera.Text = lstrmsg;
            }
            else if (tFix.Checked)
            {
                // The fixed value is read once and applied to every point of every checked file.
                double fixvalue = ((FixTideFrm)tmp).FixTideValue;	//需要修正的潮位数值
                string lstrmsg = Properties.Resources.CorrectStartText + GetString(892);
                for (int i = 0; i < this.lvFiles.CheckedItems.Count; i++)
                {
                    ListViewItem item = this.lvFiles.CheckedItems[i];
                    string path = (string)item.Tag;
                    ResFileInfo lresfileifo = ProjectMapFileEx.ReadResFile(path);
                    if (lresfileifo == null)
                    {
                        item.SubItems[1].Text = Properties.Resources.CorrectFailedText;
                        continue;
                    }
                    ResPointData[] lpnts = lresfileifo.Points;
                    for (int j = 0; j < lpnts.Length; j++)
                    {
                        CorrectPointInfo cpntinf = new CorrectPointInfo();
                        cpntinf.Time = lpnts[j].OrgData.Time;
                        cpntinf.Position = new PointXY(lpnts[j].OrgData.SampleNorth, lpnts[j].OrgData.SampleEast);
                        // The fixed correction's return value is not checked, so in this mode
                        // every readable file is passed to the save step as corrected.
                        TideCorrectMethods.FixCorrect(fixvalue, ref cpntinf);
                        lpnts[j].TideCorrect = cpntinf.CorrectValue;
                    }
                    // Passing true means the only way a readable file fails in this mode is a
                    // failed write.
                    SaveCorrectedFile(item, path, lresfileifo, lpnts, true);
                }
                lstrmsg = lstrmsg + Properties.Resources.SeparatorText + GetString(920);
                TxtFixAera.Text = lstrmsg;
            }
        }

        /// <summary>
        /// 保存修正后的测线文件并在列表中显示修正结果
        /// </summary>
        private void SaveCorrectedFile(ListViewItem item, string path, ResFileInfo resfile, ResPointData[] pnts, bool corrected)
        {
            // A failed correction marks the status column failed and leaves the file on disk
            // untouched.
            if (!corrected)
            {
                item.SubItems[1].Text = Properties.Resources.CorrectFailedText;
                return;
            }
            // The corrected flag and points are set on the in-memory object before the write; the
            // status column reports whether WriteResFile succeeded.
            resfile.bTideCorrect = true;
            resfile.Points = pnts;
            if (ProjectMapFileEx.WriteResFile(path, resfile))
                item.SubItems[1].Text = Properties.Resources.CorrectedText;
            else
                item.SubItems[1].Text = Properties.Resources.CorrectFailedText;
        }

        /// <summary>
        /// 选择文件列表中测线及所有的测线
        /// </summary>
        private void lnkCheckAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < lvFiles.Items.Count; i++)
            {
                lvFiles.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// 取消选择所有的测线
        /// </summary>
        private void lnkUncheckAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < lvFiles.Items.Count; i++)
            {
                lvFiles.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// 反向选择测线
        /// </summary>
        private void lnkInvert_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < lvFiles.Items.Count; i++)
            {
                // Each item is flipped on its own, so checked ones become unchecked and the others
                // become checked.
                if (lvFiles.Items[i].Checked) lvFiles.Items[i].Checked = false;
                else lvFiles.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// 资源回收
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only contextMenuStrip1 is created with components as its container; the other
            // controls are disposed through the form's Controls by base.Dispose.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources keyed by string-table names and wires the events: each
        /// radio button's CheckedChanged swaps the child form, tStations.Click and tAreas.Click
        /// open the station dialogs, and the links and button handle checking and correction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewTideCorrectFm));
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tStations = new System.Windows.Forms.RadioButton();
            this.tAreas = new System.Windows.Forms.RadioButton();
            this.tFix = new System.Windows.Forms.RadioButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lvFiles = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.TxtFixAera = new System.Windows.Forms.TextBox();
            this.btnCorrect = new System.Windows.Forms.Button();
            this.lnkInvert = new System.Windows.Forms.LinkLabel();
            this.lnkUncheckAll = new System.Windows.Forms.LinkLabel();
            this.lnkCheckAll = new System.Windows.Forms.LinkLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, GetString(4240));
            this.splitContainer2.Name = GetString(4240);
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, GetString(4274));
            this.splitContainer2.Panel1.Controls.Add(this.tStations);
            this.splitContainer2.Panel1.Controls.Add(this.tAreas);
            this.splitContainer2.Panel1.Controls.Add(this.tFix);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, GetString(4322));
            // 
            // tStations
            // 
            resources.ApplyResources(this.tStations, GetString(4506));
            this.tStations.Name = GetString(4506);
            this.tStations.TabStop = true;
            this.tStations.UseVisualStyleBackColor = true;
            this.tStations.CheckedChanged += new System.EventHandler(this.stationManage);
            this.tStations.Click += new System.EventHandler(this.tStations_Click);
            // 
            // tAreas
            // 
            resources.ApplyResources(this.tAreas, GetString(4534));
            this.tAreas.Name = GetString(4534);
            this.tAreas.TabStop = true;
            this.tAreas.UseVisualStyleBackColor = true;
            this.tAreas.CheckedChanged += new System.EventHandler(this.areaManager);
            this.tAreas.Click += new System.EventHandler(this.addStation);
            // 
            // tFix
            // 
            resources.ApplyResources(this.tFix, GetString(4556));
            this.tFix.Name = GetString(4556);
            this.tFix.TabStop = true;
            this.tFix.UseVisualStyleBackColor = true;
            this.tFix.CheckedChanged += new System.EventHandler(this.fixCorrect);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, GetString(4580));
            this.splitContainer1.Name = GetString(4580);
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, GetString(4614));
            this.splitContainer1.Panel1.Controls.Add(this.lvFiles);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, GetString(4662));
            this.splitContainer1.Panel2.Controls.Add(this.TxtFixAera);
            this.splitContainer1.Panel2.Controls.Add(this.btnCorrect);
            this.splitContainer1.Panel2.Controls.Add(this.lnkInvert);
            this.splitContainer1.Panel2.Controls.Add(this.lnkUncheckAll);
            this.splitContainer1.Panel2.Controls.Add(this.lnkCheckAll);
            // 
            // lvFiles
            // 
            resources.ApplyResources(this.lvFiles, GetString(1090));
            this.lvFiles.CheckBoxes = true;
            this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.GridLines = true;
            this.lvFiles.HideSelection = false;
            this.lvFiles.Name = GetString(1090);
            this.lvFiles.UseCompatibleStateImageBehavior = false;
            this.lvFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, GetString(1118));
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, GetString(1142));
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, GetString(1174));
            // 
            // TxtFixAera
            // 
            resources.ApplyResources(this.TxtFixAera, GetString(1068));
            this.TxtFixAera.Name = GetString(1068);
            this.TxtFixAera.ReadOnly = true;
            // 
            // btnCorrect
            // 
            resources.ApplyResources(this.btnCorrect, GetString(970));
            this.btnCorrect.Name = GetString(970);
            this.btnCorrect.UseVisualStyleBackColor = true;
            this.btnCorrect.Click += new System.EventHandler(this.btnCorrect_Click);
            // 
            // lnkInvert
            // 
            resources.ApplyResources(this.lnkInvert, GetString(928));
            this.lnkInvert.Name = GetString(928);
            this.lnkInvert.TabStop = true;
            this.lnkInvert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInvert_LinkClicked);
            // 
            // lnkUncheckAll
            // 
            resources.ApplyResources(this.lnkUncheckAll, GetString(994));
            this.lnkUncheckAll.Name = GetString(994);
            this.lnkUncheckAll.TabStop = true;
            this.lnkUncheckAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUncheckAll_LinkClicked);
            // 
            // lnkCheckAll
            // 
            resources.ApplyResources(this.lnkCheckAll, GetString(1032));
            this.lnkCheckAll.Name = GetString(1032);
            this.lnkCheckAll.TabStop = true;
            this.lnkCheckAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCheckAll_LinkClicked);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, GetString(1848));
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
            this.contextMenuStrip1.Name = GetString(1848);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, GetString(1924));
            this.toolStripMenuItem1.Name = GetString(1924);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, GetString(3708));
            this.toolStripMenuItem2.Name = GetString(3708);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, GetString(3730));
            this.toolStripMenuItem3.Name = GetString(3730);
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, GetString(3678));
            this.toolStripMenuItem4.Name = GetString(3678);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, GetString(4440));
            this.toolStripMenuItem5.Name = GetString(4440);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, GetString(4710));
            this.groupBox1.Controls.Add(this.splitContainer2);
            this.groupBox1.Name = GetString(4710);
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, GetString(4732));
            this.groupBox2.Controls.Add(this.splitContainer1);
            this.groupBox2.Name = GetString(4732);
            this.groupBox2.TabStop = false;
            // 
            // pnlMenu
            // 
            resources.ApplyResources(this.pnlMenu, GetString(18));
            this.pnlMenu.Controls.Add(this.groupBox2);
            this.pnlMenu.Controls.Add(this.splitter1);
            this.pnlMenu.Controls.Add(this.groupBox1);
            this.pnlMenu.Name = GetString(18);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, GetString(1948));
            this.splitter1.Name = GetString(1948);
            this.splitter1.TabStop = false;
            // 
            // NewTideCorrectFm
            // 
            resources.ApplyResources(this, GetString(808));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetString(4754);
            this.Load += new System.EventHandler(this.NewTideCorrectFm_Load);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
