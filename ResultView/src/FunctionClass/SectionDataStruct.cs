/*
 * Plain mutable record pairing a mileage and height with a Collector.PointXY position; it has no
 * logic or validation.
 */
namespace ResultView.FunctionClass
{
    public class SectionDataStruct
    {
        /// <summary>里程</summary>
        public double Milleage;
        /// <summary>折算高程</summary>
        public double Height;
        /// <summary>断面上需要剥离的高程点位置</summary>
        public Collector.PointXY Position;
    }
}
