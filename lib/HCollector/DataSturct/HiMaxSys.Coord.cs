using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    public static partial class HiMaxSys
    {
        private static CoordConvert currentCoord = new CoordConvert();

        /// <summary>The coordinate system of the open project: every B/L/H to x/y/h conversion goes through it.</summary>
        public static CoordConvert CurrentCoord
        {
            get { return currentCoord; }
            set { currentCoord = value; }
        }
    }
}
