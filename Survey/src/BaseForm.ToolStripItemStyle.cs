/*
 * Gives a toolstrip item an image-only look at a fixed size, with the image scaled to fit.
 */
namespace Survey
{
	public partial class BaseForm : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		private void SetToolStripItemStyle(System.Drawing.Size size, System.Windows.Forms.ToolStripItem item)
		{
			item.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			item.AutoSize = false;
			item.Size = size;
			item.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
			item.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
			// Separators get AutoSize back, so the fixed size set above is not kept for them.
			if (item is System.Windows.Forms.ToolStripSeparator)
				item.AutoSize = true;
		}
	}
}
