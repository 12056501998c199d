/*
 * A point's raw record plus its correction and speed values and a sampled flag. The constructor
 * creates an empty record, so OrgData starts non-null.
 */
namespace SCollector.FunctionClass
{
    public class TempPointData
    {
        public HCollector.DataSturct.SingleRecord OrgData;
        public float HighCorrect;
        public float LowCorrect;
        public bool IsSampled;
        public float Speed;
        public float SpeedCorrect;
        public float HeightCorrect;
        public TempPointData()
        {
            OrgData = new HCollector.DataSturct.SingleRecord();
        }
    }
}
