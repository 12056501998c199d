/*
 * Shows a themed balloon dialog that asks whether to delete only the lines on screen or all lines,
 * and reports that choice. The constructor applies theme colours to the form and its label and
 * links. Each link handler records the choice in toolResult, sets DialogResult and closes the
 * form. The caller should check DialogResult before reading ToolResult. The Paint handler draws a
 * separator under the message.
 */
using System.Drawing;
namespace PlanLine.Controls {
    using System.Windows.Forms;
    using HCollector.Controls;
    using HCollector.DataSturct;

    /// <summary>
    /// 刪除全部線條的對話方塊。
    /// </summary>
    public partial class DeleteAllToolForm : BalloonWindow {
        /// <summary>
        /// 刪除線條的選項。
        /// </summary>
        public enum DeleteLineResult { DeleteScreen, DeleteAll }

        /// <summary>
        /// Starts as DeleteAll, and cancelling does not change it. A cancelled dialog therefore
        /// still reports DeleteAll or the last choice.
        /// </summary>
        private DeleteLineResult toolResult = DeleteLineResult.DeleteAll;
        /// <summary>
        /// 刪除線條的選項。
        /// </summary>
        public DeleteLineResult ToolResult { get { return toolResult; } }
        /// <summary>宣告</summary>
        public DeleteAllToolForm() {
            InitializeComponent();
            // These colours are set after InitializeComponent, so they override anything applied
            // from resources.
            this.lnkClose.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.lnkClose.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.lnkClose.LinkColor = HiMaxSys.themestyle.Text_forecolor;
            this.lnkDelScreen.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.lnkDelScreen.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.lnkDelScreen.LinkColor = HiMaxSys.themestyle.Text_forecolor;
            this.lnkDelAll.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.lnkDelAll.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.lnkDelAll.LinkColor = HiMaxSys.themestyle.Text_forecolor;
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.lblMsg.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.lblMsg.ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }

        /// <summary>
        /// 點選刪除畫面上的線條。
        /// </summary>
        private void lnkDelScreen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The choice is stored before closing, so ToolResult already holds it when the dialog
            // returns OK.
            toolResult = DeleteLineResult.DeleteScreen;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 點選刪除全部線條。
        /// </summary>
        private void lnkDelAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            toolResult = DeleteLineResult.DeleteAll;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 取消操作。
        /// </summary>
        private void lnkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // toolResult is left untouched here; only DialogResult marks the cancellation.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }





        private void DeleteAllToolForm_Paint(object sender, PaintEventArgs e) {
            Pen m_pen = new Pen(SystemColors.InactiveBorder);
            try {
                // The separator is drawn 3 pixels below the message label and spans the full form
                // width.
                int y = this.lblMsg.Bottom + 3;
                e.Graphics.DrawLine(m_pen, 0, y, this.Width, y);
            } finally {
                // The pen is disposed in finally, so its GDI resource is released even if drawing
                // throws.
                if (m_pen != null) m_pen.Dispose();
            }

        }



    }


}
