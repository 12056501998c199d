/*
 * Context-menu handlers restyle the form's toolStrip1 by toggling item background images,
 * switching items between text and image-and-text display, and changing the icon pixel size. Each
 * choice is also written to one of three sections of HiMaxSys.CurrentDisplayConfig picked by
 * ChildType: 1 for ToolStripSurvey, 2 for ToolStripPlanline, 3 for ToolStripResult; any other
 * value stores nothing. The icon-size handlers store IconSize first, then call setToolStrip.
 * setToolStripSize reads the stored IconSize back to pick pixel sizes. Both helpers return false
 * when they meet an item style they do not convert, and the calling handler then forces its menu
 * item back to checked.
 */
namespace Survey
{
    using HCollector;
    using HCollector.DataSturct;
    using HCollector.QUADATIATools;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// The checked state of cmstsmiDisplayBackground, not of a 3D item, drives both the
        /// background swap and the stored Show3D value.
        /// </summary>
        private void cmstsmiDisplay3DBackground_Click(object sender, EventArgs e)
        {
            this.swithToolStripBackToNull(this.cmstsmiDisplayBackground.Checked);
            if (this.ChildType == 1)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.Show3D = this.cmstsmiDisplayBackground.Checked;
            }
            else if (this.ChildType == 2)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.Show3D = this.cmstsmiDisplayBackground.Checked;
            }
            else if (this.ChildType == 3)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripResult.Show3D = this.cmstsmiDisplayBackground.Checked;
            }
        }

        private void cmstsmiDisplayText_Click(object sender, EventArgs e)
        {
            // setToolStripSize runs before ShowText is stored, so it reads only the stored
            // IconSize and not the new text flag. If it returns false, the text option is
            // re-checked, and that re-checked state is what gets saved below.
            if (!this.setToolStripSize(this.cmstsmiDisplayText.Checked))
            {
                this.cmstsmiDisplayText.Checked = true;
            }
            if (this.ChildType == 1)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.ShowText = this.cmstsmiDisplayText.Checked;
            }
            else if (this.ChildType == 2)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.ShowText = this.cmstsmiDisplayText.Checked;
            }
            else if (this.ChildType == 3)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripResult.ShowText = this.cmstsmiDisplayText.Checked;
            }
        }

        private void cmstsmiMidIcon_Click(object sender, EventArgs e)
        {
            // IconSize must be stored before setToolStrip runs so that a later setToolStripSize
            // call reads the current size. Each ChildType stores its own value when the item is
            // unchecked, so the three sections can end up holding different strings.
            if (this.cmstsmiMidIcon.Checked)
            {
                if (this.ChildType == 1)
                {
                    HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "大图标";
                }
                else if (this.ChildType == 2)
                {
                    HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "大图标";
                }
                else if (this.ChildType == 3)
                {
                    HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "大图标";
                }
            }
            else if (this.ChildType == 1)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "";
            }
            else if (this.ChildType == 2)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "大图标";
            }
            else if (this.ChildType == 3)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "大图标";
            }
            // Unchecking the sibling size items before resizing keeps at most one size option
            // checked.
            this.cmstsmiSmallIcon.Checked = false;
            this.cmstsmiBigIcon.Checked = false;
            // The checked state is passed as showText. 0x18 is 24, so the strip uses 24-pixel
            // images.
            if (!this.setToolStrip(new Size(0x18, 0x18), this.cmstsmiMidIcon.Checked))
            {
                this.cmstsmiMidIcon.Checked = true;
            }
        }

        private void cmstsmiSmallIcon_Click(object sender, EventArgs e)
        {
            // Siblings are cleared first so that a failed resize, which re-checks this item, still
            // leaves it as the only checked size.
            this.cmstsmiBigIcon.Checked = false;
            this.cmstsmiMidIcon.Checked = false;
            if (this.cmstsmiSmallIcon.Checked)
            {
                if (this.ChildType == 1)
                {
                    HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "小图标";
                }
                else if (this.ChildType == 2)
                {
                    HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "小图标";
                }
                else if (this.ChildType == 3)
                {
                    HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "小图标";
                }
            }
            else if (this.ChildType == 1)
            {
                // An empty IconSize matches none of the size strings in setToolStripSize, so a
                // later text toggle leaves the image size unchanged.
                HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize = "";
            }
            else if (this.ChildType == 2)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize = "";
            }
            else if (this.ChildType == 3)
            {
                HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize = "";
            }
            // A 20-pixel size is applied. When the first item shows images only, the strip height
            // becomes 22.
            if (!this.setToolStrip(new Size(20, 20), this.cmstsmiSmallIcon.Checked))
            {
                this.cmstsmiSmallIcon.Checked = true;
            }
        }

        /// <summary>
        /// Applies size to the strip and to every item except those whose Text is "~". Items shown
        /// as Text or ImageAndText become ImageAndText when showText is true and Text otherwise.
        /// Any other style (Image or None) hides the item and makes the method return false.
        /// Items[0] is read, so the strip needs at least one item.
        /// </summary>
        private bool setToolStrip(Size size, bool showText)
        {
            bool flag = true;
            this.toolStrip1.ImageScalingSize = size;
            // The first item alone decides tooltips and height. The height gets 2 pixels of
            // margin, for example 24 becomes 26.
            if (this.toolStrip1.Items[0].DisplayStyle == ToolStripItemDisplayStyle.Image)
            {
                this.toolStrip1.ShowItemToolTips = false;
                this.toolStrip1.Height = size.Height + 2;
            }
            else
            {
                this.toolStrip1.ShowItemToolTips = true;
            }
            foreach (ToolStripItem item in this.toolStrip1.Items)
            {
                if (item.Text == "~")
                {
                    continue;
                }
                if ((item.DisplayStyle == ToolStripItemDisplayStyle.Text) || (item.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText))
                {
                    if (showText)
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        item.Visible = true;
                    }
                    else
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        // Text-only items lose their icon, so tooltips are switched on for the
                        // whole strip.
                        this.toolStrip1.ShowItemToolTips = true;
                        item.Visible = true;
                    }
                }
                else
                {
                    flag = false;
                    item.Visible = false;
                }
                // Sizing, scaling and padding apply to every non-"~" item, including the ones that
                // were just hidden.
                item.Size = size;
                item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                item.Padding = new Padding(1, 0, 1, 0);
                // Separators are never Text or ImageAndText, so the branch above hides them. This
                // step makes them visible again.
                if (item is ToolStripSeparator)
                {
                    item.Visible = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// When showText is true, tooltips turn on and image-bearing items become ImageAndText.
        /// When it is false, the stored IconSize of the section picked by ChildType sets the strip
        /// size and each image item's style. Items that show Text or None become visible Text items
        /// and make the method return false.
        /// </summary>
        private bool setToolStripSize(bool showText)
        {
            bool flag = true;
            if (showText)
            {
                this.toolStrip1.ShowItemToolTips = true;
            }
            else
            {
                this.toolStrip1.ShowItemToolTips = false;
                // Survey is the default section. ChildType 2 or 3 overrides it, so any other value
                // reads the Survey setting.
                string iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize;
                if (this.ChildType == 2)
                {
                    iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize;
                }
                if (this.ChildType == 3)
                {
                    iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize;
                }
                // An IconSize matching none of the three strings, such as "", leaves
                // ImageScalingSize and Height unchanged.
                if ("小图标" == iconSize)
                {
                    this.toolStrip1.ImageScalingSize = new Size(20, 20);
                    this.toolStrip1.Height = new Size(20, 20).Height + 2;
                }
                else if ("大图标" == iconSize)
                {
                    this.toolStrip1.ImageScalingSize = new Size(0x18, 0x18);
                    this.toolStrip1.Height = new Size(0x18, 0x18).Height + 2;
                }
                else if ("中图标" == iconSize)
                {
                    // This branch scales images to 24 pixels but sets the height from 32, giving
                    // 34.
                    this.toolStrip1.ImageScalingSize = new Size(0x18, 0x18);
                    this.toolStrip1.Height = new Size(0x20, 0x20).Height + 2;
                }
            }
            foreach (ToolStripItem item in this.toolStrip1.Items)
            {
                if (item.Text == "~")
                {
                    continue;
                }
                if ((item.DisplayStyle == ToolStripItemDisplayStyle.Image) || (item.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText))
                {
                    if (showText)
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        item.Visible = true;
                    }
                    else
                    {
                        // The size string is looked up again for each item with the same ChildType
                        // rule used for the strip above.
                        string itemIconSize = HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize;
                        if (this.ChildType == 2)
                        {
                            itemIconSize = HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize;
                        }
                        if (this.ChildType == 3)
                        {
                            itemIconSize = HiMaxSys.CurrentDisplayConfig.ToolStripResult.IconSize;
                        }
                        if ("小图标" == itemIconSize)
                        {
                            this.SetToolStripItemStyle(new Size(20, 20), item);
                        }
                        else if ("大图标" == itemIconSize)
                        {
                            this.SetToolStripItemStyle(new Size(0x18, 0x18), item);
                        }
                        else if ("中图标" == itemIconSize)
                        {
                            // Under "中图标" items get 32 pixels while the strip images scale to 24.
                            this.SetToolStripItemStyle(new Size(0x20, 0x20), item);
                        }
                    }
                }
                else
                {
                    // Unlike setToolStrip, non-image items are kept visible here and forced to
                    // Text.
                    item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    item.Visible = true;
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// When b is true, each item gets the image from
        /// Resources.Instance().GetBackgroundImage(Resources.ToolPath), requested once per item.
        /// When b is false, each item's background is cleared.
        /// </summary>
        private void swithToolStripBackToNull(bool b)
        {
            foreach (ToolStripItem item in this.toolStrip1.Items)
            {
                if (!b)
                {
                    item.BackgroundImage = null;
                }
                else
                {
                    item.BackgroundImage = Resources.Instance().GetBackgroundImage(Resources.ToolPath);
                }
                // Stretch is set in both cases, so a later restored image fills the item.
                item.BackgroundImageLayout = ImageLayout.Stretch;
            }
        }
    }
}
