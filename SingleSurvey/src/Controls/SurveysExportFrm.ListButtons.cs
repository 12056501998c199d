/*
 * Handles the export form's list and button events: reordering the chosen attribute list, enabling
 * the custom separator box, picking a target file or folder, and starting an export.
 * Button_Multi_Click reads the list order, the separator choice and the save path into a
 * RecordOrder, stores it in exportConfig and runs ExportThreadFun on a new thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;

namespace SingleSurvey.Controls
{
	public partial class SurveysExportFrm : SkinForm
	{
		/// <summary>
		/// Moves the item above the selection to just below it, so the selected item ends one place
		/// earlier. Example: [A,B,C] with B selected gives [B,A,C]. Index 0 or no selection does
		/// nothing.
		/// </summary>
		private void MoveItemDown(object s, EventArgs e)
		{
			int i = this.lstAttIndex.SelectedIndex;
			if (i <= 0)
			{
				return;
			}
			// For the last item, inserting at i + 1 would mean inserting at Count, so Add appends
			// instead.
			if (i == this.lstAttIndex.Items.Count - 1)
			{
				this.lstAttIndex.Items.Add(this.lstAttIndex.Items[i - 1]);
			}
			else
			{
				this.lstAttIndex.Items.Insert(i + 1, this.lstAttIndex.Items[i - 1]);
			}
			// The earlier item is still at i - 1 because the copy went in after it.
			this.lstAttIndex.Items.RemoveAt(i - 1);
		}

		private void MoveItemUp(object s, EventArgs e)
		{
			int num = this.lstAttIndex.SelectedIndex;
			// Needs an item below the selection, so the last item and no selection return early.
			if (num < 0 || num >= this.lstAttIndex.Items.Count - 1)
			{
				return;
			}
			// Example: [A,B,C] with num 0 gives [B,A,B,C]. Removing at num + 2 drops the old B and
			// leaves [B,A,C].
			this.lstAttIndex.Items.Insert(num, this.lstAttIndex.Items[num + 1]);
			this.lstAttIndex.Items.RemoveAt(num + 2);
		}

		private void RadioButtons_CheckedChanged(object sender, EventArgs e)
		{
			// Only index 3 lets the user type a separator. Button_Multi_Click reads txtSplit when
			// the chosen item's Data is '\0'.
			if (this.comDataFileBreak.SelectedIndex == 3)
			{
				this.txtSplit.Enabled = true;
			}
			else
			{
				this.txtSplit.Enabled = false;
			}
		}

		private void File_Click(object s, EventArgs e)
		{
			if (this.chkOneFile.Checked)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				// Index 0 saves as .txt and every other choice as .dbf.
				if (this.comDataFileBreak.SelectedIndex == 0)
				{
					saveFileDialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
				}
				else
				{
					saveFileDialog.Filter = "Shapefile生成的dbf文件(*.dbf)|*.dbf|所有文件(*.*)|*.*";
				}
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.txtSavePath.Text = saveFileDialog.FileName;
				}
			}
			else
			{
				FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					this.saveFolder = folderBrowserDialog.SelectedPath;
					this.txtSavePath.Text = folderBrowserDialog.SelectedPath;
					this.txtSavePath.Tag = folderBrowserDialog.SelectedPath;
				}
			}
		}

		private void Button_Multi_Click(object s, EventArgs e)
		{
			// While isExporting is set, a click only sets cancelExport and starts nothing.
			if (this.isExporting)
			{
				this.cancelExport = true;
				return;
			}
			if (this.lstAttIndex.Items.Count == 0)
			{
				MessageBox.Show("");
				return;
			}
			if (this.txtSavePath.Text == "")
			{
				MessageBox.Show("");
				return;
			}
			SurveysExportFrm.RecordOrder exportCfg = default(SurveysExportFrm.RecordOrder);
			exportCfg.flex = '\0';
			List<SurveysExportFrm.RecordAttr> records = new List<SurveysExportFrm.RecordAttr>();
			foreach (object item in this.lstAttIndex.Items)
			{
				records.Add((SurveysExportFrm.RecordAttr)((ComboxItem)item).Data);
			}
			exportCfg.Order = records.ToArray();
			// A '\0' Data value means no fixed separator, so the first character of txtSplit is
			// used.
			char dataFlag = (char)((ComboxItem)this.comDataFileBreak.SelectedItem).Data;
			if (dataFlag != '\0')
			{
				exportCfg.flex = dataFlag;
			}
			else
			{
				string separator = this.txtSplit.Text;
				if (separator.Length <= 0)
				{
					MessageBox.Show("");
					return;
				}
				exportCfg.flex = separator[0];
			}
			this.OutTxt(exportCfg);
			this.exportConfig = exportCfg;
			Thread thread = new Thread(new ThreadStart(this.ExportThreadFun));
			// Copies the UI thread's cultures so the worker formats text the same way, not with
			// the process default.
			thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			thread.Start();
		}

		/// <summary>
		/// Converts both points to plane coordinates with the project's projection and returns the angle of the second
		/// from the first in degrees, within [0, 360), measured from the +x axis toward +y. For
		/// example, dx = 0 and dy = 5 gives 90.
		/// </summary>
		private double CalculateAzimuth(double lat1, double lon1, double lat2, double lon2)
		{
			double x1 = 0.0;
			double y1 = 0.0;
			HiMaxSys.CurrentCoord.BLtoxy(lat1, lon1, ref x1, ref y1);
			double x2 = 0.0;
			double y2 = 0.0;
			HiMaxSys.CurrentCoord.BLtoxy(lat2, lon2, ref x2, ref y2);
			double dx = x2 - x1;
			double dy = y2 - y1;
			double distance = Math.Sqrt(dx * dx + dy * dy);
			// Points that are almost the same would divide by a near-zero distance, so they return
			// 0.
			if (distance < 0.0001)
			{
				return 0.0;
			}
			// Acos only gives 0 to π. When dy is negative the angle is reflected. Example: dx 3
			// and dy -4 give acos(0.6) ≈ 53.13°, which becomes 306.87°.
			double angle = Math.Acos(dx / distance);
			if (dy < 0.0)
			{
				angle = 2.0 * Math.PI - angle;
			}
			return angle / Math.PI * 180.0;
		}
	}
}
