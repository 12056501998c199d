using System;

namespace QUADATIA.CoordLib
{
    /// <summary>
    /// The coordinate math of the survey software: geodetic and earth-centred coordinates, map
    /// projections, the datum transformations (Bursa-Wolf seven and three parameters, one-step,
    /// plane four parameters) and height fitting. Angles are radians, lengths metres; x is north
    /// and y east. An ellipsoid is given by its semi-major axis and its flattening (a value above 1
    /// is read as inverse flattening, the way the ellipsoid tables store it).
    /// </summary>
    public static class Coord
    {
        /// <summary>
        /// Datum transformation method (QUADATIADatumPar.ConvertModel). The user tools and the
        /// coordinate-system editor name the same values differently; Four is the tools' plane
        /// four-parameter method, which applies no three-dimensional transformation.
        /// </summary>
        public enum ConvertEnum
        {
            Without = 0, Four = 0,
            Bursa = 1, Seven = 1, CONVERT_BURSA = 1,
            Molodensky = 2, Three = 2, CONVERT_7ParaST = 2,
            FourPara = 3, OneStep = 3, CONVERT_7ParaTS = 3,
            PolyRegression = 4, CONVERT_MAPFIT_PLANE = 4
        }

        /// <summary>Height fitting model (QUADATIADatumPar.HFixModel).</summary>
        public enum HFixEnum
        {
            Unknow = 0,
            Constant = 1, Stable_point = 1,
            Plane = 2, Stable_Comm_point = 2, Inloss = 2,
            Surface = 3, Surface_point = 3, Fix = 3
        }

        /// <summary>Plane correction applied after projection (QUADATIADatumPar.PaneModel).</summary>
        public enum PaneEnum
        {
            Without = 0, FourPara = 1, TFourPara = 2, XYGrid = 3, HFixGrid = 3, FFourPara = 4, PolyFit = 5
        }

        /// <summary>Map projection (QUADATIADatumPar.ProjModel), in the order of the editor's list.</summary>
        public enum ProjectionEnum
        {
            prjTransverseMercator = 0, QUADATIA = 0,
            prjUTM = 1, UTM = 1, UTM投影坐标系 = 1,
            prjGaussKruger = 2, GK6 = 2, G_K带投影坐标系6度分带 = 2,
            prjTransverseMercatorOrigin = 3, GK3 = 3, G_K带投影坐标系3度分带 = 3,
            prjMeractor = 4, L3 = 4,
            prjMercatorSphere = 5, L6 = 5,
            prjStereo70 = 6, GK30 = 6,
            prjPolarStereographic = 7, GK60 = 7,
            prjObliqueStereographic = 8,
            prjCassini = 9,
            prjLambertConformalConic = 10, LCC = 10,
            prjHotineObliqueMercator = 11,
            prjHotineObliqueMercatorAzimuth = 12
        }

        #region Ellipsoid and earth-centred coordinates

        private static double Flattening(double f)
        {
            return f > 1.0 ? 1.0 / f : f;
        }

        /// <summary>Geodetic latitude, longitude and height to earth-centred X, Y, Z.</summary>
        public static void BtoX(double a, double f, double B, double L, double H, ref double X, ref double Y, ref double Z)
        {
            double fl = Flattening(f);
            double e2 = fl * (2 - fl);
            double N = a / Math.Sqrt(1 - e2 * Math.Sin(B) * Math.Sin(B));
            X = (N + H) * Math.Cos(B) * Math.Cos(L);
            Y = (N + H) * Math.Cos(B) * Math.Sin(L);
            Z = (N * (1 - e2) + H) * Math.Sin(B);
        }

