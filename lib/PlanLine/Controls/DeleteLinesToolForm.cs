using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;

namespace PlanLine.Controls
{
    /// <summary>
    /// Asks whether the plan lines caught by a box drawn on the chart (shown selected) are deleted: OK deletes
    /// them, Cancel keeps them.
    /// </summary>
    public class DeleteLinesToolForm : BalloonWindow
    {
        private readonly Label lblMsg = new Label();
        private readonly LinkLabel lnkDelete = new LinkLabel();
        private readonly LinkLabel lnkClose = new LinkLabel();

        public DeleteLinesToolForm()
        {
            Sleek = true;
            // The caller places it by the mouse (Location).
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            ClientSize = new Size(170, 78);
            lblMsg.SetBounds(8, 8, 154, 18);
            lblMsg.Text = "Delete the selected lines?";
            lnkDelete.SetBounds(8, 32, 154, 18);
            lnkDelete.Text = "Delete";
            lnkDelete.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkDelete_LinkClicked);
            lnkClose.SetBounds(8, 54, 154, 18);
            lnkClose.Text = "Cancel";
            lnkClose.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkClose_LinkClicked);
            Controls.AddRange(new Control[] { lblMsg, lnkDelete, lnkClose });
            BackColor = HiMaxSys.themestyle.Backgroudcolor;
            foreach (Control item in Controls)
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            lnkDelete.LinkColor = HiMaxSys.themestyle.Text_forecolor;
            lnkClose.LinkColor = HiMaxSys.themestyle.Text_forecolor;
        }

        private void lnkDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void lnkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
