/*
 * Buffers echo-sounder depth samples and turns them into positioned depth records between two GPS
 * fixes. AddBuffer appends each incoming sample to a list capped at 200 entries, under a lock. It
 * also keeps the latest high-frequency (RAW/NMEA) and low-frequency (SDDBS) readings, which
 * SingleSounder merges for live use. GetRecords takes out the samples timed between two fixes
 * through GetSounderInfo and pairs NMEA/SDDBS samples that are within one second of each other. It
 * then removes heave, interpolates the antenna position and height by time, and passes heading,
 * roll, pitch and the device offsets to NavFlag to place each sample. ClearBuffer empties the list
 * and then lets the base class clear its own state.
 */
using System;
using System.Collections.Generic;
using SurveyLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Collector;

namespace SingleSurveyLib
{
    public partial class SingleSurveyInfo:BaseSurveyInfo
    {
        /// <summary>
        /// highSounder holds the latest RAW or NMEA sample (any sample in SEA mode); lowSounder
        /// holds the latest SDDBS sample. Both start as empty SounderInfo objects.
        /// </summary>
        SounderInfo highSounder = new SounderInfo();
        SounderInfo lowSounder = new SounderInfo();
        EventHandler singleSounderChanged;
        public bool SounderOpened;
        /// <summary>
        /// AddBuffer, GetSounderInfo and ClearBuffer take this lock around every access to
        /// sounderBuffer.
        /// </summary>
        Object bufferLock = new Object();//锁
        /// <summary>
        /// Samples in arrival order, oldest first; AddBuffer trims it so it holds at most 200 after
        /// each call.
        /// </summary>
        List<SounderInfo> sounderBuffer = new List<SounderInfo>();
        public int RecordCount = 0;//记录序号

        public int MarkNumber;//标记点编号

        public SounderInfo SingleSounder
        {
            get 
            {
                SounderInfo si;
                if (HiMaxSys.SoftwareType == HiMaxType.SEA) return highSounder;
                // Fuses the latest NMEA and SDDBS readings into one two-element RAW sample, high
                // depth first, when their Flag values differ by less than 1000. It keeps the high
                // reading's time, flag and number. For example, flags 5000 and 5600 merge, but
                // 5000 and 6200 do not.
                if (highSounder.Type == SounderInfo.SounderDataType.NMEA
                    && lowSounder.Type == SounderInfo.SounderDataType.SDDBS
                    && Math.Abs(highSounder.Flag - lowSounder.Flag) < 1000)
                {
                    si = new SounderInfo();
                    si.Type = SounderInfo.SounderDataType.RAW;
                    si.Time = highSounder.Time;
                    si.Flag = highSounder.Flag;
                    si.Number = highSounder.Number;
                    si.Depth = new double[2] { highSounder.Depth[0], lowSounder.Depth[0] };
                    si.Quality = new byte[2] { highSounder.Quality[0], lowSounder.Quality[0] };
                    return si;
                }
                // When no SDDBS reading has arrived (lowSounder is still the empty initial
                // object), the live highSounder instance is returned. Otherwise a fresh
                // one-element SDDBS copy of the low reading is returned.
                if (lowSounder.Type != SounderInfo.SounderDataType.SDDBS) return highSounder;
                si = new SounderInfo();
                si.Type = SounderInfo.SounderDataType.SDDBS;
                si.Time = lowSounder.Time;
                si.Flag = lowSounder.Flag;
                si.Number = lowSounder.Number;
                si.Depth = new double[1] { lowSounder.Depth[0] };
                si.Quality = new byte[1] { lowSounder.Quality[0] };
                return si;
            }
        }
        
        /// <summary>
        /// Invokes every subscriber with an empty EventArgs; it does nothing when there are none.
        /// </summary>
        public void OnSingleSounderChanged()
        {
            if(singleSounderChanged!=null)
                singleSounderChanged(this, new EventArgs());
        }

