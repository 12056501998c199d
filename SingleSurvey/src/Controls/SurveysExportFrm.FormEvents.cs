/*
 * Handles the export form's option controls, writes one record's order and body to a text file,
 * turns two timed positions into a speed in knots, and refuses to close while isExporting is set.
 * The chosen format's text is kept in fileExtension.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HCollector.Controls;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 调查数据导出
    /// </summary>
    public partial class SurveysExportFrm : SkinForm
    {
        #region 组件＋事件定义
        /// <summary>
        /// 所有记录选择变化
        /// </summary>
        private void cchkAllType_CheckedChanged(object sender, EventArgs e)
        {
            // Visibility follows chkOneFile, not the sender. With one file, the format choice is
            // hidden. Otherwise it is shown and reset to the first format, which raises the format
            // handler when the index changes.
            if (chkOneFile.Checked)
            {
                lblFormat.Visible = false;
                cboFomat.Visible = false;
            }
            else
            {
                lblFormat.Visible = true;
                cboFomat.Visible = true;
                cboFomat.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 选择保存格式
        /// </summary>
        private void cboSaveFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The third format forces the file-break option back to its first entry.
            if (cboFomat.SelectedIndex == 2)
                comDataFileBreak.SelectedIndex = 0;
            fileExtension = cboFomat.SelectedItem.ToString();
        }

        /// <summary>
        /// TXT输出
        /// </summary>
        /// <param name="obj"></param>
        private void OutTxt(RecordOrder obj)
        {
            try
            {
                // Opening by path replaces any existing file at UserFormatDirectory.
                using (StreamWriter sw = new StreamWriter(UserFormatDirectory))
                {
                    string nSb1 = "";
                    RecordAttr[] recordAttrArray = obj.Order;
                    for (int i = 0; i < recordAttrArray.Length; i++)
                    {
                        var tAttr = recordAttrArray[i];
                        // Each attribute is followed by a space, so the header line ends with one.
                        nSb1 += tAttr + " ";
                    }
                    sw.WriteLine(nSb1);
                    sw.Write(obj.flex);
                }
            }
            catch { }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 正在导出时不允许关闭
        /// </summary>
        private void SurveysExportFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isExporting)
                e.Cancel = true;
        }

        #endregion

        #region 方法过程

        /// <summary>
        /// 计算航速（节）
        /// </summary>
        private double CalcSpeed(DateTime startTime, double b1, double l2, DateTime endTime, double a1, double r2)
        {
            TimeSpan ts = endTime.Subtract(startTime);
            double sd = Math.Abs(ts.TotalSeconds);
            // Straight-line distance between the two points, in the coordinates' own units.
            double jd = Math.Sqrt(Math.Pow((r2 - l2), 2) + Math.Pow((a1 - b1), 2));
            // Equal times would mean dividing by zero, so the speed is reported as 0.
            if (sd == 0)
                return 0;
            // Treating distance as metres, the factor of about 1.944 turns metres per second into
            // knots. For example, 10 over 5 seconds gives 2 × 1.944 ≈ 3.89 knots.
            return 1.9438444924406046 * jd / sd;
        }
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
