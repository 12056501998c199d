/*
 * A window that lists line files from a data folder under the current project's directory and
 * plots the sample positions of two chosen lines. The constructor fixes the folder path. Load
 * collects the bare file names. The Files menu opens an OpenFileForm with those names. Its
 * SelectLine event calls back into this form, which reads each named file, turns its records into
 * east/north points, and hands both series to the DrawViewer. Load must run before the menu is
 * used, because FileNames is only filled there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using SCollector.FunctionClass;
using HCollector.DataSturct;
using HCollector.Controls;


namespace DataCorrect.DelayCorrect
{
    public class BaseCrossPoint : Form
    {
        /// <summary>
        /// File names without extensions, gathered once at load. When the list is empty, the Files
        /// menu does nothing.
        /// </summary>
        List<string> FileNames;
        /// <summary>
        /// Each menu click replaces this with a new list window, so it refers only to the latest
        /// one.
        /// </summary>
        OpenFileForm FFileForm;

        /// <summary>
        /// Root for every file path in this form. Both GetTImePathFile and LoadSeismicFile build
        /// their paths from it.
        /// </summary>
        string FDataPath;

        // required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseCrossPoint));
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.pointCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.fileLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.crossLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.file2Label = new System.Windows.Forms.ToolStripStatusLabel();
            this.timeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.projectPathLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.viewPanel = new System.Windows.Forms.Panel();
            this.drawViewer = new HCollector.Controls.DrawViewer(this.components);
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.filesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar.SuspendLayout();
            this.viewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drawViewer)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pointCountLabel,
            this.fileLabel,
            this.crossLabel,
            this.file2Label,
            this.timeLabel,
            this.projectPathLabel,
            this.progressBar});
            this.statusBar.Location = new System.Drawing.Point(0, 469);
            this.statusBar.Name = "axStDisplayBar";
            this.statusBar.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.statusBar.Size = new System.Drawing.Size(1300, 26);
            this.statusBar.TabIndex = 1;
            this.statusBar.Text = "axStDisplayBar";
            // 
            // pointCountLabel
            // 
            this.pointCountLabel.AutoSize = false;
            this.pointCountLabel.Name = "pointCount";
            this.pointCountLabel.Size = new System.Drawing.Size(42, 21);
            this.pointCountLabel.Text = "waveCount";
            // 
            // fileLabel
            // 
            this.fileLabel.AutoSize = false;
            this.fileLabel.Name = "file";
            this.fileLabel.Size = new System.Drawing.Size(131, 21);
            // 
            // crossLabel
            // 
            this.crossLabel.Name = "cross";
            this.crossLabel.Size = new System.Drawing.Size(41, 21);
            this.crossLabel.Text = "cross";
            // 
            // file2Label
            // 
            this.file2Label.AutoSize = false;
            this.file2Label.Name = "file2";
            this.file2Label.Size = new System.Drawing.Size(131, 21);
            // 
            // timeLabel
            // 
            this.timeLabel.Name = "time";
            this.timeLabel.Size = new System.Drawing.Size(59, 21);
            this.timeLabel.Text = "time";
            // 
            // projectPathLabel
            // 
            this.projectPathLabel.AutoSize = false;
            this.projectPathLabel.Name = "toolStripStatusProjectPath";
            this.projectPathLabel.Size = new System.Drawing.Size(50, 21);
            this.projectPathLabel.Text = "ProjectPath";
            // 
            // progressBar
            // 
            this.progressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.progressBar.Name = "allProcess";
            this.progressBar.Size = new System.Drawing.Size(233, 20);
            // 
            // viewPanel
            // 
            this.viewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.viewPanel.Controls.Add(this.drawViewer);
            this.viewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewPanel.Location = new System.Drawing.Point(0, 24);
            this.viewPanel.Name = "viewPanel";
            this.viewPanel.Size = new System.Drawing.Size(1300, 445);
            this.viewPanel.TabIndex = 2;
            // 
            // drawViewer
            // 
            this.drawViewer.BackColor = System.Drawing.Color.White;
            this.drawViewer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("drawViewer.BackgroundImage")));
            this.drawViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drawViewer.Checked = false;
            this.drawViewer.DisplayName = "";
            this.drawViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawViewer.HRulerHeight = 20;
            this.drawViewer.HScale = double.PositiveInfinity;
            this.drawViewer.Image = ((System.Drawing.Image)(resources.GetObject("drawViewer.Image")));
            this.drawViewer.Location = new System.Drawing.Point(0, 0);
            this.drawViewer.MinimumSize = new System.Drawing.Size(93, 93);
            this.drawViewer.Name = "drawViewer";
            this.drawViewer.Size = new System.Drawing.Size(1298, 443);
            this.drawViewer.TabIndex = 0;
            this.drawViewer.TabStop = false;
            this.drawViewer.VRulerMarkUnit = "ms";
            this.drawViewer.VScale = double.PositiveInfinity;
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filesMenuItem,
            this.aboutMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip1";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip.Size = new System.Drawing.Size(1300, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip1";
            // 
            // filesMenuItem
            // 
            this.filesMenuItem.Name = "toolStripMenuItemFiles";
            this.filesMenuItem.Size = new System.Drawing.Size(41, 20);
            this.filesMenuItem.Text = "Files";
            this.filesMenuItem.Click += new System.EventHandler(this.filesMenuItem_Click);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "toolStripMenuItem1";
            this.aboutMenuItem.Size = new System.Drawing.Size(41, 20);
            this.aboutMenuItem.Text = "About";
            // 
            // BaseCrossPoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1300, 495);
            this.Controls.Add(this.viewPanel);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuStrip);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "BaseCrossPoint";
            this.Text = "BaseCrossPoint";
            this.Load += new System.EventHandler(this.BaseCrossPoint_Load);
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.viewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drawViewer)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private StatusStrip statusBar;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel timeLabel;
        private ToolStripStatusLabel projectPathLabel;
        private ToolStripStatusLabel pointCountLabel;
        private ToolStripStatusLabel fileLabel;
        private ToolStripStatusLabel crossLabel;
        private ToolStripStatusLabel file2Label;
        private Panel viewPanel;
        private DrawViewer drawViewer;
        private MenuStrip menuStrip;
        private ToolStripMenuItem filesMenuItem;
        private ToolStripMenuItem aboutMenuItem;

        public BaseCrossPoint()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The suffix from CrossPointStrings is appended by plain concatenation, so any path
            // separator has to come from the string itself.
            this.FDataPath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + CrossPointStrings.Get(0);
        }


        /// <summary>
        /// 打开文件列表窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void filesMenuItem_Click(object sender, EventArgs args)
        {
            // Relies on Load having already assigned FileNames.
            if (this.FileNames.Count == 0)
                return;
            FFileForm = new OpenFileForm(this.FileNames.ToArray());
            // The handler is attached to each newly created window, so a selection in any open
            // list window redraws this form.
            FFileForm.SelectLine += this.OpenFileForm_SelectLine;
            this.FFileForm.TopMost = true;

            FFileForm.Show();
        }

        private void BaseCrossPoint_Load(object sender, EventArgs args)
        {
            this.InitView();
            // Runs after InitView and reads the folder only once. Files added later do not appear
            // while this form is open.
            this.FileNames = this.GetTImePathFile();
        }

        private void InitView()
        {
        }

        private List<string> GetTImePathFile()
        {
            List<string> path = new List<string>();
            DirectoryInfo dInfo = new DirectoryInfo(this.FDataPath);
            // The search pattern comes from CrossPointStrings, so only matching files are listed.
            FileInfo[] fInfos = dInfo.GetFiles(CrossPointStrings.Get(630));
            foreach (FileInfo fInfo in fInfos)
            {
                // The extension is dropped here and added back in LoadSeismicFile when the file is
                // opened.
                path.Add(Path.GetFileNameWithoutExtension(fInfo.Name));
            }
            return path;
        }

        /// <summary>
        /// 检查选择波线并绘图
        /// </summary>
        /// <param name="lineName"> 主测线文件名 </param>
        /// <param name="crossLineName"> 联络测线文件名 </param>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        private void OpenFileForm_SelectLine(string lineName, string crossLineName, PointF point1, PointF point2)
        {
            DisplayDataStruct s;
            DisplayDataStruct s2;

            List<DisplayDataStruct> DisplayData = new List<DisplayDataStruct>();

            // 1. 地震主测线波线
            s = new DisplayDataStruct();
            // The main line goes first and is drawn in blue.
            s.DataColor = Color.Blue;
            s.Name = lineName;
            s.Data = this.MakePoints(lineName);
            DisplayData.Add(s);

            // 2. 地震联络测线波线
            s2 = new DisplayDataStruct();
            // The cross line goes second and is drawn in red.
            s2.DataColor = Color.Red;
            s2.Name = crossLineName;
            s2.Data = this.MakePoints(crossLineName);
            DisplayData.Add(s2);

            // Both series are passed together, so the viewer shows exactly this pair.
            this.drawViewer.SetDisplayData(DisplayData.ToArray());
            this.fileLabel.Text = lineName;
            this.file2Label.Text = crossLineName;
        }

        /// <summary>
        /// 读取测线文件，生成采样点坐标
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private PointF[] MakePoints(string fileName)
        {
            List<PointF> points = new List<PointF>();

            SCollector.FunctionClass.TempPointData[] data = this.LoadSeismicFile(fileName);
            for (int i = 0; i < data.Length; i++)
            {
                var item = data[i];
                // East becomes X and north becomes Y. Casting to float keeps about seven
                // significant digits.
                var point = new PointF((float)item.OrgData.SampleEast, (float)item.OrgData.SampleNorth);
                points.Add(point);
            }
            // Points keep the same order as the records in the file.
            return points.ToArray();
        }

        private SCollector.FunctionClass.TempPointData[] LoadSeismicFile(string fileName)
        {
            // Builds the path as folder, then a fixed infix, then the bare name, then a fixed
            // suffix, all taken from CrossPointStrings.
            return ProjectMapFileEx.ReadTempFile(this.FDataPath + CrossPointStrings.Get(1232) + fileName + CrossPointStrings.Get(1238));
        }
    }
}
