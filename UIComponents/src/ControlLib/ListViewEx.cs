/*
 * Extends ListView so its window procedure raises HScroll or VScroll for two specific message
 * codes before default handling.
 */
using System;
using System.Windows.Forms;

namespace ControlLib
{
    public class ListViewEx : ListView
    {
        public event EventHandler HScroll;
        public event EventHandler VScroll;
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x114)
            {
                if (null != HScroll)
                {
                    HScroll(this, new EventArgs());
                }
            }
            else if (m.Msg == 0x115)
            {
                if (null != VScroll)
                {
                    VScroll(this, new EventArgs());
                }
            }
            // Runs for every message, including both codes, so normal list behaviour continues
            // after handlers.
            base.WndProc(ref m);
        }
    }
}
