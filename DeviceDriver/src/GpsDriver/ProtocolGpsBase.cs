/*
 * Splits a serial byte stream into checksummed NMEA-style text sentences and "$$GI" binary frames,
 * keeps the newest copy of each recognised sentence in a per-type buffer, and later turns those
 * buffers into position, time, DOP, satellite, velocity, heading and RTCM 1021/1023 values on Msg.
 * SearchOne does the framing: it removes each completed frame from the shared receive list, stores
 * it in a field and raises GGAArived and NmeaLikeComplete. Analyze then reads every non-null
 * buffer in a fixed order, writes the results, sets the matching GetNew flags and clears the
 * buffers it consumed. When isPPPMode is on and a PPP sentence carries a solution, that solution
 * wins over GGA, ZDA, GST and RMC for the same pass. Subclasses for particular receivers supply
 * the abstract command and logging methods, and MixLog maps generic log requests onto them after
 * LogClear.
 */
using System;
using System.Collections.Generic;
using System.Text;

using QUADATIA;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;


namespace DeviceDriver.GpsDriver
{
    /// <summary>
    /// Abstract receiver protocol. Subclasses implement the command methods, while the framing in
    /// SearchOne and the decoding in Analyze are shared by all receivers.
    /// </summary>
    public abstract class ProtocolGpsBase : Protocol<GpsDataEx>
    {
        /// <summary>
        /// Handlers receive the sentence bytes from the leading '$' through the last checksum
        /// digit. The trailing CR LF is not included.
        /// </summary>
        public delegate void GGAArivedHandler(byte[] data);
        public delegate void NmeaLikeCompleteHandler(byte[] data);

        /// <summary>
        /// Satellite-system categories returned by GetPrnType, based on PRN ranges.
        /// </summary>
        public enum GGA_Prn_Type { GPS, SBAS, GLONASS, BDS, UNKNOW };
        protected static string[] strSBASPrns = { "120", "122", "123", "124", "126", "131", "133", "135" };

        /// <summary>
        /// Each field holds the newest checksum-valid sentence of its kind. SearchOne stores it and
        /// Analyze consumes it by setting the field back to null. If a second sentence of the same
        /// kind arrives before Analyze runs, it overwrites the first one unprocessed.
        /// </summary>
        protected byte[] nmeaGGA;
        protected byte[] nmeaGSA;
        protected byte[] nmeaZDA;
        protected byte[] nmeaGST;
        protected byte[] nmeaVTG;
        protected byte[] nmeaRMC;

        /// <summary>
        /// RTCM frame bytes copied from offset 6 of a "$$GI" frame, without its trailing check
        /// byte. The 12-bit message number sits at bits 24–35 of this array, so the field decoding
        /// in Analyze starts at bit 36.
        /// </summary>
        protected byte[] rtcm1021;
        protected byte[] rtcm1023;

        /// <summary>
        /// Proprietary PTNL,VGK and PTNL,GGK sentences, matched by their exact prefix. Only VGK is
        /// decoded in Analyze.
        /// </summary>
        protected byte[] ptnlVGK;
        protected byte[] ptnlGGK;

        /// <summary>
        /// Heading sentence and the receiver's PPP solution sentence. The PPP buffer is read only
        /// while isPPPMode is true.
        /// </summary>
        protected byte[] nmeaHDT;
        protected byte[] pppInfo;

        /// <summary>
        /// When true, Analyze tries the PPP sentence first. When false, Analyze forces isFromPPP
        /// back to false on every pass.
        /// </summary>
        public bool isPPPMode = false;
        /// <summary>
        /// Set by Analyze while processing a PPP sentence. While it is true, the GGA, ZDA, GST and
        /// RMC blocks of that pass leave time and position alone.
        /// </summary>
        protected bool isFromPPP = false; //当前GGA数据来自PPP
        public bool isPDAGPRS = false;

        /// <summary>
        /// GSV sentences build up here over several SearchOne calls. Analyze converts and clears
        /// the list only after the flag below is set and at least as many sentences as the first
        /// one announces are present.
        /// </summary>
        protected List<byte[]> nmeaGsvList = new List<byte[]>(); //GSV子帧
        /// <summary>
        /// Set by SearchOne from each GSV sentence: true when its message number equals its total
        /// count. Analyze clears it on each pass that acts on it.
        /// </summary>
        private bool nmeaGsvComplete = false;                    //GSV子帧完整状态

        /// <summary>
        /// 每解析出一条完整语句后引发该事件
        /// </summary>
        public event NmeaLikeCompleteHandler NmeaLikeComplete;
        /// <summary>
        /// Raised synchronously inside SearchOne with the new GGA array, before the
        /// NmeaLikeComplete handlers run. No exception guard surrounds this call, so an exception
        /// from a handler leaves SearchOne.
        /// </summary>
        public event GGAArivedHandler GGAArived;

        /// <summary>
        /// Who uses the link (the receiver's read loop or a command reading its answer); shared with the
        /// receiver.
        /// </summary>
        public CommTransStatus CTS { get; set; } = new CommTransStatus();

        public abstract bool TestConnect();

        public abstract bool SetBase(BaseProperty baseProperty, ref string LastErrorString); //设置为基准模式

        public abstract bool SetRover(RoverProperty roverProperty);      //设置为流动站模式

        public abstract void ResetRTK();                                 //重置RTK

        public abstract void SetEcutoff(int ecutoff);                    //设置卫星截止角

        public abstract void SetRefType(RefType newType);                //修改差分模式

        public abstract bool GetBoardInformation(ref GpsInformation GpsInfo); //获取板卡信息

        public abstract bool GetBordInformationNoCmd(GPSProperty GpsInfo, string firmware); //即时通讯用板卡信息获取

        /// <summary>
        /// MixLog and Initialize call this before defining new outputs, so implementations must
        /// drop every previously requested log.
        /// </summary>
        public abstract void LogClear();                                  //清除日志输出定义

        public abstract void LogPos(LogType logType, float intervalSecond);     //定义移动站的位置信息输出

        public abstract void LogEphemeris(LogType logType, float intervalSecond); //定义移动站的星历信息输出

        public abstract void LogPdop(LogType logType, float intervalSecond); //定义移动站解状态和可视卫星数

        public abstract void LogBasePos(LogType logType, float intervalSecond, bool hold); //定义基准站的位置信息输出

        public abstract void LogDateTime(LogType logType, float intervalSecond); //定义基准站的时间信息输出

        /// <summary>
        /// Returns a fresh array of the stored sentences on each read. Later additions to the list
        /// do not change an array already returned, but the byte arrays inside it are the same
        /// objects.
        /// </summary>
        protected byte[][] BufferGsv
        {
            get { return nmeaGsvList.ToArray(); }
        }
        /// <summary>
        /// These getters return the buffer fields themselves. Analyze sets the fields to null after
        /// use, so a caller sees null once a sentence has been consumed.
        /// </summary>
        protected byte[] BufferGga
        {
            get { return nmeaGGA; }
        }
        protected byte[] BufferGsa
        {
            get { return nmeaGSA; }
        }
        protected byte[] BufferZda
        {
            get { return nmeaZDA; }
        }

        /// <summary>
        /// Creates a new array on every read. Receivers supporting other correction types override
        /// this.
        /// </summary>
        public virtual RefType[] SupportRefType
        {
            get { return new RefType[] { RefType.RTK, RefType.RTD, RefType.WAAS }; }
        }

        /// <summary>
        /// The setter lets outside code reset the completeness flag that SearchOne sets and Analyze
        /// clears.
        /// </summary>
        public bool IsNmeaGsvComplete
        {
            get { return nmeaGsvComplete; }
            set { nmeaGsvComplete = value; }
        }

        //----------------------------------------------------------------基类共用方法-------------------
        public virtual void Reset()
        {
            // Passed through MixLog, these become LogDateTime once, LogPos once, LogPdop once and
            // LogBasePos every 1 s without hold. The LogData names do not match the methods they
            // select.
            RequestLog[] rs = new RequestLog[] {   new RequestLog(LogData.PSRPOSB,LogType.ONCE,1,false),
                                                   new RequestLog(LogData.GGAH_A,LogType.ONCE,1,false),
                                                   new RequestLog(LogData.RXSTATUSB,LogType.ONCE,1,false),
                                                   new RequestLog(LogData.GGAA_B,LogType.INTERVAL,1,false)};
            MixLog(rs);
        }

