using System;
using QUADATIA.CoordLib;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// A coordinate system in use: the parameters (DatumPar) with the ellipsoid table (TempPar),
    /// converting WGS84 latitude/longitude in degrees to local plane x (north), y (east) and
    /// height and back. HiMaxSys.CurrentCoord is the project's; new CoordConvert(longitude) is a
    /// WGS84 Gauss-Krueger plane about that meridian for local distances.
    /// </summary>
    public partial class CoordConvert
    {
        private QUADATIADatumPar datumPar;
        private QUADATIATempPar tempPar;

        public CoordConvert()
        {
            datumPar = new QUADATIADatumPar();
            tempPar = new QUADATIATempPar();
        }

        /// <summary>WGS84 Gauss-Krueger plane with its central meridian at centralLongitude (degrees).</summary>
        public CoordConvert(double centralLongitude)
            : this()
        {
            datumPar.ProjModel = (int)Coord.ProjectionEnum.prjTransverseMercator;
            datumPar.PPs.Lo = centralLongitude * Math.PI / 180;
        }

        public QUADATIADatumPar DatumPar
        {
            get { return datumPar; }
            set { datumPar = value; }
        }

        public QUADATIATempPar TempPar
        {
            get { return tempPar; }
            set { tempPar = value; }
        }

        public QUADATIAProjPars PPs
        {
            get { return datumPar.PPs; }
        }

        #region Conversions (degrees)

        public void BLHtoxyh(double B, double L, double H, ref double x, ref double y, ref double h)
        {
            Coord.BLHtoxyh(datumPar, tempPar, B * Math.PI / 180, L * Math.PI / 180, H, ref x, ref y, ref h);
        }

        public void xyhtoBLH(double x, double y, double h, ref double B, ref double L, ref double H)
        {
            Coord.xyhtoBLH(datumPar, tempPar, x, y, h, ref B, ref L, ref H);
            B = B * 180 / Math.PI;
            L = L * 180 / Math.PI;
        }

        public void BLtoxy(double B, double L, ref double x, ref double y)
        {
            double h = 0;
            BLHtoxyh(B, L, 0, ref x, ref y, ref h);
        }

        public void xytoBL(double x, double y, ref double B, ref double L)
        {
            double H = 0;
            xyhtoBLH(x, y, 0, ref B, ref L, ref H);
        }

        /// <summary>Plane distance in metres between two WGS84 positions (degrees).</summary>
        public double Distance(double B1, double L1, double B2, double L2)
        {
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            BLtoxy(B1, L1, ref x1, ref y1);
            BLtoxy(B2, L2, ref x2, ref y2);
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        /// <summary>Grid azimuth in degrees (0 to 360, clockwise from north) from the first position to the second.</summary>
        public double Azimuth(double B1, double L1, double B2, double L2)
        {
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            BLtoxy(B1, L1, ref x1, ref y1);
            BLtoxy(B2, L2, ref x2, ref y2);
            double a = Math.Atan2(y2 - y1, x2 - x1) * 180 / Math.PI;
            return a < 0 ? a + 360 : a;
        }

        #endregion

        #region Setting parameters

        /// <summary>Bursa-Wolf seven parameters; rotations in arc seconds, k the scale factor.</summary>
        public void SetSevenParams(double dx, double dy, double dz, double wx, double wy, double wz, double k)
        {
            SetBursa(Coord.ConvertEnum.Seven, dx, dy, dz, wx, wy, wz, k);
        }

        public void SetThreeParams(double dx, double dy, double dz)
        {
            SetBursa(Coord.ConvertEnum.Three, dx, dy, dz, 0, 0, 0, 1);
        }

        public void SetOneStepParams(double dx, double dy, double dz, double wx, double wy, double wz, double k)
        {
            SetBursa(Coord.ConvertEnum.OneStep, dx, dy, dz, wx, wy, wz, k);
        }

        private void SetBursa(Coord.ConvertEnum method, double dx, double dy, double dz, double wx, double wy, double wz, double k)
        {
            QUADATIASevenPar sps = new QUADATIASevenPar();
            sps.DX = dx;
            sps.DY = dy;
            sps.DZ = dz;
            sps.sWX = wx;
            sps.sWY = wy;
            sps.sWZ = wz;
            sps.K = k;
            datumPar.SPs = sps;
            datumPar.ConvertModel = (int)method;
            datumPar.PaneModel = (int)Coord.PaneEnum.Without;
            datumPar.HeightModel = 0;
        }

        /// <summary>Plane four parameters applied after projection; t in radians.</summary>
        public void SetFourParams(double dx, double dy, double t, double k)
        {
            datumPar.FPs.DX = dx;
            datumPar.FPs.DY = dy;
            datumPar.FPs.T = t;
            datumPar.FPs.K = k;
            datumPar.FPs.X0 = 0;
            datumPar.FPs.Y0 = 0;
            datumPar.PaneModel = (int)Coord.PaneEnum.FourPara;
        }

        /// <summary>Four parameters with height fitting and no three-dimensional transformation.</summary>
        public void SetFourAndHeightParams(double dx, double dy, double t, double k, Coord.HFixEnum type, ZHDHFixPar hps)
        {
            SetFourParams(dx, dy, t, k);
            datumPar.ConvertModel = (int)Coord.ConvertEnum.Four;
            SetHeightParams(type, hps);
        }

        public void SetHeightParams(Coord.HFixEnum type, ZHDHFixPar hps)
        {
            datumPar.HPs = hps;
            datumPar.HFixModel = (int)type;
            datumPar.HeightModel = 1;
        }

        /// <summary>Projection and central meridian (degrees), with the projection's scale factor.</summary>
        public void SetMeridian(Coord.ProjectionEnum projection, double meridian)
        {
            datumPar.ProjModel = (int)projection;
            datumPar.PPs.Lo = meridian * Math.PI / 180;
            datumPar.PPs.Ko = projection == Coord.ProjectionEnum.UTM投影坐标系 ? 0.9996 : 1;
        }

        #endregion
    }
}
