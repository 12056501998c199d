using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>Layout of the angle in a CoordTextBox.</summary>
    public enum AngleFormat
    {
        DegMinSec = 0, 度分秒 = 0,
        DegMin = 1,
        Latitude = 2,
        Longitude = 3
    }

    /// <summary>Unit an angle is written in by a CoordTextBox (Meter3 writes decimal degrees).</summary>
    public enum UnitFormat
    {
        Degree = 0, 度 = 0,
        DMS = 1,
        Radian = 2,
        Meter3 = 3
    }

    /// <summary>
    /// Text box for an angle, latitude or longitude. Value is always in degrees; the text shows it in
    /// UnitType (decimal degrees, degrees:minutes[:seconds] as AngleType lays them out, or radians)
    /// and reads back any of degrees, d:m, d:m:s or d°m′s″ with a sign or hemisphere letter.
    /// </summary>
    public class CoordTextBox : TextBox
    {
        private double value;
        private int decimalPlaces = 5;
        private AngleFormat angleType;
        private UnitFormat unitType;

        public AngleFormat AngleType
        {
            get { return angleType; }
            set { angleType = value; Text = Format(this.value); }
        }

        public UnitFormat UnitType
        {
            get { return unitType; }
            set { unitType = value; Text = Format(this.value); }
        }

        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; Text = Format(this.value); }
        }

        public double Value
        {
            get
            {
                double parsed;
                if (TryParse(Text, out parsed))
                {
                    value = parsed;
                }
                return value;
            }
            set
            {
                this.value = value;
                Text = Format(value);
            }
        }

        private string Format(double degrees)
        {
            string places = new string('0', Math.Max(decimalPlaces, 0));
            switch (unitType)
            {
                case UnitFormat.Radian:
                    return (degrees * Math.PI / 180).ToString("0." + places + "00", CultureInfo.InvariantCulture);
                case UnitFormat.DMS:
                    double a = Math.Abs(degrees);
                    int d = (int)a;
                    double minutes = (a - d) * 60;
                    string sign = degrees < 0 ? "-" : "";
                    if (angleType == AngleFormat.DegMin)
                    {
                        return sign + d + ":" + minutes.ToString("00." + places, CultureInfo.InvariantCulture);
                    }
                    int m = (int)minutes;
                    return sign + d + ":" + m.ToString("00") + ":" + ((minutes - m) * 60).ToString("00." + places, CultureInfo.InvariantCulture);
                default:
                    return degrees.ToString("0." + places, CultureInfo.InvariantCulture);
            }
        }

        private bool TryParse(string text, out double degrees)
        {
            degrees = 0;
            MatchCollection numbers = Regex.Matches(text ?? "", @"\d+(\.\d*)?");
            if (numbers.Count == 0 || numbers.Count > 3)
            {
                return false;
            }
            double scale = 1;
            foreach (Match n in numbers)
            {
                degrees += double.Parse(n.Value, CultureInfo.InvariantCulture) * scale;
                scale /= 60;
            }
            if (unitType == UnitFormat.Radian && numbers.Count == 1)
            {
                degrees = degrees * 180 / Math.PI;
            }
            string t = text.Trim().ToUpperInvariant();
            if (t.StartsWith("-") || t.EndsWith("S") || t.EndsWith("W"))
            {
                degrees = -degrees;
            }
            return true;
        }
    }
}
