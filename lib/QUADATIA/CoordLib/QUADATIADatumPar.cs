using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace QUADATIA.CoordLib
{
    /// <summary>
    /// The parameters of one coordinate system: source and local ellipsoid, projection, datum
    /// transformation, plane correction and height model. A system file holds them as
    /// "name=value" lines between "[QUADATIADatumPar]" and "[END]"; text after "[END]" belongs
    /// to the caller.
    /// </summary>
    public class QUADATIADatumPar
    {
        private const string Header = "[QUADATIADatumPar]";
        private const string Footer = "[END]";

        public int nVersion = 20;
        public string SourceEllipsoid;
        public string LocalEllipsoid;
        public double SEAxis;
        public double SEOblate;
        public double LEAxis;
        public double LEOblate;
        /// <summary>Index of the source ellipsoid in the ellipsoid table (QUADATIATempPar).</summary>
        public int SouceEllips;
        /// <summary>Index of the local ellipsoid in the ellipsoid table.</summary>
        public int LocalEllips;
        /// <summary>Coord.ProjectionEnum.</summary>
        public int ProjModel = (int)Coord.ProjectionEnum.prjGaussKruger;
        /// <summary>Coord.ConvertEnum.</summary>
        public int ConvertModel;
        /// <summary>Coord.PaneEnum.</summary>
        public int PaneModel;
        /// <summary>Height model: 0 ellipsoidal height, 1 height fitting (HFixModel, HPs), 2 to 4 the editor's other models.</summary>
        public int HeightModel;
        /// <summary>Coord.HFixEnum.</summary>
        public int HFixModel;
        public QUADATIAProjPars PPs;
        public QUADATIASevenPar SPs = new QUADATIASevenPar();
        public QUADATIAFourPar FPs;
        public QUADATIAFourPar TFPs;
        public QUADATIAFourPar FFPs;
        public ZHDHFixPar HPs;
        public QUADATIATHPar THPs;
        public QUADATIAFHPar FHPs;
        public QUADATIAGridPar pXYGrid;
        public QUADATIAGridPar pHFixGrid;
        public ParaPolyFit PolyFit = new ParaPolyFit();
        public ParaPolyRegression PolyRegression = new ParaPolyRegression();
        public string XYGridFile = "";
        public string XYGridFile2 = "";
        public string BGridFile = "";
        public string LGridFile = "";
        public string HFixGridFile = "";
        public int helmertformula;
        public int e2formula;
        public int processingmode;
        public int IsEncrypted;
        public int IsEnable2ndXYGrid;
        public int IsEnableBGrid;
        public int IsEnableLGrid;
        public ExpandMethod expandmethod;

        public QUADATIADatumPar()
        {
            SetSourceEllipsoidPar(DatumLib.Ellipsoids[0].EllipserName);
            SetLocalEllipsoidPar(DatumLib.Ellipsoids[0].EllipserName);
            PPs.Ko = 1;
            PPs.EF = 500000;
            FPs.K = 1;
            TFPs.K = 1;
            FFPs.K = 1;
        }

        #region Other names of the members above
        public int EllipserIndex { get { return SouceEllips; } set { SouceEllips = value; } }
        public int LocalEllipserIndex { get { return LocalEllips; } set { LocalEllips = value; } }
        public int ToEllipse { get { return ProjModel; } set { ProjModel = value; } }
        public int NoProj { get { return ConvertModel; } set { ConvertModel = value; } }
        public Coord.ConvertEnum TransMode { get { return (Coord.ConvertEnum)ConvertModel; } set { ConvertModel = (int)value; } }
        public int HeightFitMode { get { return PaneModel; } set { PaneModel = value; } }
        public int HighType { get { return HeightModel; } set { HeightModel = value; } }
        public int HFixType { get { return HFixModel; } set { HFixModel = value; } }
        public string sEdIns { get { return HFixGridFile; } set { HFixGridFile = value; } }
        #endregion

        /// <summary>Takes the source ellipsoid's name, axis and flattening from the ellipsoid table; an unknown name keeps the old values.</summary>
        public void SetSourceEllipsoidPar(string name)
        {
            int i = DatumLib.IndexOf(name);
            if (i < 0)
            {
                return;
            }
            SourceEllipsoid = name;
            SouceEllips = i;
            SEAxis = DatumLib.Ellipsoids[i].EllipserAxis;
            SEOblate = DatumLib.Ellipsoids[i].EllipserOblate;
        }

        public void SetLocalEllipsoidPar(string name)
        {
            int i = DatumLib.IndexOf(name);
            if (i < 0)
            {
                return;
            }
            LocalEllipsoid = name;
            LocalEllips = i;
            LEAxis = DatumLib.Ellipsoids[i].EllipserAxis;
            LEOblate = DatumLib.Ellipsoids[i].EllipserOblate;
        }

        public void SetPane(int pane)
        {
            PaneModel = pane;
        }

        public QUADATIADatumPar Clone()
        {
            StringWriter w = new StringWriter();
            WriteDatumPar(w, null, true);
            QUADATIADatumPar copy = new QUADATIADatumPar();
            copy.Read(null, new StringReader(w.ToString()), true);
            return copy;
        }

        /// <summary>Writes the system to sw. The reader and the flag are not used; callers pass null and true.</summary>
        public void WriteDatumPar(TextWriter sw, TextReader trfIn, bool flag)
        {
            sw.WriteLine(Header);
            Write(sw, "", this);
            sw.WriteLine(Footer);
        }

        /// <summary>Reads a system written by WriteDatumPar from sr up to its end line; the writer and the flag are not used.</summary>
        public void Read(TextWriter s, TextReader sr, bool flag)
        {
            string line = sr.ReadLine();
            while (line != null && line.Trim() == "")
            {
                line = sr.ReadLine();
            }
            if (line == null || line.Trim() != Header)
            {
                throw new InvalidDataException("Not a coordinate system file");
            }
            while ((line = sr.ReadLine()) != null && line.Trim() != Footer)
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    Set(this, line.Substring(0, eq).Split('.'), 0, line.Substring(eq + 1));
                }
            }
        }

        private static void Write(TextWriter sw, string prefix, object value)
        {
            foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object v = field.GetValue(value);
                Type t = field.FieldType;
                if (t.IsPrimitive || t.IsEnum || t == typeof(string))
                {
                    string text = v == null ? "" : t == typeof(double) ? ((double)v).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(t.IsEnum ? (object)Convert.ToInt32(v) : v, CultureInfo.InvariantCulture);
                    sw.WriteLine(prefix + field.Name + "=" + text);
                }
                else if (v != null)
                {
                    Write(sw, prefix + field.Name + ".", v);
                }
            }
        }

        private static object Set(object target, string[] path, int index, string text)
        {
            FieldInfo field = target.GetType().GetField(path[index], BindingFlags.Public | BindingFlags.Instance);
            if (field == null)
            {
                return target;
            }
            Type t = field.FieldType;
            if (index < path.Length - 1)
            {
                object inner = field.GetValue(target) ?? Activator.CreateInstance(t);
                field.SetValue(target, Set(inner, path, index + 1, text));
            }
            else if (t == typeof(string))
            {
                field.SetValue(target, text);
            }
            else if (t.IsEnum)
            {
                field.SetValue(target, Enum.ToObject(t, int.Parse(text, CultureInfo.InvariantCulture)));
            }
            else if (t.IsPrimitive)
            {
                field.SetValue(target, Convert.ChangeType(text, t, CultureInfo.InvariantCulture));
            }
            return target;
        }
    }

    /// <summary>An ellipsoid: name, semi-major axis and inverse flattening, each under the names its callers use.</summary>
    public class QUADATIAEllipser
    {
        public string EllipserName;
        public double EllipserAxis;
        /// <summary>Inverse flattening, e.g. 298.257223563.</summary>
        public double EllipserOblate;

        public QUADATIAEllipser()
        {
        }

        public QUADATIAEllipser(string name, double axis, double oblate)
        {
            EllipserName = name;
            EllipserAxis = axis;
            EllipserOblate = oblate;
        }

        public string Elliper { get { return EllipserName; } set { EllipserName = value; } }
        public double Axis { get { return EllipserAxis; } set { EllipserAxis = value; } }
        public double A { get { return EllipserAxis; } set { EllipserAxis = value; } }
        public double a { get { return EllipserAxis; } set { EllipserAxis = value; } }
        public double Oblate { get { return EllipserOblate; } set { EllipserOblate = value; } }
        public double F { get { return EllipserOblate; } set { EllipserOblate = value; } }
        public double f { get { return EllipserOblate; } set { EllipserOblate = value; } }
    }

    /// <summary>The ellipsoid table, indexed by position or by name.</summary>
    public class QUADATIAEllipserList
    {
        private readonly QUADATIAEllipser[] items;

        public QUADATIAEllipserList(QUADATIAEllipser[] items)
        {
            this.items = items;
        }

        public int Length { get { return items.Length; } }

        public QUADATIAEllipser this[int index] { get { return items[index]; } }

        /// <summary>The ellipsoid of that name; throws KeyNotFoundException for an unknown name.</summary>
        public QUADATIAEllipser this[string name]
        {
            get
            {
                foreach (QUADATIAEllipser e in items)
                {
                    if (e.EllipserName == name)
                    {
                        return e;
                    }
                }
                throw new KeyNotFoundException(name);
            }
        }

        public static implicit operator QUADATIAEllipserList(QUADATIAEllipser[] items)
        {
            return new QUADATIAEllipserList(items);
        }
    }

    /// <summary>Working tables of the coordinate system: the ellipsoids it can refer to.</summary>
    public class QUADATIATempPar
    {
        public QUADATIAEllipserList pEllipser;

        public QUADATIATempPar()
        {
            QUADATIAEllipser[] table = new QUADATIAEllipser[DatumLib.Ellipsoids.Length];
            for (int i = 0; i < table.Length; i++)
            {
                QUADATIAEllipser e = DatumLib.Ellipsoids[i];
                table[i] = new QUADATIAEllipser(e.EllipserName, e.EllipserAxis, e.EllipserOblate);
            }
            pEllipser = table;
        }
    }

    /// <summary>The known ellipsoids.</summary>
    public static class DatumLib
    {
        public static readonly QUADATIAEllipser[] Ellipsoids =
        {
            new QUADATIAEllipser("WGS-84", 6378137.0, 298.257223563),
            new QUADATIAEllipser("Beijing-54", 6378245.0, 298.3),
            new QUADATIAEllipser("Xian-80", 6378140.0, 298.257),
            new QUADATIAEllipser("CGCS2000", 6378137.0, 298.257222101)
        };

        public static int IndexOf(string name)
        {
            for (int i = 0; i < Ellipsoids.Length; i++)
            {
                if (Ellipsoids[i].EllipserName == name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Gives ell the name and, for a known ellipsoid, its axis and flattening.</summary>
        public static void FillEllipsoID(QUADATIAEllipser ell, string name)
        {
            ell.EllipserName = name;
            int i = IndexOf(name);
            if (i >= 0)
            {
                ell.EllipserAxis = Ellipsoids[i].EllipserAxis;
                ell.EllipserOblate = Ellipsoids[i].EllipserOblate;
            }
        }

        /// <summary>The entry of the list box equal to name, or name itself when none is.</summary>
        public static string FindEllipsoidName(System.Windows.Forms.ComboBox box, string name)
        {
            foreach (object item in box.Items)
            {
                if (item.ToString() == name)
                {
                    return item.ToString();
                }
            }
            return name;
        }
    }

    /// <summary>Reads coordinate system files and the headers of their grid files.</summary>
    public static class DatumReader
    {
        /// <summary>Reads the system in path; ok is false (and default parameters returned) when it cannot be read.</summary>
        public static QUADATIADatumPar ReadDatumPar(string path, out bool ok, string geoPath)
        {
            QUADATIADatumPar datumPar = new QUADATIADatumPar();
            try
            {
                using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
                {
                    datumPar.Read(null, sr, true);
                }
                ok = true;
            }
            catch (Exception)
            {
                datumPar = new QUADATIADatumPar();
                ok = false;
            }
            return datumPar;
        }

        /// <summary>Names the plane grid of datumPar after its file in path; the grid values are not read.</summary>
        public static void GetXYGridHead(string path, ref QUADATIADatumPar datumPar)
        {
            datumPar.pXYGrid.FileName = datumPar.XYGridFile;
            datumPar.pXYGrid.GridName = Path.GetFileNameWithoutExtension(datumPar.XYGridFile ?? "");
        }

        /// <summary>Names the height grid of datumPar after its file in path; the grid values are not read.</summary>
        public static void GetHGridHead(string path, ref QUADATIADatumPar datumPar)
        {
            datumPar.pHFixGrid.FileName = datumPar.HFixGridFile;
            datumPar.pHFixGrid.GridName = Path.GetFileNameWithoutExtension(datumPar.HFixGridFile ?? "");
        }
    }
}
