/*
 * Declares the record fields the export form knows of, plus a private struct pairing an ordered
 * field list with a single character.
 */
using System;

namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Other comes first, so it is the default value, and every element of a newly allocated
        /// RecordAttr array starts as Other.
        /// </summary>
        public enum RecordAttr
        {
            Other, code, North, East, Height, DepthH, DepthL, B, L, H, Time, Roll,Pitch,Heave,Heading,Speed,PDOP,GpsNum,GpsStatus,DepthD
        }
        private struct RecordOrder
        {
            /// <summary>
            /// Order of an export, in the chosen order.
            /// </summary>
            public RecordAttr[] Order;
            public Char flex;
        }
    }
}
