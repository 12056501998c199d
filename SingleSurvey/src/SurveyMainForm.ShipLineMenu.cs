/*
 * Draws the navigation overlay (text rows and small arrow marks) onto a Graphics sized to the
 * layer's client area. It also rebuilds the survey line drop-down menu from PLManager's line
 * collection. Adding, modifying and loading lines all end in
 * singleSurveyLineManager_OnUpdataLibRevent, which clears the menu, creates one item per line and,
 * when given a name, selects the matching line on m_naviRender. After a modify, the compass, CMS
 * and RTK handlers are run again so the info panels match the new state.
 */
using Collector;
using CoordLib;
using HCollector.Collector;
using HCollector.DataSturct;
using HCollector.Track;
using SingleSurveyLib;
using ControlLib;
using SingleSurvey.General;
using SSDecoderLib;
using SCollector.Collector;
using Survey;
using System;
using Survey.Controls;
using Survey.DataStruct;
using System.Collections.ObjectModel;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using DotRecorder.Controls;
using SounderCollection;
using HCollector.FunctionClass;
using System.Drawing.Drawing2D;
using SCollector.FunctionClass;
using HCollector.MapDataExchange;
using SCollector.Collector.DataBuffer;
using DockSample.Customization;
using SSDecoderLib.Collector;
using HCollector.ExFunctionClass;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// 画导航信息
        /// </summary>
        /// <param name="g"></param>
        /// <param name="m_naviInfo"></param>
        /// <param name="naviInfoPos"></param>
        private void DrawNavigationInfo(Graphics g, NaviInfo m_naviInfo, PointF naviInfoPos)
        {
            // Every position below is taken from this rectangle. Height / 2 is integer division,
            // so a height of 301 puts the middle row at y = 150.
            Rectangle rectanle = this.Layer.ClientRectangle;

            // This block draws a black left-pointing triangle at mid-height: its tip is at x = 17
            // and its base at x = 35, spanning ±15. Below it goes a scale label with a bar, and
            // the bar's right end carries a 14-pixel tick. The block does not return, so the
            // sections below still run.
            if (m_naviInfo.SurveyLineName.Equals("测线观察"))
            {
                //图纸箭头
                PointF naviInfoPosPic1 = new PointF(17, rectanle.Height / 2);
                PointF naviInfoPosPic2 = new PointF(35, rectanle.Height / 2 - 15);
                PointF naviInfoPosPic3 = new PointF(35, rectanle.Height / 2 + 15);
                PointF[] pointsPic = { naviInfoPosPic1, naviInfoPosPic2, naviInfoPosPic3 };
                g.FillPolygon(Brushes.Black, pointsPic);
                g.DrawPolygon(Pens.White, pointsPic);

                Font naviInfoFont = new Font("宋体", 14.0f);
                string str1 = "200米";
                SizeF size1 = g.MeasureString(str1, naviInfoFont);
                PointF naviInfoPos41 = new PointF(0, rectanle.Height / 2 + 10);
                g.DrawString(str1, naviInfoFont, Brushes.White, naviInfoPos41);
                // The bar is as long as the measured width of the label text, so it follows the
                // font rather than a fixed pixel count.
                PointF naviInfoPos42 = new PointF(0 + size1.Width, rectanle.Height / 2 + 10);
                g.DrawLine(Pens.White, naviInfoPos41, naviInfoPos42);
                PointF naviInfoPos43 = new PointF(0 + size1.Width, rectanle.Height / 2 + 10 - 7);
                PointF naviInfoPos44 = new PointF(0 + size1.Width, rectanle.Height / 2 + 10 + 7);
                g.DrawLine(Pens.White, naviInfoPos42, naviInfoPos43);
                g.DrawLine(Pens.White, naviInfoPos42, naviInfoPos44);
            }

            // A surveyed line gets a gray fill over the whole client area and an early return.
            // That fill also covers anything the block above has just drawn.
            if (m_naviInfo.isLineSurveyed)
            {
                g.FillRectangle(Brushes.Gray, rectanle);

                g.DrawRectangle(Pens.White, rectanle);

                return;
            }
            // 画1排的测线
            SizeF naviSize = g.MeasureString(m_naviInfo.AngleText, m_naviInfo.NaviFont1);
            // naviPos is computed even when ShowDirection is false, because the ShowStart rows
            // below are placed from it and from naviSize. Example: a width of 300 and a text width
            // of 60 give x = 120, which centres the angle text.
            PointF naviPos = new PointF((rectanle.Width - naviSize.Width) / 2, 0);
            if (m_naviInfo.ShowDirection)
            {
                // 方向旋转箭头
                PointF naviFreePos1 = new PointF((rectanle.Width) / 2, 0 + 15);
                // The small triangle has its tip at (width/2, 15) and its base at y = 8, 14 pixels
                // wide, so it points down at the centred angle text.
                PointF naviFreePos2 = new PointF(naviFreePos1.X - 7, 0 + 8);
                PointF naviFreePos3 = new PointF(naviFreePos1.X + 7, 0 + 8);
                PointF[] freePoints = { naviFreePos1, naviFreePos2, naviFreePos3 };
                g.FillPolygon(Brushes.Gray, freePoints);
                g.DrawPolygon(Pens.White, freePoints);

                //角度值
                g.DrawString(m_naviInfo.AngleText, m_naviInfo.NaviFont1, Brushes.White, naviPos);
            }
            if (m_naviInfo.ShowStart)
            {
                if (g != null) // 尺寸标注
                {
                    // The distance text goes directly under the angle row. The projected length
                    // sits one distance-row height plus 15 pixels lower, in the second font.
                    PointF naviInfoPos10 = new PointF(naviPos.X, naviPos.Y + naviSize.Height);
                    g.DrawString(m_naviInfo.DistanceText, m_naviInfo.NaviFont1, Brushes.White, naviInfoPos10);
                    SizeF naviSize10 = g.MeasureString(m_naviInfo.DistanceText, m_naviInfo.NaviFont1);

                    SizeF naviSize20 = g.MeasureString(m_naviInfo.ProjectedLenght, m_naviInfo.NaviFont2);
                    PointF naviInfoPos20 = new PointF(naviPos.X, naviPos.Y + naviSize.Height + naviSize10.Height + 15);
                    g.DrawString(m_naviInfo.ProjectedLenght, m_naviInfo.NaviFont2, Brushes.White, naviInfoPos20);
                }
            }
            // 结束导航界面
            if (m_naviInfo.FinalDestinationMsg)
            {

                // The end marker is a left-pointing triangle with its tip 60 pixels right of
                // centre and its base 15 pixels further right, spanning y = 8 to 22.
                PointF naviEndPos1 = new PointF(rectanle.Width / 2 + 30 + 30, 0 + 15);
                PointF naviEndPos2 = new PointF(naviEndPos1.X + 15, 0 + 8);
                PointF naviEndPos3 = new PointF(naviEndPos1.X + 15, 0 + 22);
                PointF[] freePoints = { naviEndPos1, naviEndPos2, naviEndPos3 };
                g.FillPolygon(Brushes.Gray, freePoints);
                g.DrawPolygon(Pens.White, freePoints);
            }

            //2
            if (m_naviInfo.ShowSurveyLine)
            {
                //垂距数值
                PointF surveyLinePos = new PointF(0, rectanle.Height / 2);
                // The four survey line rows stack downward from mid-height. Each row's y is
                // mid-height plus the summed heights of the rows above it, so a taller font pushes
                // the later rows down.
                SizeF surveyLineSize1 = g.MeasureString(m_naviInfo.SurveyLineDirection, m_naviInfo.NaviFont1);
                g.DrawString(m_naviInfo.SurveyLineDirection, m_naviInfo.NaviFont1, Brushes.White, surveyLinePos);

                SizeF surveyLineSize2 = g.MeasureString(m_naviInfo.SurveyLineName, m_naviInfo.NaviFont1);
                PointF surveyLinePos1 = new PointF(0, rectanle.Height / 2 + surveyLineSize1.Height);
                g.DrawString(m_naviInfo.SurveyLineName, m_naviInfo.NaviFont1, Brushes.White, surveyLinePos1);

                SizeF surveyLineSize3 = g.MeasureString(m_naviInfo.SurveyLineX, m_naviInfo.NaviFont2);
                PointF surveyLinePos2 = new PointF(0, rectanle.Height / 2 + surveyLineSize1.Height + surveyLineSize2.Height);
                g.DrawString(m_naviInfo.SurveyLineX, m_naviInfo.NaviFont2, Brushes.White, surveyLinePos2);

                SizeF surveyLineSize4 = g.MeasureString(m_naviInfo.SurveyLineY, m_naviInfo.NaviFont2);
                PointF surveyLinePos3 = new PointF(0, rectanle.Height / 2 + surveyLineSize1.Height + surveyLineSize2.Height + surveyLineSize3.Height);
                g.DrawString(m_naviInfo.SurveyLineY, m_naviInfo.NaviFont2, Brushes.White, surveyLinePos3);

            }

            //3
            if (m_naviInfo.ShowPoint)
            {
                // The point block starts 110 pixels above the bottom edge and the line block 80
                // pixels above it. Both are anchored to the bottom edge instead of to the rows
                // drawn earlier.
                PointF pointPos = new PointF(0, rectanle.Height - 110);
                SizeF pointSize1 = g.MeasureString(m_naviInfo.PointX, m_naviInfo.NaviFont2);
                g.DrawString(m_naviInfo.PointX, m_naviInfo.NaviFont2, Brushes.White, pointPos);

                SizeF pointSize2 = g.MeasureString(m_naviInfo.PointY, m_naviInfo.NaviFont2);
                PointF pointPos1 = new PointF(0, rectanle.Height - 110 + pointSize1.Height);
                g.DrawString(m_naviInfo.PointY, m_naviInfo.NaviFont2, Brushes.White, pointPos1);
            }
            //4
            if (m_naviInfo.ShowLine)
            {
                PointF linealPos = new PointF(0, rectanle.Height - 80);
                SizeF linealSize1 = g.MeasureString(m_naviInfo.AlongLength, m_naviInfo.NaviFont1);
                g.DrawString(m_naviInfo.AlongLength, m_naviInfo.NaviFont1, Brushes.White, linealPos);

                // 沿测线输出里程和本测线总长度一起显示                
                SizeF linealSize2 = g.MeasureString(m_naviInfo.SurveyLineLength, m_naviInfo.NaviFont2);
                PointF lineLinealPos1 = new PointF(0, rectanle.Height - 80 + linealSize1.Height);
                g.DrawString(m_naviInfo.SurveyLineLength, m_naviInfo.NaviFont2, Brushes.White, lineLinealPos1);
            }
        }

       

        #region 添加测线
        /// <summary>
        /// The menu is cleared before the add is tried, and is rebuilt without changing the
        /// selection if the name already exists and the message box is shown.
        /// </summary>
        void singleSurveyLineManager_AddSurveyLineRevent(string name)
        {
            // Removing from the last index down keeps the remaining indexes valid as items go.
            for (int i = m_toolStripExSelectLine.Items.Count - 1; i >= 0; i--)
            {
                m_toolStripExSelectLine.Items.RemoveAt(i);
            }

            // On success the new name is passed on, which makes the added line the selected one.
            bool add = m_naviRender.m_singleSurveyLineManager.AddSurveyLine(name);
            if (add)
                this.singleSurveyLineManager_OnUpdataLibRevent(name);
            else
            {
                this.singleSurveyLineManager_OnUpdataLibRevent(null);
                MessageBox.Show("已有同名测线，取消添加", MsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        
        #region 修改测线属性
        /// <summary>
        /// Takes the line whose properties were edited; a null line does nothing.
        /// </summary>
        void m_naviRender_OnModifyRevent(BaseLine modifyLine)
        {
            if (modifyLine == null)
                return;

            try
            {
                // Rebuilding with the line's current name reselects it on m_naviRender, as long as
                // PLManager still holds a line with that name.
                this.singleSurveyLineManager_OnUpdataLibRevent(modifyLine.Name);
                
                //如果修改了测线名称，界面会关闭这条测线
                if (PLManager.getInstance().FindBaseLineByLineNum(modifyLine.Name) == null)
                {
                    // Reached when no line in PLManager carries this name any more. The compass,
                    // CMS and RTK handlers are then run with fixed inputs. In cmsInfo_OnData a
                    // first byte of 15 matches neither the 0xf1 branch nor the 0x6e branch.
                    this.compassDevice_OnData(new CompassInfo(0, "S", ""), new byte[] { });
                    this.cmsInfo_OnData(new byte[] { 15 }, null);
                    this.rtkControl_OnInfo(this.rtkInfo);
                }
                else
                {
                    //如果修改了测线名称是当前测线，更新点击的信息框内容
                    if (this.m_naviRender.SelectSurveyLine != null)
                    {
                        // This is a reference comparison, so the panels refresh only when the
                        // edited object is the one currently selected.
                        if (this.m_naviRender.SelectSurveyLine == modifyLine)
                        {
                            // While the ship control info reports Start, its live SourceData goes
                            // through the CMS handler; otherwise the one-byte packet is used.
                            if (SSDecoder.GetSoftShipCtrlInfoQ.Start)
                            {
                                this.cmsInfo_OnData(this.SoftShipCtrlInfo.SourceData, null);
                            }
                            else
                                this.cmsInfo_OnData(new byte[] { 15 }, null);

                            this.rtkControl_OnInfo(this.rtkInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region 导出测线库
        /// <summary>
        /// Rebuilds the menu from PLManager's lines. When name is non-null, SelectSurveyLine is set
        /// to the line whose Name equals it. With null the menu is refreshed and the current
        /// selection is left alone.
        /// </summary>
        void singleSurveyLineManager_OnUpdataLibRevent(string name)
        {
            for (int i = m_toolStripExSelectLine.Items.Count - 1; i >= 0; i--)
            {
                m_toolStripExSelectLine.Items.RemoveAt(i);
            }

            //顶部栏
            try
            {
                Collection<BaseLine> lines = PLManager.getInstance().Lines;
                for (int index = 0; index < lines.Count; index++)
                {
                    // Every item shares one click handler, so SelectLineSubItem_Click can only
                    // tell lines apart through Tag. The first item is kept in
                    // selectLineSubItemVisibleRedraw, which keeps its old value when the
                    // collection is empty.
                    BaseLine line = lines[index] as BaseLine;
                    ToolStripMenuItem selectLineSubItem = new ToolStripMenuItem(line.Name);
                    if (index == 0)
                        this.selectLineSubItemVisibleRedraw = selectLineSubItem;

                    selectLineSubItem.Tag = line;
                    selectLineSubItem.Font = new System.Drawing.Font("仿宋", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
                    selectLineSubItem.ForeColor = Color.Lime;
                    selectLineSubItem.BackColor = Color.Black;
                    selectLineSubItem.Click += new EventHandler(SelectLineSubItem_Click);
                    this.m_toolStripExSelectLine.Items.Add(selectLineSubItem);

                    // The loop does not stop at a match, so if two lines share the name the later
                    // one ends up selected.
                    if (name != null && name.Equals(line.Name))
                        this.m_naviRender.SelectSurveyLine = line;
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        private void LoadData_CheckedChanged()
        {
            // Passes null, so loading refreshes the menu without changing which line is selected.
            singleSurveyLineManager_OnUpdataLibRevent(null);
        }
    }
}