        /// <summary>Earth-centred X, Y, Z to geodetic latitude, longitude and height.</summary>
        public static void XtoB(double a, double f, double X, double Y, double Z, ref double B, ref double L, ref double H)
        {
            double fl = Flattening(f);
            double e2 = fl * (2 - fl);
            double p = Math.Sqrt(X * X + Y * Y);
            L = Math.Atan2(Y, X);
            double b = Math.Atan2(Z, p * (1 - e2));
            double N = a;
            for (int i = 0; i < 20; i++)
            {
                N = a / Math.Sqrt(1 - e2 * Math.Sin(b) * Math.Sin(b));
                double next = Math.Atan2(Z + e2 * N * Math.Sin(b), p);
                if (Math.Abs(next - b) < 1e-15)
                {
                    b = next;
                    break;
                }
                b = next;
            }
            N = a / Math.Sqrt(1 - e2 * Math.Sin(b) * Math.Sin(b));
            B = b;
            H = Math.Abs(Math.Cos(b)) > 1e-10 ? p / Math.Cos(b) - N : Math.Abs(Z) - N * (1 - e2);
        }

        #endregion

        #region Projections

        private static double[] KruegerAlpha(double n)
        {
            double n2 = n * n, n3 = n2 * n, n4 = n3 * n, n5 = n4 * n, n6 = n5 * n;
            return new double[]
            {
                n / 2 - 2.0 / 3 * n2 + 5.0 / 16 * n3 + 41.0 / 180 * n4 - 127.0 / 288 * n5 + 7891.0 / 37800 * n6,
                13.0 / 48 * n2 - 3.0 / 5 * n3 + 557.0 / 1440 * n4 + 281.0 / 630 * n5 - 1983433.0 / 1935360 * n6,
                61.0 / 240 * n3 - 103.0 / 140 * n4 + 15061.0 / 26880 * n5 + 167603.0 / 181440 * n6,
                49561.0 / 161280 * n4 - 179.0 / 168 * n5 + 6601661.0 / 7257600 * n6,
                34729.0 / 80640 * n5 - 3418889.0 / 1995840 * n6,
                212378941.0 / 319334400 * n6
            };
        }

        private static double[] KruegerBeta(double n)
        {
            double n2 = n * n, n3 = n2 * n, n4 = n3 * n, n5 = n4 * n, n6 = n5 * n;
            return new double[]
            {
                n / 2 - 2.0 / 3 * n2 + 37.0 / 96 * n3 - 1.0 / 360 * n4 - 81.0 / 512 * n5 + 96199.0 / 604800 * n6,
                1.0 / 48 * n2 + 1.0 / 15 * n3 - 437.0 / 1440 * n4 + 46.0 / 105 * n5 - 1118711.0 / 3870720 * n6,
                17.0 / 480 * n3 - 37.0 / 840 * n4 - 209.0 / 4480 * n5 + 5569.0 / 90720 * n6,
                4397.0 / 161280 * n4 - 11.0 / 504 * n5 - 830251.0 / 7257600 * n6,
                4583.0 / 161280 * n5 - 108847.0 / 3991680 * n6,
                20648693.0 / 638668800 * n6
            };
        }

        private static double Atanh(double x)
        {
            return 0.5 * Math.Log((1 + x) / (1 - x));
        }

        private static double Asinh(double x)
        {
            return Math.Log(x + Math.Sqrt(x * x + 1));
        }

        /// <summary>Tangent of the conformal latitude.</summary>
        private static double ConformalTan(double B, double e)
        {
            double s = Math.Sin(B);
            return Math.Sinh(Atanh(s) - e * Atanh(e * s));
        }

        /// <summary>Geodetic latitude from the tangent of the conformal latitude (Newton iteration).</summary>
        private static double FromConformalTan(double tp, double e)
        {
            double e2 = e * e;
            double tau = tp;
            for (int i = 0; i < 20; i++)
            {
                double sigma = Math.Sinh(e * Atanh(e * tau / Math.Sqrt(1 + tau * tau)));
                double tpi = tau * Math.Sqrt(1 + sigma * sigma) - sigma * Math.Sqrt(1 + tau * tau);
                double d = (tp - tpi) / Math.Sqrt(1 + tpi * tpi) * (1 + (1 - e2) * tau * tau) / ((1 - e2) * Math.Sqrt(1 + tau * tau));
                tau += d;
                if (Math.Abs(d) < 1e-15)
                {
                    break;
                }
            }
            return Math.Atan(tau);
        }

