using System;

namespace SounderAutoControl.AutoControl
{
    /// <summary>
    /// One row of RangeTableBuilder's table: the recording range (RangeMin..RangeMax) used for depths in
    /// DepthRangeMin..DepthRangeMax, all in the depth units of the echo data.
    /// </summary>
    public struct DataStruct_Range
    {
        public Double RangeMin;
        public Double RangeMax;
        public Double DepthRangeMin;
        public Double DepthRangeMax;
    }
}
