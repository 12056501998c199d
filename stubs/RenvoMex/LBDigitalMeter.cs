// Stand-in for RenvoMex.IndustrialCtrls.Meters.LBDigitalMeter, the third-party digital meter control that
// StautusLabel and DFStautusLabel show their number in (the library is not served here). It holds the
// members those controls set and draws the value as text in the control's font and fore colour.
using System;
using System.Drawing;
using System.Windows.Forms;
using RenvoMex.IndustrialCtrls.Base;

namespace RenvoMex.IndustrialCtrls.Meters
{
    public class LBDigitalMeter : Control
    {
        private double value;
        private string format = "";
        private bool signed;

        public LBDigitalMeter()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// The number shown.
        /// </summary>
        public double Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        /// <summary>
        /// The .NET format string of the number ("##0.0"); empty for the plain form.
        /// </summary>
        public string Format
        {
            get { return format; }
            set { format = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// Whether the meter has a sign place; without one a negative number shows without its sign.
        /// </summary>
        public bool Signed
        {
            get { return signed; }
            set { signed = value; Invalidate(); }
        }

        /// <summary>
        /// A renderer that draws the meter instead of the built-in text; null for the built-in one.
        /// </summary>
        public ILBRenderer Renderer { get; set; }

        /// <summary>
        /// The text the meter draws for its value.
        /// </summary>
        public string DisplayText
        {
            get
            {
                double shown = signed ? value : Math.Abs(value);
                return format.Length == 0 ? shown.ToString() : shown.ToString(format);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Renderer != null)
            {
                Renderer.Draw(e.Graphics);
                return;
            }
            TextRenderer.DrawText(e.Graphics, DisplayText, Font, ClientRectangle, ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
