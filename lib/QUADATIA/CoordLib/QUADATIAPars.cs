using System;
using System.Globalization;

namespace QUADATIA.CoordLib
{
    /// <summary>Angle text of the parameter editors: decimal degrees, or degrees:minutes:seconds.</summary>
    internal static class AngleText
    {
        public static string Format(double radians)
        {
            return (radians * 180 / Math.PI).ToString("R", CultureInfo.InvariantCulture);
        }

        public static double Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            string[] parts = text.Trim().Split(':');
            double deg = 0;
            double unit = 1;
            for (int i = 0; i < parts.Length && i < 3; i++)
            {
                deg += Math.Abs(double.Parse(parts[i], CultureInfo.InvariantCulture)) * unit;
                unit /= 60;
            }
            if (text.Trim().StartsWith("-"))
            {
                deg = -deg;
            }
            return deg * Math.PI / 180;
        }
    }

    /// <summary>Projection parameters; angles in radians, the sz properties are their editor text in degrees.</summary>
    public struct QUADATIAProjPars
    {
        /// <summary>Central meridian.</summary>
        public double Lo;
        /// <summary>Latitude of origin.</summary>
        public double Bo;
        /// <summary>Standard parallel of the Mercator projections.</summary>
        public double Bc;
        public double B1;
        public double B2;
        /// <summary>False northing.</summary>
        public double NF;
        /// <summary>False easting.</summary>
        public double EF;
        /// <summary>Scale factor (0: the projection's own, 1 or 0.9996 for UTM).</summary>
        public double Ko;
        /// <summary>Height of the projection plane.</summary>
        public double PH;
        public bool bAdd;
        /// <summary>Southern latitudes get a 10000 km false northing.</summary>
        public bool North;
        /// <summary>The zone number is put in front of the easting.</summary>
        public bool Eath;

        public string szLo { get { return AngleText.Format(Lo); } set { Lo = AngleText.Parse(value); } }
        public string szBo { get { return AngleText.Format(Bo); } set { Bo = AngleText.Parse(value); } }
        public string szBc { get { return AngleText.Format(Bc); } set { Bc = AngleText.Parse(value); } }
        public string szB1 { get { return AngleText.Format(B1); } set { B1 = AngleText.Parse(value); } }
        public string szB2 { get { return AngleText.Format(B2); } set { B2 = AngleText.Parse(value); } }
    }

    /// <summary>Seven Bursa-Wolf parameters: shifts in metres, rotations in radians, K the scale factor.</summary>
    public class QUADATIASevenPar
    {
        private const double SecondsPerRadian = 180 * 3600 / Math.PI;

        public double DX;
        public double DY;
        public double DZ;
        public double WX;
        public double WY;
        public double WZ;
        public double K = 1;

        /// <summary>Rotations in arc seconds.</summary>
        public double sWX { get { return WX * SecondsPerRadian; } set { WX = value / SecondsPerRadian; } }
        public double sWY { get { return WY * SecondsPerRadian; } set { WY = value / SecondsPerRadian; } }
        public double sWZ { get { return WZ * SecondsPerRadian; } set { WZ = value / SecondsPerRadian; } }

        public QUADATIASevenPar Clone()
        {
            return (QUADATIASevenPar)MemberwiseClone();
        }
    }

    /// <summary>Plane four parameters: shift DX, DY, rotation T (radians) and scale K about X0, Y0.</summary>
    public struct QUADATIAFourPar
    {
        public double DX;
        public double DY;
        public double T;
        public double K;
        public double X0;
        public double Y0;

        public string szT { get { return AngleText.Format(T); } set { T = AngleText.Parse(value); } }
    }

    /// <summary>Height fitting: anomaly = A + B dx + C dy + D dx² + E dy² + F dx dy about X0, Y0.</summary>
    public struct ZHDHFixPar
    {
        public double A;
        public double B;
        public double C;
        public double D;
        public double E;
        public double F;
        public double X0;
        public double Y0;
    }

    /// <summary>Parameters of the inclined-plane height model of the editor.</summary>
    public struct QUADATIATHPar
    {
        public double H0;
        public double Kb;
        public double Kl;
        public double N0;
        public double E0;
    }

    /// <summary>Parameters of the height model with a geodetic origin.</summary>
    public struct QUADATIAFHPar
    {
        public double H0;
        public double Kb;
        public double Kl;
        public double B0;
        public double L0;

        public string szB0 { get { return AngleText.Format(B0); } set { B0 = AngleText.Parse(value); } }
        public string szL0 { get { return AngleText.Format(L0); } set { L0 = AngleText.Parse(value); } }
    }

    /// <summary>Header of a correction grid file.</summary>
    public struct QUADATIAGridPar
    {
        public string FileName;
        public string GridName;
        public string MinB;
        public string MaxB;
        public string MinL;
        public string MaxL;
        public string IntervalB;
        public string IntervalL;
        public double StepB;
        public double StepL;
        public int Rows;
        public int Cols;
        public double XZero;
        public double a;
        public double b;
        public double c;
        public double d0;
        public double h0;
        public double f;
        public double dXInRad;
        public double dDegOffset;
        public double dPreScale;

        public int Columns { get { return Cols; } set { Cols = value; } }
    }

    /// <summary>One axis of the polynomial plane fit.</summary>
    public struct ParaPolyFitAxis
    {
        public double OriRso;
        public double OriCsni;
        public double R;
        public double A1;
        public double A2;
        public double A3;
        public double A4;
        public double A5;
    }

    /// <summary>Polynomial plane fit parameters, north and east.</summary>
    public class ParaPolyFit
    {
        public ParaPolyFitAxis N;
        public ParaPolyFitAxis E;

        public ParaPolyFit Clone()
        {
            return (ParaPolyFit)MemberwiseClone();
        }
    }

    /// <summary>One axis of the bilinear regression.</summary>
    public struct ParaPolyRegressionAxis
    {
        public double A00;
        public double A01;
        public double A10;
        public double A11;
    }

    /// <summary>Polynomial regression transformation parameters, north, east and up.</summary>
    public class ParaPolyRegression
    {
        public ParaPolyRegressionAxis N;
        public ParaPolyRegressionAxis E;
        public ParaPolyRegressionAxis U;

        public ParaPolyRegression Clone()
        {
            return (ParaPolyRegression)MemberwiseClone();
        }
    }

    /// <summary>Control point for the seven-parameter calculation: WGS84 B, L (radians), H and local x, y, h.</summary>
    public struct QUADATIACalusSeven
    {
        public double B;
        public double L;
        public double H;
        public double x;
        public double y;
        public double h;
    }

    /// <summary>Control point for the four-parameter calculation: source SX, SY and target DX, DY.</summary>
    public struct QUADATIACalusFour
    {
        public double SX;
        public double SY;
        public double DX;
        public double DY;
    }

    /// <summary>Control point for height fitting: plane X, Y, local height H and GPS height Z.</summary>
    public struct QUADATIACalusH
    {
        public double X;
        public double Y;
        public double Z;
        public double H;
    }

    /// <summary>Method of the coordinate-system editor's extension option.</summary>
    public enum ExpandMethod
    {
        CEModeInternalWedgeMethod1Normal = 0, 四参数 = 0,
        CEModeInternalWedgeMethod2Normal = 1, 直接变换 = 1,
        CEModeInternalWedgeMethod3Normal = 2, GAUSSDIRECT = 2
    }

    /// <summary>Offset of the ship's reference point.</summary>
    public class TruckPoint
    {
        public double dx;
        public double dy;
        public double dh;
    }

    /// <summary>Messages of the coordinate library.</summary>
    public static class ExceptionStr
    {
        public static string ee = "Input error";
    }
}
