/*
 * Handles the NewStation form's station and tide commands: clearing tide rows, adding a station,
 * opening or importing tide files, and saving the current station's tides to a new file. Two grids
 * hold the state. In dtgvStation, each row's Tag holds its TideFile; in dataGrid, each row's Tag
 * holds its TideData. Opening a file reads it with TideFile.ReadFile, asks for station details
 * through EditStation when needed, fills dataGrid, sets currentFile and registers the file with
 * tideManager. Most commands end with SaveCurrentTide, ComputeTideRange or DrawTideInfo so the
 * stored data and the drawing follow the grid.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HCollector.DataSturct;
using TideCorrect.Controls;
using TideCorrect.FunctionClass;

namespace TideCorrect
{
    public partial class NewStation : Form
    {
        /// <summary>
        /// Removes the selected tide rows, then calls SaveCurrentTide even when no row was
        /// selected.
        /// </summary>
        private void ClearTidesClick(object sender, EventArgs e)
        {
            if (this.dataGrid.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in this.dataGrid.SelectedRows)
                {
                    try
                    {
                        // An exception from one removal is swallowed, so the loop goes on with the
                        // remaining selected rows.
                        this.dataGrid.Rows.Remove(row);
                    }
                    catch
                    {
                    }
                }
            }
            SaveCurrentTide();
        }

        private void OnAddStationClick(object sender, EventArgs e)
        {
            EditStationFrm editStationFrm = new EditStationFrm();
            editStationFrm.StartPosition = FormStartPosition.CenterScreen;
            if (editStationFrm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // An empty name ends the command without creating a station, even after OK.
            if (editStationFrm.StationName == string.Empty)
            {
                return;
            }
            // The path is the data folder joined with the station name plus the suffix from
            // resource 2068. For example, a name A gives dataFolder\A followed by that suffix.
            // Only the path is set here, and nothing is read.
            TideFile stationData = new TideFile(Path.Combine(this.dataFolder, editStationFrm.StationName + (string)GetResourceString(2068)));
            stationData.StationName = editStationFrm.StationName;
            stationData.X = editStationFrm.dNorth;
            stationData.Y = editStationFrm.dEast;
            this.tideManager.AddTide(stationData);
            // The columns are name, X (north) and Y (east) as text. The row Tag keeps the TideFile
            // so later commands can fetch it from the selected row.
            int nItem = this.dtgvStation.Rows.Add(stationData.StationName, stationData.X.ToString(), stationData.Y.ToString());
            this.dtgvStation.Rows[nItem].Tag = stationData;
        }

        /// <summary>
        /// Reads a user-chosen tide file either as a new station or into the selected station,
        /// depending on which menu item raised the event.
        /// </summary>
        private void OnOpenFileClick(object sender, EventArgs e)
        {
            ToolStripMenuItem ts = sender as ToolStripMenuItem;
            if (this.dtgvStation.SelectedRows.Count == 0 && this.dtgvStation.Rows.Count > 0)
            {
                // With no station selected this selects the first row, when the station grid has
                // at least one row.
                this.dtgvStation.CurrentCell = this.dtgvStation.Rows[0].Cells[0];
            }
            OpenFileDialog fileDialog = new OpenFileDialog();
            string filter = "";
            if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.SingleBeam)
            {
                filter = (string)GetResourceString(2114);
            }
            else if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.MultiBeam)
            {
                filter = (string)GetResourceString(2306);
            }
            else
            {
                filter = (string)GetResourceString(2506);
            }
            fileDialog.Filter = filter;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                TideFile tempTideFile = new TideFile(fileDialog.FileName);
                TideFileType deFileType = TideFileType.HiMAX;
                // FilterIndex is 1-based. Indexes 1 to 5 pick a format, and any other value keeps
                // HiMAX.
                switch (fileDialog.FilterIndex)
                {
                    case 1:
                        deFileType = TideFileType.HiMAX;
                        break;
                    case 2:
                        deFileType = TideFileType.Caris;
                        break;
                    case 3:
                        deFileType = TideFileType.YMD_HMS;
                        break;
                    case 4:
                        deFileType = TideFileType.DMY_HMS;
                        break;
                    case 5:
                        deFileType = TideFileType.CSV;
                        break;
                }
                string str = string.Empty;
                double x = 0d;
                double y = 0d;
                // A sender text equal to resource 2702 selects the new-station path. Any other
                // menu item loads into the currently selected station.
                bool isNewStation = ts.Text == (string)GetResourceString(2702);
                if (isNewStation)
                {
                    // With filter index 1 no dialog is shown here, so ReadFile gets an empty name
                    // and zero coordinates.
                    if (fileDialog.FilterIndex != 1)
                    {
                        str = Path.GetFileNameWithoutExtension(fileDialog.FileName);
                        // When IsStationNameUnique returns true for the file name, the name is
                        // cleared and the edit dialog opens blank. Cancelling the dialog ends the
                        // command before anything is read.
                        if (IsStationNameUnique(str))
                        {
                            str = string.Empty;
                        }
                        if (!this.EditStation(ref str, ref x, ref y))
                        {
                            return;
                        }
                    }
                }
                else
                {
                    DataGridViewRow currentRow = this.dtgvStation.CurrentRow;
                    str = currentRow.Cells[0].Value.ToString();
                    // The coordinates are parsed back from the grid text written by ToString when
                    // the station row was added.
                    x = double.Parse(currentRow.Cells[1].Value.ToString());
                    y = double.Parse(currentRow.Cells[2].Value.ToString());
                }
                if (tempTideFile.ReadFile(deFileType, str, x, y))
                {
                    // The same test is repeated on the name read from the file. When it returns
                    // true the user must enter the name and coordinates, and cancelling discards
                    // what was read.
                    if (isNewStation && IsStationNameUnique(tempTideFile.StationName))
                    {
                        tempTideFile.StationName = string.Empty;
                        if (!this.EditStation(ref tempTideFile.StationName, ref tempTideFile.X, ref tempTideFile.Y))
                        {
                            return;
                        }
                    }
                    // The file is repointed into the data folder as the station name plus suffix
                    // 2068, the same scheme OnAddStationClick uses.
                    tempTideFile.ResetFilePath(Path.Combine(this.dataFolder, tempTideFile.StationName + (string)GetResourceString(2068)));
                    this.currentFile = tempTideFile;
                    if (isNewStation)
                    {
                        // Only a new station clears the tide grid. Loading into an existing
                        // station appends the read rows after those already shown.
                        this.dataGrid.Rows.Clear();
                        int num = this.dtgvStation.Rows.Add(this.currentFile.StationName, this.currentFile.X.ToString(), this.currentFile.Y.ToString());
                        this.dtgvStation.Rows[num].Tag = this.currentFile;
                    }
                    for (int index = 0; index < this.currentFile.TideData.Length; index++)
                    {
                        TideData td = this.currentFile.TideData[index];
                        // Each row shows two renderings of the time, from ConvertDateTime and
                        // FormatDateTime, and the tide formatted with the resource 2080 format
                        // string.
                        string[] s = new string[3] {
                            (string)ConvertDateTime(td.TideDataTime),
                            (string)FormatDateTime(td.TideDataTime),
                            td.Tide.ToString((string)GetResourceString(2080))
                        };
                        int rowIndex = this.dataGrid.Rows.Add(s);
                        this.dataGrid.Rows[rowIndex].Tag = td;
                    }
                    if (!isNewStation)
                    {
                        // For an existing station, currentFile is reset to the TideFile in the
                        // selected row's Tag, so tideManager.AddTide gets that object rather than
                        // the temporary file read above.
                        this.currentFile = (TideFile)this.dtgvStation.CurrentRow.Tag;
                    }
                    this.dataGrid.Refresh();
                    this.tideManager.AddTide(this.currentFile);
                }
                else
                {
                    ShowMessage(GetReadFailedMessage());
                }
            }
            // These run after an accepted, cancelled or failed read. They are skipped only when a
            // station edit is cancelled, because those paths return early.
            ComputeTideRange();
            DrawTideInfo();
        }

        /// <summary>
        /// Shows EditStationFrm prefilled with stationName. On OK it writes the name, north and
        /// east back through the ref parameters and returns true. On any other result the arguments
        /// stay unchanged and it returns false.
        /// </summary>
        private bool EditStation(ref string stationName, ref double north, ref double east)
        {
            EditStationFrm editFrm = new EditStationFrm(stationName);
            editFrm.StartPosition = FormStartPosition.CenterScreen;
            if (editFrm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            stationName = editFrm.StationName;
            north = editFrm.dNorth;
            east = editFrm.dEast;
            return true;
        }

        /// <summary>
        /// Appends tide rows from a file into dataGrid without creating a station, changing
        /// currentFile or saving.
        /// </summary>
        private void ImportTideFile(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = (string)GetResourceString(2722);
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // A selected station cell with a value is required; without one the form is only
            // redrawn.
            if (this.dtgvStation.CurrentCell == null || this.dtgvStation.CurrentCell.Value == null)
            {
                DrawTideInfo();
                return;
            }
            TideFileType deFileType = TideFileType.HiMAX;
            // Only indexes 1 to 4 are mapped here, so index 5 or any other keeps HiMAX.
            switch (fileDialog.FilterIndex)
            {
                case 1:
                    deFileType = TideFileType.HiMAX;
                    break;
                case 2:
                    deFileType = TideFileType.Caris;
                    break;
                case 3:
                    deFileType = TideFileType.YMD_HMS;
                    break;
                case 4:
                    deFileType = TideFileType.DMY_HMS;
                    break;
            }
            TideFile tempTideFile = new TideFile(fileDialog.FileName);
            // The file is read with the name from resource 2884 and zero coordinates, and only its
            // tide readings are used.
            if (tempTideFile.ReadFile(deFileType, (string)GetResourceString(2884), 0d, 0d))
            {
                for (int index = 0; index < tempTideFile.TideData.Length; index++)
                {
                    TideData td = tempTideFile.TideData[index];
                    string[] s = new string[3];
                    s[0] = (string)ConvertDateTime(td.TideDataTime);
                    s[1] = (string)FormatDateTime(td.TideDataTime);
                    s[2] = td.Tide.ToString((string)GetResourceString(2080));
                    int num = this.dataGrid.Rows.Add(s);
                    this.dataGrid.Rows[num].Tag = td;
                }
                this.dataGrid.Refresh();
            }
            DrawTideInfo();
        }

        private void OnSaveFileClick(object sender, EventArgs e)
        {
            // SaveCurrentTide runs before any check, so the grid is saved even when the export is
            // later stopped or cancelled.
            SaveCurrentTide();
            if (this.dtgvStation.CurrentRow == null)
            {
                ShowMessage(GetNoStationMessage());
                return;
            }
            if (this.currentFile == null)
            {
                return;
            }
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = (string)GetResourceString(2902);
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            TideFile tideFile = new TideFile(fileDialog.FileName);
            // The name and coordinates come from the selected station row, not from currentFile.
            // If the row's name cell is empty, they are not set at all.
            tideFile.TideData = this.currentFile.TideData;
            DataGridViewRow currentRow = this.dtgvStation.CurrentRow;
            if (currentRow.Cells[0].Value != null)
            {
                tideFile.StationName = currentRow.Cells[0].Value.ToString();
                tideFile.X = double.Parse(currentRow.Cells[1].Value.ToString());
                tideFile.Y = double.Parse(currentRow.Cells[2].Value.ToString());
            }
            // A success message appears only when SaveTideFile returns true; nothing is shown on
            // false.
            if (SaveTideFile(tideFile))
            {
                ShowMessage(GetSaveSucceededMessage());
            }
        }
    }
}