        /// <summary>
        /// 初始化驱动协议。
        /// 通常应重写该方法来定义驱动协议需要的日志设置。
        /// </summary>
        public override void Initialize()
        {
            // Clears all outputs, then requests date/time with LogType.REFRESH at 1 s. Overrides
            // that add logs should keep the clear first.
            LogClear();
            LogDateTime(LogType.REFRESH, 1f);
        }

        #region 兼容星网宇达板卡
        /// <summary>
        /// 单点定位模式
        /// </summary>
        public virtual void FixNone()
        {

        }

        /// <summary>
        /// SBAS参数设置
        /// </summary>
        /// <param name="first">波特率</param>
        /// <param name="sencond">SBAS号</param>
        public virtual void WaasSet(string first, string sencond)
        {

        }
        /// <summary>
        /// 即时通讯生产调试代码
        /// </summary>
        /// <returns></returns>
        public virtual string GetTestCode()
        {
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// 用于发送实时命令
        /// </summary>
        /// <param name="text"></param>
        public virtual void WriteLine(string text)
        {
            // Passes the command text to the base Protocol writer. Overriding here gives
            // subclasses one place to alter real-time commands.
            base.WriteLine(text);
        }

        /// <summary>
        /// 该函数用来混合RefreshType之间不同的时间计划。
        /// 只要是用枚举，就不存在值不一致的情况。
        /// 如何确定设备是否支持串口定义，也是子类处理的事情。不存在比对的方法了。
        /// 子类重构该方法，对传入的枚举的值进行解释，只要用枚举，就避免比对的问题。
        /// </summary>
        /// <param name="rs">请求列表</param>
        public virtual void MixLog(RequestLog[] rs)
        {
            // Clearing first means that after this call only the listed requests are active.
            LogClear();
            foreach (RequestLog r in rs)
            {
                // Maps each request to a log method: GGAH_A→LogPos, GGAA_B→LogBasePos,
                // PSRPOSB→LogDateTime, RXSTATUSB→LogPdop, BESTLLAZIB→LogEphemeris. Entries with
                // any other LogData value are skipped without notice.
                switch ((LogData)r.RT)
                {
                    case LogData.GGAH_A:
                        LogPos(r.LT, r.nInt);
                        break;
                    case LogData.GGAA_B:
                        LogBasePos(r.LT, r.nInt, r.Hold);
                        break;
                    case LogData.PSRPOSB:
                        LogDateTime(r.LT, r.nInt);
                        break;
                    case LogData.RXSTATUSB:
                        LogPdop(r.LT, r.nInt);
                        break;
                    case LogData.BESTLLAZIB:
                        LogEphemeris(r.LT, r.nInt);
                        break;
                }
            }
        }

        /// <summary>
        /// 自由设置GPS板卡日志
        /// </summary>
        public virtual void LogMixData(int comPort, double intervalSec, List<LogDataType> requestData)
        {
        }

        public virtual int GetElevMask()
        {
            // The base class has no way to read the elevation mask and returns -1. Subclasses that
            // can read it override this.
            return -1;
        }

        /// <summary>
        /// Converts a RefType to the text form used in settings. RTK and RTD get an "RT20_" prefix,
        /// and types not listed give an empty string.
        /// </summary>
        public static string RefType2Str(RefType rt)
        {
            switch (rt)
            {
                case RefType.RT20_VRS: return "VRS";
                case RefType.RTK: return "RT20_RTK";
                case RefType.RTD: return "RT20_RTD";
                case RefType.WAAS: return "WAAS";
                case RefType.O_SBAS: return "O_SBAS";
                case RefType.LocalDiff: return "LocalDiff";
                case RefType.RTCM3XPLUS: return "RTCM3X+";
                case RefType.RTCM23Plus: return "RTCM2.3+";
                case RefType.RTKPlus: return "RTK+";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Inverse of RefType2Str for the nine listed strings. Any other text maps to RTK, so a
        /// round trip through RefType2Str keeps only those nine types.
        /// </summary>
        public static RefType Str2RefType(string s)
        {
            switch (s)
            {
                case "VRS": return RefType.RT20_VRS;
                case "RT20_RTK": return RefType.RTK;
                case "RT20_RTD": return RefType.RTD;
                case "WAAS": return RefType.WAAS;
                case "O_SBAS": return RefType.O_SBAS;
                case "LocalDiff": return RefType.LocalDiff;
                case "RTCM3X+": return RefType.RTCM3XPLUS;
                case "RTCM2.3+": return RefType.RTCM23Plus;
                case "RTK+": return RefType.RTKPlus;
                default: return RefType.RTK;
            }
        }

        #region---------------------------NMEA解析--------------------
        /// <summary>
        /// 每Search一次启动一次委托
        /// </summary>
        /// <param name="buf"></param>
        public override void SearchOne(List<byte> buf)
        {
            // Byte-level state machine. status 0 hunts for '$', and status2 remembers that the
            // previous byte was '$'. Status 1 is a text body up to '*', status 2 waits for CR LF
            // after '*', and statuses 3–5 follow a "$$GI" binary frame. head marks the frame's
            // first '$'. All state is local, so each call rescans buf from index 0, and a frame
            // still missing its CR LF is found again when more bytes arrive. Only completed frames
            // are removed from buf.
            int status = 0, count = 0, status2 = 0, head = 0;
            for (count = 0; count < buf.Count; count++)
            {
                switch (status)
                {
                    case 0:
                        switch (status2)
                        {
                            case 0:
                                // Outside a frame, every byte other than '$' is skipped.
                                if (buf[count] != '$') break;
                                status2 = 1;
                                head = count;
                                break;
                            case 1:
                                status2 = 0;
                                // A '$' followed by 'G', 'B', 'J' (a receiver's answers to its
                                // $J commands) or 'P' opens a text sentence. A second '$' right
                                // after the first one opens a binary frame instead, and any other
                                // character drops back to hunting for '$'.
                                if (buf[count] == 'G' || buf[count] == 'B' || buf[count] == 'J')
                                {
                                    status = 1;
                                    break;
                                }
                                else if (buf[count] == 'P')
                                {
                                    status = 1;
                                    break;
                                }
                                else if (buf[count] != '$') break;
                                // Two '$' in a row start a binary frame, which must continue with
                                // 'G' and then 'I'.
                                status = 3;
                                break;
                        }
                        break;
                    case 1:
                        if (buf[count] == '$')
                        {
                            // A sentence cut off before its '*': the new '$' opens the next one.
                            status = 0;
                            status2 = 1;
                            head = count;
                            break;
                        }
                        else
                            if (buf[count] == '*')
                            {
                                status = 2;
                                break;
                            }
                        break;
                    case 2:
                        // A CR counts as the end only when its LF is already in buf. Otherwise the
                        // scan runs out, and the frame is found again on a later call.
                        if (buf[count] == 13 && buf.Count > count + 1 && buf[count + 1] == 10)
                        {
                            status = 0;
                            // The two bytes just before CR must be hex digits. If not, the
                            // sentence is left in buf and hunting resumes at the next byte.
                            if (!IsHexChar(buf[count - 2]) || !IsHexChar(buf[count - 1])) break;

                            // Parses the two checksum characters as hex; for example "4F" gives
                            // 0x4F.
                            byte chkSum = Convert.ToByte(new string(new char[] { (char)buf[count - 2], (char)buf[count - 1] }), 16);

                            byte bufSum = 0;
                            // XOR of every byte strictly between '$' and '*'. The '*' sits at
                            // count-3, so the loop stops just before it.
                            for (int i = head + 1; i < count - 3; i++)
                            {
                                bufSum ^= buf[i];
                            }

                            // The copy runs from '$' through the last checksum digit. The removal
                            // also takes the CR LF, so buf shrinks by count + 2 - head bytes.
                            byte[] b = new byte[count - head];
                            buf.CopyTo(head, b, 0, count - head);
                            buf.RemoveRange(head, count + 2 - head);

                            // Setting count to -1 makes the loop restart at index 0 of the
                            // shortened list. A sentence with a bad checksum has already been
                            // removed and is simply dropped.
                            status2 = 0; count = -1;
                            if (bufSum != chkSum) continue;
                            // Sentences shorter than 6 bytes are stored nowhere, but they still
                            // reach NmeaLikeComplete below.
                            if (b.Length < 6)
                            {
                                // too short to carry a sentence identifier
                            }
                            else if (b[3] == 'G' && b[4] == 'G' && b[5] == 'A')
                            {
                                // The array is stored first, then handed to GGAArived.
                                nmeaGGA = b;

                                if (this.GGAArived != null)
                                {
                                    GGAArived(this.nmeaGGA);
                                }
                            }
                            else if (b[3] == 'G' && b[4] == 'S' && b[5] == 'A')
                            {
                                nmeaGSA = b;


                            }
                            else if (b[3] == 'Z' && b[4] == 'D' && b[5] == 'A')
                            {
                                nmeaZDA = b;


                            }
                            else if (b.Length > 9 && b[3] == 'G' && b[4] == 'S' && b[5] == 'V')
                            {
                                // Compares the ASCII digits of total count (index 7) and message
                                // number (index 9). For example "$GPGSV,3,3," sets the flag and
                                // "$GPGSV,3,1," clears it. This works only for single-digit
                                // counts.
                                nmeaGsvComplete = (b[7] == b[9]);
                                nmeaGsvList.Add(b);
                            }
                            else if (b.Length > 10 && b[1] == 'G' && b[2] == 'B' && b[3] == 'D' && b[4] == 'G' && b[5] == 'S' && b[6] == 'V')
                            {
                                // A $GBDGSV sentence has a three-letter talker, so the same two
                                // digits sit one byte further on, at indexes 8 and 10.
                                nmeaGsvComplete = (b[8] == b[10]);
                                nmeaGsvList.Add(b);
                            }
                            else if (b[3] == 'G' && b[4] == 'S' && b[5] == 'T')
                            {
                                nmeaGST = b;

                            }
                            else if (b[3] == 'V' && b[4] == 'T' && b[5] == 'G')
                            {
                                nmeaVTG = b;

                            }
                            else if (b[3] == 'R' && b[4] == 'M' && b[5] == 'C')
                            {
                                nmeaRMC = b;
                            }
                            else if (b[3] == 'P' && b[4] == 'P' && b[5] == 'P')
                            {
                                pppInfo = b;
                            }
                            else if (b.Length > 8 && b[1] == 'P' && b[2] == 'T' && b[3] == 'N' && b[4] == 'L' && b[5] == ',' && b[6] == 'V'
                                      && b[7] == 'G' && b[8] == 'K')
                            {
                                ptnlVGK = b;
                            }
                            else if (b.Length > 8 && b[1] == 'P' && b[2] == 'T' && b[3] == 'N' && b[4] == 'L' && b[5] == ',' && b[6] == 'G'
                                      && b[7] == 'G' && b[8] == 'K')
                            {
                                ptnlGGK = b;
                            }
                            else if (b[3] == 'H' && b[4] == 'D' && b[5] == 'T') //$GNHDT 只拿报文，解析不进时间
                            {
                                nmeaHDT = b;
                            }
                            // Every checksum-valid sentence reaches NmeaLikeComplete, whether or
                            // not it matched a buffer above.
                            if (NmeaLikeComplete == null) continue;

                            // Each subscriber runs inside its own try. A subscriber that throws is
                            // collected and unsubscribed after the loop, so it does not stop the
                            // others and is not called for later sentences.
                            List<NmeaLikeCompleteHandler> errList = new List<NmeaLikeCompleteHandler>();
                            foreach (NmeaLikeCompleteHandler item in this.NmeaLikeComplete.GetInvocationList())
                            {
                                try
                                {
                                    item(b);
                                }
                                catch
                                {
                                    errList.Add(item);
                                }
                            }
                            foreach (NmeaLikeCompleteHandler item in errList)
                            {
                                this.NmeaLikeComplete -= item;
                            }

                        }
                        break;
                    // After "$$" the frame waits for 'G' and then 'I', skipping other bytes. A '$'
                    // here returns to hunting, and that '$' is not taken as a new start.
                    case 3:
                        switch (buf[count])
                        {
                            case (byte)'$':
                                status = 0;
                                break;
                            case (byte)'G':
                                status = 4;
                                break;
                        }
                        break;
                    case 4:
                        switch (buf[count])
                        {
                            case (byte)'$':
                                status = 0;
                                break;
                            case (byte)'I':
                                status = 5;
                                break;
                        }
                        break;
                    case 5:
                        // The frame ends at CR LF. It is accepted only if it is longer than 10
                        // bytes and its last byte equals RtksvrStreamCrc8. Otherwise status
                        // returns to 0 and the frame stays in buf.
                        if (buf[count] == 13 && buf.Count > count + 1 && buf[count + 1] == 10)
                        {
                            status = 0;

                            byte[] b = new byte[count - head];
                            buf.CopyTo(head, b, 0, count - head);
                            if (b.Length > 10 && RtksvrStreamCrc8(b) == b[b.Length - 1])
                            {
                                buf.RemoveRange(head, count + 2 - head);
                                status2 = 0; count = -1;

                                // The message number is 12 bits: all of b[9] plus the top nibble
                                // of b[10]. For example b[9]=0x3F and b[10]=0xD0 give 0x3FD =
                                // 1021. Frames with other numbers are removed but not stored.
                                if (((b[9] << 4) | (b[10] >> 4)) == 1021) //坐标转换参数
                                {
                                    // Copies from byte 6 up to, but not including, the final check
                                    // byte, which is why the length is b.Length - 7.
                                    rtcm1021 = new byte[b.Length - 7];
                                    Array.Copy(b, 6, rtcm1021, 0, rtcm1021.Length);
                                }
                                else if (((b[9] << 4) | (b[10] >> 4)) == 1023) //格网残差参数
                                {
                                    rtcm1023 = new byte[b.Length - 7];
                                    Array.Copy(b, 6, rtcm1023, 0, rtcm1023.Length);
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// XOR check over a "$$GI" frame. A 16-bit little-endian length is read from b[4] and b[5],
        /// and 6 is added. For example b[4]=0x10 and b[5]=0 give len 22, and bytes 2..21 are XORed.
        /// If len exceeds the array, 0 is returned.
        /// </summary>
        private byte RtksvrStreamCrc8(byte[] b)
        {
            byte cs = 0;
            ushort len = 0;

            len = (ushort)(b[4] + (b[5] << 8) + 7 - 1);
            if (len - 1 < 0 || len > b.Length)
                return 0;
            for (int i = 2; i < len; i++)
                cs ^= b[i];

            return cs;
        }

        //CRC24
        public static uint CRC24(long size, byte[] buf)
        {
            uint crc = 0;
            int i, j;
            for (i = 0; i < size; i++)
            {
                // Each byte enters at bits 23–16 of the register.
                crc ^= (uint)(buf[i] << (16));
                for (j = 0; j < 8; j++)
                {
                    if ((crc & 0x800000) > 0)
                    {
                        // When bit 23 was set, the shift pushes it into bit 24. XORing the 25-bit
                        // polynomial clears that bit and applies the feedback taps.
                        crc = ((crc << 1) ^ 0x1864CFB);
                    }
                    else
                    {
                        crc = (crc << 1);
                    }
                }
            }
            return crc & 0xFFFFFF;
        }


        /// <summary>
        /// Decodes the buffers in this order: PPP, GGA, GSA, GSV, ZDA, GST, VTG, RMC, VGK, RTCM
        /// 1021, RTCM 1023, HDT. Several blocks write Msg.Time.Data, so a later block in the same
        /// pass overwrites an earlier one; RMC's full date, for example, replaces the GGA-derived
        /// time.
        /// </summary>
        public override void Analyze()
        {
            #region PPP
            if (isPPPMode)
            {
                if (pppInfo != null)
                {
                    // Splitting on both ',' and '*' makes the checksum its own final entry, so
                    // field indexes match the sentence's comma positions.
                    string[] data = Encoding.ASCII.GetString(pppInfo, 0, pppInfo.Length).Split(",*".ToCharArray());
                    pppInfo = null;

                    // At least 16 entries are needed, for indexes up to 15. A status of "0" means
                    // there is no PPP solution, and the normal GGA path is used instead.
                    if (data.Length > 15 && data[1] != "0")
                    {
                        isFromPPP = true;

                        // Latitude arrives as signed decimal degrees and is stored in radians. For
                        // example "-30.5" becomes -30.5·π/180 ≈ -0.5323. An empty field gives 0.
                        if (data[2] == string.Empty)
                        {
                            Msg.Position.Data.Blh84.B = 0.0;
                        }
                        else if (data[2][0] == '-')
                        {
                            Msg.Position.Data.Blh84.B = Trans.ParseDouble(data[2].Substring(1)) * Math.PI / 180;
                            Msg.Position.Data.Blh84.B *= -1;
                        }
                        else
                        {
                            Msg.Position.Data.Blh84.B = Trans.ParseDouble(data[2]) * Math.PI / 180;
                        }

                        if (data[3] == string.Empty)
                        {
                            Msg.Position.Data.Blh84.L = 0.0;
                        }
                        else if (data[3][0] == '-')
                        {
                            Msg.Position.Data.Blh84.L = Trans.ParseDouble(data[3].Substring(1)) * Math.PI / 180;
                            Msg.Position.Data.Blh84.L *= -1;
                        }
                        else
                        {
                            Msg.Position.Data.Blh84.L = Trans.ParseDouble(data[3]) * Math.PI / 180;
                        }

                        Msg.Position.Data.Blh84.H = data[4] == string.Empty ? 0.0 : Trans.ParseDouble(data[4]);

                        // Status "1" and "2" clear the log value. Any other non-zero status gives
                        // SPPFIXED and leaves log unchanged.
                        switch (data[1])
                        {
                            case "1":
                                Msg.Position.Data.PositionType = GpsPositionType.Sigle_PPP;
                                Msg.Position.Data.log = 0.0;
                                break;
                            case "2":
                                Msg.Position.Data.PositionType = GpsPositionType.PPP_Float;
                                Msg.Position.Data.log = 0.0;
                                break;
                            default:
                                Msg.Position.Data.PositionType = GpsPositionType.SPPFIXED;
                                break;
                        }

                        // Date and time come from fields 5–10. These int.Parse calls have no
                        // exception guard, so a malformed field throws out of Analyze.
                        Msg.Time.Data = new DateTime(int.Parse(data[5]), int.Parse(data[6]), int.Parse(data[7]),
                                                     int.Parse(data[8]), int.Parse(data[9]), int.Parse(data[10]));
                        // The PPP time is shifted back by 16 s before it is published.
                        Msg.Time.Data = Msg.Time.Data.AddSeconds(-16);
                        Msg.Time.GetNew = true;

                        Msg.Position.Data.SharedNum = int.Parse(data[11]);
                        Msg.Position.Data.TrackNum[0] = int.Parse(data[12]);

                        Msg.Rms.Data.xrms = Trans.ParseDouble(data[13]);
                        Msg.Rms.Data.yrms = Trans.ParseDouble(data[14]);
                        Msg.Rms.Data.hrms = Trans.ParseDouble(data[15]);
                        Msg.Rms.GetNew = true;

                        Msg.Position.GetNew = true;

                        // Any pending GGA and GST are discarded rather than kept for a later pass,
                        // so they cannot replace this PPP solution.
                        nmeaGGA = null;
                        nmeaGST = null;
                    }
                    else
                    {
                        isFromPPP = false;
                    }
                    pppInfo = null;
                }
            }
            else
            {
                isFromPPP = false;
            }
            #endregion

            //GGA
            if (nmeaGGA != null && !isFromPPP && Encoding.ASCII.GetString(nmeaGGA, 0, nmeaGGA.Length).Split(",*".ToCharArray()).Length < 15)
            {
                nmeaGGA = null;
            }
            if (nmeaGGA != null && !isFromPPP)
            {
                string[] data = Encoding.ASCII.GetString(nmeaGGA, 0, nmeaGGA.Length).Split(",*".ToCharArray());

                // Time is hhmmss.ss. For example "123519.50" gives 12:35:19 and mSec
                // (19.5−19)·1000+0.1 = 500. The +0.1 keeps a fraction such as 0.4999999 from
                // truncating to 499. GGA has no date, so the date is taken from the current
                // Msg.Time.
                if (data[1].Length >= 4)
                {
                    int year = 1981, month = 1, day = 1;
                    int hour = (int)MyParse(data[1].Substring(0, 2));
                    int min = (int)MyParse(data[1].Substring(2, 2));
                    int sec = (int)MyParse(data[1].Substring(4));
                    int mSec = (int)((MyParse(data[1].Substring(4)) - sec) * 1000 + 0.1);
                    year = Msg.Time.Data.Year;
                    month = Msg.Time.Data.Month;
                    day = Msg.Time.Data.Day;
                    // Out-of-range parts are replaced by fixed values and needupdate is cleared.
                    // The resulting time is still written to Msg.Time.Data, but GetNew is not
                    // raised for it.
                    bool needupdate = true;
                    if (year < 1981) { year = 1981; needupdate = false; }
                    if (year > 2100) { year = 2100; needupdate = false; }
                    if (month < 1) { month = 1; needupdate = false; }
                    if (month > 12) { month = 12; needupdate = false; }
                    if (day < 1) { day = 1; needupdate = false; }
                    if (day > 31) { day = 20; needupdate = false; }
                    if (hour < 0) { hour = 0; needupdate = false; }
                    if (hour > 24) { hour = 20; needupdate = false; }
                    if (min < 0) { min = 0; needupdate = false; }
                    if (min > 60) { min = 20; needupdate = false; }
                    if (sec < 0) { sec = 0; needupdate = false; }
                    if (sec > 60) { sec = 20; needupdate = false; }
                    if (mSec < 0) { mSec = 0; needupdate = false; }
                    if (mSec > 1000) { mSec = 20; needupdate = false; }
                    bool addday = false;
                    // Values exactly at 1000, 60, 60 and 24 pass the checks above and are carried
                    // upward here. For example 23:59:59 with mSec 1000 becomes 00:00:00 plus one
                    // day, and AddDays handles month and year ends.
                    if (mSec == 1000)
                    {
                        mSec = 0;
                        sec++;
                    }
                    if (sec == 60)
                    {
                        sec = 0;
                        min++;
                    }
                    if (min == 60)
                    {
                        min = 0;
                        hour++;
                    }
                    if (hour == 24)
                    {
                        hour = 0;
                        addday = true;
                    }
                    Msg.Time.Data = new DateTime(year, month, day, hour, min, sec, mSec);
                    if (addday) Msg.Time.Data = Msg.Time.Data.AddDays(1);
                    if (needupdate) Msg.Time.GetNew = true;
                }

                if (data[2] != string.Empty)
                {
                    // Hemisphere letters only flip the sign. An empty latitude or longitude field
                    // stores 0.
                    QUADATIA.Data.Dms.FromString(data[2], default(QUADATIA.Data.Dms.StringType), true, out Msg.Position.Data.Blh84.B);
                    if (data[3] == "S" || data[3] == "s") Msg.Position.Data.Blh84.B *= -1;
                }
                else
                {
                    Msg.Position.Data.Blh84.B = 0.0;
                }

                if (data[4] != string.Empty)
                {
                    QUADATIA.Data.Dms.FromString(data[4], default(QUADATIA.Data.Dms.StringType), false, out Msg.Position.Data.Blh84.L);
                    if (data[5] == "W" || data[5] == "w") Msg.Position.Data.Blh84.L *= -1;
                }
                else
                {
                    Msg.Position.Data.Blh84.L = 0.0;
                }

                // Field 9 is altitude above mean sea level. Adding the geoid separation from field
                // 11 further down turns it into height above the ellipsoid.
                Msg.Position.Data.Blh84.H = data[9] == string.Empty ? 0.0 : Trans.ParseDouble(data[9]);

                // GGA fix-quality codes. Both 2 and 6 map to PseudoRangeDiff, and codes such as 3
                // and 8 fall to SPPFIXED.
                switch (data[6])
                {
                    case "0":
                    case "": Msg.Position.Data.PositionType = GpsPositionType.Invalid; break;
                    case "1": Msg.Position.Data.PositionType = GpsPositionType.PseudoRange; break;
                    case "2": Msg.Position.Data.PositionType = GpsPositionType.PseudoRangeDiff; break;
                    case "4": Msg.Position.Data.PositionType = GpsPositionType.RtkFix; break;
                    case "5": Msg.Position.Data.PositionType = GpsPositionType.RtkFloat; break;
                    case "6": Msg.Position.Data.PositionType = GpsPositionType.PseudoRangeDiff; break;
                    case "7": Msg.Position.Data.PositionType = GpsPositionType.Manual; break;
                    case "9": Msg.Position.Data.PositionType = GpsPositionType.PPSInter; break;
                    default: Msg.Position.Data.PositionType = GpsPositionType.SPPFIXED; break;
                }

                // Satellites in use go to TrackNum[0], and SharedNum is reset. Field 13, the age
                // of differential data, goes to log, and field 14 holds the station ID.
                Msg.Position.Data.TrackNum[0] = (int)MyParse(data[7]);
                Msg.Position.Data.SharedNum = 0;
                Msg.Position.Data.undulation = MyParse(data[11]);
                Msg.Position.Data.log = MyParse(data[13]);
                Msg.Position.Data.Blh84.H += Msg.Position.Data.undulation;
                Msg.Position.Data.ReferenceStationID = data[14];

                Msg.Position.GetNew = true;
                nmeaGGA = null;
            }

            //GSA
            if (nmeaGSA != null)
            {
                // PDOP, HDOP and VDOP are read counting back from the checksum entry, so the
                // number of satellite fields does not matter. For example "...,,2.5,1.3,2.1*39"
                // gives PDOP 2.5 from Length−4.
                string[] data = Encoding.ASCII.GetString(nmeaGSA, 0, nmeaGSA.Length).Split(",*".ToCharArray());
                try
                {
                    Msg.Pdop.Data = MyParse(data[data.Length - 4]);
                    Msg.DOP.Data.PDop = MyParse(data[data.Length - 4]);
                    Msg.DOP.Data.HDop = MyParse(data[data.Length - 3]);
                    Msg.DOP.Data.VDop = MyParse(data[data.Length - 2]);
                }
                catch (Exception exp)
                {
                    // Parse errors are appended to ProtocolError.log in the current path. The
                    // GetNew flags are still set and the buffer is cleared.
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "ProtocolError.log", DateTime.Now.ToString() + " GSA: " + exp.Message + "\r\n" + exp.StackTrace + "\r\n");
                }
                Msg.Pdop.GetNew = true;
                Msg.DOP.GetNew = true;
                nmeaGSA = null;
            }

            //处理GSV
            if (nmeaGsvList.Count > 0 && nmeaGsvComplete)
            {
                nmeaGsvComplete = false;
                int total = nmeaGsvList[0][7] - 48;

                string[] gsvString = null;
                if (nmeaGsvList.Count >= total)
                {
                    gsvString = new string[nmeaGsvList.Count];
                    for (int i = 0; i < nmeaGsvList.Count; i++)
                    {
                        gsvString[i] = Encoding.ASCII.GetString(nmeaGsvList[i], 0, nmeaGsvList[i].Length);
                    }
                    nmeaGsvList.Clear();
                }

                if (gsvString != null)
                {
                    List<int> prns = new List<int>();
                    List<int> prns2 = new List<int>();
                    List<int> prns3 = new List<int>();
                    List<int> prns4 = new List<int>();

                    foreach (string line in gsvString)
                    {
                        string[] data = line.Split(",*".ToCharArray());
                        // After splitting, a GSV has four header entries plus the checksum entry,
                        // and then four entries per satellite. For example 21 entries give
                        // (21−5)/4 = 4 satellites.
                        int count = (data.Length - 5) / 4;

                        for (int i = 0; i < count; i++)
                        {
                            satellite sv = new satellite();
                            if (data[4 * i + 4] == string.Empty) continue;

                            sv.Prn = (int)MyParse(data[4 * i + 4]);
                            // BeiDou PRNs below 160 are shifted. $BDGSV adds 160 (PRN 5 becomes
                            // 165, inside GetPrnType's 161–197 range), and $GBGSV adds 60 (PRN 5
                            // becomes 65).
                            if (line.StartsWith("$BDGSV") && sv.Prn < 160)
                            {
                                sv.Prn += 160;
                            }
                            else if (line.StartsWith("$GBGSV") && sv.Prn < 160)
                            {
                                sv.Prn += 60;
                            }

                            sv.Elevation = (int)MyParse(data[4 * i + 5]);
                            sv.Azimuth = (int)MyParse(data[4 * i + 6]);
                            sv.SignalToNoiseL1 = (int)MyParse(data[4 * i + 7]);

                            // Records which PRNs each system reported in this GSV set, for the
                            // pruning step below. PRNs of unknown type are not recorded.
                            switch (GetPrnType(sv.Prn))
                            {
                                case GGA_Prn_Type.GPS: prns.Add(sv.Prn); break;
                                case GGA_Prn_Type.SBAS: prns2.Add(sv.Prn); break;
                                case GGA_Prn_Type.GLONASS: prns3.Add(sv.Prn); break;
                                case GGA_Prn_Type.BDS: prns4.Add(sv.Prn); break;
                            }

                            // Satellites already known keep their other fields and get new
                            // elevation, azimuth and SNR. New PRNs are added.
                            if (Msg.Ephemeris.Data.ContainsKey(sv.Prn))
                            {
                                Msg.Ephemeris.Data[sv.Prn].Elevation = sv.Elevation;
                                Msg.Ephemeris.Data[sv.Prn].Azimuth = sv.Azimuth;
                                Msg.Ephemeris.Data[sv.Prn].SignalToNoiseL1 = sv.SignalToNoiseL1;
                            }
                            else
                            {
                                Msg.Ephemeris.Data.Add(sv.Prn, sv);
                            }
                        }
                    }

                    // Iterates over a copy because entries are removed during the loop. Satellites
                    // with SNR 0 are dropped. For a system that reported any satellites in this
                    // set, entries missing from that report are dropped too, while systems absent
                    // from the set keep their old entries.
                    foreach (KeyValuePair<int, satellite> item in new Dictionary<int, satellite>(Msg.Ephemeris.Data))
                    {
                        if (item.Value.SignalToNoiseL1 == 0)
                        {
                            Msg.Ephemeris.Data.Remove(item.Key);
                            continue;
                        }

                        switch (GetPrnType(item.Key))
                        {
                            case GGA_Prn_Type.GPS:
                                if (prns.Count > 0 && !prns.Contains(item.Key)) Msg.Ephemeris.Data.Remove(item.Key);
                                break;
                            case GGA_Prn_Type.SBAS:
                                if (prns2.Count > 0 && !prns2.Contains(item.Key)) Msg.Ephemeris.Data.Remove(item.Key);
                                break;
                            case GGA_Prn_Type.GLONASS:
                                if (prns3.Count > 0 && !prns3.Contains(item.Key)) Msg.Ephemeris.Data.Remove(item.Key);
                                break;
                            case GGA_Prn_Type.BDS:
                                if (prns4.Count > 0 && !prns4.Contains(item.Key)) Msg.Ephemeris.Data.Remove(item.Key);
                                break;
                        }
                    }
                    Msg.Ephemeris.GetNew = true;
                }
            }

            //ZDA
            if (nmeaZDA != null)
            {
                string[] data = Encoding.ASCII.GetString(nmeaZDA, 0, nmeaZDA.Length).Split(",*".ToCharArray());

                // ZDA needs a time of at least four characters and day, month and year fields, and
                // is ignored while a PPP solution is active. Unlike GGA it carries its own date,
                // so no part is taken from the current time.
                if (data.Length > 4 && data[1].Length >= 4 && !isFromPPP)
                {
                    int year = (int)MyParse(data[4]);
                    int month = (int)MyParse(data[3]);
                    int day = (int)MyParse(data[2]);
                    int hour = (int)MyParse(data[1].Substring(0, 2));
                    int min = (int)MyParse(data[1].Substring(2, 2));
                    int sec = (int)MyParse(data[1].Substring(4));
                    int mSec = (int)((MyParse(data[1].Substring(4)) - sec) * 1000 + 0.1);
                    bool needupdate = true;
                    if (year < 1981) { year = 1981; needupdate = false; }
                    if (year > 2100) { year = 2100; needupdate = false; }
                    if (month < 1) { month = 1; needupdate = false; }
                    if (month > 12) { month = 12; needupdate = false; }
                    if (day < 1) { day = 1; needupdate = false; }
                    if (day > 31) { day = 20; needupdate = false; }
                    if (hour < 0) { hour = 0; needupdate = false; }
                    if (hour > 24) { hour = 20; needupdate = false; }
                    if (min < 0) { min = 0; needupdate = false; }
                    if (min > 60) { min = 20; needupdate = false; }
                    if (sec < 0) { sec = 0; needupdate = false; }
                    if (sec > 60) { sec = 20; needupdate = false; }
                    if (mSec < 0) { mSec = 0; needupdate = false; }
                    if (mSec > 1000) { mSec = 20; needupdate = false; }
                    bool addday = false;
                    if (mSec == 1000)
                    {
                        mSec = 0;
                        sec++;
                    }
                    if (sec == 60)
                    {
                        sec = 0;
                        min++;
                    }
                    if (min == 60)
                    {
                        min = 0;
                        hour++;
                    }
                    if (hour == 24)
                    {
                        hour = 0;
                        addday = true;
                    }
                    Msg.Time.Data = new DateTime(year, month, day, hour, min, sec, mSec);
                    if (addday) Msg.Time.Data = Msg.Time.Data.AddDays(1);
                    if (needupdate) Msg.Time.GetNew = true;

                    // PPS gets the ZDA time together with the tick count at the moment of
                    // processing, and its GetNew is raised whatever needupdate is.
                    Msg.PPS.Data.Time = new DateTime(year, month, day, hour, min, sec, mSec);
                    Msg.PPS.Data.Flag = Environment.TickCount;
                    Msg.PPS.Data.Valid = true;
                    Msg.PPS.GetNew = true;
                }
                // The buffer is cleared even when the fields failed the checks above.
                nmeaZDA = null;
            }

            #region GST有效
            // GST time is hhmmss.ss with the date taken from the current Msg.Time, as for GGA.
            // Fields 6, 7 and 8 are the latitude, longitude and altitude error estimates.
            if (nmeaGST != null && !isFromPPP)
            {
                try
                {
                    string[] data = Encoding.ASCII.GetString(nmeaGST, 0, nmeaGST.Length).Split(",*".ToCharArray());

                    if (data[1] != string.Empty)
                    {
                        // Keeps the raw hhmmss.ss value as a number, separate from the DateTime
                        // built below.
                        Msg.Rms.Data.utc = MyParse(data[1]);

                        int year = 1981, month = 1, day = 1;
                        int hour = (int)MyParse(data[1].Substring(0, 2));
                        int min = (int)MyParse(data[1].Substring(2, 2));
                        int sec = (int)MyParse(data[1].Substring(4));
                        int mSec = (int)((MyParse(data[1].Substring(4)) - sec) * 1000 + 0.1);
                        year = Msg.Time.Data.Year;
                        month = Msg.Time.Data.Month;
                        day = Msg.Time.Data.Day;
                        bool needupdate = true;
                        if (year < 1981) { year = 1981; needupdate = false; }
                        if (year > 2100) { year = 2100; needupdate = false; }
                        if (month < 1) { month = 1; needupdate = false; }
                        if (month > 12) { month = 12; needupdate = false; }
                        if (day < 1) { day = 1; needupdate = false; }
                        if (day > 31) { day = 20; needupdate = false; }
                        if (hour < 0) { hour = 0; needupdate = false; }
                        if (hour > 24) { hour = 20; needupdate = false; }
                        if (min < 0) { min = 0; needupdate = false; }
                        if (min > 60) { min = 20; needupdate = false; }
                        if (sec < 0) { sec = 0; needupdate = false; }
                        if (sec > 60) { sec = 20; needupdate = false; }
                        if (mSec < 0) { mSec = 0; needupdate = false; }
                        if (mSec > 1000) { mSec = 20; needupdate = false; }
                        bool addday = false;
                        if (mSec == 1000)
                        {
                            mSec = 0;
                            sec++;
                        }
                        if (sec == 60)
                        {
                            sec = 0;
                            min++;
                        }
                        if (min == 60)
                        {
                            min = 0;
                            hour++;
                        }
                        if (hour == 24)
                        {
                            hour = 0;
                            addday = true;
                        }
                        Msg.Time.Data = new DateTime(year, month, day, hour, min, sec, mSec);
                        if (addday) Msg.Time.Data = Msg.Time.Data.AddDays(1);
                        if (needupdate) Msg.Time.GetNew = true;
                    }

                    Msg.Rms.Data.xrms = MyParse(data[6]);
                    Msg.Rms.Data.yrms = MyParse(data[7]);
                    Msg.Rms.Data.hrms = MyParse(data[8]);
                    Msg.Rms.GetNew = true;
                }
                catch (Exception exp)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "ProtocolError.log", DateTime.Now.ToString() + " GST: " + exp.Message + "\r\n" + exp.StackTrace + "\r\n");
                }
                finally
                {
                    // The finally block clears the buffer even when parsing failed, so a bad GST
                    // is never retried.
                    nmeaGST = null;
                }
            }
            #endregion

            //GPVTG
            if (nmeaVTG != null)
            {
                try
                {
                    string[] data = Encoding.ASCII.GetString(nmeaVTG, 0, nmeaVTG.Length).Split(",*".ToCharArray());

                    // data[1], //地面航迹方向（真北）, 单位为 度;  
                    // data[3], //地面航迹方向（磁北），单位为 度;  
                    // data[7], // 地面速度，单位为 公里/小时;（km/h) 

                    Msg.Velocity.Data.dAziTrueNorth = MyParse(data[1]);
                    Msg.Velocity.Data.dAziMagneticNorth = MyParse(data[3]);
                    // Speed over ground arrives in km/h and is divided by 3.6 to give m/s; for
                    // example 36 km/h becomes 10.
                    Msg.Velocity.Data.dVel = MyParse(data[7]) / 3.6;
                    Msg.Velocity.GetNew = true;
                }
                catch (Exception exp)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "ProtocolError.log", DateTime.Now.ToString() + " VTG: " + exp.Message + "\r\n" + exp.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaVTG = null;
                }
            }
            //GPRMC
            if (nmeaRMC != null)
            {

                try
                {
                    string[] data = Encoding.ASCII.GetString(nmeaRMC, 0, nmeaRMC.Length).Split(",*".ToCharArray());
                    // RMC carries its date as ddmmyy. A two-digit year yy becomes 2000 + yy, and
                    // the result then goes through the same range checks and carries as GGA.
                    if (data[1] != String.Empty && data[9] != String.Empty && !isFromPPP)
                    {
                        int day = (int)MyParse(data[9].Substring(0, 2));
                        int month = (int)MyParse(data[9].Substring(2, 2));
                        int year = 2000 + (int)MyParse(data[9].Substring(4));

                        int hour = (int)MyParse(data[1].Substring(0, 2));
                        int min = (int)MyParse(data[1].Substring(2, 2));
                        int sec = (int)MyParse(data[1].Substring(4));
                        int mSec = (int)((MyParse(data[1].Substring(4)) - sec) * 1000 + 0.1);
                        bool needupdate = true;
                        if (year < 1981) { year = 1981; needupdate = false; }
                        if (year > 2100) { year = 2100; needupdate = false; }
                        if (month < 1) { month = 1; needupdate = false; }
                        if (month > 12) { month = 12; needupdate = false; }
                        if (day < 1) { day = 1; needupdate = false; }
                        if (day > 31) { day = 20; needupdate = false; }
                        if (hour < 0) { hour = 0; needupdate = false; }
                        if (hour > 24) { hour = 20; needupdate = false; }
                        if (min < 0) { min = 0; needupdate = false; }
                        if (min > 60) { min = 20; needupdate = false; }
                        if (sec < 0) { sec = 0; needupdate = false; }
                        if (sec > 60) { sec = 20; needupdate = false; }
                        if (mSec < 0) { mSec = 0; needupdate = false; }
                        if (mSec > 1000) { mSec = 20; needupdate = false; }
                        bool addday = false;
                        if (mSec == 1000)
                        {
                            mSec = 0;
                            sec++;
                        }
                        if (sec == 60)
                        {
                            sec = 0;
                            min++;
                        }
                        if (min == 60)
                        {
                            min = 0;
                            hour++;
                        }
                        if (hour == 24)
                        {
                            hour = 0;
                            addday = true;
                        }
                        Msg.Time.Data = new DateTime(year, month, day, hour, min, sec, mSec);
                        if (addday) Msg.Time.Data = Msg.Time.Data.AddDays(1);
                        if (needupdate) Msg.Time.GetNew = true;
                    }
                }
                catch (Exception exp)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "ProtocolError.log", DateTime.Now.ToString() + " RMC: " + exp.Message + "\r\n" + exp.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaRMC = null;
                }
            }

            //PTNL,VGK
            if (ptnlVGK != null)
            {
                try
                {
                    string[] data = Encoding.ASCII.GetString(ptnlVGK, 0, ptnlVGK.Length).Split(",*".ToCharArray());
                    // In PTNL,VGK the date in field 3 is month first (mmddyy), unlike RMC's
                    // ddmmyy, and the time is in field 2. This block has no isFromPPP check.
                    if (data[2] != String.Empty && data[3] != String.Empty)
                    {
                        int month = (int)MyParse(data[3].Substring(0, 2));
                        int day = (int)MyParse(data[3].Substring(2, 2));
                        int year = 2000 + (int)MyParse(data[3].Substring(4));

                        int hour = (int)MyParse(data[2].Substring(0, 2));
                        int min = (int)MyParse(data[2].Substring(2, 2));
                        int sec = (int)MyParse(data[2].Substring(4));
                        int mSec = (int)((MyParse(data[2].Substring(4)) - sec) * 1000 + 0.1);
                        bool needupdate = true;
                        if (year < 1981) { year = 1981; needupdate = false; }
                        if (year > 2100) { year = 2100; needupdate = false; }
                        if (month < 1) { month = 1; needupdate = false; }
                        if (month > 12) { month = 12; needupdate = false; }
                        if (day < 1) { day = 1; needupdate = false; }
                        if (day > 31) { day = 20; needupdate = false; }
                        if (hour < 0) { hour = 0; needupdate = false; }
                        if (hour > 24) { hour = 20; needupdate = false; }
                        if (min < 0) { min = 0; needupdate = false; }
                        if (min > 60) { min = 20; needupdate = false; }
                        if (sec < 0) { sec = 0; needupdate = false; }
                        if (sec > 60) { sec = 20; needupdate = false; }
                        if (mSec < 0) { mSec = 0; needupdate = false; }
                        if (mSec > 1000) { mSec = 20; needupdate = false; }
                        bool addday = false;
                        if (mSec == 1000)
                        {
                            mSec = 0;
                            sec++;
                        }
                        if (sec == 60)
                        {
                            sec = 0;
                            min++;
                        }
                        if (min == 60)
                        {
                            min = 0;
                            hour++;
                        }
                        if (hour == 24)
                        {
                            hour = 0;
                            addday = true;
                        }
                        Msg.Time.Data = new DateTime(year, month, day, hour, min, sec, mSec);
                        if (addday) Msg.Time.Data = Msg.Time.Data.AddDays(1);
                        if (needupdate) Msg.Time.GetNew = true;
                    }

                    // Fields 4–6 are stored exactly as parsed, without the hemisphere or radian
                    // conversion used on the GGA path.
                    Msg.Position.Data.Blh84.B = MyParse(data[4]);
                    Msg.Position.Data.Blh84.L = MyParse(data[5]);
                    Msg.Position.Data.Blh84.H = MyParse(data[6]);

                    // VGK quality codes differ from GGA's: here 2 is RTK float and 3 is RTK fixed,
                    // and 7 also maps to fixed.
                    switch (data[7])
                    {
                        case "0":
                        case "": Msg.Position.Data.PositionType = GpsPositionType.Invalid; break;
                        case "1": Msg.Position.Data.PositionType = GpsPositionType.PseudoRange; break;
                        case "2": Msg.Position.Data.PositionType = GpsPositionType.RtkFloat; break;
                        case "3": Msg.Position.Data.PositionType = GpsPositionType.RtkFix; break;
                        case "4": Msg.Position.Data.PositionType = GpsPositionType.PseudoRangeDiff; break;
                        case "5": Msg.Position.Data.PositionType = GpsPositionType.PPSInter; break;
                        case "7": Msg.Position.Data.PositionType = GpsPositionType.RtkFix; break;
                        case "8": Msg.Position.Data.PositionType = GpsPositionType.PseudoRangeDiff; break;
                        case "9": Msg.Position.Data.PositionType = GpsPositionType.PseudoRangeDiff; break;
                        default: Msg.Position.Data.PositionType = GpsPositionType.SPPFIXED; break;
                    }

                    // Field 8 goes to SharedNum for RTK fixed or float solutions, and to
                    // TrackNum[0] otherwise. Field 9 is stored as both Pdop and DOP.PDop.
                    int trackNum = (int)MyParse(data[8]);
                    if (Msg.Position.Data.PositionType == GpsPositionType.RtkFix || Msg.Position.Data.PositionType == GpsPositionType.RtkFloat)
                        Msg.Position.Data.SharedNum = trackNum;
                    else
                        Msg.Position.Data.TrackNum[0] = trackNum;
                    Msg.Pdop.Data = Msg.DOP.Data.PDop = MyParse(data[9]);

                    Msg.Position.GetNew = true;
                    Msg.DOP.GetNew = true;
                    Msg.Pdop.GetNew = true;
                }
                catch (Exception exp)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "ProtocolError.log", DateTime.Now.ToString() + " VGK: " + exp.Message + "\r\n" + exp.StackTrace + "\r\n");
                }
                finally
                {
                    ptnlVGK = null;
                }
            }

            //rtcmNavigationMessage CORS专用，CORS数据处理不考虑RD
            #region rtcmNavigationMessage
            #region 1021
            if (rtcm1021 != null)
            {
                try
                {

                    // Bit offsets are counted from the start of the copied RTCM array, where bits
                    // 24–35 hold the message number. Two length-prefixed names follow: a 5-bit
                    // character count, then 8-bit characters.
                    int iSore = (int)GetBitsUnsigned(rtcm1021, 36, 5);
                    Msg.Rtcm1021.Data.SorName = new char[iSore];
                    for (int i2024 = 0; i2024 < iSore; i2024++)
                    {
                        Msg.Rtcm1021.Data.SorName[i2024] = (char)GetBitsUnsigned(rtcm1021, 41 + i2024 * 8, 8);
                    }
                    // Nn tracks the running bit position after the variable-length names. For
                    // example a 4-character source name gives Nn = 41 + 32 = 73, the target count
                    // sits at bit 73, and its characters start at bit 78.
                    int Nn = 41 + iSore * 8;
                    int iTar = (int)GetBitsUnsigned(rtcm1021, Nn, 5);
                    Msg.Rtcm1021.Data.TarName = new char[iTar];
                    for (int i2024 = 0; i2024 < iTar; i2024++)
                    {
                        Msg.Rtcm1021.Data.TarName[i2024] = (char)GetBitsUnsigned(rtcm1021, Nn + 5 + i2024 * 8, 8);
                    }
                    Nn = Nn + 5 + 8 * iTar;
                    Msg.Rtcm1021.Data.Num_Identify = (int)GetBitsUnsigned(rtcm1021, Nn, 8);
                    Msg.Rtcm1021.Data.Idr_TransMsg = (int)GetBitsUnsigned(rtcm1021, Nn + 8, 10);
                    Msg.Rtcm1021.Data.Num_Plate = (int)GetBitsUnsigned(rtcm1021, Nn + 18, 5);
                    Msg.Rtcm1021.Data.Idr_Compute = (int)GetBitsUnsigned(rtcm1021, Nn + 23, 4);
                    Msg.Rtcm1021.Data.Idr_Height = (int)GetBitsUnsigned(rtcm1021, Nn + 27, 2);
                    Msg.Rtcm1021.Data.Bv = 2 * (int)GetBitsSigned(rtcm1021, Nn + 29, 19);
                    Msg.Rtcm1021.Data.Lv = 2 * (int)GetBitsSigned(rtcm1021, Nn + 48, 20);
                    Msg.Rtcm1021.Data.DeltaBv = 2 * (int)GetBitsUnsigned(rtcm1021, Nn + 68, 14);
                    Msg.Rtcm1021.Data.DeltaLv = 2 * (int)GetBitsUnsigned(rtcm1021, Nn + 82, 14);
                    // Raw integers are scaled by fixed resolution factors; for example a raw Dx of
                    // 1234 gives 1.234. A frame too short for these offsets makes the bit readers
                    // index past the array, and that exception is logged in the catch below.
                    Msg.Rtcm1021.Data.Dx = 0.001 * GetBitsSigned(rtcm1021, Nn + 96, 23);
                    Msg.Rtcm1021.Data.Dy = 0.001 * GetBitsSigned(rtcm1021, Nn + 119, 23);
                    Msg.Rtcm1021.Data.Dz = 0.001 * GetBitsSigned(rtcm1021, Nn + 142, 23);

                    Msg.Rtcm1021.Data.R1 = 0.00002 * GetBitsSigned(rtcm1021, Nn + 165, 32);
                    Msg.Rtcm1021.Data.R2 = 0.00002 * GetBitsSigned(rtcm1021, Nn + 197, 32);
                    Msg.Rtcm1021.Data.R3 = 0.00002 * GetBitsSigned(rtcm1021, Nn + 229, 32);
                    Msg.Rtcm1021.Data.Ds = 0.00001 * GetBitsSigned(rtcm1021, Nn + 261, 25);

                    Msg.Rtcm1021.Data.As = 0.001 * GetBitsUnsigned(rtcm1021, Nn + 286, 24);
                    Msg.Rtcm1021.Data.Bs = 0.001 * GetBitsUnsigned(rtcm1021, Nn + 310, 25);
                    Msg.Rtcm1021.Data.At = 0.001 * GetBitsUnsigned(rtcm1021, Nn + 335, 24);
                    Msg.Rtcm1021.Data.Bt = 0.001 * GetBitsUnsigned(rtcm1021, Nn + 359, 25);

                    Msg.Rtcm1021.Data.Idr_HorizonH = (int)GetBitsUnsigned(rtcm1021, Nn + 384, 3);
                    Msg.Rtcm1021.Data.Idr_VerticalH = (int)GetBitsUnsigned(rtcm1021, Nn + 387, 3);

                    Msg.Rtcm1021.GetNew = true;
                }
                catch (Exception exp)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "ProtocolError.log", DateTime.Now.ToString() + " RTCM1021: " + exp.Message + "\r\n" + exp.StackTrace + "\r\n");
                }
                finally
                {
                    rtcm1021 = null;
                }

            }
            #endregion
            #region 1023
            if (rtcm1023 != null)
            {
                try
                {
                    // Message 1023 has a fixed layout starting at bit 36. Sixteen residual entries
                    // of 27 bits each (three 9-bit values) begin at bit 36+108, and the indicators
                    // follow at 36+540, after 108 + 16·27 bits.
                    int CommonPara_N = 36;
                    Msg.Rtcm1023.Data.Num_Identify = (int)GetBitsUnsigned(rtcm1023, CommonPara_N, 8);

                    Msg.Rtcm1023.Data.PShif_Indicator = (GetBitsUnsigned(rtcm1023, CommonPara_N + 8, 1) == 1);
                    Msg.Rtcm1023.Data.VShif_Indicator = GetBitsUnsigned(rtcm1023, CommonPara_N + 9, 1) == 1;

                    Msg.Rtcm1023.Data.Origin_B = 0.5 * GetBitsSigned(rtcm1023, CommonPara_N + 10, 21);
                    Msg.Rtcm1023.Data.Origin_L = 0.5 * GetBitsSigned(rtcm1023, CommonPara_N + 31, 22);
                    Msg.Rtcm1023.Data.DeltaBe = 0.5 * GetBitsUnsigned(rtcm1023, CommonPara_N + 53, 12);
                    Msg.Rtcm1023.Data.DeltaLe = 0.5 * GetBitsUnsigned(rtcm1023, CommonPara_N + 65, 12);
                    Msg.Rtcm1023.Data.MeanDelta_B = 0.5 * GetBitsSigned(rtcm1023, CommonPara_N + 77, 8);
                    Msg.Rtcm1023.Data.MeanDelta_L = 0.5 * GetBitsSigned(rtcm1023, CommonPara_N + 85, 8);
                    Msg.Rtcm1023.Data.MeanDelta_H = 0.01 * GetBitsSigned(rtcm1023, CommonPara_N + 93, 15);

                    // Entry i starts at bit 36 + 108 + 27·i; entry 2, for example, starts at bit
                    // 198. GridShiftPara must already hold at least 16 slots.
                    for (int i = 0; i < 16; i++)
                    {
                        GridShift gd = new GridShift();
                        gd.Residual_B = 0.00003 * GetBitsSigned(rtcm1023, CommonPara_N + 108 + i * 27, 9);
                        gd.Residual_L = 0.00003 * GetBitsSigned(rtcm1023, CommonPara_N + 108 + i * 27 + 9, 9);
                        gd.Residual_H = 0.001 * GetBitsSigned(rtcm1023, CommonPara_N + 108 + i * 27 + 18, 9);
                        Msg.Rtcm1023.Data.GridShiftPara[i] = gd;
                    }
                    Msg.Rtcm1023.Data.PIM_Indicator = (int)GetBitsUnsigned(rtcm1023, CommonPara_N + 540, 2);
                    Msg.Rtcm1023.Data.VIM_Indicator = (int)GetBitsUnsigned(rtcm1023, CommonPara_N + 542, 2);
                    Msg.Rtcm1023.Data.PGQ_Indicator = (int)GetBitsUnsigned(rtcm1023, CommonPara_N + 544, 3);
                    Msg.Rtcm1023.Data.VGQ_Indicator = (int)GetBitsUnsigned(rtcm1023, CommonPara_N + 547, 3);
                    Msg.Rtcm1023.Data.MJD = (int)GetBitsUnsigned(rtcm1023, CommonPara_N + 550, 16);

                    Msg.Rtcm1023.GetNew = true;
                }
                catch (Exception exp)
                {
                    QUADATIA.QUADATIA_IO.AppendStringToFile(QUADATIA.QUADATIA_IO.CurrentPath + "ProtocolError.log", DateTime.Now.ToString() + " RTCM1023: " + exp.Message + "\r\n" + exp.StackTrace + "\r\n");
                }
                finally
                {
                    rtcm1023 = null;
                }
            }
            #endregion
            #endregion

            //GPHDT
            if (nmeaHDT != null)
            {
                // Field 1 is the heading in degrees, and an empty field gives 0. This block has no
                // exception guard.
                string[] data = Encoding.ASCII.GetString(nmeaHDT, 0, nmeaHDT.Length).Split(",*".ToCharArray());
                Msg.AziDegree.Data = data[1] == string.Empty ? 0.0 : Trans.ParseDouble(data[1]);
                Msg.AziDegree.GetNew = true;
                nmeaHDT = null;
            }
        }

