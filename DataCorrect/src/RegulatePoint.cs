/*
 * Holds one point's values in public fields with no logic of its own; callers create it with the
 * empty constructor and then read or set the fields directly.
 */
namespace DataCorrect
{
    public class RegulatePoint
    {
        public double mSB;
        public double mSL;
        public double mSH;

        public double mTB;
        public double mTL;
        public double mTH;

        public string mPtName;

        public double mDB;
        public double mDL;
        public double mDH;
        public double mDN;
        public double mDE;
        public double mDz;

        public int mID;

        public bool mIsUsing;

        public long mStartTime;
        public long mstopTime;
        private string mTag;

        /// <summary>
        /// Leaves every number at zero, mIsUsing false and the strings null until callers assign
        /// them.
        /// </summary>
        public RegulatePoint()
        {
        }
    }
}
