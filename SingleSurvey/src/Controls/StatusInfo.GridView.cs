/*
 * Fills in and rebuilds the status grid of the StatusInfo dock panel. RefreshGridView builds three
 * texts (survey line name, recording state and mark label) from m_SurveyInfo. It writes them into
 * the matching entries of SelectedInfo and copies each into column 1 of the grid row at that
 * entry's Number. tmiUneditable_Click lets the user edit SelectedInfo in a StatusConfigure dialog.
 * On OK it rebuilds one grid row per entry, takes each row's font and colour from
 * CurrentDisplayConfig.Condition, and sets the isShow flags for the chosen items only.
 * GetGPSQualityName turns a GPS quality value into its resource text. RefreshGridView indexes grid
 * rows by Number, so the rows must already exist in SelectedInfo order, as the rebuild lays them
 * out.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.DataSturct;
using System.Runtime.InteropServices;
using SurveyLib;
using static HCollector.DataSturct.HiMaxSys;
using static HCollector.DataSturct.GPSInfo;
using System.Reflection;
using SingleSurveyLib;
using Crom.Controls.Docking;

namespace SingleSurvey.Controls
{
    public partial class StatusInfo : DockContent
    {
        /// <summary>
        /// 刷新状态栏信息，将数据显示在具体项的ViewValue中
        /// </summary>
        private void RefreshGridView()
        {
            String unit="";
            String format="";
            String formatStar="";
            // A MarkNumber of 0 gives an empty mark label. Otherwise the label is mark and record
            // count joined by an underscore: MarkNumber 3 with RecordCount 120 gives "3_120".
            if (m_SurveyInfo.MarkNumber == 0)
            {
                formatStar = "";
            }
            else
            {
                formatStar = m_SurveyInfo.MarkNumber.ToString() + "_" + m_SurveyInfo.RecordCount.ToString();
            }
            // A null or empty line name both leave the cell blank.
            if (!String.IsNullOrEmpty(m_SurveyInfo.SurveyLineName))
            {
                unit = m_SurveyInfo.SurveyLineName;
            }
            else
            {
                unit = "";
            }
            // The Recording flag picks between the two resource strings for the collection state.
            if (m_SurveyInfo.Recording)
            {
                format = Properties.Resources.Recording;
            }
            else
            {
                format = Properties.Resources.Stop;
            }
            foreach (BaseStruct info in SelectedInfo)
            {
                // Entries whose Number falls outside 0..Count-1 are skipped, so they never index
                // SelectedInfo or the grid.
                if (info.Number < 0 || info.Number >= SelectedInfo.Count)
                {
                    continue;
                }
                // Only the three text-only items are filled here. Every other item takes the
                // default branch, which skips the grid write below and leaves its cell untouched.
                switch (info.Name)
                {
                    case AllInfo.SurveyLine:
                        SelectedInfo[info.Number].ViewValue = unit;
                        SelectedInfo[info.Number].Value = 0;
                        break;
                    case AllInfo.DataCollection:
                        SelectedInfo[info.Number].ViewValue = format;
                        SelectedInfo[info.Number].Value = 0;
                        break;
                    case AllInfo.Marking:
                        SelectedInfo[info.Number].ViewValue = formatStar;
                        SelectedInfo[info.Number].Value = 0;
                        break;
                    default:
                        continue;
                }
                // Column 1 is the value column; column 0 holds the item's label, added when the
                // rows are rebuilt.
                infoGridView.Rows[info.Number].Cells[1].Value = info.ViewValue;
            }
        }

        /// <summary>
        /// 获取GPS质量的名称
        /// </summary>
        /// <param name="type">GPS质量</param>
        /// <returns>名称</returns>
        private String GetGPSQualityName(GPSQuality type)
        {
            // Maps each known quality to a localized name. FixedSolution is shown with the
            // RTK-fixed text and DifferentialGPSSolution with the RTD text. Any other value falls
            // to the default and is shown as invalid.
            switch (type)
            {
                case GPSQuality.Invalid:
                    return Properties.Resources.GPS_Invalid;
                case GPSQuality.GPSLocating:
                    return Properties.Resources.GPS_GPSLocating;
                case GPSQuality.DGPSFixed:
                    return Properties.Resources.GPS_DGPSFixed;
                case GPSQuality.FRTKFixed:
                    return Properties.Resources.GPS_FRTKFixed;
                case GPSQuality.Float:
                    return Properties.Resources.GPS_Float;
                case GPSQuality.FixedSolution:
                    return Properties.Resources.GPS_RTKFixed;
                case GPSQuality.DifferentialGPSSolution:
                    return Properties.Resources.GPS_RTDGPSSolution;
                default:
                    return Properties.Resources.GPS_Invalid;
            }
        }

        /// <summary>
        /// 【设置】单独设置监测条件
        /// </summary>
        /// <param name="sender">菜单项</param>
        /// <param name="e">事件参数</param>
        private void tmiUneditable_Click(object sender, EventArgs e)
        {
            var sc =new StatusConfigure();

            // The dialog starts from the current selection and hands back its edited list through
            // the same property.
            sc.SelectedInfo = SelectedInfo;

            sc.ShowDialog(this);

            // Cancelling leaves SelectedInfo, the grid rows and every isShow flag as they were.
            if (sc.DialogResult == DialogResult.OK)
            {
                SelectedInfo = sc.SelectedInfo;
                // Rows are cleared before being re-added, so row i always matches SelectedInfo[i].
                infoGridView.Rows.Clear();
                // Hiding everything first means items dropped in the dialog end up hidden. The
                // switch below turns isShow back on only for items still in the list.
                CurrentDisplayConfig.Condition.HideAll();
               // The reflected fields of the condition object are matched to items by name. This
               // lets the style loop read each item's ConditionPara without a case per item.
               System.Reflection.FieldInfo[] f = hFields;
                for (int i = 0;i < SelectedInfo.Count;i++)
                {
                    // Each row gets the item's label and an empty value cell, which
                    // RefreshGridView fills later.
                    infoGridView.Rows.Add(new object[] { SelectedInfo[i].Text, "" });
                    for (int j = 0; j < f.Length; j++)
                    {
                        // A row is styled only when a field of hFields has the same name as the
                        // item's AllInfo value. With no match the row keeps the grid's default
                        // font and colour.
                        if (f[j].Name.Equals(SelectedInfo[i].Name.ToString()))
                        {
                            // The font face is fixed; only the size comes from the matched
                            // ConditionPara. The field is read through reflection twice, once for
                            // the size and once for the colour.
                            infoGridView.Rows[i].DefaultCellStyle.Font = new Font("宋体", ((ConditionPara)f[j].GetValue(CurrentDisplayConfig.Condition)).fontSize, FontStyle.Regular);
                            infoGridView.Rows[i].DefaultCellStyle.ForeColor = ((ConditionPara)f[j].GetValue(CurrentDisplayConfig.Condition)).fontColor;
                            break;
                        }
                    }
                    // Each listed AllInfo value sets isShow on its own ConditionPara in
                    // CurrentDisplayConfig.Condition. A value with no case here stays hidden after
                    // HideAll.
                    switch (SelectedInfo[i].Name)
                    {
                        case AllInfo.Status:
                            CurrentDisplayConfig.Condition.Status.isShow = true;
                            break;
                        case AllInfo.StarNum:
                            CurrentDisplayConfig.Condition.StarNum.isShow = true;
                            break;
                        case AllInfo.PDOP:
                            CurrentDisplayConfig.Condition.PDOP.isShow = true;
                            break;
                        case AllInfo.LOG:
                            CurrentDisplayConfig.Condition.LOG.isShow = true;
                            break;
                        case AllInfo.Time:
                            CurrentDisplayConfig.Condition.Time.isShow = true;
                            break;
                        case AllInfo.B:
                            CurrentDisplayConfig.Condition.B.isShow = true;
                            break;
                        case AllInfo.L:
                            CurrentDisplayConfig.Condition.L.isShow = true;
                            break;
                        case AllInfo.H:
                            CurrentDisplayConfig.Condition.H.isShow = true;
                            break;
                        case AllInfo.N:
                            CurrentDisplayConfig.Condition.N.isShow = true;
                            break;
                        case AllInfo.E:
                            CurrentDisplayConfig.Condition.E.isShow = true;
                            break;
                        case AllInfo.Height:
                            CurrentDisplayConfig.Condition.Height.isShow = true;
                            break;
                        case AllInfo.HighDepth:
                            CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                            break;
                        case AllInfo.LowDepth:
                            CurrentDisplayConfig.Condition.LowDepth.isShow = true;
                            break;
                        case AllInfo.Heading:
                            CurrentDisplayConfig.Condition.Heading.isShow = true;
                            break;
                        case AllInfo.Speed:
                            CurrentDisplayConfig.Condition.Speed.isShow = true;
                            break;
                        case AllInfo.WaterLevel:
                            CurrentDisplayConfig.Condition.WaterLevel.isShow = true;
                            break;
                        case AllInfo.BottomElevation:
                            CurrentDisplayConfig.Condition.BottomElevation.isShow = true;
                            break;
                        case AllInfo.SurveyLine:
                            CurrentDisplayConfig.Condition.SurveyLine.isShow = true;
                            break;
                        case AllInfo.DataCollection:
                            CurrentDisplayConfig.Condition.DataCollection.isShow = true;
                            break;
                        case AllInfo.Marking:
                            CurrentDisplayConfig.Condition.Marking.isShow = true;
                            break;
                        case AllInfo.Roll:
                            CurrentDisplayConfig.Condition.Roll.isShow = true;
                            break;
                        case AllInfo.Pitch:
                            CurrentDisplayConfig.Condition.Pitch.isShow = true;
                            break;
                        case AllInfo.Heave:
                            CurrentDisplayConfig.Condition.Heave.isShow = true;
                            break;
                        case AllInfo.Headings:
                            CurrentDisplayConfig.Condition.Headings.isShow = true;
                            break;
                        case AllInfo.Draught:
                            CurrentDisplayConfig.Condition.Draught.isShow = true;
                            break;
                        case AllInfo.DepthDiff:
                            CurrentDisplayConfig.Condition.DepthDiff.isShow = true;
                            break;
                        case AllInfo.Temp:
                            CurrentDisplayConfig.Condition.Temp.isShow = true;
                            break;
                        case AllInfo.SoundVolocity:
                            CurrentDisplayConfig.Condition.SoundVolocity.isShow = true;
                            break;
                        case AllInfo.PingRate:
                            CurrentDisplayConfig.Condition.PingRate.isShow = true;
                            break;
                    }
                }
                // Repaints the grid after all rows and styles are in place.
                infoGridView.Refresh();
            }
        }
    }
}