        /// <summary>
        /// Reads n bits, MSB first, starting at bit m of b. The bytes spanning those bits are
        /// packed into res, shifted left to drop the leading bits, then shifted right to keep n
        /// bits. For example m=36 and n=5 pack b[4] and b[5], shift left by 52 and right by 59. The
        /// spanned bytes must fit in 64 bits, which means m%8 + n ≤ 64.
        /// </summary>
        private ulong GetBitsUnsigned(byte[] b, int m, int n)
        {
            int ms8 = m / 8;
            int ms8mod = m % 8;
            int ms8ns8 = (ms8mod + n + 7) / 8;

            ulong res = 0;

            for (int i = 0; i < ms8ns8; i++)
            {
                res = (res << 8) | b[ms8 + i];
            }

            return (res << ((64 - ms8ns8 * 8 + ms8mod)) >> (64 - n));
        }

        /// <summary>
        /// Same bit extraction as GetBitsUnsigned, then the sign is extended when the top bit of
        /// the n-bit field is set. For example n=5 with raw 0b11110 (30) becomes 30 − 32 = −2.
        /// </summary>
        private long GetBitsSigned(byte[] b, int m, int n)
        {
            int s8 = m / 8;
            int ms8 = m % 8;
            int ns8 = (ms8 + n + 7) / 8;

            ulong v = 0x0;

            for (int i = 0; i < ns8; i++)
            {
                v = (v << 8) | (ulong)b[s8 + i];
            }

            v <<= 64 - ns8 * 8 + ms8;

            v >>= (64 - n);

            ulong signBit = 1UL << (n - 1);

            if ((signBit & v) >= 1)
            {
                v = (ulong.MaxValue << n) | v;
            }

            return (long)v;
        }
        #endregion-------------------------------NMEA解析-------------

