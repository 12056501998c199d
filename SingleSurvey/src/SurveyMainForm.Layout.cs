/*
 * Restyles the main form's toolbar after a layout change: the strip is held at 52 pixels high,
 * each top-level item shows image and text at a width chosen by its exact type, and menu items in
 * two dropdown menus get a 9-point font.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SingleSurvey
{
    public partial class SurveyMainForm
    {
        /// <summary>
        /// 主窗口布局发生改变后调用此函数修正菜单栏上各按钮的大小
        /// </summary>
        private void FixLayoutMenu()
        {
            toolStrip1.Height = 52;
            // Turning AutoSize off keeps the fixed height rather than fitting it to the items.
            toolStrip1.AutoSize = false;
            foreach (ToolStripItem it in toolStrip1.Items) // 改变一级菜单按钮样式
            {
                it.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                // Exact type comparison, so a subclass of ToolStripDropDownButton falls through to
                // the 55-wide branch.
                if (it.GetType() == typeof(ToolStripDropDownButton))
                {
                    it.Size = new Size(65, 50);
                }
                else if (it.GetType().ToString() == ("System.Windows.Forms.ToolStripButton"))
                {
                    it.Size = new Size(30, 50);
                }
                else
                {
                    // Any other item type, such as a label or separator, gets 55 by 50.
                    it.Size = new Size(55, 50);
                }
                it.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            }
            toolStripButtonLayoutMenu.Text = "";
            foreach (ToolStripItem item in layoutMenu.Items)  // 改变二级菜单字体
            {
                // The type check skips separators and other non-menu items.
                if (item is ToolStripMenuItem)
                {
                    item.Font = new Font("微米黑", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }
            foreach (ToolStripItem item in toolUpModeMenu.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    item.Font = new Font("微米黑", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }     
        }
    }
}
