/*
 * Dialog for managing tide stations and their tide records: a list of stations, each backed by a
 * TideFile from the TideManager, beside a grid of the selected station's date, time and tide rows.
 * Each grid row carries its TideData in Tag, and cell edits write back into that object.
 * SaveCurrentTideFile collects those Tags, sorts them by time and writes them to currentTideFile.
 * It runs when the selection moves to another station, when the form closes, and on Save or Save
 * As, so edits exist only in the grid until then. recordStartTime is read once at load and seeds
 * the default times for generated and inserted rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using HCollector.DataSturct;
using Collector;
using TideCorrect.FunctionClass;
using DateTimeText;

namespace TideCorrect
{
    /// <summary>
    /// 潮汐文件管理对话框
    /// </summary>
    public class TideFileForm : Form
    {
        protected ListView listViewTideFile;
        private Button buttonEditStation;
        private System.Windows.Forms.ColumnHeader columnHeaderName;

        /// <summary>
        /// Station whose records the grid currently shows; null before the first selection and
        /// after a removal, which makes SaveCurrentTideFile do nothing.
        /// </summary>
        private TideFile currentTideFile;
        /// <summary>
        /// Start time taken from the project's survey files, or the load time if none could be
        /// parsed; used as the default day and time for new rows.
        /// </summary>
        private DateTime recordStartTime;
        protected Panel panelfilelist;
        /// <summary>
        /// List item drawn with swapped colours to mark the selection, so its colours can be
        /// restored when the selection moves.
        /// </summary>
        private ListViewItem highlightedItem;
        private TideManager tideManager;

        /// <summary>
        /// Folder holding one ".dat" file per station, named after the station.
        /// </summary>
        private string tideDirectory;

        private System.ComponentModel.IContainer components;
        private Panel panelMain;
        private Panel panelData;
        private Button buttonGenerate;
        private Button buttonSaveAs;
        private Button buttonInsert;
        private Button buttonDelete;
        private DataGridView dataGridViewTide;
        private Button buttonAddStation;
        private Button buttonRemoveStation;
        private ColumnHeader columnHeaderX;
        private ColumnHeader columnHeaderY;
        private Button buttonImport;
        private Button buttonSave;
        private DataGridViewTextBoxColumn columnDate;
        private DataGridViewTextBoxColumn columnTime;
        private DataGridViewTextBoxColumn columnTide;

        public TideFileForm(TideManager manager)
        {
            InitializeComponent();
            // The folder is the project file's directory joined with a resource string; it is
            // created here so new station files can be written without further checks.
            tideDirectory = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + ResourceHost.StringResolver.GetString(1444);
            if (Directory.Exists(tideDirectory) == false)
            {
                Directory.CreateDirectory(tideDirectory);
            }
            tideManager = manager;
        }

        #region 初始化

        private void TideFileForm_Load(object object_0, EventArgs eventArgs_0)
        { 
            // Each item shows name, X and Y and keeps its TideFile in Tag, which the handlers
            // below cast back.
            foreach (TideFile tideFile_0 in tideManager.TideFiles)
            {
                ListViewItem listViewItem = new ListViewItem(tideFile_0.StationName);
                listViewItem.SubItems.Add(tideFile_0.X.ToString());
                listViewItem.SubItems.Add(tideFile_0.Y.ToString());
                listViewItem.Tag = tideFile_0;
                this.listViewTideFile.Items.Add(listViewItem);
            }
            if (this.listViewTideFile.Items.Count > 0)
            {
                // Selecting the first item raises SelectedIndexChanged, which loads that station's
                // rows into the grid and enables the data panel.
                this.listViewTideFile.Items[0].Selected = true;
            }
            this.recordStartTime = this.ReadRecordStartTime();
        }

        private void TideFileForm_FormClosed(object object_0, FormClosedEventArgs formClosedEventArgs_0)
        {
            // Writes the grid back to the shown station, so closing the form keeps unsaved edits.
            this.SaveCurrentTideFile();
        }

        private DateTime ReadRecordStartTime()
        {
            string string_ = "";
            string text = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + ResourceHost.StringResolver.GetString(2012);
            DirectoryInfo directoryInfo = new DirectoryInfo(text);
            // Takes the first "LocalH_*.dat" survey file whose RecordStartTime is non-empty; a
            // missing folder yields an empty array and leaves the string empty.
            foreach (FileInfo fileInfo_ in directoryInfo.Exists ? directoryInfo.GetFiles("LocalH_*.dat") : new FileInfo[0])
            {
                var surveyFile = new HCollector.FunctionClass.SurveyFile();
                if (surveyFile.Open(text + fileInfo_.ToString(), HCollector.FunctionClass.OpenMode.Read))
                {
                    string_ = (string)surveyFile.RecordStartTime;
                }
                surveyFile.Close();
                if (string_ != "")
                {
                    break;
                }
            }
            try
            {
                // Expects the form "yyyyMMdd_HHmmss": the first part gives year (4 chars), month
                // and day (2 each), the second gives hour, minute and second.
                string[] array_ = string_.Split(new char[]
                {
                    '_'
                });
                return new DateTime(int.Parse(array_[0].Substring(0, 4)), int.Parse(array_[0].Substring(4, 2)), int.Parse(array_[0].Substring(6, 2)), int.Parse(array_[1].Substring(0, 2)), int.Parse(array_[1].Substring(2, 2)), int.Parse(array_[1].Substring(4, 2)));
            }
            catch
            {
                // An empty string splits into one element, so Substring or array_[1] throws and
                // the load time is used instead; any malformed value takes the same path.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 增加一个潮汐站
        /// </summary>
        private void buttonAddStation_Click(object object_0, EventArgs eventArgs_0)
        {
            // Starts from a resource-supplied name and, while a file with that name exists, tries
            // "潮位站1", "潮位站2" and so on until a free name is found.
            var stringEntity = ResourceHost.StringResolver.GetString(5000);
            var i = 0;
            while (File.Exists(tideDirectory + "\\" + stringEntity + ".dat"))
            {
                i++;
                stringEntity = "潮位站" + i;
            }
            var frmEditStationDlg = new TideCorrect.Controls.EditStationFrm(stringEntity, default(PointXY));
            // Places the dialog so its bottom edge lines up with the bottom of the station list.
            frmEditStationDlg.Location = PointToScreen(new System.Drawing.Point(listViewTideFile.Left, listViewTideFile.Bottom - frmEditStationDlg.Height));
            frmEditStationDlg.IsCreatNew = true;
            if (frmEditStationDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var cTideFile_EntityAC = new TideFile(tideDirectory + "\\" + frmEditStationDlg.StationName + ".dat");
            cTideFile_EntityAC.StationName = frmEditStationDlg.StationName;
            PointXY stationPos = frmEditStationDlg.StationPos;
            // X holds the north coordinate and Y the east coordinate, matching how EditStationFrm
            // is given them in buttonEditStation_Click.
            cTideFile_EntityAC.X = stationPos.dNorth;
            cTideFile_EntityAC.Y = stationPos.dEast;
            // The station is registered with the manager before it appears in the list, so the
            // list never shows a station the manager lacks.
            this.tideManager.AddTide(cTideFile_EntityAC);
            ListViewItem listViewItem = new ListViewItem(cTideFile_EntityAC.StationName);
            listViewItem.SubItems.Add(cTideFile_EntityAC.X.ToString());
            listViewItem.SubItems.Add(cTideFile_EntityAC.Y.ToString());
            listViewItem.Tag = cTideFile_EntityAC;
            listViewItem.Selected = true;
            this.listViewTideFile.Items.Add(listViewItem);
        }

        private void buttonRemoveStation_Click(object object_0, EventArgs eventArgs_0)
        {
            if (this.listViewTideFile.SelectedIndices.Count <= 0)
            {
                return;
            }
            ListViewItem listViewItem = this.listViewTideFile.SelectedItems[0];
            if (MessageBox.Show(TideCorrect.Properties.Resources.Og0lamH0Ax(), TideCorrect.Properties.Resources.lTdlT5iJdi(), MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            // currentTideFile is cleared before the list item is removed and a new one selected,
            // so the selection handler's save finds nothing to write and the removed station's
            // rows are not saved back.
            this.tideManager.RemoveTide((TideFile)listViewItem.Tag);
            this.currentTideFile = null;
            this.dataGridViewTide.Rows.Clear();
            this.listViewTideFile.Items.Remove(listViewItem);
            if (this.listViewTideFile.Items.Count > 0)
            {
                this.listViewTideFile.Items[0].Selected = true;
            }
            else
            {
                // With no stations left, the data buttons and grid are disabled until a station is
                // selected again.
                this.panelData.Enabled = false;
            }
        }

        private void buttonEditStation_Click(object object_0, EventArgs eventArgs_0)
        {
            if (this.listViewTideFile.SelectedIndices.Count <= 0)
            {
                return;
            }
            ListViewItem listViewItem = this.listViewTideFile.SelectedItems[0];
            var tideFile = (TideFile)listViewItem.Tag;
            // Only the position entered in the dialog is applied below; the station's file is
            // saved right away rather than waiting for the grid save.
            var frmEditStationDlg = new TideCorrect.Controls.EditStationFrm(tideFile.StationName, new PointXY(tideFile.X, tideFile.Y));
            frmEditStationDlg.Location = PointToScreen(new System.Drawing.Point(listViewTideFile.Left, listViewTideFile.Bottom - frmEditStationDlg.Height));
            frmEditStationDlg.IsCreatNew = false;
            if (frmEditStationDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            PointXY stationPos = frmEditStationDlg.StationPos;
            tideFile.X = stationPos.dNorth;
            tideFile.Y = stationPos.dEast;
            tideFile.SaveFile();
            listViewItem.SubItems[1].Text = tideFile.X.ToString();
            listViewItem.SubItems[2].Text = tideFile.Y.ToString();
        }

        private void listViewTideFile_SelectedIndexChanged(object object_0, EventArgs eventArgs_0)
        {
            // Restores the previous item to the list's normal colours before marking the new one.
            if (this.highlightedItem != null)
            {
                this.highlightedItem.ForeColor = this.listViewTideFile.ForeColor;
                this.highlightedItem.BackColor = this.listViewTideFile.BackColor;
            }
            if (this.listViewTideFile.SelectedItems.Count > 0)
            {
                this.highlightedItem = this.listViewTideFile.SelectedItems[0];
                this.highlightedItem.ForeColor = this.listViewTideFile.BackColor;
                this.highlightedItem.BackColor = this.listViewTideFile.ForeColor;
                // The save must come before currentTideFile is reassigned, since the grid still
                // holds the old station's rows at this point.
                this.SaveCurrentTideFile();
                this.currentTideFile = (TideFile)this.listViewTideFile.SelectedItems[0].Tag;
                this.ShowTideData(this.currentTideFile);
                this.panelData.Enabled = true;
            }
        }

        /// <summary>
        /// Returns false when no station is shown, otherwise the result of TideFile.SaveFile.
        /// </summary>
        private bool SaveCurrentTideFile()
        {
            if (this.currentTideFile == null)
            {
                return false;
            }
            var list = new List<TideData>();
            for (var i = 0; i < this.dataGridViewTide.Rows.Count; i++)
            {
                list.Add((TideData)this.dataGridViewTide.Rows[i].Tag);
            }
            // Rows may be inserted or generated out of order; sorting by time here means the file
            // is always written in time order.
            list.Sort((a, b) => a.TideDataTime.CompareTo(b.TideDataTime));
            this.currentTideFile.TideData = list.ToArray();
            return this.currentTideFile.SaveFile();
        }

        private void ShowTideData(TideFile a)
        {
            var list = default(string[]);
            this.dataGridViewTide.Rows.Clear();
            // Rebuilds the grid from scratch, tagging each row with its TideData so edits and
            // saves work on the same object.
            foreach (TideData text in a.TideData)
            {
                list = new string[3];
                list[0] = DateTimeHelper.FormatDate(text.TideDataTime);
                list[1] = DateTimeHelper.FormatTime(text.TideDataTime);
                // "F" formats with the culture's default fixed-point precision, usually two
                // decimals.
                list[2] = text.Tide.ToString("F");
                this.dataGridViewTide.Rows.Add(list);
                this.dataGridViewTide.Rows[dataGridViewTide.Rows.Count - 1].Tag = text;
            }
        }

        private void buttonGenerate_Click(object object_0, EventArgs eventArgs_0)
        {
            var DateTimeParams = default(TideCorrect.Controls.TimeParams);
            var array = default(string[]);
            // Defaults: 08:00 on the record start day, ending 12 hours later, one row every 30
            // minutes; the dialog may change all three.
            DateTimeParams.StartTime = new DateTime(recordStartTime.Year, recordStartTime.Month, recordStartTime.Day, 8, 0, 0);
            DateTimeParams.EndTime = DateTimeParams.StartTime.AddHours(12.0);
            DateTimeParams.Instervel = 30.0;
            var frmDateTime = new TideCorrect.Controls.DateTimeFrm(DateTimeParams);
            frmDateTime.Location = PointToScreen(new System.Drawing.Point(dataGridViewTide.Right, dataGridViewTide.Top));
            if (frmDateTime.ShowDialog() != DialogResult.OK)
                return;
            DateTimeParams = frmDateTime.DateTimeParams;
            var TideData_ = new TideData(DateTimeParams.StartTime, 0.0);
            // Rows are appended to the existing ones with tide 0. With the defaults this adds
            // 08:00, 08:30 up to 19:30, 24 rows, since the next time 20:00 is not below the end.
            // The do-while always adds at least one row, even when the end is not after the start.
            do
            {
                array = new string[3];
                array[0] = DateTimeHelper.FormatDate(TideData_.TideDataTime);
                array[1] = DateTimeHelper.FormatTime(TideData_.TideDataTime);
                array[2] = TideData_.Tide.ToString("F");
                var index = dataGridViewTide.Rows.Add(array);
                dataGridViewTide.Rows[index].Tag = TideData_;
                TideData_ = new TideData(TideData_.TideDataTime.AddMinutes(DateTimeParams.Instervel), 0.0);
            }
            while (TideData_.TideDataTime < DateTimeParams.EndTime);
        }

        private void buttonSaveAs_Click(object object_0, EventArgs eventArgs_0)
        {
            // Saving first makes currentTideFile.TideData match the grid before it is copied.
            this.SaveCurrentTideFile();
            if (this.currentTideFile == null)
            {
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = TideCorrect.Properties.Resources.VR3lbF4S7C();
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The copy carries only the tide records; station name and position are not set on
                // the new file.
                if (new TideFile(saveFileDialog.FileName)
                {
                    TideData = this.currentTideFile.TideData
                }.SaveFile())
                {
                    MessageBox.Show(TideCorrect.Properties.Resources.ncfRHn6hl5());
                }
            }
        }

        private void buttonInsert_Click(object object_0, EventArgs eventArgs_0)
        {
            var tideData = new TideData(this.recordStartTime, 0.0);
            string[] text2;
            // An empty grid gets a single row at recordStartTime with tide 0, selected and made
            // current so it can be edited at once.
            if (this.dataGridViewTide.Rows.Count <= 0)
            {
                text2 = new string[3];
                text2[0] = DateTimeHelper.FormatDate(tideData.TideDataTime);
                text2[1] = DateTimeHelper.FormatTime(tideData.TideDataTime);
                text2[2] = tideData.Tide.ToString("F");
                var index = this.dataGridViewTide.Rows.Add(text2);
                this.dataGridViewTide.Rows[index].Selected = true;
                this.dataGridViewTide.Rows[index].Tag = tideData;
                this.dataGridViewTide.CurrentCell = this.dataGridViewTide.Rows[index].Cells[0];
                return;
            }
            if (this.dataGridViewTide.SelectedRows.Count <= 0)
            {
                return;
            }
            string text3 = this.dataGridViewTide.SelectedRows[0].Cells[0].Value.ToString();
            string text4 = this.dataGridViewTide.SelectedRows[0].Cells[1].Value.ToString();
            // The new row takes the date and time text of the selected row.
            DateTimeHelper.TryParseDateTime(text3, text4, ref tideData.TideDataTime);
            text2 = new string[3];
            text2[0] = DateTimeHelper.FormatDate(tideData.TideDataTime);
            text2[1] = DateTimeHelper.FormatTime(tideData.TideDataTime);
            text2[2] = tideData.Tide.ToString("F");
            var rowIndex = this.dataGridViewTide.SelectedRows[0].Index;
            foreach (DataGridViewRow row in this.dataGridViewTide.Rows)
            {
                row.Selected = false;
            }
            // Inserting at the selected row's index places the new row directly above it; other
            // rows are deselected first so only the new row is selected.
            this.dataGridViewTide.Rows.Insert(rowIndex, text2);
            this.dataGridViewTide.Rows[rowIndex].Selected = true;
            this.dataGridViewTide.CurrentCell = this.dataGridViewTide.Rows[rowIndex].Cells[0];
            this.dataGridViewTide.Rows[rowIndex].Tag = tideData;
        }

        private void buttonDelete_Click(object object_0, EventArgs eventArgs_0)
        {
            if (dataGridViewTide.SelectedRows.Count <= 0)
                return;
            // Removes every selected row; the data is only dropped from the file at the next save.
            foreach (DataGridViewRow item in dataGridViewTide.SelectedRows)
                dataGridViewTide.Rows.Remove(item);
        }

        private void dataGridViewTide_RowPostPaint(object object_0, DataGridViewRowPostPaintEventArgs dataGridViewRowPostPaintEventArgs_0)
        {
            // Draws the 1-based row number in the row header, right-aligned in a box 4 pixels
            // narrower than the header.
            var rectangle = new System.Drawing.Rectangle(dataGridViewRowPostPaintEventArgs_0.RowBounds.Location.X, dataGridViewRowPostPaintEventArgs_0.RowBounds.Location.Y, dataGridViewTide.RowHeadersWidth - 4, dataGridViewRowPostPaintEventArgs_0.RowBounds.Height);
            TextRenderer.DrawText(dataGridViewRowPostPaintEventArgs_0.Graphics, (dataGridViewRowPostPaintEventArgs_0.RowIndex + 1).ToString(), dataGridViewTide.RowHeadersDefaultCellStyle.Font, rectangle, dataGridViewTide.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        private void dataGridViewTide_CellEndEdit(object object_0, DataGridViewCellEventArgs dataGridViewCellEventArgs_0)
        {
            var dataGridViewRow = this.dataGridViewTide.Rows[dataGridViewCellEventArgs_0.RowIndex];
            var tideData = (TideData)dataGridViewRow.Tag;
            switch (dataGridViewCellEventArgs_0.ColumnIndex)
            {
                case 0:
                case 1:
                    // Date and time are parsed together, so editing either cell updates the whole
                    // timestamp; if parsing fails both cells are rewritten from the stored time.
                    if (!DateTimeHelper.TryParseDateTime((string)dataGridViewRow.Cells[0].Value, (string)dataGridViewRow.Cells[1].Value, ref tideData.TideDataTime))
                    {
                        dataGridViewRow.Cells[0].Value = DateTimeHelper.FormatDate(tideData.TideDataTime);
                        dataGridViewRow.Cells[1].Value = DateTimeHelper.FormatTime(tideData.TideDataTime);
                    }
                    break;
                case 2:
                    try
                    {
                        // A failed parse, including an empty cell, is caught and the cell reverts
                        // to the stored tide value.
                        tideData.Tide = double.Parse((string)dataGridViewRow.Cells[2].Value);
                    }
                    catch
                    {
                        dataGridViewRow.Cells[2].Value = tideData.Tide.ToString("F");
                    }
                    break;
            }
        }

        private void buttonSave_Click(object object_0, EventArgs eventArgs_0)
        {
            if (this.SaveCurrentTideFile())
            {
                MessageBox.Show(TideCorrect.Properties.Resources.ncfRHn6hl5());
            }
        }

        private void buttonImport_Click(object object_0, EventArgs eventArgs_0)
        {
            // Needs a selected station, because the imported rows are appended to that station's
            // grid and saved into its file on the next save.
            if (this.listViewTideFile.SelectedItems.Count == 0)
            {
                return;
            }
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = TideCorrect.Properties.Resources.VR3lbF4S7C();
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var cTideFile_EntityAC = new TideFile(openFileDialog.FileName);
            // Reads the chosen file as HiMAX format with version "3.1" and zero offsets; if
            // ReadFile returns false nothing is added.
            if (cTideFile_EntityAC.ReadFile(TideFileType.HiMAX, @"3.1", 0.0, 0.0))
            {
                var array = new string[3];
                for (var i = 0; i < cTideFile_EntityAC.TideData.Length; i++)
                {
                    var tideData = cTideFile_EntityAC.TideData[i];
                    array[0] = DateTimeHelper.FormatDate(tideData.TideDataTime);
                    array[1] = DateTimeHelper.FormatTime(tideData.TideDataTime);
                    array[2] = tideData.Tide.ToString("F");
                    var index = this.dataGridViewTide.Rows.Add(array);
                    this.dataGridViewTide.Rows[index].Tag = tideData;
                }
            }
        }

        /// <summary>
        /// Disposes the designer-created components before the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 组件生成

        /// <summary>
        /// Designer-built layout: the station list with its buttons on one panel and the grid with
        /// its buttons on another, with each handler wired here. The grid does not let users add
        /// rows and its columns are not sortable, so rows only come from the buttons, each with a
        /// TideData in Tag, and keep their order until a save sorts them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TideFileForm));
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelfilelist = new System.Windows.Forms.Panel();
            this.buttonEditStation = new System.Windows.Forms.Button();
            this.listViewTideFile = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderX = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderY = new System.Windows.Forms.ColumnHeader();
            this.buttonAddStation = new System.Windows.Forms.Button();
            this.buttonRemoveStation = new System.Windows.Forms.Button();
            this.panelData = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.buttonSaveAs = new System.Windows.Forms.Button();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.dataGridViewTide = new System.Windows.Forms.DataGridView();
            this.columnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTide = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelMain.SuspendLayout();
            this.panelfilelist.SuspendLayout();
            this.panelData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTide)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelfilelist);
            this.panelMain.Controls.Add(this.panelData);
            resources.ApplyResources(this.panelMain, "qxKYJMfVxs");
            this.panelMain.Name = "qxKYJMfVxs";
            // 
            // panelfilelist
            // 
            this.panelfilelist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelfilelist.Controls.Add(this.buttonEditStation);
            this.panelfilelist.Controls.Add(this.listViewTideFile);
            this.panelfilelist.Controls.Add(this.buttonAddStation);
            this.panelfilelist.Controls.Add(this.buttonRemoveStation);
            resources.ApplyResources(this.panelfilelist, "panelfilelist");
            this.panelfilelist.Name = "panelfilelist";
            // 
            // buttonEditStation
            // 
            resources.ApplyResources(this.buttonEditStation, "PptYcbX1xI");
            this.buttonEditStation.Name = "PptYcbX1xI";
            this.buttonEditStation.UseVisualStyleBackColor = true;
            this.buttonEditStation.Click += new System.EventHandler(this.buttonEditStation_Click);
            // 
            // listViewTideFile
            // 
            this.listViewTideFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderX,
            this.columnHeaderY});
            resources.ApplyResources(this.listViewTideFile, "listViewTideFile");
            this.listViewTideFile.FullRowSelect = true;
            this.listViewTideFile.GridLines = true;
            this.listViewTideFile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewTideFile.MultiSelect = false;
            this.listViewTideFile.Name = "listViewTideFile";
            this.listViewTideFile.UseCompatibleStateImageBehavior = false;
            this.listViewTideFile.View = System.Windows.Forms.View.Details;
            this.listViewTideFile.SelectedIndexChanged += new System.EventHandler(this.listViewTideFile_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "rTWYGxLtn8");
            // 
            // columnHeaderX
            // 
            resources.ApplyResources(this.columnHeaderX, "FkGY6EWtxk");
            // 
            // columnHeaderY
            // 
            resources.ApplyResources(this.columnHeaderY, "un0YtItqwP");
            // 
            // buttonAddStation
            // 
            resources.ApplyResources(this.buttonAddStation, "wOmYV3Vrcl");
            this.buttonAddStation.Name = "wOmYV3Vrcl";
            this.buttonAddStation.UseVisualStyleBackColor = true;
            this.buttonAddStation.Click += new System.EventHandler(this.buttonAddStation_Click);
            // 
            // buttonRemoveStation
            // 
            resources.ApplyResources(this.buttonRemoveStation, "OxtY8j8hAN");
            this.buttonRemoveStation.Name = "OxtY8j8hAN";
            this.buttonRemoveStation.UseVisualStyleBackColor = true;
            this.buttonRemoveStation.Click += new System.EventHandler(this.buttonRemoveStation_Click);
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this.buttonSave);
            this.panelData.Controls.Add(this.buttonImport);
            this.panelData.Controls.Add(this.buttonGenerate);
            this.panelData.Controls.Add(this.buttonSaveAs);
            this.panelData.Controls.Add(this.buttonInsert);
            this.panelData.Controls.Add(this.buttonDelete);
            this.panelData.Controls.Add(this.dataGridViewTide);
            resources.ApplyResources(this.panelData, "m4RY71FvVL");
            this.panelData.Name = "m4RY71FvVL";
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "qj2YOpK2r7");
            this.buttonSave.Name = "qj2YOpK2r7";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "bwZYn95PC6");
            this.buttonImport.Name = "bwZYn95PC6";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonGenerate
            // 
            resources.ApplyResources(this.buttonGenerate, "HpHYgpCRJY");
            this.buttonGenerate.Name = "HpHYgpCRJY";
            this.buttonGenerate.UseVisualStyleBackColor = true;
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // buttonSaveAs
            // 
            resources.ApplyResources(this.buttonSaveAs, "S5CYWdEr2w");
            this.buttonSaveAs.Name = "S5CYWdEr2w";
            this.buttonSaveAs.UseVisualStyleBackColor = true;
            this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
            // 
            // buttonInsert
            // 
            resources.ApplyResources(this.buttonInsert, "KHMY5Tjgx4");
            this.buttonInsert.Name = "KHMY5Tjgx4";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "RlTYIJLSGQ");
            this.buttonDelete.Name = "RlTYIJLSGQ";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // dataGridViewTide
            // 
            this.dataGridViewTide.AllowUserToAddRows = false;
            dataGridViewCellStyle.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dataGridViewTide.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            this.dataGridViewTide.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTide.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnDate,
            this.columnTime,
            this.columnTide});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 14.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTide.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewTide, "sH9YZ7TI70");
            this.dataGridViewTide.Name = "sH9YZ7TI70";
            this.dataGridViewTide.RowTemplate.Height = 23;
            this.dataGridViewTide.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTide.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridViewTide_RowPostPaint);
            this.dataGridViewTide.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTide_CellEndEdit);
            // 
            // columnDate
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.NullValue = null;
            this.columnDate.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.columnDate, "Vc3YduEawm");
            this.columnDate.Name = "Vc3YduEawm";
            this.columnDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnTime
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.columnTime.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.columnTime, "UJTYxV1wU5");
            this.columnTime.Name = "UJTYxV1wU5";
            this.columnTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnTide
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.columnTide.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.columnTide, "wlDYhquAPv");
            this.columnTide.Name = "wlDYhquAPv";
            this.columnTide.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TideFileForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TideFileForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.TideFileForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TideFileForm_FormClosed);
            this.panelMain.ResumeLayout(false);
            this.panelfilelist.ResumeLayout(false);
            this.panelData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTide)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
