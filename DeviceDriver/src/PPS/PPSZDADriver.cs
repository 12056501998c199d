/*
 * Extracts text ZDA time records from a byte stream and turns their date and time fields into
 * Msg.Time. SearchOne finds a start marker and a CR LF end in the shared buffer, stores the record
 * in PPSZDAPulse and trims the buffer. Analyze then verifies the record's XOR checksum and splits
 * it on commas. It sets Time, Flag and Valid before calling OnGetNewData. Each record is analysed
 * once, and then the field is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using Collector;

namespace DeviceDriver.PPS
{
    public class PPSZDADriver : Protocol<PPSZDAProtocol>
    {
        byte[] PPSZDAPulse;
        //校验
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected byte GetChecksum(byte[] data, int start, int len)
        {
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
            try
            {
                int c = 0;
                bool flagBegin = false;
                int beginPos = -1;
                while (c < buf.Count)
                {
                    if (flagBegin == false)
                    {
                        // A start is 0x24 with marker bytes at offsets 3 to 5. If too little data
                        // follows a candidate, the read throws, and the empty catch keeps the
                        // buffer for a later retry.
                        if ((buf[c] == 0x24) && (buf[c + 3] == 0x5A) &&
                            (buf[c + 4] == 0x44) && (buf[c + 5] == 0x41))
                        {
                            flagBegin = true;
                            beginPos = c;
                        }
                    }
                    else if (flagBegin && buf[c] == 0x0d &&
                        buf[c + 1] == 0x0a)
                    {
                        // Copies from the start through the CR LF pair, then removes every byte up
                        // to and including that pair.
                        PPSZDAPulse = new byte[c + 1 - beginPos + 1];
                        buf.CopyTo(beginPos, PPSZDAPulse, 0, PPSZDAPulse.Length);
                        buf.RemoveRange(0, c + 2);
                        break;
                    }
                    c++;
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
                if (PPSZDAPulse != null)
                {
                    Msg.Reset();

                    byte c1, c2;
                    // The checksum covers bytes from index 1 to Length - 6, skipping the start
                    // byte and the last five bytes. The value compared with it is read from the
                    // two characters just before the final CR LF.
                    c2 = GetChecksum(PPSZDAPulse, 1, PPSZDAPulse.Length - 6);
                    string s = StringStream.GetString(PPSZDAPulse);
                    int sLen = s.Length;
                    c1 = Byte.Parse(s.Substring(sLen - 4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                    if (c2 == c1)
                    {
                        // Field 1 holds hhmmss with an optional fraction; fields 2 to 4 hold day,
                        // month and year.
                        string[] parts = s.Split(new char[] { ',' });
                        int year = Int32.Parse(parts[4]);
                        int month = Int32.Parse(parts[3]);
                        int day = Int32.Parse(parts[2]);
                        int hour = Int32.Parse(parts[1].Substring(0, 2));
                        int minute = Int32.Parse(parts[1].Substring(2, 2));
                        int second = Int32.Parse(parts[1].Substring(4, 2));
                        // The fraction comes from the seconds text: "123456.78" yields 56.78,
                        // minus 56, times 1000, giving 780. The added 0.1 stops a float product
                        // just under a whole number from truncating one millisecond low.
                        int millisecond = (int)((Single.Parse(parts[1].Substring(4, parts[1].Length - 4)) - second) * 1000f + 0.1);

                        Msg.Time = new DateTime
                        (
                            year, month, day, hour, minute,
                            second, millisecond
                        );
                        Msg.Flag = Environment.TickCount;
                        Msg.Valid = true;
                        Msg.OnGetNewData();
                    }
                    // On a checksum mismatch the record is dropped and Msg stays reset.
                    PPSZDAPulse = null;
                }
            }
            catch
            {
                // A malformed field or an impossible date ends up here, which clears both the
                // record and Msg.
                PPSZDAPulse = null;
                Msg.Reset();
            }
        }
    }
}
