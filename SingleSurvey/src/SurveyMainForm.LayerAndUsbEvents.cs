/*
 * Reacts to chart-layer visibility and order changes, tracks the list of output ports, and
 * assembles incoming GPS bytes into NMEA-style sentences. The layer handlers rebuild the viewer
 * from chartLayerListDefult, using the order held in LayerId. MOnUsbChange replaces
 * outPortFormats, and DisconnectSerialPort later closes the serial and UDP outputs in that list.
 * MOnReceivedGpsDataBytes keeps partial text in textBuilder across packets and remembers the
 * latest position and RMC-type sentences.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Survey;
using Collector;
using WeifenLuo.WinFormsUI.Docking;
using Crom.Controls.Docking;
using Crom.Controls;
using System.Runtime.CompilerServices;
using PlanLine;
using SCollector;
using SingleSurvey.Controls;
using SurveyLib;
using DeviceDriver.GpsDriver;
using HCollector.DataSturct;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 主窗体事件响应

        /// <summary>
        /// 目的是为了解决关掉图层显示之后，图层颜色的保存的问题
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SurveyMainForm_LayerVisibleChanged(object sender, EventArgs e)
        {
            // Nothing is refreshed until a layer is selected in the viewer.
            if (this.chartLayersViewer.LayerSelect != null)
            {
                this.chartLayersViewer.UpdateLayers();
                this.chartLayersViewer.Refresh();
            }
        }

        //全局的图层监视事件：监视图层变化
        /// <summary>
        /// 修改图层位置排列方式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SurveyMainForm_LayerChanged(object sender, EventArgs e)
        {
            if (this.chartLayersViewer.LayerSelect != null)
            {
                // Every default layer is removed first, so re-adding them below creates no
                // duplicates.
                foreach (ChartLayer item in chartLayerListDefult)
                {
                    this.chartLayersViewer.RemoveLayer(item);
                }
                chartLayerList.Clear();

                // LayerId holds indexes into chartLayerListDefult. Walking it backwards with
                // Insert(0) leaves chartLayerList in LayerId order. For example, with LayerId
                // [2,0] the list becomes [d2,d0], and the viewer gets d0 and then d2.
                for (int i = chartLayersViewer.LayerId.Count - 1; i >= 0; i--)
                {
                    this.chartLayersViewer.AddLayer(chartLayerListDefult[chartLayersViewer.LayerId[i]]);
                    this.chartLayerList.Insert(0, chartLayerListDefult[chartLayersViewer.LayerId[i]]);
                }

                this.chartLayersViewer.UpdateLayers();
                this.chartLayersViewer.Refresh();
            }
        }
        #endregion

        private void DisconnectSerialPort()
        {
            foreach (OutPortFormat item in this.outPortFormats)
            {
                // Any exception from one output is ignored, so the remaining outputs are still
                // closed.
                try
                {
                    item.CloseSerialPort();
                    item.CloseUdp();
                }
                catch
                {
                }
            }
        }
        private void MOnUsbChange(object sender, EventArgs e)
        {
            // The sender must be an OutPutSerialPort, or the cast throws. Its list replaces the
            // current one, and DisconnectSerialPort later closes that list.
            outPortFormats = ((OutPutSerialPort)sender).outPutFormatList;
        }

        private void MOnReceivedGpsDataBytes(DeviceDriver.GpsDriver.GpsDataEx gps, byte[] ReceivedGpsDataBytes)
        {
            string strdebug = null;
            string[] arrdebug = null;

            #region 获取gps数据
            // The raw bytes are forwarded only when a Bluetooth address is set.
            if (HCollector.DataSturct.HiMaxSys.BlutoothAdress != string.Empty)
            {
                string bluetoothData = GetBluetoothData(ReceivedGpsDataBytes);
                SendBluetoothData(bluetoothData, HCollector.DataSturct.HiMaxSys.BlutoothAdress);
            }
            // The bytes are decoded with the system default encoding and appended to text left
            // over from earlier packets.
            this.textBuilder.Append(System.Text.Encoding.Default.GetString(ReceivedGpsDataBytes));
            // The buffer is split on '\n', so a finished sentence keeps its trailing '\r' (dropped
            // when it is stored, as the outputs add CRLF); a piece without one is still arriving
            // and stays buffered for the next packet.
            arrdebug = this.textBuilder.ToString().Split(new char[] { '\n' });
            for (int l = 0; l < arrdebug.Length; l++)
            {
                strdebug = arrdebug[l];
                // GGA sentences from either the GP or GN talker count. For "$GPGGA,..\r\n$GPR",
                // the first piece is stored and the buffer becomes "$GPR".
                if ((strdebug.Contains("$GPGGA") && strdebug.EndsWith("\r"))
                    || (strdebug.Contains("$GNGGA") && strdebug.EndsWith("\r")))
                {
                    this.lastGgaSentence = strdebug.TrimEnd('\r');
                    // The buffer keeps only the piece after the last '\n', a sentence still
                    // arriving; later pieces in the same split are still checked because arrdebug
                    // was taken before the removal.
                    this.textBuilder.Remove(0, this.textBuilder.Length - arrdebug[arrdebug.Length - 1].Length);
                }
                // The buffer shrinks only when a GGA-, RMC- or PHGS3-type line completes. Other
                // completed sentences stay in the buffer until then.
                if ((strdebug.Contains("$GPRMC") && strdebug.EndsWith("\r"))
                    || (strdebug.Contains("$PHGS3") && strdebug.EndsWith("\r")))
                {
                    this.lastRmcSentence = strdebug.TrimEnd('\r');
                    this.textBuilder.Remove(0, this.textBuilder.Length - arrdebug[arrdebug.Length - 1].Length);
                }
            }
            #endregion
        }
    }
}
