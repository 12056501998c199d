/*
 * Pulls one comma-separated text frame out of a byte stream and turns it into integrated
 * navigation data: position, velocity, attitude and status. SearchOne scans the shared receive
 * list for the five-byte header and the CR LF ending. It copies that frame into the private buf
 * field and removes it from the list. Analyze must run after that. It parses buf into Msg, raises
 * OnGetNewData, and then clears buf so the same frame is not parsed twice.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace DeviceDriver.IntegratedDriver
{
    /// <summary>
    /// 综合接口协议
    /// </summary>
    public class IntegratedDriver : Protocol<IntegratedProtocol>
    {
        /// <summary>
        /// Holds the frame found by SearchOne, with its CR LF ending, until Analyze consumes it;
        /// null means no frame is pending.
        /// </summary>
        private byte[] buf;

        /// <summary>
        /// 计算校验
        /// </summary>
        /// <param name="data"></param>
        /// <param name="start"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        protected byte GetChecksum(byte[] data, int start, int len)
        {
            // XORs len bytes starting at data[start]. For example, bytes 0x01, 0x02, 0x03 give
            // 0x00. A len of 0 or 1 still returns data[start].
            byte check = data[start];
            for (int i = 1; i < len; i++)
            {
                check = (byte)(check ^ data[i+start]);
            }
            
            return check;
        }

        /// <summary>
        /// 搜寻一帧数据
        /// </summary>
        /// <param name="buf"></param>
        public override void SearchOne(List<byte> buf)
        {
            try
            {
                // Runs in two phases. Until the header is seen, each position is tested as a
                // header start; after that, each position is tested for CR LF.
                int start = 0;
                bool foundStart = false;
                int startPos = -1;
                for (; start < buf.Count; start++)
                {
                    if (!foundStart)
                    {
                        // Reading start+1 to start+4 near the end of the list can go out of range;
                        // the catch below swallows that, and the list stays untouched for the next
                        // call.
                        if (buf[start] == 0x24 && buf[start + 1] == 0x47 && buf[start + 2] == 0x49 && buf[start + 3] == 0x4E && buf[start + 4] == 0x53)
                        {
                            foundStart = true;
                            startPos = start;
                        }
                    }
                    else
                    {
                        // A list with a header but no CR LF yet is left as it is, so a partial
                        // frame waits for more bytes.
                        if (foundStart && buf[start] == 0x0d && buf[start + 1] == 0x0a)
                        {
                            // The length covers startPos through the LF. For example, a header at
                            // 3 and CR at 50 gives 50+1-3+1 = 49 bytes, indexes 3 to 51.
                            this.buf = new byte[start + 1 - startPos + 1];
                            buf.CopyTo(startPos, this.buf, 0, this.buf.Length);
                            // Removes from index 0, not startPos, so any junk before the header is
                            // dropped along with the frame. In the example this removes 52 bytes.
                            buf.RemoveRange(0, start + 2);
                            break;
                        }
                    }
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// 解析→data
        /// </summary>
        public override void Analyze()
        {
            base.Analyze();
            try
            {
                if (buf != null)
                {
                    string strdata = System.Text.Encoding.ASCII.GetString(buf, 0, buf.Length);
                    char[] sep = { ',' };
                    string[] part = strdata.Split(sep);

                    // Only frames whose first field is exactly "$GINSSAG" are parsed; any other
                    // frame stays in buf.
                    if (part[0] == "$GINSSAG")
                    {
                        this.Msg.HeadingValid = true;
                        // An empty week or seconds field keeps the previous value in Msg, so the
                        // time is then built from the old value.
                        if (part[1] != "")
                        {
                            this.Msg.GpsWeek = part[1].StrToInt32();
                        }
                        if (part[2] != "")
                        {
                            this.Msg.GpsTime = part[2].StrToDouble();
                        }
                        System.DateTime dt = new System.DateTime(1980, 1, 6); //GPS时间从1980年1月6日开始，
                        // Adds whole weeks, then seconds of week. Week 2 with 90 seconds gives 14
                        // days plus 90 seconds after the epoch.
                        dt = dt.AddDays(7 * this.Msg.GpsWeek);
                        DateTime now = dt.AddSeconds(this.Msg.GpsTime);
                        this.Msg.Time = now;
                        // Empty position and velocity fields become 0 instead of throwing.
                        this.Msg.Latitude = part[3] == "" ? 0 : part[3].StrToDouble();
                        this.Msg.Longitude = part[4] == "" ? 0 : part[4].StrToDouble();
                        this.Msg.Heigh = part[5] == "" ? 0 : part[5].ParseDouble();
                        this.Msg.Ve = part[6] == "" ? 0 : part[6].ParseDouble();
                        this.Msg.Vn = part[7] == "" ? 0 : part[7].ParseDouble();
                        this.Msg.Vu = part[8] == "" ? 0 : part[8].ParseDouble();
                        // Roll, pitch and heading have no empty check, so a blank field here goes
                        // through StrToDouble as it is.
                        this.Msg.Roll = part[9].StrToDouble();
                        this.Msg.Pitch = part[10].StrToDouble();
                        this.Msg.Heading = part[11].StrToDouble();

                        // A separate CompassInfo gets the same attitude and time, with its own
                        // tick-count flag.
                        CompassInfo info = new CompassInfo();
                        info.Roll = part[9].StrToDouble();
                        info.Pitch = part[10].StrToDouble();
                        info.Heading = part[11].StrToDouble();
                        info.HeadingValid = true;
                        info.Quality = RPHInfo.RPHQuality.Common;
                        info.Time = now;
                        info.Flag = Environment.TickCount;

                        this.Msg.Nsv = part[12].StrToInt32();

                        // Field 13 maps to the fix quality. An unknown string leaves GINSStatus as
                        // it was.
                        string status = part[13];
                        if (status == "VEL")
                        {
                            this.Msg.GINSStatus = IntegratedInfo.IntegratedQuality.Init;
                        }
                        else if (status == "INSGV")
                        {
                            this.Msg.GINSStatus = IntegratedInfo.IntegratedQuality.Guide;
                        }
                        else if (status == "INSIGV")
                        {
                            this.Msg.GINSStatus = IntegratedInfo.IntegratedQuality.Attitude;
                        }
                        else if (status == "INSCNS")
                        {
                            this.Msg.GINSStatus = IntegratedInfo.IntegratedQuality.Navigation;
                        }
                        else if (status == "INSSGV")
                        {
                            this.Msg.GINSStatus = IntegratedInfo.IntegratedQuality.GPSFailue;
                        }
                        else if (status == "INSSNV")
                        {
                            this.Msg.GINSStatus = IntegratedInfo.IntegratedQuality.Along;
                        }

                        this.Msg.AlignStatusQuality = IntegratedInfo.AlignStatus.None;

                        // Field 14 is skipped. Fields 15, 16 and 17 are compared with the same set
                        // of strings as field 13, but each maps to its own enum. Unmatched values
                        // keep the previous status.
                        status = part[15];
                        if (status == "VEL")
                        {
                            this.Msg.VodoStatus = IntegratedInfo.OdoStatus.False;
                        }
                        else if (status == "INSGV")
                        {
                            this.Msg.VodoStatus = IntegratedInfo.OdoStatus.True;
                        }

                        status = part[16];
                        if (status == "VEL")
                        {
                            this.Msg.GpsHeadingStatus = IntegratedInfo.GPSHeadingStatus.NoSolution;
                        }
                        else if (status == "INSGV")
                        {
                            this.Msg.GpsHeadingStatus = IntegratedInfo.GPSHeadingStatus.OnlyNoHeading1;
                        }
                        else if (status == "INSIGV")
                        {
                            this.Msg.GpsHeadingStatus = IntegratedInfo.GPSHeadingStatus.HaveHeading1;
                        }
                        else if (status == "INSSGV")
                        {
                            this.Msg.GpsHeadingStatus = IntegratedInfo.GPSHeadingStatus.HaveHeading2;
                        }
                        else if (status == "INSSNV")
                        {
                            this.Msg.GpsHeadingStatus = IntegratedInfo.GPSHeadingStatus.HaveHeading3;
                        }

                        status = part[17];
                        if (status == "VEL")
                        {
                            this.Msg.GPSVelStatus = IntegratedInfo.VQuality.Invalid;
                        }
                        else if (status == "INSGV")
                        {
                            this.Msg.GPSVelStatus = IntegratedInfo.VQuality.SignalLoss;
                        }
                        else if (status == "INSIGV")
                        {
                            this.Msg.GPSVelStatus = IntegratedInfo.VQuality.Valid;
                        }
                        else if (status == "INSSGV")
                        {
                            this.Msg.GPSVelStatus = IntegratedInfo.VQuality.InvalidValid;
                        }
                        else if (status == "INSSNV")
                        {
                            this.Msg.GPSVelStatus = IntegratedInfo.VQuality.True;
                        }

                        // Warning, Flag and Quality are set to fixed values or the current tick
                        // count for every parsed frame, whatever the frame contains.
                        this.Msg.Age = part[18].StrToDouble();
                        this.Msg.Warning = IntegratedInfo.WarningStatus.ResetSatus;
                        this.Msg.Flag = Environment.TickCount;
                        this.Msg.Quality = IntegratedInfo.RPHQuality.NoInitialized;

                        // Listeners are notified only after every field is set. Clearing buf
                        // afterwards stops a later Analyze from reporting the same frame again.
                        this.Msg.OnGetNewData();
                        buf = null;
                    }
                }
            }
            catch
            {
                // Any parse or index failure, for example a frame with fewer than 19 fields, drops
                // the frame and resets Msg, so no half-filled data stays in it.
                buf = null;
                this.Msg.Reset();
            }

        }
    }
}
