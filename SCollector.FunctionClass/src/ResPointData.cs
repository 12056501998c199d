/*
 * Pairs one raw record with per-point correction amounts, which ResFileInfo adds only when the
 * matching flag is set. The constructor creates OrgData, so it starts non-null.
 */
namespace SCollector.FunctionClass
{
    public class ResPointData
    {
        public int Code;
        public HCollector.DataSturct.SingleRecord OrgData;
        public float TideCorrect;
        public float DelayCorrect;
        public float HeightCorrect;
        public float SpeedCorrect;
        public float DraftCorrect;
        public float VelocityCorrect;
        public ResPointData()
        {
            OrgData = new HCollector.DataSturct.SingleRecord();
        }
    }
}
