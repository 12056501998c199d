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
    }
}
