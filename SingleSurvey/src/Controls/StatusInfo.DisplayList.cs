/*
 * Rebuilds the status grid from the SelectedInfo list and mirrors that selection into the shared
 * HiMaxSys display configuration, where each condition's isShow flag is cleared and then set true
 * only for the selected items. Each added row takes its font size and colour from the condition
 * parameter whose field name matches the item's name, found by reflection over hFields. When the
 * window loads, the rows' sizes, colours and boldness are compared pair by pair. The size box,
 * colour picker and bold check box then show one shared value, or go blank when rows differ. Both
 * steps work on the same infoGridView, so loading sees whatever rows are in the grid at that
 * moment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using HCollector.DataSturct;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Reflection;
using HCollector.Controls;
using HCollector;
using Crom.Controls.Docking;
using System.IO;
namespace SingleSurvey.Controls
{
    /// <summary>
    /// 状态信息窗口类
    /// </summary>
    public partial class StatusInfo : DockContent
    {
        #region Methods
        /// <summary>
        /// 刷新数据表格
        /// </summary>
        public void RefreshDataGridView()
        {
            // Clearing first makes row index j in the loop below equal to the item's position in
            // SelectedInfo, which the style lookup by Rows[j] relies on.
            infoGridView.Rows.Clear();

            #region 重置显示信息列表
            // Every flag is reset before the loop so a condition dropped from SelectedInfo stops
            // being shown; without this, flags from an earlier selection would stay true in the
            // shared configuration.
            HiMaxSys.CurrentDisplayConfig.Condition.N.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Status.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.SurveyLine.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Heave.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.WaterLevel.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Roll.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.SoundVolocity.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Pitch.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.LOG.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Speed.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.StarNum.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.PDOP.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Headings.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Heading.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.BottomElevation.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.H.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.E.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Height.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Time.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Temp.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Draught.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.DataCollection.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.Marking.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.PingRate.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.L.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.B.isShow = false;
            HiMaxSys.CurrentDisplayConfig.Condition.DepthDiff.isShow = false;

            #endregion

            #region 设置显示信息列表
            // An empty SelectedInfo leaves an empty grid with every flag false.
            for (int j = 0; j < SelectedInfo.Count; j++)
            {
                BaseStruct bs = SelectedInfo[j];
                // The second cell, the value column, starts blank.
                infoGridView.Rows.Add(bs.Text, "");
                // Linear search by name; names are compared exactly and case-sensitively, and if
                // no field matches, the row keeps the grid's default style.
                foreach (FieldInfo fi in hFields)
                {
                    if (!fi.Name.ToString().Equals(bs.Name.ToString())) continue;
                    else
                    {
                        // The field is read from the current Condition and cast to ConditionPara,
                        // so a matching field of another type throws InvalidCastException; only
                        // the size comes from configuration, the font family is fixed.
                        infoGridView.Rows[j].DefaultCellStyle.Font = new Font("宋体", ((ConditionPara)fi.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontSize, FontStyle.Regular);
                        infoGridView.Rows[j].DefaultCellStyle.ForeColor = ((ConditionPara)fi.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontColor;
                        // Stops at the first field whose name matches.
                        break;
                    }
                }
                // Turns the item name into its isShow flag; a name with no case here sets no flag,
                // although its row was still added above.
                switch (bs.Name)
                {
                    case AllInfo.N:
                        HiMaxSys.CurrentDisplayConfig.Condition.N.isShow = true;
                        break;
                    case AllInfo.Status:
                        HiMaxSys.CurrentDisplayConfig.Condition.Status.isShow = true;
                        break;
                    case AllInfo.SurveyLine:
                        HiMaxSys.CurrentDisplayConfig.Condition.SurveyLine.isShow = true;
                        break;
                    case AllInfo.Heave:
                        HiMaxSys.CurrentDisplayConfig.Condition.Heave.isShow = true;
                        break;
                    case AllInfo.WaterLevel:
                        HiMaxSys.CurrentDisplayConfig.Condition.WaterLevel.isShow = true;
                        break;
                    case AllInfo.Roll:
                        HiMaxSys.CurrentDisplayConfig.Condition.Roll.isShow = true;
                        break;
                    case AllInfo.SoundVolocity:
                        HiMaxSys.CurrentDisplayConfig.Condition.SoundVolocity.isShow = true;
                        break;
                    case AllInfo.Pitch:
                        HiMaxSys.CurrentDisplayConfig.Condition.Pitch.isShow = true;
                        break;
                    case AllInfo.LOG:
                        HiMaxSys.CurrentDisplayConfig.Condition.LOG.isShow = true;
                        break;
                    case AllInfo.Speed:
                        HiMaxSys.CurrentDisplayConfig.Condition.Speed.isShow = true;
                        break;
                    case AllInfo.StarNum:
                        HiMaxSys.CurrentDisplayConfig.Condition.StarNum.isShow = true;
                        break;
                    case AllInfo.PDOP:
                        HiMaxSys.CurrentDisplayConfig.Condition.PDOP.isShow = true;
                        break;
                    case AllInfo.Headings:
                        HiMaxSys.CurrentDisplayConfig.Condition.Headings.isShow = true;
                        break;
                    case AllInfo.Heading:
                        HiMaxSys.CurrentDisplayConfig.Condition.Heading.isShow = true;
                        break;
                    case AllInfo.BottomElevation:
                        HiMaxSys.CurrentDisplayConfig.Condition.BottomElevation.isShow = true;
                        break;
                    case AllInfo.HighDepth:
                        HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                        break;

                    case AllInfo.LowDepth:
                        HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = true;
                        break;
                    case AllInfo.H:
                        HiMaxSys.CurrentDisplayConfig.Condition.H.isShow = true;
                        break;
                    case AllInfo.E:
                        HiMaxSys.CurrentDisplayConfig.Condition.E.isShow = true;
                        break;
                    case AllInfo.Height:
                        HiMaxSys.CurrentDisplayConfig.Condition.Height.isShow = true;
                        break;
                    case AllInfo.Time:
                        HiMaxSys.CurrentDisplayConfig.Condition.Time.isShow = true;
                        break;
                    case AllInfo.Temp:
                        HiMaxSys.CurrentDisplayConfig.Condition.Temp.isShow = true;
                        break;
                    case AllInfo.Draught:
                        HiMaxSys.CurrentDisplayConfig.Condition.Draught.isShow = true;
                        break;
                    case AllInfo.DataCollection:
                        HiMaxSys.CurrentDisplayConfig.Condition.DataCollection.isShow = true;
                        break;
                    case AllInfo.Marking:
                        HiMaxSys.CurrentDisplayConfig.Condition.Marking.isShow = true;
                        break;
                    case AllInfo.PingRate:
                        HiMaxSys.CurrentDisplayConfig.Condition.PingRate.isShow = true;
                        break;
                    case AllInfo.L:
                        HiMaxSys.CurrentDisplayConfig.Condition.L.isShow = true;
                        break;
                    case AllInfo.B:
                        HiMaxSys.CurrentDisplayConfig.Condition.B.isShow = true;
                        break;
                    case AllInfo.DepthDiff:
                        HiMaxSys.CurrentDisplayConfig.Condition.DepthDiff.isShow = true;
                        break;
                }
            }
            #endregion

            // Forces an immediate repaint of the rebuilt grid.
            infoGridView.Refresh();
        }
        /// <summary>
        /// 刷新是否显示复选框
        /// </summary>
        /// <param name="sender">参数1</param>
        /// <param name="e">参数1</param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 将资源流读入字节数组
        /// </summary>
        /// <param name="stream">资源流</param>
        /// <returns>字节数组</returns>
        private byte[] ReadStreamBytes(UnmanagedMemoryStream stream)
        {
            // The buffer is sized to the stream's whole length and filled by one Read starting at
            // the stream's current position; the length is cast to int.
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, (int)stream.Length);
            return buffer;
        }
        private void StatusInfo_Load(object sender, EventArgs e)
        {
            // One DataRowInfo per grid row, with Index holding the row's position.
            List<DataRowInfo> DRI = new List<DataRowInfo>();
            int Index = 0;
            foreach (DataGridViewRow dgvr in infoGridView.Rows)
            {
                DataRowInfo DRInfo = new DataRowInfo();
                DRInfo.Index = Index;
                DRInfo.Size = dgvr.DefaultCellStyle.Font.Size;
                DRInfo.Color = dgvr.DefaultCellStyle.ForeColor;
                // Only boldness is checked, so a non-bold font with another style, such as italic,
                // is recorded as Regular. The check box is overwritten on every row, so after this
                // loop it matches the last row; the pair loop below may still clear it.
                if (dgvr.DefaultCellStyle.Font.Bold)
                {
                    DRInfo.FontStyle = FontStyle.Bold;
                    optionCheckBox.Checked = true;
                }
                else
                {
                    DRInfo.FontStyle = FontStyle.Regular;
                    optionCheckBox.Checked = false;
                }
                DRI.Add(DRInfo);
                Index++;
            }
            // With a single row there is nothing to compare, so its size and colour are shown
            // directly and the method ends.
            if (DRI.Count == 1)
            {
                if (DRI[0] != null)
                {
                    toolStripComboBoxText(DRI[0]);
                    colorPicker.BackColor = DRI[0].Color;
                }
                return;
            }
            // These count equal adjacent pairs; since equality carries along the chain, n-1 equal
            // pairs for n rows means all rows share the value.
            int sameSize = 0;
            int sameColor = 0;
            int sizeDiff = 0;
            // boldDiffCount is a field, reset on each load; it counts adjacent pairs with equal
            // size but different font style.
            boldDiffCount = 0;
            // Example with sizes 9, 9, 12: pair (9,9) raises sameSize to 1, pair (9,12) adds the
            // blank item and clears the text, so sameSize 1 is not 2 and the size box stays blank.
            // With zero rows this loop does not run.
            for (int i = 0; i < DRI.Count - 1; i++)
            {
                // Boldness is compared only for pairs whose sizes match; a pair that differs in
                // size is not checked for style.
                if (DRI[i].Size == DRI[i + 1].Size)
                {
                    sameSize++;
                    if (DRI[i].FontStyle != DRI[i + 1].FontStyle)
                    {
                        boldDiffCount++;
                        optionCheckBox.Checked = false;
                    }
                }
                else
                {
                    // Removing the previous blank before adding keeps at most one blank item in
                    // the list however many size changes occur.
                    if (sizeDiff >= 1)
                    {
                        itemComboBox.Items.Remove("");
                    }
                    itemComboBox.Items.Add("");
                    itemComboBox.Text = "";
                    sizeDiff++;
                }
                // ToArgb compares the packed colour value, so a named colour and an unnamed one
                // with the same ARGB count as equal, which Color equality alone would not.
                if (DRI[i].Color.ToArgb() == DRI[i + 1].Color.ToArgb())
                {
                    sameColor++;
                }
                else
                {
                    // Any colour difference between neighbours blanks the picker's text.
                    colorPicker.Text = "";
                }
            }
            // The blank item only served to blank the combo box text and is removed once
            // comparison is done.
            itemComboBox.Items.Remove("");
            // With zero rows Count-1 is -1, which sameSize never equals, so neither the size nor
            // the colour is shown.
            if (sameSize == DRI.Count - 1)
            {
                toolStripComboBoxText(DRI[0]);
            }
            if (sameColor == DRI.Count - 1)
            {
                colorPicker.BackColor = DRI[0].Color;
            }
        }
        /// <summary>
        /// 在字体大小选择器中显示行的字体大小
        /// </summary>
        /// <param name="info">行信息</param>
        private void toolStripComboBoxText(DataRowInfo info)
        {
            // Size is a float formatted with the current culture, so 9 shows as "9" and 10.5 as
            // "10.5" or with a comma separator.
            itemComboBox.Text = info.Size.ToString();
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">指示是否需要释放</param>
        protected override void Dispose(bool disposing)
        {
            // This disposes components only on an explicit Dispose, not from the finalizer, and
            // skips it when it is null. The base DockContent cleanup always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