        #region 实用方法
        /// <summary>
        /// Ranges: 1–32 GPS, 33–64 SBAS, 65–96 GLONASS, 161–197 BDS. Everything else, including 0
        /// and 97–160, is UNKNOW.
        /// </summary>
        public GGA_Prn_Type GetPrnType(int prn)
        {
            if (prn >= 1 && prn <= 32)
            {
                return GGA_Prn_Type.GPS;
            }
            if (prn >= 33 && prn <= 64)
            {
                return GGA_Prn_Type.SBAS;
            }
            if (prn >= 65 && prn <= 96)
            {
                return GGA_Prn_Type.GLONASS;
            }
            if (prn >= 161 && prn <= 197)
            {
                return GGA_Prn_Type.BDS;
            }

            return GGA_Prn_Type.UNKNOW;
        }

        /// <summary>
        /// Searches from the start of b, so the returned offset equals the absolute index.
        /// </summary>
        public static int StringBuilderIndexOf(StringBuilder b, string s)
        {
            return StringBuilderIndexOf(b, s, 0);
        }

        /// <summary>
        /// Searches from position n, but returns the match offset relative to n. For example "BC"
        /// in "ABCBC" from n=2 returns 1, while the absolute index is 3. Returns -1 when there is
        /// no match or when s is longer than the text left after n.
        /// </summary>
        public static int StringBuilderIndexOf(StringBuilder b, string s, int n)
        {
            int tot = b.Length - n - s.Length + 1;
            bool flag;
            for (int i = 0; i < tot; i++)
            {
                flag = true;
                for (int j = 0; j < s.Length; j++)
                {
                    if ((b[i + j + n]) != s[j])
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion
    }
}
