/*
 * Event handlers for a form with two grids: a station list (dtgvStation), whose rows carry
 * TideFile objects in Tag, and a correction list (dataGrid), whose rows carry TideData objects
 * built from date, time and offset text. RefreshStationGrid fills the station list from
 * tideManager and starts loadWorker. SaveTidesInBackground then saves the current tide and hands
 * the selected station's TideFile to UI-thread methods through Invoke. The remaining handlers keep
 * buttons in step with the selection and add, replace or reload correction rows from the date
 * pickers and up-down controls. The shared field selectedRow marks the correction row being
 * edited, with -1 meaning none.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using TideCorrect.FunctionClass;

namespace TideCorrect
{
    public partial class NewStation : Form
    {
        //读取时间========================================================
        private void ParseGridRow(object sender, DataGridViewCellEventArgs e)
        {
            // Values come from the grid that raised the event, but the rebuilt row is written into
            // dataGrid at selectedRow.
            DataGridView grid = sender as DataGridView;
            String[] strValue = new string[3];
            DataGridViewRow row = grid.Rows[e.RowIndex];
            // An empty first cell, such as the grid's blank new row, is ignored; only cell 0 is
            // checked for null.
            if (row.Cells[0].Value == null) return;
            strValue[0] = row.Cells[0].Value.ToString();
            strValue[1] = row.Cells[1].Value.ToString();
            strValue[2] = row.Cells[2].Value.ToString();
            // Date and time are joined with a space before parsing, so "2:30" and "1.5" become one
            // timestamp with an offset of 1.5.
            TideData RefData = new TideData(Convert.ToDateTime(strValue[0] + " " + strValue[1]), Convert.ToDouble(strValue[2]));
            // The row is removed and re-inserted from the string array so its cells show the
            // parsed text, and the Tag is set last so it lands on the new row.
            dataGrid.Rows.RemoveAt(selectedRow);
            dataGrid.Rows.Insert(selectedRow, strValue);
            dataGrid.Rows[selectedRow].Tag = RefData;
        }

        private void UpdateButtonStates(object sender, DataGridViewCellEventArgs e)
        {
            // No current station means nothing can be edited or exported, so every dependent
            // control is disabled.
            if (dtgvStation.CurrentRow == null)
            {
                editGroupBox.Enabled = false;
                actionButton.Enabled = false;
                refreshButton.Enabled = false;
                editMenuItem.Enabled = false;
                exportMenuItem.Enabled = false;
                return;
            }
            // A row without a TideFile in Tag, such as the blank new row, is treated like no
            // selection.
            if (dtgvStation.CurrentRow.Tag == null)
            {
                editGroupBox.Enabled = false;
                refreshButton.Enabled = false;
                actionButton.Enabled = false;
                editMenuItem.Enabled = false;
                exportMenuItem.Enabled = false;
                return;
            }
            // actionButton stays as it was here; only the two early branches change it.
            editGroupBox.Enabled = true;
            refreshButton.Enabled = true;
            editMenuItem.Enabled = true;
            exportMenuItem.Enabled = true;
        }

        private void OnOffsetCheckChanged(object sender, EventArgs e)
        {
            // The minute-offset box can be used only while the auto-shift box is checked;
            // OnSelectedRowChanged reads it only in that case.
            if (autoSaveCheckBox.Checked)
                offsetMinutesUpDown.Enabled = true;
            else
                offsetMinutesUpDown.Enabled = false;
        }

        private void RefreshStationGrid(object sender, EventArgs e)
        {
            contentPanel.Enabled = false;
            baseDate = ReadSurveyDate();
            // The handler is attached on every call, so each refresh adds one more subscription.
            dataGrid.CellClick += new DataGridViewCellEventHandler(OnTideDataCellClick);
            TideFile[] tideList = tideManager.TideFiles;
            if (tideList.Length != 0)
            {
                // Row i and tideList[i] share an index, so each row's Tag holds the file whose
                // name and X/Y it shows.
                for (int i = 0; i < tideList.Length; i++)
                {
                    dtgvStation.Rows.Add();
                    dtgvStation.Rows[i].Cells[0].Value = tideList[i].StationName;
                    dtgvStation.Rows[i].Cells[1].Value = tideList[i].X.ToString();
                    dtgvStation.Rows[i].Cells[2].Value = tideList[i].Y.ToString();
                    dtgvStation.Rows[i].Tag = tideList[i];
                }

                if (dtgvStation.Rows.Count > 0)
                {
                    dtgvStation.Rows[0].Selected = true;
                    editMenuItem.Enabled = true;
                    exportMenuItem.Enabled = true;
                    editGroupBox.Enabled = true;
                    refreshButton.Enabled = true;
                    // The first station is selected and editing is enabled, but actionButton stays
                    // off.
                    actionButton.Enabled = false;
                }
            }
            dtgvStation.Refresh();
            hasPendingChanges = true;
            // The completion handler is attached before RunWorkerAsync so it cannot miss the
            // worker's completion.
            loadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkerCompleted);
            loadWorker.RunWorkerAsync();
        }

        private void SaveTidesInBackground(object sender, DoWorkEventArgs e)
        {
            // Nothing happens when no station row is selected.
            if (dtgvStation.SelectedRows.Count > 0)
            {
                SaveCurrentTide();
                // The Tag is read after SaveCurrentTide, so the save runs before the current file
                // changes.
                currentFile = (TideFile)dtgvStation.CurrentRow.Tag;
                tideManager.CurrentTideFile = (TideFile)dtgvStation.CurrentRow.Tag;
                // This code runs on the worker thread, so ProcessTideFile and ResetDisplay are run
                // through Invoke on the form's UI thread.
                if (currentFile != null)
                    this.Invoke(new MethodInvoker(ProcessTideFile));
                else
                    this.Invoke(new Action(ResetDisplay));
            }
        }

        //客户控件数据有效性确认===================================
        private bool IsStationNameUnique(string StaName)
        {
            try
            {
                // The loop stops before the last row, so the grid's trailing new row is not
                // compared.
                for (int index = 0; index < dtgvStation.Rows.Count - 1; index++)
                {
                    if (StaName == dtgvStation.Rows[index].Cells[0].Value.ToString())
                    {
                        MessageBox.Show("站点名称不能重复添加，请检查站名", dtgvStation.Name);
                        // Returns true when a duplicate exists, after warning the user, and false
                        // otherwise.
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                // Any exception, for example a null name cell, gives false.
                return false;
            }
        }

        private void RefreshSelectedRow(object sender, EventArgs e)
        {
            if (dtgvStation.CurrentRow == null || dtgvStation.CurrentRow.Tag == null || dataGrid.CurrentRow == null)
                return;
            // With no correction row chosen, the user is told so and the display is redrawn
            // without changes.
            if (selectedRow == -1)
            {
                MessageBox.Show("请先选择要修改的改正数", dtgvStation.Name);
                DrawTideInfo();
                return;
            }
            String[] strValue = new string[3];
            strValue[0] = datePicker.Text;
            // Only the time of day is kept from the second picker; the date comes from datePicker.
            strValue[1] = Convert.ToDateTime(endDatePicker.Text).TimeOfDay.ToString();
            strValue[2] = offsetUpDown.Controls[1].Text;
            TideData RefData = new TideData(Convert.ToDateTime(strValue[0] + " " + strValue[1]), Convert.ToDouble(strValue[2]));
            dataGrid.Rows.RemoveAt(selectedRow);
            dataGrid.Rows.Insert(selectedRow, strValue);
            dataGrid.Rows[selectedRow].Tag = RefData;
            // The edit position moves to the next row unless this is the last one. With 5 rows and
            // selectedRow 2, selectedRow becomes 3; with selectedRow 4, the current cell moves to
            // row 4 instead.
            if (dataGrid.Rows.Count - 1 > selectedRow)
                selectedRow++;
            else
                dataGrid.CurrentCell = dataGrid.Rows[selectedRow].Cells[0];

            // The pickers are reloaded from whichever row holds the current cell, so after editing
            // they show that row's values.
            DataGridViewRow currentRow = dataGrid.CurrentCell.OwningRow;
            string date = currentRow.Cells[0].Value.ToString();
            string time = currentRow.Cells[1].Value.ToString();
            string shift = currentRow.Cells[2].Value.ToString();
            datePicker.Value = Convert.ToDateTime(date);
            endDatePicker.Value = Convert.ToDateTime(time);
            offsetUpDown.Value = Convert.ToDecimal(shift);
            dataGrid.Refresh();
            DrawTideInfo();
        }

        private void OnSelectedRowChanged(object sender, EventArgs e)
        {
            if (dtgvStation.CurrentRow == null || dtgvStation.CurrentRow.Tag == null)
                return;
            // Each input must have text, or no row is added.
            if (datePicker.Text == string.Empty)
                return;
            if (endDatePicker.Text == string.Empty)
                return;
            if (offsetUpDown.Controls[1].Text == string.Empty)
                return;

            if (autoSaveCheckBox.Checked)
            {
                // With auto-shift on, the pickers first move forward by the minute offset. For
                // example, 23:50 plus 20 minutes becomes 00:10 on the next day, and both pickers
                // are updated.
                DateTime j = Convert.ToDateTime(datePicker.Text + " " + endDatePicker.Text);
                DateTime shifted = j.AddMinutes(Convert.ToDouble(offsetMinutesUpDown.Controls[1].Text));
                datePicker.Value = Convert.ToDateTime(shifted.Date.ToString("yyyy-MM-dd"));
                endDatePicker.Value = Convert.ToDateTime(shifted.TimeOfDay.ToString());
            }

            string[] i = new string[3];
            i[0] = datePicker.Text;
            i[1] = Convert.ToDateTime(endDatePicker.Text).TimeOfDay.ToString();
            i[2] = offsetUpDown.Controls[1].Text;
            TideData RefData = new TideData(Convert.ToDateTime(i[0] + " " + i[1]), Convert.ToDouble(i[2]));
            // The new correction is appended as the last row, and its TideData goes into that
            // row's Tag.
            dataGrid.Rows.Add(i);
            int count = dataGrid.Rows.Count;
            dataGrid.Rows[count - 1].Tag = RefData;
            DrawTideInfo();
        }
    }
}
