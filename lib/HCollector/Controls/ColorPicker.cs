using System;
using System.Drawing;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>
    /// A drop-down list of colours, each drawn as a swatch (with its name when EnableText is set). Color is
    /// the chosen colour; setting one that is not in the list adds it. ColorChanged follows every change.
    /// </summary>
    public class ColorPicker : ComboBox
    {
        private static readonly Color[] Palette =
        {
            Color.Black, Color.White, Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta,
            Color.Orange, Color.Purple, Color.Brown, Color.Gray, Color.Silver, Color.Green, Color.Navy,
            Color.Maroon, Color.Olive, Color.Teal
        };

        private bool enableText = true;

        public event EventHandler ColorChanged;

        public ColorPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            foreach (Color color in Palette)
                Items.Add(color);
        }

        /// <summary>The chosen colour; Color.Empty when none is chosen.</summary>
        public Color Color
        {
            get { return SelectedItem is Color color ? color : Color.Empty; }
            set
            {
                if (value.IsEmpty)
                {
                    SelectedIndex = -1;
                    return;
                }
                int index = IndexOfColor(value);
                if (index < 0)
                    index = Items.Add(value);
                SelectedIndex = index;
            }
        }

        /// <summary>Whether the colour's name is written beside its swatch.</summary>
        public bool EnableText
        {
            get { return enableText; }
            set { enableText = value; Invalidate(); }
        }

        /// <summary>Set by the designer of the status window's hidden picker; the picker draws the same either way.</summary>
        public bool Pivot { get; set; }

        private int IndexOfColor(Color color)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i] is Color item && item.ToArgb() == color.ToArgb())
                    return i;
            }
            return -1;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ColorChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && Items[e.Index] is Color color)
            {
                Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2,
                    enableText ? 24 : e.Bounds.Width - 5, e.Bounds.Height - 5);
                using (var brush = new SolidBrush(color))
                    e.Graphics.FillRectangle(brush, swatch);
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                if (enableText)
                {
                    string name = color.IsNamedColor ? color.Name : color.R + "," + color.G + "," + color.B;
                    TextRenderer.DrawText(e.Graphics, name, e.Font, new Point(swatch.Right + 4, e.Bounds.Top + 1), e.ForeColor);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
