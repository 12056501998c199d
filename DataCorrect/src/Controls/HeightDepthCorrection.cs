/*
 * Holds one record's height, depth and speed with their height and speed corrections, plus its
 * source record, and can copy itself field by field.
 */
using HCollector.DataSturct;
using System;

namespace DataCorrect.Controls
{
    public class HeightDepthCorrection : ICloneable
    {
        public SingleRecord OriginalDatas;
        public long Number;

        public long RecordNumber;

        public double HeightCorrection;

        public double SpeedCorrection;

        public double Height;

        public double Depth;

        public double Speed;

        public object Clone()
        {
            // Copies every field, but assigns OriginalDatas directly instead of copying it,
            // replacing the new SingleRecord made by the constructor.
            return new HeightDepthCorrection
            {
                Height = this.Height,
                Depth = this.Depth,
                HeightCorrection = this.HeightCorrection,
                SpeedCorrection = this.SpeedCorrection,
                Number = this.Number,
                RecordNumber = this.RecordNumber,
                Speed = this.Speed,
                OriginalDatas = this.OriginalDatas
            };
        }

        public HeightDepthCorrection()
        {
            OriginalDatas = new SingleRecord();
        }
    }
}
