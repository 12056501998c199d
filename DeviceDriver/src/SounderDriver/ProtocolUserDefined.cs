namespace DeviceDriver.SounderDriver
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using HCollector.DataSturct;
    using QUADATIA.CommunicationLibrary;

    /// <summary>
    /// Reader for the sounder format the user defines (SounderMoreForm, saved in UserFormatDefine). A frame
    /// runs from the header bytes to the end bytes (CR LF when none are set). Each channel's depth is the text
    /// at its begin index and length, counted from the first header byte, in metres, decimetres or
    /// centimetres (unit 0, 1, 2); a channel is bad when the byte at its error index is its error character
    /// (255: no error character). The data type picks the high channel, the low one or both.
    /// </summary>
    public class ProtocolUserDefined : ProtocolSounder
    {
        private byte[] frame;

        public UserDefinedParams SounderParams;

        public override void SearchOne(List<byte> buf)
        {
            base.SearchOne(buf);
            byte[] head = SounderParams._dataHead ?? new byte[0];
            byte[] end = SounderParams._dataEnd == null || SounderParams._dataEnd.Length == 0
                ? new byte[] { 0x0D, 0x0A } : SounderParams._dataEnd;
            int start = IndexOf(buf, head, 0);
            if (start < 0)
            {
                return;
            }
            int stop = IndexOf(buf, end, start + head.Length);
            if (stop < 0)
            {
                return;
            }
            frame = new byte[stop - start];
            buf.CopyTo(start, frame, 0, frame.Length);
            buf.RemoveRange(0, stop + end.Length);
        }

        public override void Analyze()
        {
            base.Analyze();
            if (frame == null)
            {
                return;
            }
            try
            {
                UserDefinedParams p = SounderParams;
                double[] high = { Depth(p._indexHighBegin, p._indexHighLenth) };
                byte[] highQuality = { Quality(p._indexHighError, p._highError) };
                switch (p._dataType)
                {
                    case SounderInfo.SounderDataType.Low:
                        PublishDepth(p._dataType, new double[] { Depth(p._indexLowBegin, p._indexLowLenth) },
                            new byte[] { Quality(p._indexLowError, p._lowError) });
                        break;
                    case SounderInfo.SounderDataType.DF:
                        PublishDepth(p._dataType, new double[] { high[0], Depth(p._indexLowBegin, p._indexLowLenth) },
                            new byte[] { highQuality[0], Quality(p._indexLowError, p._lowError) });
                        break;
                    default:
                        PublishDepth(SounderInfo.SounderDataType.High, high, highQuality);
                        break;
                }
            }
            catch
            {
                Msg.Reset();
            }
            finally
            {
                frame = null;
            }
        }

        private double Depth(int begin, int length)
        {
            double scale = SounderParams._dataUnit == 1 ? 10 : SounderParams._dataUnit == 2 ? 100 : 1;
            return Trans.ParseDouble(Encoding.ASCII.GetString(frame, begin, length).Trim()) / scale;
        }

        private byte Quality(int index, byte error)
        {
            return (byte)(error != 255 && index < frame.Length && frame[index] == error ? 0 : 1);
        }

        private static int IndexOf(List<byte> buf, byte[] pattern, int from)
        {
            for (int i = from; i + pattern.Length <= buf.Count; i++)
            {
                int k = 0;
                while (k < pattern.Length && buf[i + k] == pattern[k])
                {
                    k++;
                }
                if (k == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
