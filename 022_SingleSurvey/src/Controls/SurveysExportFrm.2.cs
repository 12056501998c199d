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
		private void MoveItemDown(object s, EventArgs e)
		{
			// Moves the entry above the selection to just below it, so the selected entry ends one
			// place higher. Index 0 has nothing above it.
			int i = this.yeYMlZSfGW.SelectedIndex;
			if (i <= 0)
			{
				return;
			}
			if (i == this.yeYMlZSfGW.Items.Count - 1)
			{
				this.yeYMlZSfGW.Items.Add(this.yeYMlZSfGW.Items[i - 1]);
			}
			else
			{
				this.yeYMlZSfGW.Items.Insert(i + 1, this.yeYMlZSfGW.Items[i - 1]);
			}
			this.yeYMlZSfGW.Items.RemoveAt(i - 1);
		}

		private void MoveItemUp(object s, EventArgs e)
		{
			int num = this.yeYMlZSfGW.SelectedIndex;
			if (num < 0 || num >= this.yeYMlZSfGW.Items.Count - 1)
			{
				return;
			}
			// Copies the entry below in front of the selection, then removes its old slot, which
			// shifted to num + 2.
			this.yeYMlZSfGW.Items.Insert(num, this.yeYMlZSfGW.Items[num + 1]);
			this.yeYMlZSfGW.Items.RemoveAt(num + 2);
		}

		private void RadioButtons_CheckedChanged(object sender, EventArgs e)
		{
			if (this.YJ6MTmMVIt.SelectedIndex == 3)
			{
				this.kscMdPoUZ4.Enabled = true;
			}
			else
			{
				this.kscMdPoUZ4.Enabled = false;
			}
		}

		private void File_Click(object s, EventArgs e)
		{
			if (this.CIpMk3qoL6.Checked)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				if (this.YJ6MTmMVIt.SelectedIndex == 0)
				{
					saveFileDialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
				}
				else
				{
					saveFileDialog.Filter = "Shapefile生成的dbf文件(*.dbf)|*.dbf|所有文件(*.*)|*.*";
				}
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.W8GMvdxw9B.Text = saveFileDialog.FileName;
				}
			}
			else
			{
				FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					this.xwbMoCW5MP = folderBrowserDialog.SelectedPath;
					this.W8GMvdxw9B.Text = folderBrowserDialog.SelectedPath;
					this.W8GMvdxw9B.Tag = folderBrowserDialog.SelectedPath;
				}
			}
		}

		private void Button_Multi_Click(object s, EventArgs e)
		{
			// While ODRMP2GKjo is set, a click only sets gpkMpVOj0H and starts nothing.
			if (this.ODRMP2GKjo)
			{
				this.gpkMpVOj0H = true;
				return;
			}
			if (this.yeYMlZSfGW.Items.Count == 0)
			{
				MessageBox.Show("");
				return;
			}
			if (this.W8GMvdxw9B.Text == "")
			{
				MessageBox.Show("");
				return;
			}
			SurveysExportFrm.KNCoFTtBhjsIGKUs2f exportCfg = default(SurveysExportFrm.KNCoFTtBhjsIGKUs2f);
			exportCfg.qwLj1dW5Bv = '\0';
			List<SurveysExportFrm.RecordAttr> records = new List<SurveysExportFrm.RecordAttr>();
			foreach (object item in this.yeYMlZSfGW.Items)
			{
				records.Add((SurveysExportFrm.RecordAttr)((ComboxItem)item).Data);
			}
			exportCfg.kMwjlIF3ay = records.ToArray();
			char dataFlag = (char)((ComboxItem)this.YJ6MTmMVIt.SelectedItem).Data;
			// A '\0' in the chosen item's data means the separator comes from the text box, and
			// only its first character is used.
			if (dataFlag != '\0')
			{
				exportCfg.qwLj1dW5Bv = dataFlag;
			}
			else
			{
				string separator = this.kscMdPoUZ4.Text;
				if (separator.Length <= 0)
				{
					MessageBox.Show("");
					return;
				}
				exportCfg.qwLj1dW5Bv = separator[0];
			}
			this.PWAM0HDZye(exportCfg);
			this.VPOMViVlRm = exportCfg;
			Thread thread = new Thread(new ThreadStart(this.JSJMJCLT6k));
			// The worker copies the UI thread's cultures so it formats the same way.
			thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			thread.Start();
		}

		/// <summary>
		/// Converts both points with Projection.UTM.UTM_Btox and returns the angle of the second
		/// from the first in degrees, within [0, 360), measured from the +x axis toward +y. For
		/// example, dx = 0 and dy = 5 gives 90.
		/// </summary>
		private double CalculateAzimuth(double lat1, double lon1, double lat2, double lon2)
		{
			double x1 = 0.0;
			double y1 = 0.0;
			Projection.UTM.UTM_Btox(lat1, lon1, ref x1, ref y1);
			double x2 = 0.0;
			double y2 = 0.0;
			Projection.UTM.UTM_Btox(lat2, lon2, ref x2, ref y2);
			double dx = x2 - x1;
			double dy = y2 - y1;
			double distance = Math.Sqrt(dx * dx + dy * dy);
			// Points closer than 0.0001 return 0, which also avoids dividing by a zero distance
			// below.
			if (distance < 0.0001)
			{
				return 0.0;
			}
			double angle = Math.Acos(dx / distance);
			// Acos only covers 0 to π, so a negative dy is mirrored into the π to 2π half.
			if (dy < 0.0)
			{
				angle = 2.0 * Math.PI - angle;
			}
			return angle / Math.PI * 180.0;
		}
	}
}
