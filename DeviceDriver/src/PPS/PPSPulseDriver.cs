/*
 * Extracts binary group 7 records from a byte stream and turns each one into a GPS time plus its
 * PPS pulse data. SearchOne scans the shared receive buffer for a start marker and an end marker.
 * It copies the span between them into the PPSPulse field and drops everything up to the end from
 * the buffer. Analyze then consumes that field once, overlaying PosmvGroup7 on the bytes after a
 * six-byte header. SearchOne must run before Analyze for each record, because Analyze does nothing
 * while the field is null and clears it when done.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;

namespace DeviceDriver.PPS
{
    /// <summary>
    /// Pack = 1 removes padding, so the marshalled size is the sum of the fields, 8 + 6×4 + 4×2 +
    /// 4×1 = 44 bytes. Fields are read in declaration order, so Analyze needs a record of at least
    /// 50 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PosmvGroup7
    {
        [MarshalAs(UnmanagedType.R8)]
        public double Time1;    //gps星期秒
        [MarshalAs(UnmanagedType.U4)]
        public uint Time2;      //GPS星期
        [MarshalAs(UnmanagedType.U4)]
        public uint Data1;      //最近1PPS脉冲
        [MarshalAs(UnmanagedType.U4)]
        public uint Data2;      //最近2PPS脉冲
        [MarshalAs(UnmanagedType.U4)]
        public uint Data3;      //最近3PPS脉冲
        [MarshalAs(UnmanagedType.U4)]
        public uint Data4;      //最近4PPS脉冲
        [MarshalAs(UnmanagedType.U4)]
        public uint Data5;      //最近5PPS脉冲
        [MarshalAs(UnmanagedType.U2)]
        public ushort Data6;    //PPS Data A
        [MarshalAs(UnmanagedType.U2)]
        public ushort Data7;    //PPS Data B
        [MarshalAs(UnmanagedType.U2)]
        public ushort Para1;    //tl
        [MarshalAs(UnmanagedType.U2)]
        public ushort Para2;    //tf
        [MarshalAs(UnmanagedType.U1)]
        public byte Order;      //顺序位
        [MarshalAs(UnmanagedType.U1)]
        public byte XS;         //同步符
        [MarshalAs(UnmanagedType.U1)]
        public byte CRC;        //CRC
        [MarshalAs(UnmanagedType.U1)]
        public byte CRLF;       //CRLF
    }

    public class PPSPulseDriver : Protocol<PPSPulseProtocol>
    {
        /// <summary>
        /// The last complete record found by SearchOne; null means nothing is waiting for Analyze.
        /// </summary>
        byte[] PPSPulse;
        //  校验
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected byte GetChecksum(byte[] data, int start, int len)
        {
            // XORs len bytes starting at start: for example 0x01, 0x02 and 0x04 give 0x07. With
            // len 0 or 1 the result is just data[start].
            byte chksum = data[start];
            int i = 1;
            while (i < len)
            {
                chksum ^= data[i + start];
                i++;
            }
            return chksum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SearchOne(List<byte> buf)
        {
            // An index past the end of buf, as when a marker sits near the end of the bytes
            // received so far, throws. The empty catch then leaves buf and PPSPulse untouched, so
            // the scan retries once more bytes arrive.
            try
            {
                int si = 0;
                bool flagBegin = false;
                int beginPos = -1;
                while (si < buf.Count)
                {
                    if (flagBegin == false)
                    {
                        // A start is byte 0x24 with three marker bytes at offsets 3 to 5. Only the
                        // first match is kept until an end is found.
                        if ((buf[si] == 0x24) && (buf[si + 3] == 0x47) &&
                            (buf[si + 4] == 0x52) && (buf[si + 5] == 0x50))
                        {
                            flagBegin = true;
                            beginPos = si;
                        }
                    }
                    else if (flagBegin && buf[si] == 0x24 && buf[si + 1] == 0x23)
                    {
                        // The record runs from the start through both end bytes, 0x24 then 0x23.
                        // With beginPos 2 and the end at si 20, 20 + 1 - 2 + 1 = 20 bytes are
                        // copied. RemoveRange then drops indices 0 to si + 1, including any bytes
                        // before the start, and the break limits each call to one record.
                        PPSPulse = new byte[si + 1 - beginPos + 1];
                        buf.CopyTo(beginPos, PPSPulse, 0, PPSPulse.Length);
                        buf.RemoveRange(0, si + 2);
                        break;
                    }
                    si++;
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Analyze()
        {
            try
            {
                if (PPSPulse != null)
                {
                    // Resetting first means a record that fails the checks leaves Valid false.
                    Msg.Reset();
                    // The record must be long enough to fill the struct after the six header
                    // bytes, and the little-endian word at offset 1 must equal 7, before it is
                    // read as a group 7 record.
                    if (PPSPulse.Length >= 6 + Marshal.SizeOf(typeof(PosmvGroup7)) &&
                        BitConverter.ToUInt16(PPSPulse, 1) == 7)
                    {
                        PosmvGroup7 grp7;
                        // Pinning keeps the array from moving while its address is used to copy
                        // the struct out from offset 6. The handle is freed in finally even if the
                        // copy throws.
                        GCHandle hms = GCHandle.Alloc(PPSPulse, GCHandleType.Pinned);
                        try
                        {
                            grp7 = (PosmvGroup7)(Marshal.PtrToStructure(IntPtr.Add(hms.AddrOfPinnedObject(), 6), typeof(PosmvGroup7)));
                        }
                        finally
                        {
                            hms.Free();
                        }
                        // For example, Time2 = 1 and Time1 = 60.5 give 1980-01-13 00:01:00.500.
                        DateTime dtStart = new DateTime(1980, 1, 6);
                        // Time2 weeks and Time1 seconds are added to the GPS epoch 1980-01-06.
                        Msg.Time = dtStart.AddDays(grp7.Time2 * 7.0).AddSeconds(grp7.Time1);
                        // Flag holds the local tick count at the moment the record was decoded.
                        Msg.Flag = Environment.TickCount;
                        Msg.Valid = true;
                        // Passes the whole struct on to the GetPPSPulse subscriber, if there is
                        // one.
                        Msg.OnGetNewPulse(grp7);
                    }
                    // The record is cleared whether or not it passed the checks, so each record is
                    // analysed only once.
                    PPSPulse = null;
                }
            }
            catch
            {
                PPSPulse = null;
                Msg.Reset();
            }
        }
    }
}
