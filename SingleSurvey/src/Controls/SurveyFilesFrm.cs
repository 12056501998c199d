/*
 * Shows a tool window with one row per survey line: file name, line name, start and end record
 * times and total count, with the SurveyLine itself kept in the row's Tag. Rows ticked in the list
 * feed the hide and show buttons, which flip each line's bShow and its row icon, rewrite the
 * hidden-lines file and raise LinesVisibleChanged. Ticked rows also feed two export dialogs, which
 * receive their file names. The single selected row feeds the goto button, which raises
 * SurveyLineGoto with that line's ShowRect.
 */
using HCollector.DataSturct;
using SingleSurveyLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SingleSurvey.Controls
{
    public class SurveyFilesFrm : Form
    {
        // Fields
        private IContainer components = null;
        /// <summary>
        /// Raised by the hide and show buttons only when at least one ticked line actually changed
        /// its bShow.
        /// </summary>
        public event EventHandler LinesVisibleChanged;
        private ListView lvFiles;
        private Button btnHideAllLine;
        private Button btnShowALlLines;
        private CheckBox chkSelectAndUnselect;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ImageList imgShow;
        private ColumnHeader columnHeader5;
        private Button btnGotoLine;
        private Button btnOutDxf;
        /// <summary>
        /// Its click opens SurveysExportFrm with the file names of the ticked rows.
        /// </summary>
        public Button buttonCustom;

        public event SurveyLineGotoHandler SurveyLineGoto;
        #region SurveyFilesFrm constructor
        /// <summary>
        /// The first sub-item is the file name, and the other four follow in column order. Icon
        /// index 0 ("enable.bmp") marks a shown line and index 1 marks a hidden one. A null array
        /// throws at the loop.
        /// </summary>
        public SurveyFilesFrm(SurveyLine[] lines)
        {
            this.InitializeComponent();
            // This must come after InitializeComponent, because the theme loop walks the controls
            // created there.
            ControlThemeStyle();
            foreach (SurveyLine line in lines)
            {
                ListViewItem lvi = new ListViewItem(line.FileName);
                lvi.SubItems.Add(line.LineName);
                lvi.SubItems.Add(Units.ToDateTime(line.StartRecordTime));
                lvi.SubItems.Add(Units.ToDateTime(line.EndRecordTime));
                lvi.SubItems.Add(line.TotalCount.ToString());
                lvi.ImageIndex = line.bShow ? 0 : 1;
                this.lvFiles.Items.Add(lvi);
                lvi.Tag = line;

            }
        }

        /// <summary>
        /// Colours are applied only to direct children of the form whose type is exactly Button or
        /// ListView, so a derived control or the CheckBox keeps its designer colours.
        /// </summary>
        private void ControlThemeStyle()
        {
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            foreach (object cl in this.Controls)
            {
                if (cl.GetType() == typeof(System.Windows.Forms.Button))
                {
                    ((Button)cl).BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    ((Button)cl).ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
                else if (cl.GetType() == typeof(System.Windows.Forms.ListView))
                {
                    ((ListView)cl).BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    ((ListView)cl).ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
            }
        }
        #endregion

        #region btnHideAllLine_Click
        /// <summary>
        /// Checked rows are the ones acted on, not the selected row. A line that is already hidden
        /// is skipped, so pressing the button twice raises the event only the first time.
        /// </summary>
        private void btnHideAllLine_Click(object sender, EventArgs e)
        {
            bool bChanged = false;
            foreach (ListViewItem lvi in this.lvFiles.Items)
            {
                if (!lvi.Checked)
                    continue;
                SurveyLine line = (SurveyLine)lvi.Tag;
                if (line.bShow)
                {
                    lvi.ImageIndex = 1;
                    line.bShow = false;
                    bChanged = true;
                }

            }
            if (!bChanged)
                return;
            // The hidden-lines file is written only when LinesVisibleChanged has a subscriber, and
            // the file is written before subscribers are told.
            if (this.LinesVisibleChanged != null)
            {
                this.WriteHiddenLinesFile();
                this.LinesVisibleChanged(this, new EventArgs());
            }
        }
        #endregion

        #region btnShowALlLines_Click
        /// <summary>
        /// This mirrors the hide handler: checked rows whose line is hidden are set to shown with
        /// icon 0.
        /// </summary>
        private void btnShowALlLines_Click(object sender, EventArgs e)
        {
            bool bShowall = false;
            foreach (ListViewItem lvi in this.lvFiles.Items)
            {
                if (!lvi.Checked)
                    continue;
                SurveyLine line = (SurveyLine)lvi.Tag;
                if (!line.bShow)
                {
                    lvi.ImageIndex = 0;
                    line.bShow = true;
                    bShowall = true;
                }
            }
            if (!bShowall)
                return;
            if (this.LinesVisibleChanged != null)
            {
                this.WriteHiddenLinesFile();
                this.LinesVisibleChanged(this, new EventArgs());
            }
        }
        #endregion
        #region chkSelectAndUnselect
        /// <summary>
        /// Every row's tick follows the checkbox, so unticking it clears all rows.
        /// </summary>
        private void chkSelectAndUnselect_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in this.lvFiles.Items)
            {
                lvi.Checked = this.chkSelectAndUnselect.Checked;
            }
        }
        #endregion
        #region btnExportExcel_Click
        /// <summary>
        /// If no row is ticked, no dialog opens.
        /// </summary>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            List<string> files = new List<string>();
            SurveyLine sline;
            foreach (ListViewItem item in this.lvFiles.Items)
            {
                if (item.Checked)
                {
                    sline = (SurveyLine)item.Tag;
                    files.Add(sline.FileName);
                }
            }
            if (files.Count != 0)
            {
                SurveysExportFrm ep = new SurveysExportFrm(files.ToArray());
                ep.ShowDialog();
            }
        }
        #endregion

        #region O
        /// <summary>
        /// This is the same gathering of ticked file names as in the export handler, but it opens
        /// SurveyDXFExport.
        /// </summary>
        private void btnOutDxf_Click(object sender, EventArgs e)
        {
            List<string> files = new List<string>();
            SurveyLine sline;
            foreach (ListViewItem item in this.lvFiles.Items)
            {
                if (item.Checked)
                {
                    sline = (SurveyLine)item.Tag;
                    files.Add(sline.FileName);
                }
            }
            if (files.Count != 0)
            {
                SurveyDXFExport ep = new SurveyDXFExport(files.ToArray());
                ep.ShowDialog();
            }
        }

        /// <summary>
        /// Every row is scanned, not only the ticked ones, so the file reflects all hidden lines.
        /// For a project path C:\p\a.prj the target is C:\p\Data\invaild.sv. Any I/O error is
        /// swallowed, and the list and bShow values keep their new state.
        /// </summary>
        private void WriteHiddenLinesFile()
        {
            // The list is written into the project's data folder, where the line manager reads it
            // when it loads the lines (invaild.sv), and names only hidden lines, one LineName per
            // line, so a line not listed counts as shown. The file is rewritten from the whole list
            // each time, not appended.
            string filename = System.IO.Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\Data\" + "invaild.sv";
            try
            {
                using (StreamWriter sw = new StreamWriter(filename))
                {

                    foreach (ListViewItem lvi in this.lvFiles.Items)
                    {
                        SurveyLine line = (SurveyLine)lvi.Tag;
                        if (line.bShow)
                            continue;
                        sw.WriteLine(line.LineName);
                    }
                    sw.Close();
                }
            }
            catch { }
        }
        /// <summary>
        /// MultiSelect is off, so at most one row is selected and index 0 is that row. With nothing
        /// selected, nothing is raised.
        /// </summary>
        private void btnGotoLine_Click(object sender, EventArgs e)
        {
            if (this.lvFiles.SelectedItems == null)
            {
                return;

            }
            if (this.lvFiles.SelectedItems.Count <= 0)
            {
                return;
            }
            SurveyLine sline = (SurveyLine)this.lvFiles.SelectedItems[0].Tag;

            if (this.SurveyLineGoto != null)
                SurveyLineGoto(sline.ShowRect);
        }

        private void OnResizeClient(object sender, PaintEventArgs e)
        {

        }
        #endregion
        #region Dispose
        /// <summary>
        /// The components container owns the image list, so disposing it releases the icons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 界面
        /// <summary>
        /// The columns are added in the order 1, 2, 3, 5, 4, so the end-time sub-item sits under
        /// columnHeader5 and the count under columnHeader4. The image keys at index 0 and 1 match
        /// the ImageIndex values set per row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SurveyFilesFrm));
            this.lvFiles = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.imgShow = new ImageList(this.components);
            this.btnOutDxf = new Button();
            this.btnGotoLine = new Button();
            this.buttonCustom = new Button();
            this.btnHideAllLine = new Button();
            this.btnShowALlLines = new Button();
            this.chkSelectAndUnselect = new CheckBox();
            base.SuspendLayout();

            resources.ApplyResources(this.lvFiles, "lvFiles");
            this.lvFiles.CheckBoxes = true;
            this.lvFiles.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader5, this.columnHeader4 });
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.GridLines = true;
            this.lvFiles.HideSelection = false;
            this.lvFiles.MultiSelect = false;
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.SmallImageList = this.imgShow;
            this.lvFiles.UseCompatibleStateImageBehavior = false;
            this.lvFiles.View = View.Details;
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            resources.ApplyResources(this.columnHeader4, "columnHeader4");

            this.imgShow.ImageStream = (ImageListStreamer)resources.GetObject("imgShow.ImageStream");
            this.imgShow.TransparentColor = Color.Transparent;
            this.imgShow.Images.SetKeyName(0, "enable.bmp");
            this.imgShow.Images.SetKeyName(1, "decable.bmp");

            resources.ApplyResources(this.btnOutDxf, "btnOutDxf");
            this.btnOutDxf.Name = "btnOutDxf";
            this.btnOutDxf.UseVisualStyleBackColor = true;
            this.btnOutDxf.Click += new EventHandler(this.btnOutDxf_Click);

            resources.ApplyResources(this.btnGotoLine, "btnGotoLine");
            this.btnGotoLine.Name = "btnGotoLine";
            this.btnGotoLine.UseVisualStyleBackColor = true;
            this.btnGotoLine.Click += new EventHandler(this.btnGotoLine_Click);

            #region buttonCustom
            resources.ApplyResources(this.buttonCustom, "buttonCustom");
            this.buttonCustom.Name = "buttonCustom";
            this.buttonCustom.UseVisualStyleBackColor = true;
            this.buttonCustom.Click += new EventHandler(this.btnExportExcel_Click);
            #endregion

            resources.ApplyResources(this.btnHideAllLine, "btnHideAllLine");
            this.btnHideAllLine.Name = "btnHideAllLine";
            this.btnHideAllLine.UseVisualStyleBackColor = true;
            this.btnHideAllLine.Click += new EventHandler(this.btnHideAllLine_Click);

            resources.ApplyResources(this.btnShowALlLines, "btnShowALlLines");
            this.btnShowALlLines.Name = "btnShowALlLines";
            this.btnShowALlLines.UseVisualStyleBackColor = true;
            this.btnShowALlLines.Click += new EventHandler(this.btnShowALlLines_Click);

            resources.ApplyResources(this.chkSelectAndUnselect, "chkSelectAndUnselect");
            this.chkSelectAndUnselect.Name = "chkSelectAndUnselect";
            this.chkSelectAndUnselect.UseVisualStyleBackColor = true;
            this.chkSelectAndUnselect.CheckedChanged += new EventHandler(this.chkSelectAndUnselect_CheckedChanged);

            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOutDxf);
            this.Controls.Add(this.btnGotoLine);
            this.Controls.Add(this.lvFiles);
            this.Controls.Add(this.buttonCustom);
            this.Controls.Add(this.btnHideAllLine);
            this.Controls.Add(this.chkSelectAndUnselect);
            this.Controls.Add(this.btnShowALlLines);
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = "SurveyFilesFrm";
            base.ShowInTaskbar = false;
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion


        #region Nest Type SurveyLineGotoHandler
        /// <summary>
        /// SurveyLineGoto subscribers receive the line's ShowRect as a Collector.AreaRect.
        /// </summary>
        public delegate void SurveyLineGotoHandler(Collector.AreaRect rect);
        #endregion

    }
}
