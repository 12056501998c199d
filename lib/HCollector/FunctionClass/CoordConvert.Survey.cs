using System;

namespace HCollector.FunctionClass
{
    public partial class CoordConvert
    {
        /// <summary>
        /// How far the local grid is turned from the projection's (the plane four parameters' rotation), in
        /// degrees; 0 without four parameters. The map window takes it off the azimuths it shows.
        /// </summary>
        public double ChangeUnEvenCoord()
        {
            if (DatumPar.PaneModel != (int)QUADATIA.CoordLib.Coord.PaneEnum.FourPara)
                return 0;
            return DatumPar.FPs.T * 180.0 / Math.PI;
        }
    }
}
