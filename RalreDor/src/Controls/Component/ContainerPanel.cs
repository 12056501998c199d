/*
 * Panel that paints a one-pixel solid frame in a translucent color (alpha 70 of 255) around its
 * client area on each paint, with a designer-style setup giving a default 387 by 210 size and a
 * disposal hook for an optional components container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RalreDor.Controls.Component
{
    public class ContainerPanel : Panel
    {
        private System.ComponentModel.IContainer components = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContainerPanel()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            // All four sides get the same color, width and style, so the frame is uniform and
            // follows ClientRectangle after resizes.
            ControlPaint.DrawBorder(
                e.Graphics,
                ClientRectangle,
                Color.FromArgb(70, 40, 79, 79),
                1,
                ButtonBorderStyle.Solid,
                Color.FromArgb(70, 40, 79, 79),
                1,
                ButtonBorderStyle.Solid,
                Color.FromArgb(70, 40, 79, 79),
                1,
                ButtonBorderStyle.Solid,
                Color.FromArgb(70, 40, 79, 79),
                1,
                ButtonBorderStyle.Solid
            );
            // The border is drawn first, so Paint event handlers run afterwards and can draw over
            // it.
            base.OnPaint(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal and only if it exists; base
            // disposal runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(387, 210);
            this.Name = "ContainerPanel";
            this.ResumeLayout(false);
        }
    }
}
