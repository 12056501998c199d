using System;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>Base of the suite's windows; EndResize runs once a resize by the user is over.</summary>
    public class SkinForm : FlashForm
    {
        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            EndResize();
        }

        public virtual void EndResize()
        {
        }

        /// <summary>Whether the user may resize the window; false gives it a fixed border of the same kind.</summary>
        public bool Resizable
        {
            get { return FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow; }
            set
            {
                if (value)
                    return;
                if (FormBorderStyle == FormBorderStyle.Sizable)
                    FormBorderStyle = FormBorderStyle.FixedSingle;
                else if (FormBorderStyle == FormBorderStyle.SizableToolWindow)
                    FormBorderStyle = FormBorderStyle.FixedToolWindow;
            }
        }
    }
}
