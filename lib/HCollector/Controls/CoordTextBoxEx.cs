using System;
using System.Globalization;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;

namespace HCollector.Controls
{
    /// <summary>
    /// The latitude/longitude box of UIComponents (ControlLib.CoordTextBox) driven by the project's CoordUnits:
    /// Degree, DegreeMinute and DegreeMinSec are its DD, DM and DMS forms; NumberOnly makes it a plain number
    /// box (for plane coordinates), where Value is the number typed.
    /// </summary>
    public class CoordTextBoxEx : ControlLib.CoordTextBox
    {
        private CoordUnits inputMode = CoordUnits.Degree;

        public new CoordUnits InputMode
        {
            get { return inputMode; }
            set
            {
                double current = Value;
                inputMode = value;
                switch (value)
                {
                    case CoordUnits.DegreeMinute:
                        base.InputMode = CoordinateUnitFormat.DM;
                        break;
                    case CoordUnits.DegreeMinSec:
                        base.InputMode = CoordinateUnitFormat.DMS;
                        break;
                    default:
                        base.InputMode = CoordinateUnitFormat.DD;
                        break;
                }
                Value = current;
            }
        }

        private bool IsNumber
        {
            get { return inputMode == CoordUnits.NumberOnly; }
        }

        public new double Value
        {
            get
            {
                if (!IsNumber)
                    return base.Value;
                double number;
                return double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0.0;
            }
            set
            {
                if (IsNumber)
                    Text = value.ToString(CultureInfo.InvariantCulture);
                else
                    base.Value = value;
            }
        }

        // In NumberOnly mode the box edits like a plain text box, so the base's fixed-pattern caret rules
        // are skipped.
        protected override void OnGotFocus(EventArgs e)
        {
            if (!IsNumber)
                base.OnGotFocus(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!IsNumber)
                base.OnTextChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!IsNumber)
                base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!IsNumber)
                base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (!IsNumber)
                base.OnMouseUp(mevent);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!IsNumber)
                base.OnMouseMove(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!IsNumber)
            {
                base.OnKeyPress(e);
                return;
            }
            // Digits, a sign, the decimal point, an exponent and editing keys.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && "+-.eE".IndexOf(e.KeyChar) < 0)
                e.Handled = true;
        }
    }
}
