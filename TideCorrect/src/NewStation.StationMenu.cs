/*
 * Handlers behind the station grid's context menu. The click handler edits the selected row's
 * station in a dialog, writes the result back to the grid and to a HiMAX file in dataFolder, and
 * swaps that file into tideManager. The row's Tag links each grid row to its tide file, and the
 * menu-opening handler uses that Tag to enable or disable the menu items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
namespace TideCorrect
{
    public partial class NewStation : Form
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddStationClick(object a, EventArgs b)
		{
			TideCorrect.Controls.EditStationFrm editStationFrm;
			Collector.PointXY pointXY;
			FunctionClass.TideFile tideFile;
			string stationName;
			// Cells 0, 1 and 2 hold the name, north and east values; double.Parse throws if a
			// coordinate cell isn't numeric.
			stationName = dtgvStation.CurrentRow.Cells[0].Value.ToString();
			pointXY = new Collector.PointXY(double.Parse(dtgvStation.CurrentRow.Cells[1].Value.ToString()),
				double.Parse(dtgvStation.CurrentRow.Cells[2].Value.ToString()));
			editStationFrm = new TideCorrect.Controls.EditStationFrm(stationName, pointXY);
			editStationFrm.ShowInTaskbar = false;
			editStationFrm.StartPosition = FormStartPosition.CenterScreen;
			if (editStationFrm.ShowDialog() == DialogResult.OK)
			{
				dtgvStation.CurrentRow.Cells[0].Value = editStationFrm.StationName;
				dtgvStation.CurrentRow.Cells[1].Value = editStationFrm.StationPoint.dNorth;
				dtgvStation.CurrentRow.Cells[2].Value = editStationFrm.StationPoint.dEast;
				// The file path comes from the edited name, so a renamed station is written to a
				// different file.
				tideFile = new FunctionClass.TideFile(System.IO.Path.Combine(dataFolder, editStationFrm.StationName + ".HiMAX"));
				tideFile.ReadFile(FunctionClass.TideFileType.HiMAX, "", 0d, 0d);
				tideFile.StationName = editStationFrm.StationName;
				tideFile.X = editStationFrm.StationPoint.dNorth;
				tideFile.Y = editStationFrm.StationPoint.dEast;
				tideFile.SaveFile();
				currentFile = tideFile;
				// The row's Tag holds the file registered earlier, so it is removed before the new
				// one is added and then becomes the new Tag.
				tideManager.RemoveTide((FunctionClass.TideFile)dtgvStation.Rows[dtgvStation.CurrentRow.Index].Tag);
				tideManager.AddTide(tideFile);
				dtgvStation.Rows[dtgvStation.CurrentRow.Index].Tag = tideFile;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ContextMenuOpening(object a, CancelEventArgs b)
		{
			// Items are enabled only when the current row has a Tag.
			if (dtgvStation.CurrentRow != null && dtgvStation.CurrentRow.Tag != null)
			{
				newMenuItem.Enabled = true;
				addMenuItem.Enabled = true;
				deleteMenuItem.Enabled = true;
				moveUpMenuItem.Enabled = true;
				editMenuItem2.Enabled = true;
				return;
			}
			newMenuItem.Enabled = false;
			addMenuItem.Enabled = false;
			deleteMenuItem.Enabled = false;
			moveUpMenuItem.Enabled = false;
			editMenuItem2.Enabled = false;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}
