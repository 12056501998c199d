/*
 * Gives a borderless window, hidden from the taskbar, a pill shape whose rounded ends have a
 * radius of half the client height. On load the outline path becomes the window region, and each
 * paint builds the same path again and strokes it twice: a wide translucent border under a thin
 * light line.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Survey.Controls
{
    public class ToolForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        public ToolForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With the 367x38 client size, d is 19 and dh is 38, so each end is a 38-wide half circle
        /// and the straight edges run from X+19 to Right-19.
        /// </summary>
        private GraphicsPath CreateRoundPath()
        {
            System.Drawing.Rectangle rct = this.ClientRectangle;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath(FillMode.Winding);
            System.Int32 d = rct.Height / 2;
            System.Int32 dh = d * 2;
            path.AddArc(rct.X, rct.Y, dh, dh, 180, 90);
            path.AddLine(rct.X + d, rct.Y, rct.Right - d, rct.Y);
            path.AddArc(rct.Right - dh, rct.Y, dh, dh, 270, 90);
            path.AddLine(rct.Right, rct.Y + d, rct.Right, rct.Bottom - d);
            path.AddArc(rct.Right - dh, rct.Bottom - dh, dh, dh, 0, 90);
            path.AddLine(rct.Right - d, rct.Bottom, rct.X + d, rct.Bottom);
            path.AddArc(rct.X, rct.Bottom - dh, dh, dh, 90, 90);
            path.AddLine(rct.X, rct.Bottom - d, rct.X, rct.Y + d);
            path.CloseFigure();
            return path;
        }

        private void UpdateRegion()
        {
            GraphicsPath path = CreateRoundPath();
            this.Region = new Region(path);
            path.Dispose();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // The region is set before base.OnLoad raises Load, so the window already has its
            // shape when Load handlers run.
            this.UpdateRegion();
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
        }

        private void ToolForm_Paint(object e, System.Windows.Forms.PaintEventArgs h)
        {
            GraphicsPath aa = this.CreateRoundPath();
            // The 8-pixel pen straddles the path, so only its inner half falls inside the region;
            // the 2-pixel pen is drawn afterwards so it sits on top.
            using (Pen pen = new Pen(Color.FromArgb(200, 134, 155, 178), 8f))
            {
                Graphics dgn = h.Graphics;
                dgn.DrawPath(pen, aa);
            }

            using (Pen p2 = new Pen(Color.FromArgb(255, 225, 225, 225), 2f))
            {
                Graphics xx_d9 = h.Graphics;
                xx_d9.DrawPath(p2, aa);
            }

            aa.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(367, 38);
            this.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ToolForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ToolForm";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolForm_Paint);
            this.ResumeLayout(false);
        }
    }
}