        /// <summary>Transverse Mercator (Krueger series): northing and easting from the central meridian, unscaled.</summary>
        private static void TMForward(double a, double fl, double B, double l, out double xi, out double eta, out double A)
        {
            double n = fl / (2 - fl);
            double e = Math.Sqrt(fl * (2 - fl));
            A = a / (1 + n) * (1 + n * n / 4 + Math.Pow(n, 4) / 64 + Math.Pow(n, 6) / 256);
            double t = ConformalTan(B, e);
            double xip = Math.Atan2(t, Math.Cos(l));
            double etap = Asinh(Math.Sin(l) / Math.Sqrt(t * t + Math.Cos(l) * Math.Cos(l)));
            double[] al = KruegerAlpha(n);
            xi = xip;
            eta = etap;
            for (int j = 1; j <= 6; j++)
            {
                xi += al[j - 1] * Math.Sin(2 * j * xip) * Math.Cosh(2 * j * etap);
                eta += al[j - 1] * Math.Cos(2 * j * xip) * Math.Sinh(2 * j * etap);
            }
        }

        private static void TMInverse(double a, double fl, double xi, double eta, out double B, out double l)
        {
            double n = fl / (2 - fl);
            double e = Math.Sqrt(fl * (2 - fl));
            double[] be = KruegerBeta(n);
            double xip = xi, etap = eta;
            for (int j = 1; j <= 6; j++)
            {
                xip -= be[j - 1] * Math.Sin(2 * j * xi) * Math.Cosh(2 * j * eta);
                etap -= be[j - 1] * Math.Cos(2 * j * xi) * Math.Sinh(2 * j * eta);
            }
            double tp = Math.Sin(xip) / Math.Sqrt(Math.Sinh(etap) * Math.Sinh(etap) + Math.Cos(xip) * Math.Cos(xip));
            l = Math.Atan2(Math.Sinh(etap), Math.Cos(xip));
            B = FromConformalTan(tp, e);
        }

        private enum ProjectionKind { TransverseMercator, UTM, Mercator, MercatorSphere, Unsupported }

        private static ProjectionKind KindOf(ProjectionEnum proj)
        {
            switch (proj)
            {
                case ProjectionEnum.prjTransverseMercator:
                case ProjectionEnum.prjGaussKruger:
                case ProjectionEnum.prjTransverseMercatorOrigin:
                    return ProjectionKind.TransverseMercator;
                case ProjectionEnum.prjUTM:
                    return ProjectionKind.UTM;
                case ProjectionEnum.prjMeractor:
                    return ProjectionKind.Mercator;
                case ProjectionEnum.prjMercatorSphere:
                    return ProjectionKind.MercatorSphere;
                default:
                    return ProjectionKind.Unsupported;
            }
        }

        private static double ScaleOf(ProjectionKind kind, QUADATIAProjPars pps)
        {
            if (pps.Ko != 0)
            {
                return pps.Ko;
            }
            return kind == ProjectionKind.UTM ? 0.9996 : 1.0;
        }

