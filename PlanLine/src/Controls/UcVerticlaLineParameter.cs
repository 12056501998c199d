/*
 * Binds a VerticlaLine's right width, left width and interval to three numeric boxes. The
 * constructor loads the line's values and applies theme colours, then each box's ValueChanged
 * handler writes its value straight back to that same line object, so the caller sees edits with
 * no save step.
 */
using HCollector.Controls;
using System;
using System.Windows.Forms;
using PlanLine.FunctionClass;
namespace PlanLine.Controls
{
    public partial class UcVerticlaLineParameter : UserControl
    {
        VerticlaLine line = new VerticlaLine();
        public UcVerticlaLineParameter(VerticlaLine vl)
        {
            InitializeComponent();
            this.line = vl;
            // Setting Value raises ValueChanged, so these assignments already run the handlers
            // below; a stored value outside a box's range (0 to 1000 for widths, 1 to 1000 for the
            // interval) makes the setter throw.
            this.tb_rignWidth.Value = (decimal)this.line.VerticlaRightWidth;
            this.tb_leftWidth.Value = (decimal)this.line.VerticlaLeftWidth;
            this.tb_Jiange.Value = (decimal)this.line.VerticlaInterval;
            this.panel1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            this.panel1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            // Only panel1's direct children are recoloured.
            foreach (Control con in this.panel1.Controls)
            {
                if (con is Label || con is NumericUpDown)
                {
                    con.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                    con.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                }
            }
        }



        /// <summary>
        /// 间隔
        /// </summary>
        private void ChangeLeftWidth(object e, EventArgs g)
        {
            this.line.VerticlaInterval = (double)tb_Jiange.Value;
        }

        /// <summary>
        /// 左边间距
        /// </summary>
        private void ChangeLeft(object e, EventArgs g)
        {
            this.line.VerticlaLeftWidth = (double)tb_leftWidth.Value;
        }
        /// <summary>
        /// 右边间距
        /// </summary>
        private void ChangeRight(object e, EventArgs g)
        {
            this.line.VerticlaRightWidth = (double)tb_rignWidth.Value;
        }
    }
}