        public void AddBuffer(SounderInfo value)//回波深度缓存队列
        {
            lock (bufferLock)//锁主对象
            {
                // Outside SEA mode, samples of other types are neither kept nor buffered, but the
                // trim below still runs.
                if (HiMaxSys.SoftwareType == HiMaxType.SEA)
                {
                    highSounder = value;
                    sounderBuffer.Add(highSounder);
                }
                else if (value.Type == SounderInfo.SounderDataType.RAW || value.Type == SounderInfo.SounderDataType.NMEA)
                {
                    highSounder = value;
                    sounderBuffer.Add(highSounder);
                }else if(value.Type==SounderInfo.SounderDataType.SDDBS)
                {
                    lowSounder = value;
                    sounderBuffer.Add(lowSounder);
                }
                // Removes only one element per call; each call adds at most one, so the count
                // never exceeds 200 on return.
                if (sounderBuffer.Count > 200)//保证只存储200条最新深度记录
                {
                    sounderBuffer.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Lock-free subscribe/unsubscribe that retries CompareExchange until the field still held
        /// the delegate it combined, so concurrent add/remove calls don't overwrite each other.
        /// </summary>
        public event EventHandler SingleSounderChanged
        {
            add 
            {
                EventHandler eh = singleSounderChanged;
                EventHandler eh2;
                do 
                {
                    eh2 = eh;
                    eh = System.Threading.Interlocked.CompareExchange(ref singleSounderChanged, eh2 + value, eh2);
                } 
                while (eh != eh2);
            }
            remove 
            {
                EventHandler eh = singleSounderChanged;
                EventHandler eh2;
                do
                {
                    eh2 = eh;
                    eh = System.Threading.Interlocked.CompareExchange(ref singleSounderChanged, eh2 - value, eh2);
                }
                while (eh != eh2);
            }
        }

        /// <summary>
        /// Copies the buffer under the lock, filters the copy without holding it, then removes the
        /// matches under the lock again. Samples added between the two locks stay in place. Samples
        /// older than start are left in the buffer until trimmed or cleared.
        /// </summary>
        public SounderInfo[] GetSounderInfo(DateTime start, DateTime end)
        {
            SounderInfo[] Deps;
            TimeSpan ts;
            List<SounderInfo> Deletelist;

            Deletelist = new List<SounderInfo>();
            Deps = new SounderInfo[0];

            lock (bufferLock)
            {
                Deps = sounderBuffer.ToArray();
            }

            for (int i = 0; i < Deps.Length; i++)
            {
                SounderInfo si = Deps[i];
                ts = si.Time.Subtract(start);
                // Bounds are inclusive: a sample is kept only when start <= Time <= end; results
                // come back in buffer order.
                if (!(ts.TotalMilliseconds >= 0)) continue;
                ts = si.Time.Subtract(end);
                if (!(ts.TotalMilliseconds <= 0)) continue;
                Deletelist.Add(si);
            }

            lock (bufferLock)
            {
                for (int i = 0; i < Deletelist.Count; i++)
                {
                    sounderBuffer.Remove(Deletelist[i]);
                }
            }

            return Deletelist.ToArray();
        }

        /// <summary>
        /// Returns an empty array when either fix is null. It also returns empty when the fixes are
        /// 600000 ms (ten minutes) or more apart, and in that case the buffer is not consumed.
        /// </summary>
        public SingleRecord[] GetRecords(GPSInfo prePos, GPSInfo curPos)
        {
            double Alpha = 0;
            double Pitch = 0;
            double Rool = 0;
            double Heave = 0;
            double UpTime, DownTime;

            double deltaHight;

            List<SingleRecord> HPArray;

            SingleRecord SR;
            if ((prePos == null) || (curPos == null))
            {
                return new SingleRecord[0];
            }
            HPArray = new List<SingleRecord>();
            DateTime perDT = prePos.Time;
            DateTime curDT = curPos.Time;

            // One projection centred on the previous fix's longitude serves both fixes and the
            // later xyToBL back-conversion, so all three use the same frame.
            CoordConvert cc = new CoordConvert(prePos.Longitude);
            PointXY xy = cc.BLtoxy(prePos.Latitude, prePos.Longitude);//上一个点的x,和y
            PointXY curXY = cc.BLtoxy(curPos.Latitude, curPos.Longitude);

            TimeSpan ts = curDT.Subtract(perDT);
            if (!(ts.TotalMilliseconds < 600000))
            {
                return HPArray.ToArray();
            }

            SounderInfo[] Deps = GetSounderInfo(perDT, curDT);
            //添加测深记录
            double deltaY, deltaX, deltaZ;//测深尺坐标

            int i = 0;

            // i advances an extra step whenever a neighbouring sample is consumed as the partner
            // of the current one.
            while (i < Deps.Length)
            {
                // Samples of any other type produce no record.
                if (Deps[i].Type != SounderInfo.SounderDataType.NMEA
                    && Deps[i].Type != SounderInfo.SounderDataType.SDDBS
                    && Deps[i].Type != SounderInfo.SounderDataType.RAW)
                {
                    i++;
                    continue;
                }

                SR = new SingleRecord();
                SR.Time = Deps[i].Time;
                SR.RecordNumber = Deps[i].Number;

                Rool = 0;
                Pitch = 0;
                Heave = 0;
                //寻找时间靠近的两个姿态记录
                this.GetTargetRPH(Deps[i].Time, ref Rool, ref Pitch, ref Heave);

                if (Deps[i].Type == SounderInfo.SounderDataType.NMEA)
                {
                    // Depth is corrected by subtracting heave; a quality byte of 0 adds the
                    // algorithm-recommended flag for that frequency.
                    SR.SampleDepthH = Deps[i].Depth[0] - Heave;
                    SR.SampleQuality |= SingleRecord.DepthQuality.HeavyDepth;
                    if (Deps[i].Quality[0] == 0)
                        SR.SampleQuality |= SingleRecord.DepthQuality.AlgorithmCommendHF;

                    // An NMEA sample followed directly by an SDDBS sample less than 1000 ms away
                    // forms one record. For example, 10:00:00.200 and 10:00:00.900 differ by 700
                    // ms, so one record gets both depths.
                    if ((i + 1 < Deps.Length) && (Deps[i + 1].Type == SounderInfo.SounderDataType.SDDBS))
                    {
                        ts = SR.Time.Subtract(Deps[i + 1].Time);
                        if (Math.Abs(ts.TotalMilliseconds) < 1000)
                        {
                            SR.SampleDepthL = Deps[i + 1].Depth[0] - Heave;
                            SR.SampleQuality |= SingleRecord.DepthQuality.LightDepth;
                            if (Deps[i + 1].Quality[0] == 0)
                                SR.SampleQuality |= SingleRecord.DepthQuality.AlgorithmCommendLF;
                            i++;
                        }
                    }
                }
                else if (Deps[i].Type == SounderInfo.SounderDataType.RAW)
                {
                    // RAW samples carry both depths in one entry, index 0 high and index 1 low, so
                    // no pairing is needed.
                    SR.SampleDepthH = Deps[i].Depth[0] - Heave;
                    SR.SampleQuality |= SingleRecord.DepthQuality.HeavyDepth;

                    SR.SampleDepthL = Deps[i].Depth[1] - Heave;
                    SR.SampleQuality |= SingleRecord.DepthQuality.LightDepth;

                    if (Deps[i].Quality[0] == 0)
                        SR.SampleQuality |= SingleRecord.DepthQuality.AlgorithmCommendHF;
                    if (Deps[i].Quality[1] == 0)
                        SR.SampleQuality |= SingleRecord.DepthQuality.AlgorithmCommendLF;
                }
                else
                {
                    // Mirror of the NMEA case: an SDDBS sample that comes first may pair with a
                    // following NMEA sample.
                    SR.SampleDepthL = Deps[i].Depth[0] - Heave;
                    SR.SampleQuality |= SingleRecord.DepthQuality.LightDepth;
                    if (Deps[i].Quality[0] == 0)
                        SR.SampleQuality |= SingleRecord.DepthQuality.AlgorithmCommendLF;

                    if ((i + 1 < Deps.Length) && (Deps[i + 1].Type == SounderInfo.SounderDataType.NMEA))
                    {
                        ts = SR.Time.Subtract(Deps[i + 1].Time);
                        if (Math.Abs(ts.TotalMilliseconds) < 1000)
                        {
                            SR.SampleDepthH = Deps[i + 1].Depth[0] - Heave;
                            SR.SampleQuality |= SingleRecord.DepthQuality.HeavyDepth;
                            if (Deps[i + 1].Quality[0] == 0)
                                SR.SampleQuality |= SingleRecord.DepthQuality.AlgorithmCommendHF;
                            i++;
                        }
                    }
                }

                UpTime = SR.Time.Subtract(perDT).TotalMilliseconds;
                DownTime = curDT.Subtract(SR.Time).TotalMilliseconds;
                // A combined span under 1 ms means the two fixes share a time; the sample is
                // skipped so the weights below never divide by zero.
                if (UpTime + DownTime < 1)
                {
                    i++;
                    continue;
                }

                PointXY tower = new PointXY();
                // Linear interpolation weighted by time. For example, heights 10 and 12, with the
                // sample 250 ms after the previous fix and 750 ms before the current one, give
                // (10*750+12*250)/1000 = 10.5.
                deltaHight = (prePos.Heigh * DownTime + curPos.Heigh * UpTime) / (UpTime + DownTime);
                tower.dNorth = (xy.dNorth * DownTime + curXY.dNorth * UpTime) / (UpTime + DownTime);
                tower.dEast = (xy.dEast * DownTime + curXY.dEast * UpTime) / (UpTime + DownTime);

                Alpha = 0;
                this.GetTargetHeading(SR.Time, ref Alpha);

                DevicePosition dp = HiMaxSys.ProjectTask.DevicePositionParam;

                //测深尺坐标
                deltaY = dp.GpsPosY - dp.TransducerPosY;
                // Horizontal offsets between the GPS antenna and the transducer in the device
                // frame; they are negated when passed to GetWorkPositionA along with the antenna
                // height.
                deltaX = dp.GpsPosX - dp.TransducerPosX;
                deltaZ = HiMaxSys.ProjectTask.BoatShape.AntennaHeight;

                //计算测点
                SurveyLib.NavFlag.XYH MP = SurveyLib.NavFlag.GetWorkPositionA(-deltaX, -deltaY, -deltaZ, tower.dNorth, tower.dEast,
                    deltaHight, Alpha, Rool, Pitch);

                PointXY target = cc.xyToBL(MP.X, MP.Y);

                // Heave is removed from the computed height as well as from the depths above.
                double height = MP.H - Heave;

                // Converts the sample position into the current coordinate system, writing north,
                // east and water height straight into SR's fields.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLHtoxyh(target.dNorth, target.dEast, height,
                                                                    ref SR.SampleNorth, ref SR.SampleEast, ref SR.WaterHeight);

                SR.Height = height;
                SR.SampleB = target.dNorth;
                SR.SampleL = target.dEast;

                HPArray.Add(SR);
                i++;
            }

            return HPArray.ToArray();
        }

        /// <summary>
        /// Empties only the buffer; highSounder and lowSounder keep their last values, so
        /// SingleSounder still reports them afterwards.
        /// </summary>
        public override void ClearBuffer()
        {
            lock (bufferLock)
            {
                sounderBuffer.Clear();
            }
            base.ClearBuffer();
        }
    }
}
