// Stand-in for Crom.Controls.Docking's PreviewRenderer (third-party docking library, not served): draws
// the preview of the selected form. Only the members the parts use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Crom.Controls.Docking
{
    public class PreviewRenderer
    {
        private Form selectedForm;

        /// <summary>Raised when the preview must be drawn again.</summary>
        public event EventHandler Invalidated;

        /// <summary>The form whose preview is drawn.</summary>
        public Form SelectedForm
        {
            get { return selectedForm; }
            set
            {
                selectedForm = value;
                OnSelectedFormChanged();
            }
        }

        /// <summary>Draws the selected form, scaled into bounds.</summary>
        public virtual void DrawPreview(Rectangle bounds, Graphics graphics)
        {
            Form form = selectedForm;
            if (form == null || form.IsDisposed || form.Width <= 0 || form.Height <= 0)
                return;
            using (Bitmap image = new Bitmap(form.Width, form.Height))
            {
                form.DrawToBitmap(image, new Rectangle(0, 0, form.Width, form.Height));
                graphics.DrawImage(image, bounds);
            }
        }

        public virtual PreviewRenderer Clone()
        {
            return new PreviewRenderer();
        }

        protected virtual void OnSelectedFormChanged()
        {
            Invalidate();
        }

        protected void Invalidate()
        {
            Invalidated?.Invoke(this, EventArgs.Empty);
        }
    }
}
