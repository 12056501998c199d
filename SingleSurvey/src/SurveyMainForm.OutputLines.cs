/*
 * Builds text lines and checksummed sentences from a survey record, and writes configured marker
 * strings to an output serial port. Each formatter branches on the record's runtime type and
 * builds the whole line by string concatenation. A record that is not a TrackRecord is handled as
 * a SingleRecord, whose lines can carry a depth value; where a depthChannel argument is taken, 0
 * picks SampleDepthH and any other value picks SampleDepthL. Literal pieces and number formats
 * come from YsQADVep6TfJ95nwuhs by index, and the same index gives the same piece in every method.
 * Some lines also read yawData, recordedDistance, SurveyInfo or HiMaxSys at call time.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using HCollector.DataSturct;
using Survey;
using SingleSurvey.Controls;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// The line starts with the index supplied by the caller, then the long time string, then
        /// SampleB and SampleL in the format from index 824. A SingleRecord also gets both depths,
        /// high then low, behind their own separators (844 and 860), so its line has two more
        /// fields than a TrackRecord line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string FormatGeodeticLine(Object record, int index)
        {
            // A null record fails this test and falls through to the SingleRecord branch, as does
            // a record of any other type. There `as` yields null and the first member access
            // throws NullReferenceException. The same holds in every formatter and sentence
            // builder below.
            if (record is TrackRecord)
            {
                TrackRecord track = record as TrackRecord;
                return YsQADVep6TfJ95nwuhs(796) + index + YsQADVep6TfJ95nwuhs(814) + track.Time.ToLongTimeString() + YsQADVep6TfJ95nwuhs(814) + track.SampleB.ToString(YsQADVep6TfJ95nwuhs(824)) + YsQADVep6TfJ95nwuhs(814) + track.SampleL.ToString(YsQADVep6TfJ95nwuhs(824)) + YsQADVep6TfJ95nwuhs(776);
            }

            SingleRecord single = record as SingleRecord;
            return YsQADVep6TfJ95nwuhs(796) + index + YsQADVep6TfJ95nwuhs(814) + single.Time.ToLongTimeString() + YsQADVep6TfJ95nwuhs(814) + single.SampleB.ToString(YsQADVep6TfJ95nwuhs(824)) + YsQADVep6TfJ95nwuhs(814) + single.SampleL.ToString(YsQADVep6TfJ95nwuhs(824)) + YsQADVep6TfJ95nwuhs(844) + single.SampleDepthH.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(860) + single.SampleDepthL.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
        }

        /// <summary>
        /// The value argument does not come from the record. It is placed after north and east and
        /// before the heading read from SurveyInfo.Heading.Heading at call time, with the record's
        /// height last. The line opens with the 876 piece and HiMaxSys.CurrentDog, and both
        /// branches differ only in the record type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string FormatHeadingLine(Object record, int index, double value)
        {
            if (record is TrackRecord)
            {
                TrackRecord track = record as TrackRecord;
                return YsQADVep6TfJ95nwuhs(876) + HiMaxSys.CurrentDog + YsQADVep6TfJ95nwuhs(410) + track.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + track.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + value.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + SurveyInfo.Heading.Heading.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + track.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
            }

            SingleRecord single = record as SingleRecord;
            return YsQADVep6TfJ95nwuhs(876) + HiMaxSys.CurrentDog + YsQADVep6TfJ95nwuhs(410) + single.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + value.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + SurveyInfo.Heading.Heading.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
        }

        /// <summary>
        /// Position and height come first, then the selected depth channel (SingleRecord only),
        /// then the current distance and recordedDistance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string FormatDistanceLine(Object record, int depthChannel)
        {
            if (record is TrackRecord)
            {
                TrackRecord track = record as TrackRecord;
                // CurrentDistance and recordedDistance are read from form state at call time, so the
                // line reflects the current values rather than the values when the record was
                // taken.
                return YsQADVep6TfJ95nwuhs(894) + track.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + track.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + track.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(912) + yawData.CurrentDistance.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + recordedDistance.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
            }

            SingleRecord single = record as SingleRecord;
            // Any nonzero depthChannel, negative included, emits SampleDepthL, and 0 emits
            // SampleDepthH. TrackRecord lines carry no depth and use the 912 piece instead of 410
            // between height and distance.
            if (depthChannel != 0)
            {
                return YsQADVep6TfJ95nwuhs(894) + single.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleDepthL.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + yawData.CurrentDistance.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + recordedDistance.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
            }
            return YsQADVep6TfJ95nwuhs(894) + single.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleDepthH.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + yawData.CurrentDistance.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + recordedDistance.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
        }

        /// <summary>
        /// Holds the same position fields as FormatDistanceLine but no distance values, so it reads
        /// no instance state and can be static. The TrackRecord line closes with the 928 piece,
        /// while SingleRecord lines close with 776 after the chosen depth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string FormatPositionLine(Object record, int depthChannel)
        {
            if (record is TrackRecord)
            {
                TrackRecord track = record as TrackRecord;
                return YsQADVep6TfJ95nwuhs(894) + track.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + track.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + track.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(928);
            }

            SingleRecord single = record as SingleRecord;
            if (depthChannel != 0)
            {
                return YsQADVep6TfJ95nwuhs(894) + single.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleDepthL.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
            }
            return YsQADVep6TfJ95nwuhs(894) + single.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleDepthH.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
        }

        /// <summary>
        /// The time formatted with the 946 piece comes first. Unlike FormatPositionLine, a
        /// SingleRecord puts the selected depth before Height. For example, depthChannel 2 gives
        /// time, north, east, SampleDepthL, Height. A TrackRecord puts the 912 piece before Height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string FormatTimedPositionLine(Object record, int depthChannel)
        {
            if (record is TrackRecord)
            {
                TrackRecord track = record as TrackRecord;
                return track.Time.ToString(YsQADVep6TfJ95nwuhs(946)) + YsQADVep6TfJ95nwuhs(410) + track.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + track.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(912) + track.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
            }

            SingleRecord single = record as SingleRecord;
            if (depthChannel != 0)
            {
                return single.Time.ToString(YsQADVep6TfJ95nwuhs(946)) + YsQADVep6TfJ95nwuhs(410) + single.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleDepthL.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
            }
            return single.Time.ToString(YsQADVep6TfJ95nwuhs(946)) + YsQADVep6TfJ95nwuhs(410) + single.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleEast.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.SampleDepthH.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(410) + single.Height.ToString(YsQADVep6TfJ95nwuhs(564)) + YsQADVep6TfJ95nwuhs(776);
        }

        /// <summary>
        /// The body is the 968 piece, then north and east in the 584 format separated by the 984
        /// piece, then the time after the 994 piece, ending with the 410 piece. Only this body is
        /// passed to WrapWithChecksum, which adds the outer framing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string BuildPositionSentence(Object record)
        {
            string sentence;
            if (record is TrackRecord)
            {
                TrackRecord track = record as TrackRecord;
                sentence = YsQADVep6TfJ95nwuhs(968) + track.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(584)) + YsQADVep6TfJ95nwuhs(984) + track.SampleEast.ToString(YsQADVep6TfJ95nwuhs(584)) + YsQADVep6TfJ95nwuhs(994) + track.Time.ToString(YsQADVep6TfJ95nwuhs(946)) + YsQADVep6TfJ95nwuhs(410);
            }
            else
            {
                SingleRecord single = record as SingleRecord;
                sentence = YsQADVep6TfJ95nwuhs(968) + single.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(584)) + YsQADVep6TfJ95nwuhs(984) + single.SampleEast.ToString(YsQADVep6TfJ95nwuhs(584)) + YsQADVep6TfJ95nwuhs(994) + single.Time.ToString(YsQADVep6TfJ95nwuhs(946)) + YsQADVep6TfJ95nwuhs(410);
            }
            return WrapWithChecksum(sentence);
        }

        /// <summary>
        /// The layout is the same as BuildPositionSentence. Only the opening piece (1004) and the
        /// coordinate format (1020) differ, so a change to the shared separators or time format has
        /// to be made in both methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string BuildAltPositionSentence(Object record)
        {
            string sentence;
            if (record is TrackRecord)
            {
                TrackRecord track = record as TrackRecord;
                sentence = YsQADVep6TfJ95nwuhs(1004) + track.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(1020)) + YsQADVep6TfJ95nwuhs(984) + track.SampleEast.ToString(YsQADVep6TfJ95nwuhs(1020)) + YsQADVep6TfJ95nwuhs(994) + track.Time.ToString(YsQADVep6TfJ95nwuhs(946)) + YsQADVep6TfJ95nwuhs(410);
            }
            else
            {
                SingleRecord single = record as SingleRecord;
                sentence = YsQADVep6TfJ95nwuhs(1004) + single.SampleNorth.ToString(YsQADVep6TfJ95nwuhs(1020)) + YsQADVep6TfJ95nwuhs(984) + single.SampleEast.ToString(YsQADVep6TfJ95nwuhs(1020)) + YsQADVep6TfJ95nwuhs(994) + single.Time.ToString(YsQADVep6TfJ95nwuhs(946)) + YsQADVep6TfJ95nwuhs(410);
            }
            return WrapWithChecksum(sentence);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string WrapWithChecksum(string sentence)
        {
            // Encoding.ASCII turns any character outside 7-bit ASCII into '?', so the checksum
            // covers those replacement bytes rather than the original characters.
            byte[] bytes = Encoding.ASCII.GetBytes(sentence);
            // The checksum covers the whole body from offset 0. The leading 1034 piece, the 1040
            // piece and the 776 terminator added next are outside it, so they must stay after this
            // call.
            byte checksum = XorChecksum(bytes, 0, bytes.Length);
            // The checksum byte is rendered with the format from 1046 and placed between the 1040
            // piece and the 776 terminator.
            sentence = YsQADVep6TfJ95nwuhs(1034) + sentence + YsQADVep6TfJ95nwuhs(1040) + checksum.ToString(YsQADVep6TfJ95nwuhs(1046)) + YsQADVep6TfJ95nwuhs(776);
            return sentence;
        }

        /// <summary>
        /// Writes markStr1, markStr2 and markStr3 in that order, each as its own Write call
        /// followed by the 776 terminator. An empty string is skipped, so with two empty marks only
        /// one line is written, and with all three empty nothing is written. A null mark string
        /// throws on its Length check before anything for that mark is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnSerialOutput(OutPortFormat port)
        {
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1.Length != 0)
            {
                // The mark string is sent as stored in the configuration, with no checksum or
                // numeric formatting applied.
                port.CurSerialPort.Write(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1 + YsQADVep6TfJ95nwuhs(776));
            }
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2.Length != 0)
            {
                port.CurSerialPort.Write(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2 + YsQADVep6TfJ95nwuhs(776));
            }
            if (HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3.Length != 0)
            {
                port.CurSerialPort.Write(HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3 + YsQADVep6TfJ95nwuhs(776));
            }
        }
    }
}
