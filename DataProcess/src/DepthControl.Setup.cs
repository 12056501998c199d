/*
 * Keeps a list of ProcessData records and draws a time window of them, starting at recordOffset,
 * in depthDrawer with a horizontal scroll bar below it. The constructor creates the lists, wires
 * the resize, mouse wheel and mouse enter handlers, and picks the wave colors. InvalidateMap and
 * UpdateLayout both rebuild the sampled records and refresh the wave, in that order. GetDFWave
 * merges paired high and low wave lists so that both sides hold the same elements.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;

namespace DataProcess
{
    public partial class DepthControl : UserControl
    {
        public DepthControl()
        {
            // The lists are created before any handler is wired, so later methods can clear and
            // fill them without null checks.
            scaleFactor = 2.0;
            processDataList = new List<ProcessData>();
            filteredData = new List<ProcessData>();
            m_WaveDataH = new List<WaveData>();
            m_WaveDataL = new List<WaveData>();
            waveData = new List<WaveData>();
            m_CursorLocation = new Point(0, 0);
            InitializeComponent();
            this.ClientSizeChanged += new System.EventHandler(this.UpdateLayout);
            this.depthDrawer.MouseWheel += new MouseEventHandler(OnMouseWheelScroll);
            this.depthDrawer.MouseEnter += new System.EventHandler(this.HandleRenderRequest);
            // Alpha 80 makes the label translucent, and parenting it to depthDrawer lets the
            // drawing show through it.
            infoLabel.BackColor = Color.FromArgb(80, 20, 20, 20);
            infoLabel.Parent = depthDrawer;

            // Only these two software types read the color mode from Config.ini. The integer in
            // Color/ModeName is cast to ColorMode, and the empty catch leaves the current scheme
            // unchanged if reading or parsing throws.
            if (HiMaxSys.SoftwareType == HiMaxType.HiMaxL3 || HiMaxSys.SoftwareType == HiMaxType.HiMax4)
            {
                if (CheckFileExists(GetParentDirectory(GetProjectPath()) + @"\Config.ini"))
                {
                    try
                    {
                        HCollector.FunctionClass.INIClass mINIClass = new HCollector.FunctionClass.INIClass(GetParentDirectory(GetProjectPath()) + @"\Config.ini");
                        SetSchemeColorName(SounderConfig.ColorSet, (ColorScheme.ColorMode)ParseIntText(ReadIniString(mINIClass, "Color", "ModeName")));
                    }
                    catch { };
                }
            }

            // Colors2 uses colors interpolated between the first and twelfth signal colors. Every
            // other mode uses the scheme's signal colors as they are.
            if (GetSchemeColorName(SounderConfig.ColorSet) == ColorScheme.ColorMode.Colors2)
            {
                SetWaveColorList(depthDrawer, CreateColorGradient());
            }
            else
            {
                SetWaveColorList(depthDrawer, GetSchemeSignalColor(SounderConfig.ColorSet));
            }
        }

        public void InvalidateMap()
        {
            filteredData.Clear();
            int skipped = 0;
            // The visible span is the drawing width minus the ruler, divided by the time scale,
            // plus one. For example, width 1000, ruler 40 and scale 2 give 481, which is added to
            // a record time in milliseconds.
            int visibleTime = (int)((depthDrawer.Width - GetRulerWidth(depthDrawer)) / GetTScale(depthDrawer)) + 1;
            if (visibleTime > 1)
            {
                int count = processDataList.Count;
                // If the window is empty or the offset is past the data, FillProcessData still
                // runs with no records and a skipped count of zero.
                if (recordOffset < count)
                {
                    DateTime time = processDataList[recordOffset].OriginalData.Time.AddMilliseconds(visibleTime - this.Offset);
                    for (int i = recordOffset; i < count; i++)
                    {
                        // The record that first passes the end time is added before the loop
                        // stops, so the window holds one record past its edge.
                        filteredData.Add(processDataList[i]);
                        if (processDataList[i].OriginalData.Time > time)
                        {
                            break;
                        }
                    }
                    // Counts the earlier records whose SampleQuality has bit value 4 set, and
                    // passes that count to FillProcessData.
                    for (int j = 0; j < recordOffset; j++)
                    {
                        if (((int)processDataList[j].OriginalData.SampleQuality & 4) != 0)
                        {
                            skipped++;
                        }
                    }
                }
            }
            FillProcessData(depthDrawer, filteredData.ToArray(), skipped);
            RebuildSampledRecords();
            InvokeRefreshWave(depthDrawer);
            InvalitListE();
        }

        public void GetDFWave()
        {
            // Pairs are merged only up to the shorter list. Afterwards each pair holds the high
            // elements followed by the low ones.
            if (m_WaveDataH.Count == 0 || m_WaveDataL.Count == 0)
            {
                return;
            }
            int count = m_WaveDataH.Count;
            if (count > m_WaveDataL.Count)
            {
                count = m_WaveDataL.Count;
            }
            for (int i = 0; i < count; i++)
            {
                List<WaveDataElement> wd = new List<WaveDataElement>();
                wd.AddRange((IEnumerable<WaveDataElement>)GetElementList(m_WaveDataH[i]));
                wd.AddRange((IEnumerable<WaveDataElement>)GetElementList(m_WaveDataL[i]));
                SetElementList(m_WaveDataH[i], wd.ToArray());
                SetElementList(m_WaveDataL[i], wd.ToArray());
            }
        }

        /// <summary>
        /// 收到数据响应
        /// </summary>
        /// <param name="pdlist"></param>
        public void UpdataData(ProcessData[] pdlist)
        {
            // The contents are replaced, not appended. The drawn window is not rebuilt here.
            processDataList.Clear();
            processDataList.AddRange(pdlist);
            InvalitListE();
            RepaintControl(this);
        }

        private void UpdateLayout(object sender, EventArgs e)
        {
            depthDrawer.Location = new Point(0, 0);
            depthDrawer.Height = this.Height - hScrollBar1.Height;
            depthDrawer.Width = this.Width;
            hScrollBar1.Location = new Point(0, depthDrawer.Height);
            hScrollBar1.Width = this.Width;
            plotBounds.X = depthDrawer.Left;
            // The plot area starts below the ruler, so it is RulerHeight shorter than the drawer.
            plotBounds.Y = depthDrawer.Top + RulerHeight;
            plotBounds.Height = depthDrawer.Height - RulerHeight;
            plotBounds.Width = depthDrawer.Width;
            RebuildSampledRecords();
            InvokeRefreshWave(depthDrawer);
            InvalitListE();
        }

        private Color[] CreateColorGradient()
        {
            Color[] colors = new Color[12];
            Color[] signal = (Color[])GetSchemeSignalColor(SounderConfig.ColorSet);
            // Integer division truncates each step. With R going from 0 to 255 the step is 23, so
            // the last color's R is 253 rather than 255.
            int stepR = (signal[11].R - signal[0].R) / 11;
            int stepG = (signal[11].G - signal[0].G) / 11;
            int stepB = (signal[11].B - signal[0].B) / 11;
            for (int i = 0; i < 12; i++)
            {
                colors[i] = Color.FromArgb(255, signal[0].R + stepR * i, signal[0].G + stepG * i, signal[0].B + stepB * i);
            }
            return colors;
        }

        private void HandleRenderRequest(object sender, EventArgs e)
        {
            // Focus is taken on mouse enter because WinForms sends wheel events to the focused
            // control, and OnMouseWheelScroll is attached to depthDrawer.
            depthDrawer.Focus();
        }
    }
}
