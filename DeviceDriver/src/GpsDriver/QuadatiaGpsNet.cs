/*
 * Turns GPS receiver output arriving as a byte buffer into values in the shared Msg record.
 * SearchOne scans the buffer for checksummed '$' text sentences and for frames that start with
 * "$$" and later 'G' then 'I'. It cuts each finished frame out of the buffer and keeps the newest
 * copy of each sentence type in a protected field; GSV sentences are queued in a list instead.
 * Analyze then parses whatever those fields hold, writes position, time, DOP, RMS, velocity,
 * heading, satellite and grid-correction values into Msg with their GetNew flags, and nulls each
 * field so a sentence is used once. The PPP sentence is handled first, because the isFromPPP flag
 * it sets keeps GGA, GST and the time parts of ZDA and RMC from overwriting a PPP solution.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUADATIA;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using DeviceDriver.NetConnect;

namespace DeviceDriver.GpsDriver
{
    /// <summary>
    /// The byte[] fields below each hold one complete frame as SearchOne cut it out, starting at
    /// '$' and ending at the two checksum digits, without the CR LF. Analyze consumes each field
    /// and sets it back to null, so a null field means nothing new has arrived since the last
    /// Analyze.
    /// </summary>
    public class QuadatiaGpsNet : ProtocolUDP<GpsDataEx>
    {
        /// <summary>
        /// GGA数据
        /// </summary>
        protected byte[] nmeaGGA;

        /// <summary>
        /// GSA数据
        /// </summary>
        protected byte[] nmeaGSA;

        /// <summary>
        /// ZDA数据
        /// </summary>
        protected byte[] nmeaZDA;

        /// <summary>
        /// GST数据
        /// </summary>
        protected byte[] nmeaGST;

        /// <summary>
        /// VTG数据
        /// </summary>
        protected byte[] nmeaVTG;

        /// <summary>
        /// RMC数据
        /// </summary>
        protected byte[] nmeaRMC;

        /// <summary>   
        /// 发射数据-RTCM1021
        /// </summary> 
        protected byte[] rtcm1021;

        /// <summary>   
        /// 发射数据-RTCM1023
        /// </summary> 
        protected byte[] rtcm1023;

        /// <summary>
        /// VGK数据
        /// </summary>
        protected byte[] ptnlVGK;

        /// <summary>
        /// GGK数据
        /// </summary>
        protected byte[] ptnlGGK;

        /// <summary>
        /// HDT数据
        /// </summary>
        protected byte[] nmeaHDT;

        /// <summary>
        /// 来自接收机的PPP数据
        /// </summary>
        protected byte[] pppInfo;

        /// <summary>
        /// Read at the start of each Analyze. When false, isFromPPP is cleared every pass and PPP
        /// sentences are never parsed. When true but no PPP sentence has arrived since the last
        /// pass, isFromPPP keeps its previous value, so GGA and GST stay suppressed until the next
        /// PPP sentence says otherwise.
        /// </summary>
        public bool isPPPMode;
        /// <summary>
        /// NEMA数据是否来自接收机的PPP数据
        /// </summary>
        protected bool isFromPPP;

        /// <summary>
        /// GSV数据集合
        /// </summary>
        protected List<byte[]> nmeaGsvList = new List<byte[]>();
        /// <summary>
        /// 末尾音尾的GSV数据是否完整
        /// </summary>
        private bool hasCompleteGsv = false;


        /// <summary>
        /// 当一个NMEA-0183数据接收完成后，触发相关事件
        /// </summary>
        /// <param name="data"></param>
        public delegate void NmeaLikeCompleteHandler(byte[] data);
        /// <summary>
        /// Backing delegate for NmeaLikeComplete. It is replaced as a whole by the accessors below
        /// and is never changed in place, so SearchOne can read it and walk its invocation list
        /// while other threads subscribe.
        /// </summary>
        private NmeaLikeCompleteHandler nmeaLikeCompleteHandler;
        /// <summary>
        /// Custom accessors make subscribing lock-free. Each add or remove builds a new combined
        /// delegate from a snapshot and publishes it only if the field still holds that snapshot.
        /// If another thread swapped the field in between, the loop retries with the fresh value,
        /// so no concurrent subscription is lost.
        /// </summary>
        public event NmeaLikeCompleteHandler NmeaLikeComplete
        {
            add
            {
                NmeaLikeCompleteHandler ohd, mohd, nhd;
                do
                {
                    ohd = nmeaLikeCompleteHandler;
                    nhd = (NmeaLikeCompleteHandler)Delegate.Combine(ohd, value);
                    // CompareExchange returns the value the field held before the call. If that
                    // differs from ohd, another thread changed the handler after this loop read
                    // it, and the loop runs again.
                    mohd = System.Threading.Interlocked.CompareExchange<NmeaLikeCompleteHandler>(ref nmeaLikeCompleteHandler, nhd, ohd);
                } while (ohd != mohd);
            }
            remove
            {
                NmeaLikeCompleteHandler ohd, mohd, nhd;
                do
                {
                    ohd = nmeaLikeCompleteHandler;
                    // Delegate.Remove returns the list unchanged when value is not subscribed, so
                    // removing an unknown handler still completes the swap and leaves the list as
                    // it was.
                    nhd = (NmeaLikeCompleteHandler)Delegate.Remove(ohd, value);
                    mohd = System.Threading.Interlocked.CompareExchange<NmeaLikeCompleteHandler>(ref nmeaLikeCompleteHandler, nhd, ohd);
                } while (ohd != mohd);
            }
        }

        /// <summary>
        /// GGA数据到达时触发绑定事件
        /// </summary>
        /// <param name="data"></param>
        public delegate void GGAArivedHandler(byte[] data);
        private GGAArivedHandler ggaArivedHandler;
        /// <summary>
        /// Uses the same compare-and-swap add and remove loop as NmeaLikeComplete. It fires only
        /// for a GGA sentence whose checksum passed, and it fires before the general
        /// NmeaLikeComplete event for that sentence.
        /// </summary>
        public event GGAArivedHandler GGAArived
        {
            add
            {
                GGAArivedHandler ohd, mohd, nhd;
                do
                {
                    ohd = ggaArivedHandler;
                    nhd = (GGAArivedHandler)Delegate.Combine(ohd, value);
                    mohd = System.Threading.Interlocked.CompareExchange<GGAArivedHandler>(ref ggaArivedHandler, nhd, ohd);
                } while (ohd != mohd);
            }
            remove
            {
                GGAArivedHandler ohd, mohd, nhd;
                do
                {
                    ohd = ggaArivedHandler;
                    nhd = (GGAArivedHandler)Delegate.Remove(ohd, value);
                    mohd = System.Threading.Interlocked.CompareExchange<GGAArivedHandler>(ref ggaArivedHandler, nhd, ohd);
                } while (ohd != mohd);
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour; the override only forwards to ProtocolUDP.
        /// </summary>
        protected override void Received()
        {
            base.Received();

        }

        /// <summary>
        /// Finds complete frames in buf, removes them from it, and files them into the fields
        /// above. All scan state is local, so every call starts again at index 0. A frame whose
        /// tail has not arrived yet stays in buf and is scanned again from its '$' on the next
        /// call. pos is the parser state: 0 header, 1 text body, 2 checksum and line end, 3 to 5
        /// the "$$" binary path.
        /// </summary>
        protected override void SearchOne(List<byte> buf)
        {
            int pos = 0;
            // sta tracks progress inside state 0: 0 means still looking for '$', 1 means a '$' was
            // just seen and the next byte picks the frame kind.
            int sta = 0;
            // Index in buf of the '$' that opened the current frame. The checksum range, the copy
            // and the removal all start here.
            int pos1 = 0;

            byte chkVal = 0;
            // After a frame is removed, i is set to -1, so the loop increment restarts the scan at
            // index 0 of the shortened buffer.
            for (int i = 0; i < buf.Count; i++)
            {
                switch (pos)
                {
                    //寻找协议头
                    case 0:
                        switch (sta)
                        {
                            case 0:
                                if (buf[i] != '$') continue;
                                sta = 1;
                                pos1 = i;//保存起始点地址
                                break;
                            // sta is reset before the branch, so any byte other than 'G', 'B', 'P'
                            // or '$' after a '$' drops back to looking for a new '$'. A second '$'
                            // sends the parser to the binary path with pos1 still at the first
                            // '$'.
                            case 1:
                                sta = 0;
                                if (buf[i] == 'G' || buf[i] == 'B')
                                    pos = 1;
                                else if (buf[i] == 'P')
                                    pos = 1;
                                else if (buf[i] == '$')
                                    pos = 3;
                                break;
                        }
                        break;
                    //寻找校验码起始符
                    case 1:
                        // Every byte other than '$' or '*' is body text and leaves the state
                        // unchanged.
                        switch ((char)buf[i])
                        {
                            // A new '$' before any '*' means the sentence was cut off; parsing
                            // restarts from the new header, which opens the next frame.
                            case '$':
                                pos = 0;
                                sta = 1;
                                pos1 = i;
                                break;
                            case '*':
                                pos = 2;
                                break;
                        }
                        break;
                    //当校验码数据接收完成时
                    case 2:
                        // The end of line needs both CR and LF present. If the CR is the last byte
                        // so far, the test fails, the scan ends in this state, and the frame is
                        // retried on the next call once the LF has arrived.
                        if (buf[i] == '\r' && buf.Count > (i + 1) && buf[i + 1] == '\n')
                        {
                            // The state returns to 0 whether or not the checksum passes. A failed
                            // frame is not removed here; the scan simply goes on looking for the
                            // next '$'.
                            pos = 0;//接收下一个协议包，回退位置指针到初始位置
                            // buf[i-1] and buf[i-2] must be the two hex digits right after '*'.
                            // Without this check, Convert.ToByte would throw on a malformed tail.
                            if (IsHexChar(buf[i - 2]) && IsHexChar(buf[i - 1]))
                            {
                                chkVal = Convert.ToByte(new string(new char[] { (char)buf[i - 2], (char)buf[i - 1] }), 16);
                                //计算收到的数据的校验码
                                byte realChk = 0;
                                // XOR covers every byte after '$' up to, but not including, the
                                // '*' at i-3. For "$AB*03", 'A' (0x41) XOR 'B' (0x42) gives 0x03,
                                // which matches.
                                for (int j = pos1 + 1; j < i - 3; j++)
                                {
                                    realChk = (byte)(realChk ^ buf[j]);
                                }
                                //校验成功则赋值给数据域，并清理buf中的接收数据部分
                                if (realChk == chkVal)
                                {
                                    // InfoBuff holds i - pos1 bytes, from '$' through the second
                                    // checksum digit. The RemoveRange just below takes two more
                                    // bytes so the CR LF also leaves buf.
                                    byte[] InfoBuff = new byte[i - pos1];
                                    buf.CopyTo(pos1, InfoBuff, 0, i - pos1);
                                    buf.RemoveRange(pos1, i + 2 - pos1);
                                    sta = 0;
                                    i = -1;
                                    // Indices 3 to 5 are the three-letter sentence type after '$'
                                    // and a two-letter talker. For "$GPGGA" they are 'G','G','A'.
                                    // Each length guard keeps the indexing inside short frames. A
                                    // sentence that matches no branch is not stored, but it still
                                    // reaches NmeaLikeComplete below.
                                    if (InfoBuff.Length > 5 && InfoBuff[3] == 'G' && InfoBuff[4] == 'G' && InfoBuff[5] == 'A')
                                    {
                                        nmeaGGA = InfoBuff;
                                        if (ggaArivedHandler != null)
                                            ggaArivedHandler(nmeaGGA);
                                    }
                                    else if (InfoBuff.Length > 5 && InfoBuff[3] == 'G' && InfoBuff[4] == 'S' && InfoBuff[5] == 'A')
                                    {
                                        nmeaGSA = InfoBuff;
                                    }
                                    else if (InfoBuff.Length > 5 && InfoBuff[3] == 'Z' && InfoBuff[4] == 'D' && InfoBuff[5] == 'A')
                                    {
                                        nmeaZDA = InfoBuff;
                                    }
                                    else if (InfoBuff.Length > 9 && InfoBuff[3] == 'G' && InfoBuff[4] == 'S' && InfoBuff[5] == 'V')
                                    {
                                        // For "$xxGSV,3,3,..." index 7 is the total-count digit
                                        // and index 9 the sentence-number digit, so they are equal
                                        // only on the last sentence of a group. That tells Analyze
                                        // the group is complete. Comparing single characters
                                        // assumes both counts have one digit.
                                        hasCompleteGsv = InfoBuff[7] == InfoBuff[9];
                                        nmeaGsvList.Add(InfoBuff);
                                    }
                                    else if (InfoBuff.Length > 10 && InfoBuff[1] == 'G' && InfoBuff[2] == 'B' && InfoBuff[3] == 'D' && InfoBuff[4] == 'G' && InfoBuff[5] == 'S' && InfoBuff[6] == 'V')
                                    {
                                        // Same completeness test for the four-letter "GBD" talker.
                                        // The one extra letter moves the count digits to indices 8
                                        // and 10. The three-letter test above does not catch this
                                        // form, because index 3 there is 'D'.
                                        hasCompleteGsv = InfoBuff[8] == InfoBuff[10];
                                        nmeaGsvList.Add(InfoBuff);
                                    }
                                    else if (InfoBuff.Length > 5 && InfoBuff[3] == 'G' && InfoBuff[4] == 'S' && InfoBuff[5] == 'T')
                                    {
                                        nmeaGST = InfoBuff;
                                    }
                                    else if (InfoBuff.Length > 5 && InfoBuff[3] == 'V' && InfoBuff[4] == 'T' && InfoBuff[5] == 'G')
                                    {
                                        nmeaVTG = InfoBuff;
                                    }
                                    else if (InfoBuff.Length > 5 && InfoBuff[3] == 'R' && InfoBuff[4] == 'M' && InfoBuff[5] == 'C')
                                    {
                                        nmeaRMC = InfoBuff;
                                    }
                                    else if (InfoBuff.Length > 5 && InfoBuff[3] == 'P' && InfoBuff[4] == 'P' && InfoBuff[5] == 'P')
                                    {
                                        pppInfo = InfoBuff;
                                    }
                                    else if (InfoBuff.Length > 8 && InfoBuff[1] == 'P' && InfoBuff[2] == 'T' && InfoBuff[3] == 'N' && InfoBuff[4] == 'L' && InfoBuff[5] == ',' && InfoBuff[6] == 'V' && InfoBuff[7] == 'G' && InfoBuff[8] == 'K')
                                    {
                                        ptnlVGK = InfoBuff;
                                    }
                                    else if (InfoBuff.Length > 8 && InfoBuff[1] == 'P' && InfoBuff[2] == 'T' && InfoBuff[3] == 'N' && InfoBuff[4] == 'L' && InfoBuff[5] == ',' && InfoBuff[6] == 'G' && InfoBuff[7] == 'G' && InfoBuff[8] == 'K')
                                    {
                                        ptnlGGK = InfoBuff;
                                    }
                                    else if (InfoBuff.Length > 5 && InfoBuff[3] == 'H' && InfoBuff[4] == 'D' && InfoBuff[5] == 'T')
                                    {
                                        nmeaHDT = InfoBuff;
                                    }
                                    // Every sentence that passed its checksum is offered to
                                    // subscribers, including types stored nowhere above. Each
                                    // handler is called on its own, so one that throws does not
                                    // stop the others. Throwing handlers are collected and
                                    // unsubscribed after the loop, so they receive no further
                                    // sentences.
                                    if (nmeaLikeCompleteHandler != null)
                                    {
                                        List<NmeaLikeCompleteHandler> delList = new List<NmeaLikeCompleteHandler>();
                                        foreach (System.Delegate del in nmeaLikeCompleteHandler.GetInvocationList())
                                        {
                                            try
                                            {
                                                ((NmeaLikeCompleteHandler)del)(InfoBuff);
                                            }
                                            catch
                                            {
                                                delList.Add((NmeaLikeCompleteHandler)del);
                                            }
                                        }
                                        foreach (var del in delList)
                                        {
                                            this.NmeaLikeComplete -= del;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    //接收
                    case 3:
                        // Binary path after "$$": bytes other than 'G' or '$' are skipped while
                        // waiting. A '$' drops back to state 0 without moving pos1 and with sta at
                        // 0.
                        switch ((char)buf[i])
                        {
                            case '$':
                                pos = 0;
                                break;
                            case 'G':
                                pos = 4;
                                break;
                        }
                        break;
                    //接收
                    case 4:
                        // After the 'G', the state waits for an 'I'. Other bytes are skipped, and
                        // a '$' goes back to header search.
                        switch ((char)buf[i])
                        {
                            case '$':
                                pos = 0;
                                break;
                            case 'I':
                                pos = 5;
                                break;
                        }
                        break;
                    //丢掉结束符，接收数据 
                    case 5:
                        // A binary frame ends at the first CR LF after the 'I'. It is removed from
                        // buf whether or not its message number is recognised, and the scan
                        // restarts from index 0.
                        if (buf[i] == '\r' && buf.Count > (i + 1) && buf[i + 1] == '\n')
                        {
                            pos = 0;
                            byte[] InfoBuff = new byte[i - pos1];
                            buf.CopyTo(pos1, InfoBuff, 0, i - pos1);
                            buf.RemoveRange(pos1, i + 2 - pos1);
                            sta = 0;
                            i = -1;
                            // The message number is the 12 bits made of byte 9 and the high nibble
                            // of byte 10. For example, bytes 0x3F and 0xD0 give 0x3F0 | 0xD =
                            // 1021. Only 1021 and 1023 are kept.
                            if (InfoBuff.Length > 10 && (InfoBuff[9] << 4 | (InfoBuff[10] >> 4)) == 1021)
                            {
                                // The copy skips the first six bytes of the frame and leaves out
                                // its last byte. The 12-bit number checked above therefore sits at
                                // byte 3 of the copy, and field decoding in Analyze starts at bit
                                // 36.
                                rtcm1021 = new byte[InfoBuff.Length - 7];
                                Array.Copy(InfoBuff, 6, rtcm1021, 0, rtcm1021.Length);
                            }
                            else if (InfoBuff.Length > 10 && (InfoBuff[9] << 4 | (InfoBuff[10] >> 4)) == 1023)
                            {
                                rtcm1023 = new byte[InfoBuff.Length - 7];
                                Array.Copy(InfoBuff, 6, rtcm1023, 0, rtcm1023.Length);
                            }
                        }
                        break;
                }
            }
            // Runs after the scan, so the base class sees buf with every recognised frame already
            // removed.
            base.SearchOne(buf);
        }

        /// <summary>
        /// 计算二进制数据的异或校验值
        /// </summary>
        private byte CalcCheckSum(byte[] b)
        {
            // XOR checksum over a binary block whose little-endian length sits in bytes 4 and 5.
            // For length 10 (b[4]=10, b[5]=0), n is 16 and bytes 2 through 15 are XORed. When n -
            // 1 exceeds b.Length, the method returns 0 instead of a checksum.
            byte p = 0;
            ushort n;
            int m;
            n = (ushort)(b[4] + b[5] * 256 + 7 - 1);
            //数据长度检查
            if (n - 1 < 0 || n - 1 > b.Length)
            {
                return 0;
            }
            //从第三个字节开始计算异或
            for (m = 2; m < n; m++)
            {
                p = (byte)(p ^ b[m]);
            }
            //返回计算的结果
            return p;
        }

        /// <summary>
        /// 从数据中按位读取有符号数
        /// </summary>
        private long GetSignedBits(byte[] data, int start, int length)
        {
            // Reads length bits that start at bit offset start, counting bits from the most
            // significant bit of data[0], and sign-extends the result. For start 36 and length 5:
            // startByte 4, startBit 4, byteCount (4+5+7)/8 = 2. The two bytes are packed, shifted
            // left by 52 so the field reaches the top of the ulong, then shifted right by 59 to
            // leave five bits.
            int startByte = start / 8;
            int startBit = start % 8;
            // byteCount is the number of whole bytes the field touches. It must stay at 8 or less
            // (startBit + length ≤ 64), or leading bytes are shifted out of the ulong. A field
            // that runs past the end of data throws IndexOutOfRangeException.
            int byteCount = (startBit + length + 7) / 8;
            ulong value = 0;
            for (int i = 0; i < byteCount; i++)
            {
                value = value << 8 | data[startByte + i];
            }
            value <<= 64 - byteCount * 8 + startBit;
            value >>= 64 - length;
            //符号位为1时补齐高位
            if ((value & (1ul << (length - 1))) >= 1ul)
            {
                // When the field's top bit is 1, every bit above the field is set, giving
                // two's-complement sign extension. An 8-bit 0xFE becomes 0xFFFF…FFFE, which casts
                // to -2.
                value |= ulong.MaxValue << length;
            }
            return (long)value;
        }

        /// <summary>
        /// 从数据中按位读取无符号数
        /// </summary>
        private ulong GetUnsignedBits(byte[] data, int start, int length)
        {
            // Same bit extraction as GetSignedBits without sign extension. The left shift drops
            // the bits before the field and the right shift drops the bits after it. For start 8,
            // length 4 and data[1] = 0xA5, the result is 0xA.
            int startByte = start / 8;
            int startBit = start % 8;
            int byteCount = (startBit + length + 7) / 8;
            ulong value = 0;
            for (int i = 0; i < byteCount; i++)
            {
                value = value << 8 | data[startByte + i];
            }
            return (value << (64 - byteCount * 8 + startBit)) >> (64 - length);
        }

        /// <summary>
        /// Consumes the fields SearchOne filled, in a fixed order. PPP comes first so isFromPPP is
        /// settled before GGA, ZDA, GST and RMC check it. GGA and GST take their date from
        /// Msg.Time.Data, so they use the date left by an earlier ZDA, RMC, VGK or PPP parse, and
        /// in one pass the GGA is handled before any ZDA. Each block clears its field in finally,
        /// so a sentence that fails to parse is logged once and dropped.
        /// </summary>
        protected override void Analyze()
        {
            string[] b;

            //PPP模式下解析接收机的PPP数据
            if (!isPPPMode)
            {
                isFromPPP = false;
            }
            else if (pppInfo != null)
            {
                try
                {
                    // Fields are split at commas only, so the sentence name is field 0 and a
                    // negative value keeps its sign for the signed-value branches below.
                    b = Encoding.ASCII.GetString(pppInfo, 0, pppInfo.Length).Split(",*\r\n".ToCharArray());
                    // Split also breaks at '*', so the last element is the checksum text. Fields 2
                    // to 4 are latitude, longitude and height, 5 to 10 the date and time parts, 11
                    // and 12 two satellite counts, and 13 to 15 the RMS values. When field 1
                    // equals GetText(626), isFromPPP becomes false and this sentence writes
                    // nothing, leaving the GGA path free to run.
                    if (b[1] == GetText(626))
                    {
                        isFromPPP = false;
                    }
                    else
                    {
                        isFromPPP = true;
                        if (b[2] == string.Empty)
                        {
                            Msg.Position.Data.Blh84.B = 0;
                        }
                        else if (b[2][0] == '-')
                        {
                            // Degrees are turned into radians, with the sign handled by stripping
                            // the '-' and negating afterwards. For example, "-30.0" becomes 30.0 ×
                            // π/180 ≈ 0.5236, then -0.5236.
                            Msg.Position.Data.Blh84.B = Trans.ParseDouble(b[2].Substring(1)) * Math.PI / 180;
                            Msg.Position.Data.Blh84.B *= -1;
                        }
                        else
                        {
                            Msg.Position.Data.Blh84.B = Trans.ParseDouble(b[2]) * Math.PI / 180;
                        }
                        if (b[3] == string.Empty)
                        {
                            Msg.Position.Data.Blh84.L = 0;
                        }
                        else if (b[3][0] == '-')
                        {
                            Msg.Position.Data.Blh84.L = Trans.ParseDouble(b[3].Substring(1)) * Math.PI / 180;
                            Msg.Position.Data.Blh84.L *= -1;
                        }
                        else
                        {
                            Msg.Position.Data.Blh84.L = Trans.ParseDouble(b[3]) * Math.PI / 180;
                        }
                        Msg.Position.Data.Blh84.H = b[4] == string.Empty ? 0 : Trans.ParseDouble(b[4]);
                        string status = b[1];
                        if (status == GetText(632))
                        {
                            Msg.Position.Data.PositionType = GpsPositionType.PPPFixedSolution;
                            Msg.Position.Data.log = 0;
                        }
                        else if (status == GetText(638))
                        {
                            Msg.Position.Data.PositionType = GpsPositionType.PPPFloatSolution;
                            Msg.Position.Data.log = 0;
                        }
                        else
                        {
                            Msg.Position.Data.PositionType = GpsPositionType.Unkown;
                        }
                        // int.Parse is not guarded here. A missing or non-numeric date field
                        // throws, the catch logs it, and the time and RMS updates that follow are
                        // skipped. The position values above have already been written by then.
                        Msg.Time.Data = new DateTime(int.Parse(b[5]), int.Parse(b[6]), int.Parse(b[7]), int.Parse(b[8]), int.Parse(b[9]), int.Parse(b[10]));
                        // The parsed clock is moved back by 16 seconds before it is published.
                        Msg.Time.Data = Msg.Time.Data.AddSeconds(-16);
                        Msg.Time.GetNew = true;
                        Msg.Position.Data.SharedNum = int.Parse(b[11]);
                        Msg.Position.Data.TrackNum[0] = int.Parse(b[12]);
                        Msg.Rms.Data.xrms = Trans.ParseDouble(b[13]);
                        Msg.Rms.Data.yrms = Trans.ParseDouble(b[14]);
                        Msg.Rms.Data.hrms = Trans.ParseDouble(b[15]);
                        Msg.Rms.GetNew = true;
                        Msg.Position.GetNew = true;
                        // Clearing these makes a GGA or GST that arrived in the same batch unable
                        // to replace the PPP position and RMS just written.
                        nmeaGGA = null;
                        nmeaGST = null;
                    }
                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "PppParse:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    pppInfo = null;
                }
            }

            // Skipped while isFromPPP is true. In that case nmeaGGA is not cleared here, but the
            // PPP block has already nulled it whenever a PPP fix was parsed.
            if (nmeaGGA != null && !isFromPPP)
            {
                try
                {
                    b = Encoding.ASCII.GetString(nmeaGGA, 0, nmeaGGA.Length).Split(",*\r\n".ToCharArray());
                    if (b[1] != string.Empty)
                    {
                        int gga_year = 1981;
                        int gga_month = 1;
                        int gga_day = 1;
                        // Field 1 is hhmmss.sss. The hour and minute are the first two pairs, and
                        // everything from index 4 on becomes seconds with a fraction.
                        int gga_hour = (int)MyParse(b[1].Substring(0, 2));
                        int gga_minute = (int)MyParse(b[1].Substring(2, 2));
                        int gga_second = (int)MyParse(b[1].Substring(4));
                        // The +0.1 absorbs floating-point error before truncation. For
                        // "123456.789" the fraction may come out as 0.78899…, giving 788.99 + 0.1,
                        // which truncates to 789 instead of 788.
                        int gga_mss = (int)((MyParse(b[1].Substring(4)) - gga_second) * 1000 + 0.1);
                        //GGA只有时间信息，日期采用当前记录的日期
                        gga_year = Msg.Time.Data.Year;
                        gga_month = Msg.Time.Data.Month;
                        gga_day = Msg.Time.Data.Day;
                        // Stays true only if no part was out of range. An out-of-range part is
                        // replaced with a fixed in-range value so the DateTime constructor cannot
                        // throw, and the flag then stops GetNew from being set. Msg.Time.Data is
                        // still overwritten with the adjusted value.
                        bool dateIsLegal = true;

                        if (gga_year < 1981) { gga_year = 1981; dateIsLegal = false; };
                        if (gga_year > 2100) { gga_year = 2100; dateIsLegal = false; };
                        if (gga_month < 1) { gga_month = 1; dateIsLegal = false; };
                        if (gga_month > 12) { gga_month = 12; dateIsLegal = false; };
                        if (gga_day < 1) { gga_day = 1; dateIsLegal = false; };
                        if (gga_day > 31) { gga_day = 20; dateIsLegal = false; };
                        if (gga_hour < 0) { gga_hour = 0; dateIsLegal = false; };
                        if (gga_hour > 24) { gga_hour = 20; dateIsLegal = false; };
                        if (gga_minute < 0) { gga_minute = 0; dateIsLegal = false; };
                        if (gga_minute > 60) { gga_minute = 20; dateIsLegal = false; };
                        if (gga_second < 0) { gga_second = 0; dateIsLegal = false; };
                        if (gga_second > 60) { gga_second = 20; dateIsLegal = false; };
                        if (gga_mss < 0) { gga_mss = 0; dateIsLegal = false; };
                        if (gga_mss > 1000) { gga_mss = 20; dateIsLegal = false; };

                        // Set when the carry below runs past midnight, so one day is added after
                        // the DateTime is built. Example "235960.00": second 60 becomes 0 with
                        // minute 60, minute becomes 0 with hour 24, hour becomes 0, and the result
                        // is 00:00:00 on the next day.
                        bool isLegal = false;
                        // A fraction such as .9999 can round up to 1000 ms, which DateTime
                        // rejects, so it is carried into the seconds first. The carries run from
                        // milliseconds up to hours, so one overflow can ripple all the way to the
                        // day.
                        if (gga_mss == 1000)
                        {
                            gga_mss = 0;
                            gga_second++;
                        }
                        if (gga_second == 60)
                        {
                            gga_second = 0;
                            gga_minute++;
                        }
                        if (gga_minute == 60)
                        {
                            gga_minute = 0;
                            gga_hour++;
                        }
                        if (gga_hour == 24)
                        {
                            gga_hour = 0;
                            isLegal = true;
                        }
                        Msg.Time.Data = new DateTime(gga_year, gga_month, gga_day, gga_hour, gga_minute, gga_second, gga_mss);
                        if (isLegal) Msg.Time.Data = Msg.Time.Data.AddDays(1);
                        if (dateIsLegal) Msg.Time.GetNew = true;
                    }
                    //纬度
                    if (b[2] != string.Empty)
                    {
                        // Field 2 is parsed as degree-minute text into Blh84.B. Field 3 is the
                        // hemisphere letter, and a match against either GetText string negates the
                        // latitude. An empty latitude field sets B to 0 and leaves the hemisphere
                        // unread.
                        Dms.FromString(b[2], Dms.StringType.DegreeMinute, true, out Msg.Position.Data.Blh84.B);
                        if (b[3] == GetText(820) || b[3] == GetText(826))
                            Msg.Position.Data.Blh84.B *= -1;
                    }
                    else
                    {
                        Msg.Position.Data.Blh84.B = 0;
                    }
                    //经度
                    if (b[4] != string.Empty)
                    {
                        Dms.FromString(b[4], Dms.StringType.DegreeMinute, false, out Msg.Position.Data.Blh84.L);
                        if (b[5] == GetText(832) || b[5] == GetText(838))
                            Msg.Position.Data.Blh84.L *= -1;
                    }
                    else
                    {
                        Msg.Position.Data.Blh84.L = 0;
                    }
                    // Field 9 is the antenna height. Field 11 is added to it further down, so the
                    // final H is the sum of both. An empty field 9 leaves only that field 11 value
                    // in H.
                    Msg.Position.Data.Blh84.H = b[9] == string.Empty ? 0 : Trans.ParseDouble(b[9]);
                    //定位解类型
                    string quality = b[6];
                    // Field 6 is the fix quality. It is compared in order with strings from
                    // GetText, and an empty field counts as no solution. Two different codes both
                    // map to RTDSolution, and anything unmatched becomes Unkown.
                    if (quality == GetText(52) || quality == GetText(626) || quality == string.Empty)
                        Msg.Position.Data.PositionType = GpsPositionType.NoSolution;
                    else if (quality == GetText(656))
                        Msg.Position.Data.PositionType = GpsPositionType.RTKFloatSolution;
                    else if (quality == GetText(650))
                        Msg.Position.Data.PositionType = GpsPositionType.RTKFixedSoluton;
                    else if (quality == GetText(850))
                        Msg.Position.Data.PositionType = GpsPositionType.ManualSolution;
                    else if (quality == GetText(844))
                        Msg.Position.Data.PositionType = GpsPositionType.RTDSolution;
                    else if (quality == GetText(632))
                        Msg.Position.Data.PositionType = GpsPositionType.SingleSolution;
                    else if (quality == GetText(638))
                        Msg.Position.Data.PositionType = GpsPositionType.RTDSolution;
                    else if (quality == GetText(856))
                        Msg.Position.Data.PositionType = GpsPositionType.SBASSolution;
                    else
                        Msg.Position.Data.PositionType = GpsPositionType.Unkown;
                    // GGA gives only a tracked-satellite count, so SharedNum is reset to 0 rather
                    // than left over from an earlier PPP or VGK sentence.
                    Msg.Position.Data.TrackNum[0] = (int)MyParse(b[7]);
                    Msg.Position.Data.SharedNum = 0;
                    Msg.Position.Data.undulation = MyParse(b[11]);
                    // In a standard GGA sentence, field 13 is the age of differential data and
                    // field 14 the reference station ID. An empty station field stores an empty
                    // string.
                    Msg.Position.Data.log = MyParse(b[13]);
                    //高程异常值修正
                    Msg.Position.Data.Blh84.H += Msg.Position.Data.undulation;
                    Msg.Position.Data.ReferenceStationID = b[14];
                    Msg.Position.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "GgaParse:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaGGA = null;
                }
            }

            // The Split call sits outside the try, while the field is cleared unconditionally at
            // the end of the block.
            if (nmeaGSA != null)
            {
                b = Encoding.ASCII.GetString(nmeaGSA, 0, nmeaGSA.Length).Split(",*\r\n".ToCharArray());
                try
                {
                    // DOP values are read counting from the end: with the checksum last, PDOP,
                    // HDOP and VDOP are the fourth, third and second from last. Any number of
                    // satellite fields before them does not shift their positions.
                    Msg.Pdop.Data = MyParse(b[b.Length - 4]);
                    Msg.DOP.Data.PDop = MyParse(b[b.Length - 4]);
                    Msg.DOP.Data.HDop = MyParse(b[b.Length - 3]);
                    Msg.DOP.Data.VDop = MyParse(b[b.Length - 2]);
                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "DopParse:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                Msg.Pdop.GetNew = true;
                Msg.DOP.GetNew = true;
                nmeaGSA = null;
            }

            #region 星历数据
            // Satellite data is rebuilt only after SearchOne has queued the last sentence of a GSV
            // group. Because the flag is reset here, an incomplete group is not processed until a
            // later final sentence sets it again.
            if (nmeaGsvList.Count > 0 && hasCompleteGsv)
            {
                hasCompleteGsv = false;
                // The total-count digit of the first queued sentence, turned from ASCII to a
                // number ('3' - 0x30 = 3). If fewer sentences are queued than that, nothing is
                // parsed and the list is kept.
                int msgCount = nmeaGsvList[0][7] - 0x30;
                string[] ephemeris = null;
                if (nmeaGsvList.Count >= msgCount)
                {
                    ephemeris = new string[nmeaGsvList.Count];
                    for (int i = 0; i < nmeaGsvList.Count; i++)
                    {
                        ephemeris[i] = Encoding.ASCII.GetString(nmeaGsvList[i], 0, nmeaGsvList[i].Length);
                    }
                    nmeaGsvList.Clear();
                }
                if (ephemeris != null)
                {
                    List<int> gpsList = new List<int>();
                    List<int> sbasList = new List<int>();
                    List<int> glonassList = new List<int>();
                    List<int> bdsList = new List<int>();
                    //将卫星信息存储到对应地址并填充数组
                    for (int k = 0; k < ephemeris.Length; k++)
                    {
                        string[] fields = ephemeris[k].Split(",*\r\n".ToCharArray());
                        // Each sentence has four header fields (type, total, number, satellites in
                        // view) and then four fields per satellite, with the checksum last. Four
                        // satellites give 21 fields, and (21 - 5) / 4 = 4. Three satellites give
                        // 17 fields and 3. One extra trailing field still gives 4 for a full
                        // sentence, because the division truncates.
                        int satCount = (fields.Length - 5) / 4; //判断此行有多少颗卫星
                        for (int j = 0; j < satCount; j++)
                        {
                            satellite item = new satellite();
                            // An empty PRN slot is skipped, so padding in the last sentence of a
                            // group adds no satellite.
                            if (fields[4 * j + 4] == string.Empty) continue;
                            item.Prn = (int)MyParse(fields[4 * j + 4]);
                            // PRN numbers under 160 are moved into a shared numbering according to
                            // which GetText prefix the sentence starts with. PRN 5 becomes 165
                            // under the first prefix, which GetPrnType files as BDS, and 65 under
                            // the second, which it files as GLONASS.
                            if (ephemeris[k].StartsWith(GetText(934)) && item.Prn < 160)
                                item.Prn += 160;
                            else if (ephemeris[k].StartsWith(GetText(950)) && item.Prn < 160)
                                item.Prn += 60;
                            item.Elevation = (int)MyParse(fields[4 * j + 5]);
                            item.Azimuth = (int)MyParse(fields[4 * j + 6]);
                            item.SignalToNoiseL1 = (int)MyParse(fields[4 * j + 7]);
                            // The per-constellation lists record which PRNs appeared in this
                            // group. Pruning below uses them, and a PRN of type UNKNOW goes into
                            // none of them.
                            switch (GetPrnType(item.Prn))
                            {
                                case GGA_Prn_Type.GPS:
                                    gpsList.Add(item.Prn);
                                    break;
                                case GGA_Prn_Type.SBAS:
                                    sbasList.Add(item.Prn);
                                    break;
                                case GGA_Prn_Type.GLONASS:
                                    glonassList.Add(item.Prn);
                                    break;
                                case GGA_Prn_Type.BDS:
                                    bdsList.Add(item.Prn);
                                    break;
                            }
                            // An existing entry is updated in place, so only elevation, azimuth
                            // and SNR change for a satellite already known. A new PRN is added
                            // with the item built above.
                            if (Msg.Ephemeris.Data.ContainsKey(item.Prn))
                            {
                                Msg.Ephemeris.Data[item.Prn].Elevation = item.Elevation;
                                Msg.Ephemeris.Data[item.Prn].Azimuth = item.Azimuth;
                                Msg.Ephemeris.Data[item.Prn].SignalToNoiseL1 = item.SignalToNoiseL1;
                            }
                            else
                            {
                                Msg.Ephemeris.Data.Add(item.Prn, item);
                            }
                        }
                    }
                    // The loop walks over a copy, because removing entries from a Dictionary while
                    // enumerating it throws InvalidOperationException.
                    foreach (KeyValuePair<int, satellite> pair in new Dictionary<int, satellite>(Msg.Ephemeris.Data))
                    {
                        //信噪比为0的卫星直接移除
                        if (pair.Value.SignalToNoiseL1 == 0)
                        {
                            Msg.Ephemeris.Data.Remove(pair.Key);
                            continue;
                        }
                        //如果列表中的卫星本次没有，就从追踪星座中分离
                        switch (GetPrnType(pair.Key))
                        {
                            // A satellite missing from this group is dropped only if its
                            // constellation reported at least one satellite this time. A
                            // constellation that sent nothing keeps its old entries, and UNKNOW
                            // entries are removed only when their SNR is 0.
                            case GGA_Prn_Type.GPS:
                                if (gpsList.Count > 0 && !gpsList.Contains(pair.Key))
                                    Msg.Ephemeris.Data.Remove(pair.Key);
                                break;
                            case GGA_Prn_Type.SBAS:
                                if (sbasList.Count > 0 && !sbasList.Contains(pair.Key))
                                    Msg.Ephemeris.Data.Remove(pair.Key);
                                break;
                            case GGA_Prn_Type.GLONASS:
                                if (glonassList.Count > 0 && !glonassList.Contains(pair.Key))
                                    Msg.Ephemeris.Data.Remove(pair.Key);
                                break;
                            case GGA_Prn_Type.BDS:
                                if (bdsList.Count > 0 && !bdsList.Contains(pair.Key))
                                    Msg.Ephemeris.Data.Remove(pair.Key);
                                break;
                        }
                    }
                    Msg.Ephemeris.GetNew = true;//数据要求更新的标记
                }
            }
            #endregion

            // The ZDA date is parsed even when isFromPPP is true, but it is not applied then. The
            // sentence is still cleared, so it is not reused after PPP mode ends.
            if (nmeaZDA != null)
            {
                try
                {
                    b = Encoding.ASCII.GetString(nmeaZDA, 0, nmeaZDA.Length).Split(",*\r\n".ToCharArray());
                    if (b[1] != string.Empty && !isFromPPP)
                    {
                        string[] utc = new string[3];
                        utc[0] = b[1].Substring(0, 2);
                        utc[1] = b[1].Substring(2, 2);
                        utc[2] = b[1].Substring(4);
                        // Fields 2, 3 and 4 are day, month and four-digit year, so this is the
                        // only text path that sets the full date without borrowing it from
                        // Msg.Time.Data. The clamp and carry steps below match the GGA ones.
                        int zda_year = (int)MyParse(b[4]);
                        int zda_month = (int)MyParse(b[3]);
                        int zda_day = (int)MyParse(b[2]);
                        int zda_hour = (int)MyParse(utc[0]);
                        int zda_minute = (int)MyParse(utc[1]);
                        int zda_second = (int)MyParse(utc[2]);
                        int zda_mss = (int)((MyParse(utc[2]) - zda_second) * 1000 + 0.1);
                        //检查年月日是否在异常范围
                        bool dateIsLegal = true;

                        if (zda_year < 1981) { zda_year = 1981; dateIsLegal = false; };
                        if (zda_year > 2100) { zda_year = 2100; dateIsLegal = false; };
                        if (zda_month < 1) { zda_month = 1; dateIsLegal = false; };
                        if (zda_month > 12) { zda_month = 12; dateIsLegal = false; };
                        if (zda_day < 1) { zda_day = 1; dateIsLegal = false; };
                        if (zda_day > 31) { zda_day = 20; dateIsLegal = false; };
                        if (zda_hour < 0) { zda_hour = 0; dateIsLegal = false; };
                        if (zda_hour > 24) { zda_hour = 20; dateIsLegal = false; };
                        if (zda_minute < 0) { zda_minute = 0; dateIsLegal = false; };
                        if (zda_minute > 60) { zda_minute = 20; dateIsLegal = false; };
                        if (zda_second < 0) { zda_second = 0; dateIsLegal = false; };
                        if (zda_second > 60) { zda_second = 20; dateIsLegal = false; };
                        if (zda_mss < 0) { zda_mss = 0; dateIsLegal = false; };
                        if (zda_mss > 1000) { zda_mss = 20; dateIsLegal = false; };

                        bool isLegal = false;
                        if (zda_mss == 1000)
                        {
                            zda_mss = 0;
                            zda_second++;
                        }
                        if (zda_second == 60)
                        {
                            zda_second = 0;
                            zda_minute++;
                        }
                        if (zda_minute == 60)
                        {
                            zda_minute = 0;
                            zda_hour++;
                        }
                        if (zda_hour == 24)
                        {
                            zda_hour = 0;
                            isLegal = true;
                        }
                        Msg.Time.Data = new DateTime(zda_year, zda_month, zda_day, zda_hour, zda_minute, zda_second, zda_mss);
                        if (isLegal) Msg.Time.Data = Msg.Time.Data.AddDays(1);
                        if (dateIsLegal) Msg.Time.GetNew = true;
                    }
                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "ZdaParse:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaZDA = null;
                }
            }
            // Like GGA, this is skipped while a PPP solution owns the position, time and RMS.
            if (nmeaGST != null && !isFromPPP)
            {
                try
                {
                    b = Encoding.ASCII.GetString(nmeaGST, 0, nmeaGST.Length).Split(",*\r\n".ToCharArray());
                    if (!string.IsNullOrEmpty(b[1]))
                    {
                        // The raw hhmmss.sss value is also stored as a number, alongside the
                        // DateTime rebuilt from it below.
                        Msg.Rms.Data.utc = MyParse(b[1]);
                        int gst_year = 1981;
                        int gst_month = 1;
                        int gst_day = 1;
                        int gst_hour = (int)MyParse(b[1].Substring(0, 2));
                        int gst_minute = (int)MyParse(b[1].Substring(2, 2));
                        int gst_second = (int)MyParse(b[1].Substring(4));
                        int gst_mss = (int)((MyParse(b[1].Substring(4)) - gst_second) * 1000 + 0.1);
                        // The date is borrowed from the last time set, so a GST that arrives
                        // before any dated sentence is tied to whatever date Msg.Time.Data already
                        // holds.
                        gst_year = Msg.Time.Data.Year;
                        gst_month = Msg.Time.Data.Month;
                        gst_day = Msg.Time.Data.Day;
                        bool dateIsLegal = true;

                        if (gst_year < 1981) { gst_year = 1981; dateIsLegal = false; };
                        if (gst_year > 2100) { gst_year = 2100; dateIsLegal = false; };
                        if (gst_month < 1) { gst_month = 1; dateIsLegal = false; };
                        if (gst_month > 12) { gst_month = 12; dateIsLegal = false; };
                        if (gst_day < 1) { gst_day = 1; dateIsLegal = false; };
                        if (gst_day > 31) { gst_day = 20; dateIsLegal = false; };
                        if (gst_hour < 0) { gst_hour = 0; dateIsLegal = false; };
                        if (gst_hour > 24) { gst_hour = 20; dateIsLegal = false; };
                        if (gst_minute < 0) { gst_minute = 0; dateIsLegal = false; };
                        if (gst_minute > 60) { gst_minute = 20; dateIsLegal = false; };
                        if (gst_second < 0) { gst_second = 0; dateIsLegal = false; };
                        if (gst_second > 60) { gst_second = 20; dateIsLegal = false; };
                        if (gst_mss < 0) { gst_mss = 0; dateIsLegal = false; };
                        if (gst_mss > 1000) { gst_mss = 20; dateIsLegal = false; };

                        bool isLegal = false;
                        if (gst_mss == 1000)
                        {
                            gst_mss = 0;
                            gst_second++;
                        }
                        if (gst_second == 60)
                        {
                            gst_second = 0;
                            gst_minute++;
                        }
                        if (gst_minute == 60)
                        {
                            gst_minute = 0;
                            gst_hour++;
                        }
                        if (gst_hour == 24)
                        {
                            gst_hour = 0;
                            isLegal = true;
                        }
                        Msg.Time.Data = new DateTime(gst_year, gst_month, gst_day, gst_hour, gst_minute, gst_second, gst_mss);
                        if (isLegal) Msg.Time.Data = Msg.Time.Data.AddDays(1);
                        if (dateIsLegal) Msg.Time.GetNew = true;
                    }
                    // Fields 6, 7 and 8 become xrms, yrms and hrms. They run whether or not the
                    // time field was empty, and a parse failure here skips only the RMS update.
                    Msg.Rms.Data.xrms = MyParse(b[6]);
                    Msg.Rms.Data.yrms = MyParse(b[7]);
                    Msg.Rms.Data.hrms = MyParse(b[8]);
                    Msg.Rms.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "GstParse:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaGST = null;
                }
            }
            if (nmeaVTG != null)
            {
                try
                {
                    b = Encoding.ASCII.GetString(nmeaVTG, 0, nmeaVTG.Length).Split(",*\r\n".ToCharArray());
                    Msg.Velocity.Data.dAziTrueNorth = MyParse(b[1]);
                    Msg.Velocity.Data.dAziMagneticNorth = MyParse(b[3]);
                    //注意将Km/h转换为m/s
                    Msg.Velocity.Data.dVel = MyParse(b[7]) / 3.6;
                    Msg.Velocity.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "VelParse:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaVTG = null;
                }
            }
            if (nmeaRMC != null)
            {
                try
                {
                    b = Encoding.ASCII.GetString(nmeaRMC, 0, nmeaRMC.Length).Split(",*\r\n".ToCharArray());
                    // The time and date fields must both be present, and no PPP solution may be
                    // active. If either fails, the sentence is cleared without changing anything.
                    if (!string.IsNullOrEmpty(b[1]) && !string.IsNullOrEmpty(b[9]) && !isFromPPP)
                    {
                        //此时间的日在前,所以先解析
                        int rmc_day = (int)MyParse(b[9].Substring(0, 2));
                        int rmc_month = (int)MyParse(b[9].Substring(2, 2));
                        int rmc_year = 2000 + (int)MyParse(b[9].Substring(4));
                        int rmc_hour = (int)MyParse(b[1].Substring(0, 2));
                        int rmc_minute = (int)MyParse(b[1].Substring(2, 2));
                        int rmc_second = (int)MyParse(b[1].Substring(4));
                        int rmc_mss = (int)((MyParse(b[1].Substring(4)) - rmc_second) * 1000 + 0.1);
                        //检查年月日是否在异常范围
                        bool dateIsLegal = true;

                        if (rmc_year < 1981) { rmc_year = 1981; dateIsLegal = false; };
                        if (rmc_year > 2100) { rmc_year = 2100; dateIsLegal = false; };
                        if (rmc_month < 1) { rmc_month = 1; dateIsLegal = false; };
                        if (rmc_month > 12) { rmc_month = 12; dateIsLegal = false; };
                        if (rmc_day < 1) { rmc_day = 1; dateIsLegal = false; };
                        if (rmc_day > 31) { rmc_day = 20; dateIsLegal = false; };
                        if (rmc_hour < 0) { rmc_hour = 0; dateIsLegal = false; };
                        if (rmc_hour > 24) { rmc_hour = 20; dateIsLegal = false; };
                        if (rmc_minute < 0) { rmc_minute = 0; dateIsLegal = false; };
                        if (rmc_minute > 60) { rmc_minute = 20; dateIsLegal = false; };
                        if (rmc_second < 0) { rmc_second = 0; dateIsLegal = false; };
                        if (rmc_second > 60) { rmc_second = 20; dateIsLegal = false; };
                        if (rmc_mss < 0) { rmc_mss = 0; dateIsLegal = false; };
                        if (rmc_mss > 1000) { rmc_mss = 20; dateIsLegal = false; };

                        bool isLegal = false;
                        if (rmc_mss == 1000)
                        {
                            rmc_mss = 0;
                            rmc_second++;
                        }
                        if (rmc_second == 60)
                        {
                            rmc_second = 0;
                            rmc_minute++;
                        }
                        if (rmc_minute == 60)
                        {
                            rmc_minute = 0;
                            rmc_hour++;
                        }
                        if (rmc_hour == 24)
                        {
                            rmc_hour = 0;
                            isLegal = true;
                        }
                        Msg.Time.Data = new DateTime(rmc_year, rmc_month, rmc_day, rmc_hour, rmc_minute, rmc_second, rmc_mss);
                        if (isLegal) Msg.Time.Data = Msg.Time.Data.AddDays(1);
                        if (dateIsLegal) Msg.Time.GetNew = true;
                    }

                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "RmcParse:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaRMC = null;
                }
            }
            if (ptnlVGK != null)
            {
                try
                {
                    b = Encoding.ASCII.GetString(ptnlVGK, 0, ptnlVGK.Length).Split(",*\r\n".ToCharArray());
                    if (!string.IsNullOrEmpty(b[2]) && !string.IsNullOrEmpty(b[3]))
                    {
                        // Unlike RMC, field 3 here is read as month, day, then two-digit year, and
                        // field 2 holds the time.
                        int month = (int)MyParse(b[3].Substring(0, 2));
                        int day = (int)MyParse(b[3].Substring(2, 2));
                        int year = 2000 + (int)MyParse(b[3].Substring(4));
                        int hour = (int)MyParse(b[2].Substring(0, 2));
                        int minute = (int)MyParse(b[2].Substring(2, 2));
                        int second = (int)MyParse(b[2].Substring(4));
                        int mss = (int)((MyParse(b[2].Substring(4)) - second) * 1000 + 0.1);
                        //检查年月日是否在异常范围
                        bool dateIsLegal = true;

                        if (year < 1981) { year = 1981; dateIsLegal = false; };
                        if (year > 2100) { year = 2100; dateIsLegal = false; };
                        if (month < 1) { month = 1; dateIsLegal = false; };
                        if (month > 12) { month = 12; dateIsLegal = false; };
                        if (day < 1) { day = 1; dateIsLegal = false; };
                        if (day > 31) { day = 20; dateIsLegal = false; };
                        if (hour < 0) { hour = 0; dateIsLegal = false; };
                        if (hour > 24) { hour = 20; dateIsLegal = false; };
                        if (minute < 0) { minute = 0; dateIsLegal = false; };
                        if (minute > 60) { minute = 20; dateIsLegal = false; };
                        if (second < 0) { second = 0; dateIsLegal = false; };
                        if (second > 60) { second = 20; dateIsLegal = false; };
                        if (mss < 0) { mss = 0; dateIsLegal = false; };
                        if (mss > 1000) { mss = 20; dateIsLegal = false; };

                        bool isLegal = false;
                        if (mss == 1000)
                        {
                            mss = 0;
                            second++;
                        }
                        if (second == 60)
                        {
                            second = 0;
                            minute++;
                        }
                        if (minute == 60)
                        {
                            minute = 0;
                            hour++;
                        }
                        if (hour == 24)
                        {
                            hour = 0;
                            isLegal = true;
                        }
                        Msg.Time.Data = new DateTime(year, month, day, hour, minute, second, mss);
                        if (isLegal) Msg.Time.Data = Msg.Time.Data.AddDays(1);
                        if (dateIsLegal) Msg.Time.GetNew = true;
                    }
                    // Latitude, longitude and height are stored as parsed, without the
                    // degree-minute handling or hemisphere sign used for GGA.
                    Msg.Position.Data.Blh84.B = MyParse(b[4]);
                    Msg.Position.Data.Blh84.L = MyParse(b[5]);
                    Msg.Position.Data.Blh84.H = MyParse(b[6]);
                    //定位解类型
                    string quality = b[7];
                    // Field 7 uses its own mapping from GetText codes to solution types, which is
                    // not the GGA mapping. Several codes share RTDSolution and RTKFixedSoluton,
                    // and an empty field means no solution.
                    if (quality == GetText(52) || quality == GetText(626) || quality == string.Empty)
                        Msg.Position.Data.PositionType = GpsPositionType.NoSolution;
                    else if (quality == GetText(656))
                        Msg.Position.Data.PositionType = GpsPositionType.SBASSolution;
                    else if (quality == GetText(650) || quality == GetText(1094) || quality == GetText(856))
                        Msg.Position.Data.PositionType = GpsPositionType.RTDSolution;
                    else if (quality == GetText(850) || quality == GetText(644))
                        Msg.Position.Data.PositionType = GpsPositionType.RTKFixedSoluton;
                    else if (quality == GetText(632))
                        Msg.Position.Data.PositionType = GpsPositionType.SingleSolution;
                    else if (quality == GetText(638))
                        Msg.Position.Data.PositionType = GpsPositionType.RTKFloatSolution;
                    else
                        Msg.Position.Data.PositionType = GpsPositionType.Unkown;
                    // Field 8 is a satellite count. For RTK fixed or float results it goes to
                    // SharedNum, and otherwise to TrackNum[0], so the two counts never update
                    // together from this sentence.
                    int num = (int)MyParse(b[8]);
                    if (Msg.Position.Data.PositionType == GpsPositionType.RTKFixedSoluton || Msg.Position.Data.PositionType == GpsPositionType.RTKFloatSolution)
                    {
                        Msg.Position.Data.SharedNum = num;
                    }
                    else
                    {
                        Msg.Position.Data.TrackNum[0] = num;
                    }
                    // Field 9 sets both PDOP holders at once, which keeps Msg.Pdop and
                    // Msg.DOP.PDop equal.
                    Msg.Pdop.Data = (Msg.DOP.Data.PDop = MyParse(b[9]));
                    Msg.Position.GetNew = true;
                    Msg.DOP.GetNew = true;
                    Msg.Pdop.GetNew = true;

                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "PndlParse:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    ptnlVGK = null;
                }
            }
            // Fields are read at fixed bit offsets starting at 36, right after the 12-bit message
            // number. Two variable-length name strings shift everything after them. A frame
            // shorter than the offsets need throws inside the bit readers, and the error is
            // logged.
            if (rtcm1021 != null)
            {
                try
                {
                    // A 5-bit length, followed by that many 8-bit characters. For length 4 the
                    // characters sit at bits 41, 49, 57 and 65, and c becomes 41 + 32 = 73.
                    int sorLength = (int)GetUnsignedBits(rtcm1021, 36, 5);
                    Msg.Rtcm1021.Data.SorName = new char[sorLength];
                    for (int i = 0; i < sorLength; i++)
                    {
                        Msg.Rtcm1021.Data.SorName[i] = (char)GetUnsignedBits(rtcm1021, 41 + i * 8, 8);
                    }
                    int c = 41 + sorLength * 8;
                    int tarLength = (int)GetUnsignedBits(rtcm1021, c, 5);
                    Msg.Rtcm1021.Data.TarName = new char[tarLength];
                    for (int i = 0; i < tarLength; i++)
                    {
                        Msg.Rtcm1021.Data.TarName[i] = (char)GetUnsignedBits(rtcm1021, c + 5 + i * 8, 8);
                    }
                    // c now points just past the second name. The fixed fields after it are packed
                    // back to back: each offset equals the previous offset plus its width (for
                    // example c+29 with 19 bits, then c+48), ending at c + 390.
                    c = c + 5 + 8 * tarLength;
                    Msg.Rtcm1021.Data.Num_Identify = (int)GetUnsignedBits(rtcm1021, c, 8);
                    Msg.Rtcm1021.Data.Idr_TransMsg = (int)GetUnsignedBits(rtcm1021, c + 8, 10);
                    Msg.Rtcm1021.Data.Num_Plate = (int)GetUnsignedBits(rtcm1021, c + 18, 5);
                    Msg.Rtcm1021.Data.Idr_Compute = (int)GetUnsignedBits(rtcm1021, c + 23, 4);
                    Msg.Rtcm1021.Data.Idr_Height = (int)GetUnsignedBits(rtcm1021, c + 27, 2);
                    // The integers read here are multiplied by the factors shown. Signed and
                    // unsigned fields are chosen per field, so swapping a reader would change the
                    // value of any field whose top bit is set.
                    Msg.Rtcm1021.Data.Bv = 2 * (int)GetSignedBits(rtcm1021, c + 29, 19);
                    Msg.Rtcm1021.Data.Lv = 2 * (int)GetSignedBits(rtcm1021, c + 48, 20);
                    Msg.Rtcm1021.Data.DeltaBv = 2 * (int)GetUnsignedBits(rtcm1021, c + 68, 14);
                    Msg.Rtcm1021.Data.DeltaLv = 2 * (int)GetUnsignedBits(rtcm1021, c + 82, 14);
                    Msg.Rtcm1021.Data.Dx = 0.001 * GetSignedBits(rtcm1021, c + 96, 23);
                    Msg.Rtcm1021.Data.Dy = 0.001 * GetSignedBits(rtcm1021, c + 119, 23);
                    Msg.Rtcm1021.Data.Dz = 0.001 * GetSignedBits(rtcm1021, c + 142, 23);
                    Msg.Rtcm1021.Data.R1 = 0.00002 * GetSignedBits(rtcm1021, c + 165, 32);
                    Msg.Rtcm1021.Data.R2 = 0.00002 * GetSignedBits(rtcm1021, c + 197, 32);
                    Msg.Rtcm1021.Data.R3 = 0.00002 * GetSignedBits(rtcm1021, c + 229, 32);
                    Msg.Rtcm1021.Data.Ds = 0.00001 * GetSignedBits(rtcm1021, c + 261, 25);
                    Msg.Rtcm1021.Data.As = 0.001 * GetUnsignedBits(rtcm1021, c + 286, 24);
                    Msg.Rtcm1021.Data.Bs = 0.001 * GetUnsignedBits(rtcm1021, c + 310, 25);
                    Msg.Rtcm1021.Data.At = 0.001 * GetUnsignedBits(rtcm1021, c + 335, 24);
                    Msg.Rtcm1021.Data.Bt = 0.001 * GetUnsignedBits(rtcm1021, c + 359, 25);
                    Msg.Rtcm1021.Data.Idr_HorizonH = (int)GetUnsignedBits(rtcm1021, c + 384, 3);
                    Msg.Rtcm1021.Data.Idr_VerticalH = (int)GetUnsignedBits(rtcm1021, c + 387, 3);
                    Msg.Rtcm1021.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "Rtcm1021:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    rtcm1021 = null;
                }
            }
            // Unlike 1021, this layout has no variable-length parts, so every field is at a fixed
            // offset from bit 36.
            if (rtcm1023 != null)
            {
                try
                {
                    int n = 36;
                    Msg.Rtcm1023.Data.Num_Identify = (int)GetUnsignedBits(rtcm1023, n, 8);
                    Msg.Rtcm1023.Data.PShif_Indicator = GetUnsignedBits(rtcm1023, n + 8, 1) == 1;
                    Msg.Rtcm1023.Data.VShif_Indicator = GetUnsignedBits(rtcm1023, n + 9, 1) == 1;
                    Msg.Rtcm1023.Data.Origin_B = GetSignedBits(rtcm1023, n + 10, 21) * 0.5;
                    Msg.Rtcm1023.Data.Origin_L = GetSignedBits(rtcm1023, n + 31, 22) * 0.5;
                    Msg.Rtcm1023.Data.DeltaBe = GetUnsignedBits(rtcm1023, n + 53, 12) * 0.5;
                    Msg.Rtcm1023.Data.DeltaLe = GetUnsignedBits(rtcm1023, n + 65, 12) * 0.5;
                    Msg.Rtcm1023.Data.MeanDelta_B = GetSignedBits(rtcm1023, n + 77, 8) * 0.5;
                    Msg.Rtcm1023.Data.MeanDelta_L = GetSignedBits(rtcm1023, n + 85, 8) * 0.5;
                    Msg.Rtcm1023.Data.MeanDelta_H = GetSignedBits(rtcm1023, n + 93, 15) * 0.01;
                    // Sixteen residual triples follow, each 27 bits (three 9-bit signed values),
                    // starting at n + 108. They fill GridShiftPara slots 0 to 15 and end at n +
                    // 108 + 16 × 27 = n + 540, where the indicator fields begin.
                    for (int i = 0; i < 16; i++)
                    {
                        GridShift cpa = new GridShift();
                        cpa.Residual_B = GetSignedBits(rtcm1023, n + 108 + i * 27 + 0, 9) * 0.00003;
                        cpa.Residual_L = GetSignedBits(rtcm1023, n + 108 + i * 27 + 9, 9) * 0.00003;
                        cpa.Residual_H = GetSignedBits(rtcm1023, n + 108 + i * 27 + 18, 9) * 0.001;
                        Msg.Rtcm1023.Data.GridShiftPara[i] = cpa;
                    }
                    Msg.Rtcm1023.Data.PIM_Indicator = (int)GetUnsignedBits(rtcm1023, n + 540, 2);
                    Msg.Rtcm1023.Data.VIM_Indicator = (int)GetUnsignedBits(rtcm1023, n + 542, 2);
                    Msg.Rtcm1023.Data.PGQ_Indicator = (int)GetUnsignedBits(rtcm1023, n + 544, 3);
                    Msg.Rtcm1023.Data.VGQ_Indicator = (int)GetUnsignedBits(rtcm1023, n + 547, 3);
                    Msg.Rtcm1023.Data.MJD = (int)GetUnsignedBits(rtcm1023, n + 550, 16);
                    Msg.Rtcm1023.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "Rtcm1023:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");

                }
                finally
                {
                    rtcm1023 = null;
                }
            }
            if (nmeaHDT != null)
            {
                try
                {
                    b = Encoding.ASCII.GetString(nmeaHDT, 0, nmeaHDT.Length).Split(",*\r\n".ToCharArray());
                    // Field 1 is the heading. An empty field stores 0.0 and still raises GetNew.
                    Msg.AziDegree.Data = (string.IsNullOrEmpty(b[1]) ? 0.0 : Trans.ParseDouble(b[1]));
                    Msg.AziDegree.GetNew = true;
                }
                catch (Exception ex)
                {
                    QUADATIA_IO.AppendStringToFile(QUADATIA_IO.CurrentPath + GetText(862), DateTime.Now + "HdtParse:" + ex.Message + "\r\n" + ex.StackTrace + "\r\n");
                }
                finally
                {
                    nmeaHDT = null;
                }
            }
            // Called after every field above has been parsed and cleared.
            base.Analyze();
        }

        /// <summary>
        /// 寻找载波的类型
        /// </summary>
        /// <param name="prn"></param>
        /// <returns></returns>
        public GGA_Prn_Type GetPrnType(int prn)
        {
            // Splits a PRN into ranges: 1 to 32 GPS, 33 to 64 SBAS, 65 to 96 GLONASS, and 161 to
            // 197 BDS. Zero, negative numbers, 97 to 160 and anything above 197 give UNKNOW. These
            // ranges match the offsets Analyze adds to GSV PRNs.
            if ((prn <= 0x20) && (prn > 0))
            {
                return GGA_Prn_Type.GPS;
            }
            if ((prn > 0x20) && (prn <= 0x40))
            {
                return GGA_Prn_Type.SBAS;
            }
            if ((prn > 0x40) && (prn <= 0x60))
            {
                return GGA_Prn_Type.GLONASS;
            }
            if ((prn > 0xa0) && (prn <= 0xc5))
            {
                return GGA_Prn_Type.BDS;
            }
            return GGA_Prn_Type.UNKNOW;
        }

        /// <summary>
        /// Result of GetPrnType. Analyze keeps one list per named constellation, and UNKNOW
        /// satellites are left out of the per-constellation pruning.
        /// </summary>
        public enum GGA_Prn_Type
        {
            GPS,
            SBAS,
            GLONASS,
            /// <summary>
            /// 北斗星座
            /// </summary>
            BDS,
            UNKNOW
        }

        /// <summary>
        /// Every sentence-content comparison and the log file name in this class go through this
        /// lookup by number. The result is cast to string, so the lookup must return a string for
        /// each id used.
        /// </summary>
        internal static string GetText(int id)
        {
            return (string)GpsNetStrings.Get(id);
        }
    }
}
