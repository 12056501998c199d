/*
 * Handles incoming device data for the survey main form: fixes from a second heading GPS receiver,
 * sounder wave and USV byte packets, and parsed sounder records. Raw packets are passed to the UI
 * thread with BeginInvoke. Sounder records are cloned, time-stamped against the PPS reference,
 * buffered, added to the survey line while recording, and parsed for status fields according to
 * packet length. Display refresh is limited to about once per 100 ms and runs through Invoke.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Crom.Controls.Docking;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using HCameraFuction;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using PlanLine;
using SingleSurveyLib;
using Survey;
using SurveyLib;

using WeifenLuo.WinFormsUI.Docking;
using QUADATIA.CommunicationLibrary;
using System.Runtime.CompilerServices;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 测量设备相关定义

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HeadingPosition2_GetNewData(QUADATIA.CommunicationLibrary.GpsPoint m)
        {
            if (!headingGps2.CommDriver.IsOpen)
            {
                return;
            }

            // The message is read from the driver's analyzer rather than from the event argument
            // m, and the cast requires headingGps2 to be a QuadatiaGpsEx.
            var g = ((QuadatiaGpsEx)headingGps2).DataAnalyzer.Msg;
            if (g == null)
            {
                return;
            }

            if (lastPositionInfo == null)
            {
                return;
            }

            if (!SingleSurveyLibUtility.HeadingGpsTimeOK(g.Position))
            {
                return;
            }

            if (g.Time == null)
            {
                return;
            }

            if (g.Position.Data.PositionType == QUADATIA.GpsPositionType.BAD)
            {
                return;
            }

            HeadingGPSMessage(g);

            // Records the tick count of the last accepted fix, reached only when every check above
            // passes.
            SurveyInfo.Assist2Flag = Environment.TickCount;
        }

        #endregion

        #region 测深仪相关处理

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void sounderDevice_WavaData(byte[] commData)
        {
            if (commData == null)
            {
                return;
            }
            // BeginInvoke needs a window handle, so data arriving before the form's handle exists
            // is dropped.
            if (!IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new EventHandler((sender, args) => ListWava(commData)));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void sounderDevice_USVData(byte[] commData)
        {
            if (commData == null)
            {
                return;
            }
            if (!IsHandleCreated)
            {
                return;
            }
            var k = new EventHandler((sender, args) => ListUsv(commData));
            BeginInvoke(k);
        }
        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string     BytesToHexString(byte[]     i)
        {
            var       y = new StringBuilder();
            foreach (var b in i)
            {
                // Each byte becomes two uppercase hex digits followed by two spaces, e.g. {0x0A,
                // 0xFF} gives "0A  FF  ".
                y.Append(string.Format("{0:X2}  ", b));
            }
            return y.ToString();

        }
        #region 数据处理


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void sounderDevice_OnData(SounderInfo m, byte[] commData)
        {
            if (m == null)
            {
                return;
            }
            // Every later step works on t, the result of Clone, rather than on m.
            var t = (SounderInfo)m.Clone();
            if (t.Type == SounderInfo.SounderDataType.AskDepth)
            {
                return;
            }

            if (SurveyInfo.PPS.Valid && HiMaxSys.SoftwareType != HiMaxType.HD650 + 1)
            {
                try
                {
                    // Converts the record's tick flag into wall time: with PPS time T at flag 5000
                    // and a record flag of 5250, Time becomes T plus 250 ms. Exceptions are
                    // swallowed and Time keeps its earlier value.
                    t.Time = SurveyInfo.PPS.Time.AddMilliseconds(t.Flag - SurveyInfo.PPS.Flag);
                }
                catch
                {
                }
            }

            ((SingleSurveyInfo)SurveyInfo).AddBuffer(t);

            if (SurveyInfo.Recording && SurveyInfo.PPS.Valid)
            {
                surveyLineManager.AddSounderInfo(t);
            }

            switch (commData.Length)
            {
                // A 12-byte packet carries temperature in bytes 0–1, PPS state in bytes 4–7 and
                // rate in bytes 8–9, and it marks the sounder as the 680 model.
                case 12:
                    {
                        SurveyInfo.Temp = BitConverter.ToInt16(commData, 0);
                        SurveyInfo.IsHD680 = true;
                        HiMaxSys.ProjectTask.DeviceSounder.Is680 = true;
                        var i = BitConverter.ToUInt32(commData, 4);
                        // A value of 1 sets the PPS flag, 0 clears it, and any other value leaves
                        // it unchanged.
                        if (i != 0)
                        {
                            if (i == 1)
                            {
                                HiMaxSys.ProjectTask.DeviceSounder.IsPPSOpen = true;
                            }
                        }
                        else
                        {
                            HiMaxSys.ProjectTask.DeviceSounder.IsPPSOpen = false;
                        }
                        SurveyInfo.Rate = BitConverter.ToUInt16(commData, 8);
                        break;
                    }
                // A 4-byte packet carries only the rate in its first two bytes. Packets of any
                // other length update none of these fields.
                case 4:
                    {
                        SurveyInfo.Rate = BitConverter.ToUInt16(commData, 0);
                        break;
                    }
            }

            // Skips the refresh if the last one was at most 100 ms ago, e.g. ticks 1000 then 1080
            // skip, while 1101 refreshes.
            if (Math.Abs(Environment.TickCount - lastSounderDisplayTick) <= 100)
            {
                return;
            }
            if (runtimeFlag2)
            {
                return;
            }
            // The timestamp is set before the handle check, so a skipped refresh still starts a
            // new 100 ms window.
            lastSounderDisplayTick = Environment.TickCount;

            if (!IsHandleCreated)
            {
                return;
            }

            // Invoke blocks the calling thread until RefreshSounderView finishes, unlike the
            // BeginInvoke calls above.
            Invoke(new EventHandler(RefreshSounderView));
        }


        #endregion
    }
}
