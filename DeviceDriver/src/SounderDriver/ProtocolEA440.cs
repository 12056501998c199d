/*
 * Parses the EA440 ASCII depth sentence. SearchOne scans the shared receive buffer for text from
 * "D#" to CR LF and stores the last complete sentence in EA440Info. Analyze then splits that
 * sentence on commas, publishes field 2 as a single high-frequency depth and clears the stored
 * sentence.
 */
namespace DeviceDriver.SounderDriver
{
    using Collector;
    using HCollector.DataSturct;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using QUADATIA.CommunicationLibrary;

    public class ProtocolEA440 : ProtocolSounder
    {
        private byte[] EA440Info;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProtocolEA440()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);
            try
            {
                // Two-state scan: state 0 looks for 0x44 0x23 ("D#"), and state 1 looks for CR LF.
                int i = 0;
                byte status = 0;
                int start = -1;
                while (i < buf.Count)
                {
                    switch (status)
                    {
                        case 0:
                            // At the last index, buf[i + 1] throws and the catch ends the scan,
                            // leaving the tail for the next call.
                            if ((buf[i] == 0x44) && (buf[i + 1] == 0x23))
                            {
                                start = i;
                                status = 1;
                            }
                            break;

                        case 1:
                            if ((buf[i] == 13) && (buf[i + 1] == 10))
                            {
                                // The length runs from start through the LF. With start 0 and CR
                                // at 10, that is 12 bytes.
                                this.EA440Info = new byte[((i + 1) - start) + 1];
                                buf.CopyTo(start, this.EA440Info, 0, this.EA440Info.Length);
                                // Removal starts at 0, so junk before "D#" is discarded along with
                                // the sentence.
                                buf.RemoveRange(0, i + 2);
                                status = 0;
                                // Setting i to -1 means the increment below restarts the scan at 0
                                // of the shortened buffer.
                                i = -1;
                            }
                            break;
                    }
                    i++;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Frame "D#,hhmmss.ss,12.34,M,...": comma fields, the time then the depth in metres in field 2.
        /// </summary>
        public override void Analyze()
        {
            base.Analyze();
            if (EA440Info == null)
            {
                return;
            }
            try
            {
                // For "D#,120000.00,12.34,M", fields[2] is "12.34", giving 12.34 metres.
                string[] fields = Encoding.ASCII.GetString(EA440Info).TrimEnd('\r', '\n').Split(',');
                PublishDepth(SounderInfo.SounderDataType.High, new double[] { Trans.ParseDouble(fields[2]) }, new byte[] { 1 });
            }
            catch
            {
                Msg.Reset();
            }
            finally
            {
                // Cleared in finally so a sentence is never published twice.
                EA440Info = null;
            }
        }
    }
}
