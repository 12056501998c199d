/*
 * Manages tide stations. Editing a row in the station grid builds a TideFile, registers it in the
 * shared TideManager (replacing entries with the old or the same name), and writes the data grid's
 * tide rows to that station's .dat file. A chart shows a line series bound to stationTable and a
 * point series bound to the paired tideTimes and levels lists. Two fields link the handlers:
 * selectedStation holds the name seen before an edit, so a rename can be detected, and currentFile
 * holds the station that SaveCurrentTide writes, including when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Media;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using HCollector.FunctionClass;
using TideCorrect.FunctionClass;

namespace TideCorrect
{
    public partial class NewStation : Form
    {
        /// <summary>
        /// Shared station registry; station edits remove and add TideFile entries here, so other
        /// holders of this manager see the changes.
        /// </summary>
        private TideManager tideManager;

        /// <summary>
        /// Root for station files, built once in the constructor from the project path's directory
        /// plus a resource string; each station's .dat file sits in a fixed subfolder beneath it.
        /// </summary>
        private string dataFolder;

        /// <summary>
        /// Station written by SaveCurrentTide; null until a station cell edit completes, and while
        /// null a save returns false without writing.
        /// </summary>
        private TideFile currentFile;

        private DateTime baseDate;

        private float chartZoom;

        private float chartOffset;

        /// <summary>
        /// Name held before an edit; OnStationCellEndEdit treats a different name after the edit as
        /// a rename of this station.
        /// </summary>
        private string selectedStation = "";

        /// <summary>
        /// Row of the last click in the tide data grid, -1 until a row is clicked; a header click
        /// stores -1 again.
        /// </summary>
        private int selectedRow = -1;

        /// <summary>
        /// Backing rows for chart series 0; the constructor adds the Order and Level columns and
        /// binds them as X and Y.
        /// </summary>
        private DataTable stationTable = new DataTable();

        /// <summary>
        /// tideTimes and levels are paired by index as X and Y of the point series, so they must
        /// change together.
        /// </summary>
        private List<DateTime> tideTimes = new List<DateTime>();

        private List<double> levels = new List<double>();

        /// <summary>
        /// When set, OnLoadStateChanged disables contentPanel and starts loadWorker.
        /// </summary>
        private bool hasPendingChanges;

        private IContainer components;

        private GroupBox stationGroup;

        protected DataGridView dtgvStation;

        private GroupBox chartGroup;

        private PictureBox previewBox;

        private GroupBox tideDataGroup;

        private DataGridView dataGrid;

        private ContextMenuStrip gridContextMenu;

        private ToolStripMenuItem newMenuItem;

        private ToolStripMenuItem editMenuItem2;

        private ContextMenuStrip stationMenu;

        private ToolStripMenuItem selectMenuItem;

        private DataGridViewTextBoxColumn stationNameColumn;

        private DataGridViewTextBoxColumn stationXColumn;

        private DataGridViewTextBoxColumn stationYColumn;

        private DataGridViewTextBoxColumn tideDateColumn;

        private DataGridViewTextBoxColumn tideHourColumn;

        private DataGridViewTextBoxColumn tideLevelColumn;

        private Splitter chartSplitter;

        private Chart tideChart;

        private Panel chartPanel;

        private Panel stationPanel;

        private Panel tideDataPanel;

        private MenuStrip mainMenu;

        private ToolStripMenuItem fileMenuItem;

        private ToolStripMenuItem editMenuItem;

        private ToolStripMenuItem exportMenuItem;

        private Panel contentPanel;

        private Label startLabel;

        private Label endLabel;

        private Label stationLabel;

        private GroupBox editGroupBox;

        private Button actionButton;

        private ToolStripMenuItem addMenuItem;

        private ToolStripMenuItem moveUpMenuItem;

        private ToolStripMenuItem deleteMenuItem;

        private Button refreshButton;

        private NumericUpDown offsetUpDown;

        private DateTimePicker endDatePicker;

        private DateTimePicker datePicker;

        private ToolStripMenuItem saveMenuItem;

        private ToolStripMenuItem exitMenuItem;

        private CheckBox autoSaveCheckBox;

        private NumericUpDown offsetMinutesUpDown;

        private BackgroundWorker loadWorker;

        private ToolStripProgressBar progressBar;

        private StatusStrip statusStrip;

        private ToolStripStatusLabel statusLabel;

        private ToolStripMenuItem fileMenuItemOpen;

        private ToolStripMenuItem fileMenuItemSave;

        private ToolStripMenuItem fileMenuItemClose;

        private ToolStripMenuItem helpMenuItemAbout;

        private ToolStripMenuItem helpMenuItemUpdate;

        public NewStation(TideManager tidemanager)
        {
            // The layout must be built first, because the lines below configure tideChart series 0
            // and 1, which must already exist.
            BuildStationLayout();
            dataFolder = Path.GetDirectoryName((string)GetProjectPath()) + GetResourceString(1444);
            if (!Directory.Exists(dataFolder))
            {
                Directory.CreateDirectory(dataFolder);
            }
            tideManager = tidemanager;
            stationTable.Columns.Add("Order", typeof(DateTime));
            stationTable.Columns.Add("Level", typeof(double));
            // Series 0 reads the table by column name, so renaming Order or Level breaks this
            // binding.
            tideChart.Series[0].Points.DataBind(stationTable.AsEnumerable(), "Order", "Level", "");
            tideChart.Series[0].XValueType = ChartValueType.DateTime;
            tideChart.Series[0].ChartType = SeriesChartType.Line;
            tideChart.Series[1].Points.DataBindXY(tideTimes, levels);
            tideChart.Series[1].XValueType = ChartValueType.DateTime;
            tideChart.Series[1].ChartType = SeriesChartType.Point;
            // Cursor and range selection on both axes let the user mark spans of the chart with
            // the mouse.
            tideChart.ChartAreas[0].CursorX.IsUserEnabled = true;
            tideChart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            tideChart.ChartAreas[0].CursorY.IsUserEnabled = true;
            tideChart.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
        }

        /// <summary>
        /// Copies the clicked row's three cells into datePicker, endDatePicker and offsetUpDown;
        /// the cells must hold text that DateTime.Parse and decimal.Parse accept.
        /// </summary>
        private void OnTideDataCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The button is enabled and the row recorded before parsing, so a header click or
                // an unparsable cell still does both, while the exception is swallowed and the
                // pickers keep their earlier values.
                actionButton.Enabled = true;
                DataGridView grid = sender as DataGridView;
                string[] values = new string[3];
                selectedRow = e.RowIndex;
                values[0] = grid.Rows[selectedRow].Cells[0].Value.ToString();
                values[1] = grid.Rows[selectedRow].Cells[1].Value.ToString();
                values[2] = grid.Rows[selectedRow].Cells[2].Value.ToString();
                datePicker.Value = DateTime.Parse(values[0]);
                endDatePicker.Value = DateTime.Parse(values[1]);
                offsetUpDown.Value = decimal.Parse(values[2]);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the timestamp in the Attribute of the first survey .bin file that opens and has
        /// a non-empty one; each file is closed whether or not it opened.
        /// </summary>
        private DateTime ReadSurveyDate()
        {
            string text2 = Path.GetDirectoryName((string)GetProjectPath()) + GetResourceString(2012);
            FileInfo[] files = new DirectoryInfo(text2).GetFiles("*.bin");
            string text = "";
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fileInfo = files[i];
                SurveyFile surveyFile = new SurveyFile();
                if (surveyFile.OpenFile(text2 + fileInfo.ToString(), OpenMode.ReadOnly))
                {
                    text = (string)surveyFile.Attribute;
                }
                surveyFile.Close();
                if (text != "")
                {
                    break;
                }
            }
            try
            {
                // The attribute is split on underscores: characters 1-4, 5-6 and 7-8 of the first
                // part give year, month and day, and characters 1-2, 3-4 and 5-6 of the second
                // part give hour, minute and second.
                string[] array = text.Split('_');
                return new DateTime(int.Parse(array[0].Substring(0, 4)), int.Parse(array[0].Substring(4, 2)), int.Parse(array[0].Substring(6, 2)), int.Parse(array[1].Substring(0, 2)), int.Parse(array[1].Substring(2, 2)), int.Parse(array[1].Substring(4, 2)));
            }
            catch
            {
                // No file, an empty attribute, a missing part or non-numeric digits all end here,
                // so callers can't tell a failure from the real current time.
                return DateTime.Now;
            }
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // With no station chosen, the save returns false and nothing is written.
            SaveCurrentTide();
        }

        public bool SaveCurrentTide()
        {
            if (currentFile == null)
            {
                return false;
            }
            // The file receives each row's Tag object rather than the cell text, so each row must
            // carry its TideData.
            List<TideData> list = new List<TideData>();
            for (int i = 0; i < dataGrid.Rows.Count; i++)
            {
                list.Add((TideData)dataGrid.Rows[i].Tag);
            }
            // Sorting by time writes the file in time order, whatever the grid order.
            list.Sort(SortCache.DefaultComparer.CompareTideDataTime);
            currentFile.TideData = list.ToArray();
            return currentFile.SaveFile();
        }

        private void OnStationSelectionChanged(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A null first cell keeps the previous selectedStation, so the later rename check
            // compares against that older name.
            if (dtgvStation.CurrentRow.Cells[0].Value != null)
            {
                selectedStation = dtgvStation.CurrentRow.Cells[0].Value.ToString();
            }
        }

        private void OnStationCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            bool flag = false;
            // Any exception below, such as an empty name cell, ends the handler silently at that
            // point.
            try
            {
                string text = dtgvStation.CurrentRow.Cells[0].Value.ToString();
                // The current row is skipped so a name never clashes with itself, and the loop
                // stops before the grid's last row.
                for (int i = 0; i < dtgvStation.Rows.Count - 1; i++)
                {
                    if (dtgvStation.CurrentRow.Index != i && dtgvStation.Rows[i].Cells[0].Value.ToString() == text)
                    {
                        SystemSounds.Beep.Play();
                        DataGridViewCell cell = dtgvStation.CurrentRow.Cells[0];
                        // A duplicate name gets a suffix plus the row's 1-based position, so a
                        // clash on the third row gets the number 3 appended. The local text is
                        // updated to the suffixed name, and the file path and StationName below
                        // are built from it.
                        cell.Value = string.Concat(cell.Value?.ToString(), GetResourceString(2042), (dtgvStation.CurrentRow.Index + 1).ToString());
                        text = cell.Value.ToString();
                    }
                }
                // A new TideFile is built on every edit, with its path made from dataFolder, a
                // fixed subfolder, the name and ".dat".
                TideFile tideFile = new TideFile(dataFolder + "\\原始潮位文件数据库\\" + text + ".dat");
                tideFile.StationName = text;
                double x = 0.0;
                double y = 0.0;
                // If X fails to parse, both stay 0; if only Y fails, X keeps its parsed value and
                // Y stays 0.
                try
                {
                    x = double.Parse(dtgvStation.CurrentRow.Cells[1].Value.ToString());
                    y = double.Parse(dtgvStation.CurrentRow.Cells[2].Value.ToString());
                }
                catch
                {
                }
                tideFile.X = x;
                tideFile.Y = y;
                if (dtgvStation.CurrentRow.Cells[0].Value != null)
                {
                    // On a rename, manager entries that carry the old name are replaced by the new
                    // file.
                    if (tideFile.StationName != selectedStation)
                    {
                        for (int j = 0; j < tideManager.TideFiles.Length; j++)
                        {
                            TideFile tideFile2 = (TideFile)tideManager.TideFiles[j];
                            if (tideFile2.StationName == selectedStation)
                            {
                                tideManager.RemoveTide(tideFile2);
                                tideManager.AddTide(tideFile);
                                flag = true;
                            }
                        }
                    }
                    // Entries that already carry the new name are replaced as well; flag adds the
                    // file only when nothing was replaced.
                    for (int k = 0; k < tideManager.TideFiles.Length; k++)
                    {
                        TideFile tideFile3 = (TideFile)tideManager.TideFiles[k];
                        if (tideFile3.StationName == tideFile.StationName)
                        {
                            tideManager.RemoveTide(tideFile3);
                            tideManager.AddTide(tideFile);
                            flag = true;
                        }
                    }
                    if (!flag)
                    {
                        tideManager.AddTide(tideFile);
                    }
                    // Writing back normalizes X and Y to double's string form, so "12.50" shows as
                    // "12.5"; the Tag links the row to its TideFile, and the right-click menu
                    // requires it.
                    dtgvStation.CurrentRow.Cells[0].Value = tideFile.StationName;
                    dtgvStation.CurrentRow.Cells[1].Value = tideFile.X.ToString();
                    dtgvStation.CurrentRow.Cells[2].Value = tideFile.Y.ToString();
                    dtgvStation.CurrentRow.Tag = tideFile;
                    currentFile = (TideFile)dtgvStation.CurrentRow.Tag;
                    // The new station's file receives whatever tide rows dataGrid holds now, and
                    // then the range and chart info are recomputed.
                    SaveCurrentTide();
                    ComputeTideRange();
                    DrawTideInfo();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows stationMenu at the cursor on a right-click, but only once the current row has a
        /// TideFile Tag; it checks CurrentRow, not the clicked row.
        /// </summary>
        private void OnStationCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if (dtgvStation.CurrentRow == null)
            {
                return;
            }
            if (dtgvStation.CurrentRow.Tag == null)
            {
                return;
            }
            stationMenu.Show(Control.MousePosition.X, Control.MousePosition.Y);
        }

        private void OnLoadStateChanged(object sender, EventArgs e)
        {
            // OnWorkerCompleted is attached before the worker starts; RunWorkerAsync throws if the
            // worker is still busy.
            if (hasPendingChanges)
            {
                contentPanel.Enabled = false;
                loadWorker.RunWorkerCompleted += OnWorkerCompleted;
                loadWorker.RunWorkerAsync();
            }
            // The button is disabled and the button states refreshed in every case, pending
            // changes or not.
            actionButton.Enabled = false;
            UpdateButtonStates(null, null);
        }
    }
}