        /// <summary>Zone number of the central meridian for the zoned projections, 0 for the others.</summary>
        private static double ZoneOf(ProjectionEnum proj, double Lo)
        {
            double lo = Lo * 180 / Math.PI;
            switch (proj)
            {
                case ProjectionEnum.G_K带投影坐标系3度分带:
                    return Math.Round(lo / 3);
                case ProjectionEnum.G_K带投影坐标系6度分带:
                    return Math.Floor(lo / 6) + 1;
                case ProjectionEnum.UTM投影坐标系:
                    return Math.Floor((lo + 180) / 6) + 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Map projection forward: B, L to x (north) and y (east) with the central meridian Lo,
        /// origin latitude Bo, scale Ko and false northing/easting NF/EF of pps. zone receives the
        /// zone number of a zoned projection. north adds 10000 km to southern latitudes, east puts
        /// the zone number in front of y (zone x 1000 km).
        /// </summary>
        public static void Btox(ProjectionEnum proj, double a, double f, QUADATIAProjPars pps, double B, double L, ref double zone, ref double x, ref double y, bool north, bool east)
        {
            double fl = Flattening(f);
            ProjectionKind kind = KindOf(proj);
            double k0 = ScaleOf(kind, pps);
            double l = L - pps.Lo;
            double n, e;
            switch (kind)
            {
                case ProjectionKind.TransverseMercator:
                case ProjectionKind.UTM:
                {
                    double xi, eta, A, xi0, eta0;
                    TMForward(a, fl, B, l, out xi, out eta, out A);
                    TMForward(a, fl, pps.Bo, 0, out xi0, out eta0, out A);
                    n = k0 * A * (xi - xi0);
                    e = k0 * A * eta;
                    break;
                }
                case ProjectionKind.Mercator:
                case ProjectionKind.MercatorSphere:
                {
                    double ecc = kind == ProjectionKind.Mercator ? Math.Sqrt(fl * (2 - fl)) : 0;
                    double kc = k0 * Math.Cos(pps.Bc) / Math.Sqrt(1 - ecc * ecc * Math.Sin(pps.Bc) * Math.Sin(pps.Bc));
                    n = kc * a * Asinh(ConformalTan(B, ecc));
                    e = kc * a * l;
                    break;
                }
                default:
                    throw new NotSupportedException(proj.ToString());
            }
            zone = ZoneOf(proj, pps.Lo);
            x = pps.NF + n;
            y = pps.EF + e;
            if (north && B < 0)
            {
                x += 10000000;
            }
            if (east)
            {
                y += zone * 1000000;
            }
        }

        /// <summary>Map projection inverse of Btox; H receives h unchanged.</summary>
        public static void xtoB(ProjectionEnum proj, double a, double f, QUADATIAProjPars pps, double x, double y, double h, ref double B, ref double L, ref double H, bool north, bool east)
        {
            double fl = Flattening(f);
            ProjectionKind kind = KindOf(proj);
            double k0 = ScaleOf(kind, pps);
            if (east)
            {
                y -= ZoneOf(proj, pps.Lo) * 1000000;
            }
            if (north && x > 10000000 - 1e-3 && kind != ProjectionKind.Mercator && kind != ProjectionKind.MercatorSphere)
            {
                x -= 10000000;
            }
            double n = x - pps.NF;
            double e = y - pps.EF;
            double l;
            switch (kind)
            {
                case ProjectionKind.TransverseMercator:
                case ProjectionKind.UTM:
                {
                    double xi0, eta0, A;
                    TMForward(a, fl, pps.Bo, 0, out xi0, out eta0, out A);
                    TMInverse(a, fl, n / (k0 * A) + xi0, e / (k0 * A), out B, out l);
                    break;
                }
                case ProjectionKind.Mercator:
                case ProjectionKind.MercatorSphere:
                {
                    double ecc = kind == ProjectionKind.Mercator ? Math.Sqrt(fl * (2 - fl)) : 0;
                    double kc = k0 * Math.Cos(pps.Bc) / Math.Sqrt(1 - ecc * ecc * Math.Sin(pps.Bc) * Math.Sin(pps.Bc));
                    B = FromConformalTan(Math.Sinh(n / (kc * a)), ecc);
                    l = e / (kc * a);
                    break;
                }
                default:
                    throw new NotSupportedException(proj.ToString());
            }
            L = pps.Lo + l;
            H = h;
        }

        #endregion

        #region Transformations

        /// <summary>Bursa-Wolf (small rotations, linear form): X' = D + (1 + m) X + W X.</summary>
        public static void Bursa(QUADATIASevenPar sps, ref double X, ref double Y, ref double Z)
        {
            double m = sps.K - 1;
            double x = X, y = Y, z = Z;
            X = sps.DX + (1 + m) * x + sps.WZ * y - sps.WY * z;
            Y = sps.DY - sps.WZ * x + (1 + m) * y + sps.WX * z;
            Z = sps.DZ + sps.WY * x - sps.WX * y + (1 + m) * z;
        }

        /// <summary>Inverse of Bursa.</summary>
        public static void BursaInverse(QUADATIASevenPar sps, ref double X, ref double Y, ref double Z)
        {
            double k = sps.K;
            double[,] M =
            {
                { k, sps.WZ, -sps.WY },
                { -sps.WZ, k, sps.WX },
                { sps.WY, -sps.WX, k }
            };
            double[] r = Solve(M, new double[] { X - sps.DX, Y - sps.DY, Z - sps.DZ });
            X = r[0];
            Y = r[1];
            Z = r[2];
        }

        /// <summary>Plane four-parameter transformation of x, y (rotation T and scale K about X0, Y0, then the shift).</summary>
        public static void xtox(QUADATIAFourPar fps, ref double x, ref double y)
        {
            double dx = x - fps.X0;
            double dy = y - fps.Y0;
            x = fps.X0 + fps.DX + fps.K * (Math.Cos(fps.T) * dx - Math.Sin(fps.T) * dy);
            y = fps.Y0 + fps.DY + fps.K * (Math.Sin(fps.T) * dx + Math.Cos(fps.T) * dy);
        }

        /// <summary>Inverse of xtox.</summary>
        public static void xtoxInverse(QUADATIAFourPar fps, ref double x, ref double y)
        {
            double dx = x - fps.X0 - fps.DX;
            double dy = y - fps.Y0 - fps.DY;
            x = fps.X0 + (Math.Cos(fps.T) * dx + Math.Sin(fps.T) * dy) / fps.K;
            y = fps.Y0 + (-Math.Sin(fps.T) * dx + Math.Cos(fps.T) * dy) / fps.K;
        }

        /// <summary>Height anomaly (Z - H) of the fitted surface at X, Y.</summary>
        public static double HFixCalus(HFixEnum type, ZHDHFixPar hps, double X, double Y)
        {
            double dx = X - hps.X0;
            double dy = Y - hps.Y0;
            switch (type)
            {
                case HFixEnum.Constant:
                    return hps.A;
                case HFixEnum.Plane:
                    return hps.A + hps.B * dx + hps.C * dy;
                case HFixEnum.Surface:
                    return hps.A + hps.B * dx + hps.C * dy + hps.D * dx * dx + hps.E * dy * dy + hps.F * dx * dy;
                default:
                    return 0;
            }
        }

        private static bool IsBursa(int convertModel)
        {
            return convertModel == (int)ConvertEnum.Seven || convertModel == (int)ConvertEnum.Three || convertModel == (int)ConvertEnum.OneStep;
        }

        private static bool FourParOf(QUADATIADatumPar datumPar, out QUADATIAFourPar fps)
        {
            switch ((PaneEnum)datumPar.PaneModel)
            {
                case PaneEnum.FourPara:
                    fps = datumPar.FPs;
                    return true;
                case PaneEnum.TFourPara:
                    fps = datumPar.TFPs;
                    return true;
                case PaneEnum.FFourPara:
                    fps = datumPar.FFPs;
                    return true;
                default:
                    fps = default(QUADATIAFourPar);
                    return false;
            }
        }

        /// <summary>
        /// WGS84 (source ellipsoid) B, L, H to local x, y, h through the datum transformation, the
        /// projection, the height fitting and the plane correction of datumPar.
        /// </summary>
        public static void BLHtoxyh(QUADATIADatumPar datumPar, QUADATIATempPar tempPar, double B, double L, double H, ref double x, ref double y, ref double h)
        {
            QUADATIAEllipser src = tempPar.pEllipser[datumPar.SouceEllips];
            QUADATIAEllipser loc = tempPar.pEllipser[datumPar.LocalEllips];
            QUADATIAEllipser proj = src;
            if (IsBursa(datumPar.ConvertModel))
            {
                double X = 0, Y = 0, Z = 0;
                BtoX(src.A, src.F, B, L, H, ref X, ref Y, ref Z);
                Bursa(datumPar.SPs, ref X, ref Y, ref Z);
                if (datumPar.ConvertModel != (int)ConvertEnum.OneStep)
                {
                    proj = loc;
                }
                XtoB(proj.A, proj.F, X, Y, Z, ref B, ref L, ref H);
            }
            double zone = 0;
            Btox((ProjectionEnum)datumPar.ProjModel, proj.A, proj.F, datumPar.PPs, B, L, ref zone, ref x, ref y, datumPar.PPs.North, datumPar.PPs.Eath);
            h = H;
            if (datumPar.HeightModel == 1)
            {
                h = H - HFixCalus((HFixEnum)datumPar.HFixModel, datumPar.HPs, x, y);
            }
            QUADATIAFourPar fps;
            if (FourParOf(datumPar, out fps))
            {
                xtox(fps, ref x, ref y);
            }
        }

        /// <summary>Inverse of BLHtoxyh: local x, y, h to source B, L, H.</summary>
        public static void xyhtoBLH(QUADATIADatumPar datumPar, QUADATIATempPar tempPar, double x, double y, double h, ref double B, ref double L, ref double H)
        {
            QUADATIAEllipser src = tempPar.pEllipser[datumPar.SouceEllips];
            QUADATIAEllipser loc = tempPar.pEllipser[datumPar.LocalEllips];
            bool bursa = IsBursa(datumPar.ConvertModel);
            QUADATIAEllipser proj = bursa && datumPar.ConvertModel != (int)ConvertEnum.OneStep ? loc : src;
            QUADATIAFourPar fps;
            if (FourParOf(datumPar, out fps))
            {
                xtoxInverse(fps, ref x, ref y);
            }
            if (datumPar.HeightModel == 1)
            {
                h = h + HFixCalus((HFixEnum)datumPar.HFixModel, datumPar.HPs, x, y);
            }
            xtoB((ProjectionEnum)datumPar.ProjModel, proj.A, proj.F, datumPar.PPs, x, y, h, ref B, ref L, ref H, datumPar.PPs.North, datumPar.PPs.Eath);
            if (bursa)
            {
                double X = 0, Y = 0, Z = 0;
                BtoX(proj.A, proj.F, B, L, H, ref X, ref Y, ref Z);
                BursaInverse(datumPar.SPs, ref X, ref Y, ref Z);
                XtoB(src.A, src.F, X, Y, Z, ref B, ref L, ref H);
            }
        }

        #endregion

        #region Parameter estimation

        /// <summary>
        /// Datum parameters from control points (WGS84 B, L, H with local x, y, h): Seven solves
        /// the seven Bursa-Wolf parameters by least squares (local points go back to the local
        /// ellipsoid through the inverse projection), OneStep the same on the source ellipsoid,
        /// Three the mean shift of the points.
        /// </summary>
        public static void GetSevenPar(QUADATIACalusSeven[] points, ConvertEnum convertEnum, ProjectionEnum proj, QUADATIAProjPars pps, double srcA, double srcF, double locA, double locF, ref QUADATIASevenPar sps)
        {
            if (points == null || points.Length == 0)
            {
                throw new ArgumentException("points");
            }
            if (convertEnum == ConvertEnum.OneStep)
            {
                locA = srcA;
                locF = srcF;
            }
            int n = points.Length;
            double[][] s = new double[n][];
            double[][] t = new double[n][];
            for (int i = 0; i < n; i++)
            {
                double X = 0, Y = 0, Z = 0, B = 0, L = 0, H = 0;
                BtoX(srcA, srcF, points[i].B, points[i].L, points[i].H, ref X, ref Y, ref Z);
                s[i] = new double[] { X, Y, Z };
                xtoB(proj, locA, locF, pps, points[i].x, points[i].y, points[i].h, ref B, ref L, ref H, pps.North, pps.Eath);
                BtoX(locA, locF, B, L, H, ref X, ref Y, ref Z);
                t[i] = new double[] { X, Y, Z };
            }
            QUADATIASevenPar result = new QUADATIASevenPar();
            if (convertEnum == ConvertEnum.Three)
            {
                for (int i = 0; i < n; i++)
                {
                    result.DX += (t[i][0] - s[i][0]) / n;
                    result.DY += (t[i][1] - s[i][1]) / n;
                    result.DZ += (t[i][2] - s[i][2]) / n;
                }
                sps = result;
                return;
            }
            if (n < 3)
            {
                throw new ArgumentException("points");
            }
            // Unknowns DX, DY, DZ, m, WX, WY, WZ, about the centroid of the source points.
            double cx = 0, cy = 0, cz = 0;
            for (int i = 0; i < n; i++)
            {
                cx += s[i][0] / n;
                cy += s[i][1] / n;
                cz += s[i][2] / n;
            }
            double[,] A = new double[3 * n, 7];
            double[] b = new double[3 * n];
            for (int i = 0; i < n; i++)
            {
                double x = s[i][0] - cx, y = s[i][1] - cy, z = s[i][2] - cz;
                int r = 3 * i;
                A[r, 0] = 1; A[r, 3] = x; A[r, 5] = -z; A[r, 6] = y;
                A[r + 1, 1] = 1; A[r + 1, 3] = y; A[r + 1, 4] = z; A[r + 1, 6] = -x;
                A[r + 2, 2] = 1; A[r + 2, 3] = z; A[r + 2, 4] = -y; A[r + 2, 5] = x;
                b[r] = t[i][0] - s[i][0];
                b[r + 1] = t[i][1] - s[i][1];
                b[r + 2] = t[i][2] - s[i][2];
            }
            double[] p = LeastSquares(A, b);
            result.K = 1 + p[3];
            result.WX = p[4];
            result.WY = p[5];
            result.WZ = p[6];
            // Back from the centroid: D = D' - m c - W c.
            result.DX = p[0] - p[3] * cx - result.WZ * cy + result.WY * cz;
            result.DY = p[1] - p[3] * cy + result.WZ * cx - result.WX * cz;
            result.DZ = p[2] - p[3] * cz - result.WY * cx + result.WX * cy;
            sps = result;
        }

        /// <summary>Plane four parameters (DX, DY, rotation T, scale K) from source/target pairs by least squares.</summary>
        public static void GetFourPar(QUADATIACalusFour[] points, int count, ref QUADATIAFourPar fps)
        {
            if (points == null || count < 2)
            {
                throw new ArgumentException("points");
            }
            double sx = 0, sy = 0, tx = 0, ty = 0;
            for (int i = 0; i < count; i++)
            {
                sx += points[i].SX / count;
                sy += points[i].SY / count;
                tx += points[i].DX / count;
                ty += points[i].DY / count;
            }
            double num = 0, num2 = 0, den = 0;
            for (int i = 0; i < count; i++)
            {
                double x = points[i].SX - sx, y = points[i].SY - sy;
                double u = points[i].DX - tx, v = points[i].DY - ty;
                num += x * u + y * v;
                num2 += x * v - y * u;
                den += x * x + y * y;
            }
            if (den == 0)
            {
                throw new ArgumentException("points");
            }
            double ca = num / den, sa = num2 / den;
            QUADATIAFourPar result = default(QUADATIAFourPar);
            result.K = Math.Sqrt(ca * ca + sa * sa);
            result.T = Math.Atan2(sa, ca);
            result.DX = tx - (ca * sx - sa * sy);
            result.DY = ty - (sa * sx + ca * sy);
            fps = result;
        }

        /// <summary>Height fitting parameters (anomaly Z - H) by least squares about the centroid X0, Y0.</summary>
        public static void GetHFixPar(QUADATIACalusH[] points, int count, HFixEnum type, ref ZHDHFixPar hps)
        {
            ZHDHFixPar result = new ZHDHFixPar();
            int terms;
            switch (type)
            {
                case HFixEnum.Constant: terms = 1; break;
                case HFixEnum.Plane: terms = 3; break;
                case HFixEnum.Surface: terms = 6; break;
                default:
                    hps = result;
                    return;
            }
            if (points == null || count < terms)
            {
                throw new ArgumentException("points");
            }
            for (int i = 0; i < count; i++)
            {
                result.X0 += points[i].X / count;
                result.Y0 += points[i].Y / count;
            }
            double[,] A = new double[count, terms];
            double[] b = new double[count];
            for (int i = 0; i < count; i++)
            {
                double dx = points[i].X - result.X0, dy = points[i].Y - result.Y0;
                double[] row = { 1, dx, dy, dx * dx, dy * dy, dx * dy };
                for (int j = 0; j < terms; j++)
                {
                    A[i, j] = row[j];
                }
                b[i] = points[i].Z - points[i].H;
            }
            double[] p = LeastSquares(A, b);
            result.A = p[0];
            if (terms > 1)
            {
                result.B = p[1];
                result.C = p[2];
            }
            if (terms > 3)
            {
                result.D = p[3];
                result.E = p[4];
                result.F = p[5];
            }
            hps = result;
        }

        /// <summary>Least squares through the normal equations with the columns scaled to unit length.</summary>
        private static double[] LeastSquares(double[,] A, double[] b)
        {
            int m = A.GetLength(0), n = A.GetLength(1);
            double[] scale = new double[n];
            for (int j = 0; j < n; j++)
            {
                double s = 0;
                for (int i = 0; i < m; i++)
                {
                    s += A[i, j] * A[i, j];
                }
                scale[j] = s > 0 ? 1 / Math.Sqrt(s) : 1;
            }
            double[,] N = new double[n, n];
            double[] u = new double[n];
            for (int j = 0; j < n; j++)
            {
                for (int k = 0; k < n; k++)
                {
                    double s = 0;
                    for (int i = 0; i < m; i++)
                    {
                        s += A[i, j] * A[i, k];
                    }
                    N[j, k] = s * scale[j] * scale[k];
                }
                double t = 0;
                for (int i = 0; i < m; i++)
                {
                    t += A[i, j] * b[i];
                }
                u[j] = t * scale[j];
            }
            double[] p = Solve(N, u);
            for (int j = 0; j < n; j++)
            {
                p[j] *= scale[j];
            }
            return p;
        }

        /// <summary>Gaussian elimination with partial pivoting; throws on a singular system.</summary>
        private static double[] Solve(double[,] M, double[] v)
        {
            int n = v.Length;
            double[,] a = (double[,])M.Clone();
            double[] b = (double[])v.Clone();
            for (int c = 0; c < n; c++)
            {
                int piv = c;
                for (int r = c + 1; r < n; r++)
                {
                    if (Math.Abs(a[r, c]) > Math.Abs(a[piv, c]))
                    {
                        piv = r;
                    }
                }
                if (Math.Abs(a[piv, c]) < 1e-12)
                {
                    throw new InvalidOperationException("singular");
                }
                for (int k = 0; k < n; k++)
                {
                    double tmp = a[c, k]; a[c, k] = a[piv, k]; a[piv, k] = tmp;
                }
                double tb = b[c]; b[c] = b[piv]; b[piv] = tb;
                for (int r = c + 1; r < n; r++)
                {
                    double q = a[r, c] / a[c, c];
                    for (int k = c; k < n; k++)
                    {
                        a[r, k] -= q * a[c, k];
                    }
                    b[r] -= q * b[c];
                }
            }
            double[] x = new double[n];
            for (int r = n - 1; r >= 0; r--)
            {
                double s = b[r];
                for (int k = r + 1; k < n; k++)
                {
                    s -= a[r, k] * x[k];
                }
                x[r] = s / a[r, r];
            }
            return x;
        }

        #endregion
    }
}
