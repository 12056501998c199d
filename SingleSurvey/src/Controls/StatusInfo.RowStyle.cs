using System;
using System.Drawing;
using System.Windows.Forms;

using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 当前观测状态信息
    /// </summary>
    public partial class StatusInfo : DockContent
    {
        /// <summary>
        /// 按显示配置生成状态信息列表，并刷新表格的所有行
        /// </summary>
        private void UpdateRow(object sender, EventArgs e)
        {
            DataGridViewRow _dataRow;
            foreach (AllInfo name in Enum.GetValues(typeof(AllInfo)))
            {
                switch (name)
                {
                    case AllInfo.DataCollection:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.DataCollection.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.DataCollection, "数据采集"));
                        }
                        break;
                    case AllInfo.LOG://日志
                        if (HiMaxSys.CurrentDisplayConfig.Condition.LOG.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.LOG, "日志"));
                        }
                        break;
                    case AllInfo.Temp:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Temp.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Temp, "温度"));
                        }
                        break;
                    case AllInfo.Time:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Time.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Time, "时间"));
                        }
                        break;
                    case AllInfo.StarNum:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.StarNum.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.StarNum, "卫星数"));
                        }
                        break;
                    case AllInfo.PingRate:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.PingRate.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.PingRate, "Ping间隔"));
                        }
                        break;
                    case AllInfo.Heading:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Heading.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Heading, "艏向角"));
                        }
                        break;
                    case AllInfo.LowDepth:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.LowDepth, "最浅点深度"));
                        }
                        break;
                    case AllInfo.PDOP:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.PDOP.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.PDOP, "PDOP"));
                        }
                        break;
                    case AllInfo.E:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.E.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.E, "东坐标"));
                        }
                        break;
                    case AllInfo.N:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.N.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.N, "北坐标"));
                        }
                        break;
                    case AllInfo.Height:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Height.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Height, "海拔高度"));
                        }
                        break;
                    case AllInfo.BottomElevation:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.BottomElevation.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.BottomElevation, "船底高程"));
                        }
                        break;
                    case AllInfo.WaterLevel:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.WaterLevel.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.WaterLevel, "水位数据"));
                        }
                        break;
                    case AllInfo.SurveyLine:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.SurveyLine.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.SurveyLine, "测线名称"));
                        }
                        break;
                    case AllInfo.Heave:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Heave.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Heave, "Heave"));
                        }
                        break;
                    case AllInfo.Status:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Status.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Status, "解状态"));
                        }
                        break;
                    case AllInfo.Speed:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Speed.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Speed, "地面速度"));
                        }
                        break;
                    case AllInfo.Roll:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Roll.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Roll, "横摇"));
                        }
                        break;
                    case AllInfo.Pitch:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Pitch.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Pitch, "Pitch"));
                        }
                        break;
                    case AllInfo.Draught:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Draught.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Draught, "吃水"));
                        }
                        break;
                    case AllInfo.Headings:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Headings.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Headings, "艏向角"));
                        }
                        break;
                    case AllInfo.HighDepth:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.HighDepth, "最深点深度"));
                        }
                        break;
                    case AllInfo.SoundVolocity:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.SoundVolocity.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.SoundVolocity, "声速"));
                        }
                        break;
                    case AllInfo.DepthDiff:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.DepthDiff.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.DepthDiff, "深度较差"));
                        }
                        break;
                    case AllInfo.L:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.L.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.L, "水边线距离"));
                        }
                        break;
                    case AllInfo.B:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.B.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.B, "测船距体系点距离"));
                        }
                        break;
                    case AllInfo.Marking:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Marking.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Marking, "作业提示"));
                        }
                        break;
                    case AllInfo.H:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.H.isShow)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.H, "测船距体系点高差"));
                        }
                        break;
                }
            }

            this.infoGridView.Rows.Clear();
            for (int i = 0; i < SelectedInfo.Count; i++)
            {
                #region 设置每一行的信息
                SelectedInfo[i].Number = i;
                SelectedInfo[i].IsSelected = true;

                if (i == 0)
                {
                    sizeSelectState = "Init";
                    colorSelectState = "Init";
                }
                IsDogEnable = true;

                foreach (System.Reflection.FieldInfo fieldInfo in hFields)
                {
                    if (fieldInfo.Name == SelectedInfo[i].Name.ToString())
                    {
                        //创建数据行
                        _dataRow = new DataGridViewRow();
                        //设置数据行的字体颜色
                        _dataRow.DefaultCellStyle.Font = new Font("宋体", ((ConditionPara)fieldInfo.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontSize, ((ConditionPara)fieldInfo.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontStyle);
                        _dataRow.DefaultCellStyle.ForeColor = ((ConditionPara)fieldInfo.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontColor;
                        if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Light)
                        {
                            _dataRow.DefaultCellStyle.ForeColor = ((ConditionPara)fieldInfo.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontColor;
                        }
                        else
                        {
                            _dataRow.DefaultCellStyle.ForeColor = Color.White;
                        }

                        //添加数据行
                        infoGridView.Rows.Add(_dataRow);
                        infoGridView.Rows[i].Cells[0].Value = SelectedInfo[i].Text;
                        infoGridView.Rows[i].Cells[1].Value = "--";
                        break;
                    }
                }
                #endregion
            }
        }

        private void StatusInfo_FormClosing(object e, FormClosingEventArgs i)
        {
        }

        private void ApplyRowStyle(StatusInfo.SelectType e)
        {
            if (this.infoGridView.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow item in this.infoGridView.SelectedRows)
                {
                    #region 遍历 查找字段
                    foreach (System.Reflection.FieldInfo fieldInfo in hFields)
                    {
                        if (item.Index > -1 && item.Index < SelectedInfo.Count && fieldInfo.Name == SelectedInfo[item.Index].Name.ToString())
                        {

                            ConditionPara conditionPara = new ConditionPara();

                            conditionPara.isShow = ((ConditionPara)fieldInfo.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).isShow;
                            conditionPara.fontSize = ((ConditionPara)fieldInfo.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontSize;
                            conditionPara.fontColor = ((ConditionPara)fieldInfo.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontColor;
                            conditionPara.fontStyle = ((ConditionPara)fieldInfo.GetValue(HiMaxSys.CurrentDisplayConfig.Condition)).fontStyle;

                            FontStyle _temp = FontStyle.Regular;
                            switch (e)
                            {
                                case SelectType.SizeSelect:
                                    conditionPara.fontSize = Convert.ToSingle(this.itemComboBox.Text);
                                    break;
                                case SelectType.ColorSelect:
                                    conditionPara.fontColor = this.colorPicker.Color;
                                    break;
                                case SelectType.CheckBold:
                                    if (optionCheckBox.Checked)
                                    {
                                        _temp = FontStyle.Bold;
                                    }
                                    else
                                    {
                                        _temp = FontStyle.Regular;
                                    }
                                    conditionPara.fontStyle = _temp;
                                    break;
                            }
                            using (Font font = new Font("宋体", conditionPara.fontSize, conditionPara.fontStyle))
                            {
                                item.DefaultCellStyle.Font = new Font("宋体", conditionPara.fontSize, conditionPara.fontStyle);
                            }
                            item.DefaultCellStyle.ForeColor = conditionPara.fontColor;

                            fieldInfo.SetValue(HiMaxSys.CurrentDisplayConfig.Condition, conditionPara);
                            break;
                        }
                    }
                    #endregion
                }
            }
        }

        private void ColorPicker_SelectedColorChanged(object e, EventArgs i)
        {
            if (this.colorPicker.Text != "")
            {
                if (this.colorSelectState == "确定")
                {
                    ApplyRowStyle(StatusInfo.SelectType.ColorSelect);
                }
            }
            this.colorSelectState = "确定";
        }

        private void SizeComboBox_TextChanged(object e, EventArgs i)
        {
            if (this.sizeSelectState == "确定")
            {
                if (this.itemComboBox.Text != "")
                {
                    ApplyRowStyle(StatusInfo.SelectType.SizeSelect);
                }
            }
            this.sizeSelectState = "确定";
        }

        private void BoldCheckBox_CheckedChanged(object e, EventArgs i)
        {
            ApplyRowStyle(StatusInfo.SelectType.CheckBold);
        }

        private void ClearGridSelection(object e, EventArgs i)
        {
            this.infoGridView.ClearSelection();
        }
    }
}
