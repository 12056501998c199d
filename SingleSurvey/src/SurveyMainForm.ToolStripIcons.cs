/*
 * Switches the main form's toolbar between icon sizes, text styles, image-only style and item
 * background images. Both apply methods walk every item of toolStrip1, skip items named "2.25",
 * and set each item's DisplayStyle, visibility, size and padding. After that loop they force the
 * Layout button to be a visible text button and restyle the ToolStripMenuItem entries of
 * layoutMenu and toolUpModeMenu. ApplyToolStripDisplayMode reads the icon size string from
 * HiMaxSys.CurrentDisplayConfig and passes image items to SetImageOnlyItem, while
 * ApplyToolStripIconSize takes the size from its caller. Each apply method returns false once it
 * has met an item of a particular style.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Crom.Controls.Docking;
using Crom.Controls;
using System.Drawing.Drawing2D;
using DeviceDriver;
using HCollector.DataSturct;
using SurveyLib;
using ControlLib;



using System.Xml.Serialization;
using HCollector;
using Survey;


namespace SingleSurvey
{
    /// <summary>
    /// 主窗体,系统主窗体
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// Scales toolbar images to iconSize and keeps only items that already show text; items in
        /// any other style are hidden and make the result false. showText picks ImageAndText over
        /// Text for the kept items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ApplyToolStripIconSize(System.Drawing.Size iconSize, bool showText)
        {
            bool allShown = true;
            this.toolStrip1.ImageScalingSize = iconSize;
            // The first item's style picks the sizing mode: anything but image-only lets the strip
            // autosize, while image-only fixes the height at the icon height plus 2, so a 32 px
            // icon gives 34. This reads Items[0], so the strip must hold at least one item.
            if (this.toolStrip1.Items[0].DisplayStyle != ToolStripItemDisplayStyle.Image)
            {
                this.toolStrip1.AutoSize = true;
            }
            else
            {
                this.toolStrip1.AutoSize = false;
                this.toolStrip1.Height = iconSize.Height + 2;
            }

            foreach (System.Windows.Forms.ToolStripItem item in this.toolStrip1.Items)
            {
                if (item.Name == "2.25")
                {
                    continue;
                }
                if (item.DisplayStyle == ToolStripItemDisplayStyle.Text || item.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                {
                    if (showText)
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    }
                    else
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        // Text-only labels need the strip to grow to fit, so the fixed height set
                        // above is dropped.
                        this.toolStrip1.AutoSize = true;
                    }
                    item.Visible = true;
                }
                else
                {
                    allShown = false;
                    item.Visible = false;
                }
                item.Size = iconSize;
                item.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
                item.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
                // Separators are made visible again even when the branch above hid them.
                if (item is System.Windows.Forms.ToolStripSeparator)
                {
                    item.Visible = true;
                }
            }

            // Resetting the Layout button after the loop keeps it a visible text button whatever
            // the loop did to it.
            toolStripButtonLayoutMenu.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonLayoutMenu.Text = "Layout";
            toolStripButtonLayoutMenu.Visible = true;

            foreach (System.Windows.Forms.ToolStripItem item in layoutMenu.Items)
            {
                if (!(item is ToolStripMenuItem))
                {
                    continue;
                }
                item.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Menu entries are restyled only when cmstsmiDisplayText is checked: a "Large"
                // size gives text only, any other value gives image with text, and unchecked
                // leaves their style as it was. The font is replaced in every case.
                if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize == "Large")
                {
                    if (cmstsmiDisplayText.Checked)
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    }
                }
                else if (cmstsmiDisplayText.Checked)
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }

            foreach (System.Windows.Forms.ToolStripItem item in toolUpModeMenu.Items)
            {
                if (!(item is ToolStripMenuItem))
                {
                    continue;
                }
                item.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize == "Large")
                {
                    if (cmstsmiDisplayText.Checked)
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    }
                }
                else if (cmstsmiDisplayText.Checked)
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }
            // True only when no item was hidden for lacking text.
            return allShown;
        }

        /// <summary>
        /// Gives every toolbar item, separators included, the bigToolIcon resource as its
        /// background, or clears it when showBackground is false. The stretch layout is set in both
        /// cases, so a later background image fills the item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetToolItemBackground(bool showBackground)
        {
            foreach (System.Windows.Forms.ToolStripItem item in toolStrip1.Items)
            {
                if (showBackground)
                {
                    item.BackgroundImage = Properties.Resources.bigToolIcon;
                }
                else
                {
                    item.BackgroundImage = null;
                }
                item.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            }
        }

        /// <summary>
        /// Switches toolbar items between image-with-text and image-only display. When showText is
        /// true, items that show an image become ImageAndText and visible. Otherwise those items go
        /// through SetImageOnlyItem at the configured size. All other items become Text and
        /// visible, and they make the result false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ApplyToolStripDisplayMode(bool showText)
        {
            bool noTextOnlyItem = true;
            string iconSize = null;
            if (showText)
            {
                toolStrip1.AutoSize = true;
            }
            else
            {
                toolStrip1.AutoSize = false;
                iconSize = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize;
                // The configured size string picks the image scale and fixed height: "1.5" gives
                // 20 px and a height of 22, "1" gives 24 and 26, and "2.25" keeps 24 px images
                // with a 34 px strip. Any other value leaves the scale and height unchanged.
                if (iconSize == "1.5")
                {
                    toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
                    toolStrip1.Height = 20 + 2;
                }
                else if (iconSize == "1")
                {
                    toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
                    toolStrip1.Height = 24 + 2;
                }
                else if (iconSize == "2.25")
                {
                    toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
                    toolStrip1.Height = 32 + 2;
                }
            }

            foreach (System.Windows.Forms.ToolStripItem item in toolStrip1.Items)
            {
                if (item.Name == "2.25")
                {
                    continue;
                }
                if (item.DisplayStyle == ToolStripItemDisplayStyle.Image || item.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                {
                    if (showText)
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        item.Visible = true;
                    }
                    else
                    {
                        // The size is read again for each item; an unmatched string leaves the
                        // item's style and visibility untouched.
                        iconSize = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.ToolStripSurvey.IconSize;
                        if (iconSize == "1.5")
                        {
                            SetImageOnlyItem(new System.Drawing.Size(20, 20), item);
                        }
                        else if (iconSize == "1")
                        {
                            SetImageOnlyItem(new System.Drawing.Size(24, 24), item);
                        }
                        else if (iconSize == "2.25")
                        {
                            // Under "2.25" the items become 32x32 while the strip's image scaling
                            // stays at 24x24.
                            SetImageOnlyItem(new System.Drawing.Size(32, 32), item);
                        }
                    }
                }
                else
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    item.Visible = true;
                    noTextOnlyItem = false;
                }
            }

            toolStripButtonLayoutMenu.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonLayoutMenu.Text = "Layout";
            toolStripButtonLayoutMenu.Visible = true;

            // Unlike ApplyToolStripIconSize, menu entries here get ImageAndText regardless of the
            // configuration or cmstsmiDisplayText.
            foreach (System.Windows.Forms.ToolStripItem item in layoutMenu.Items)
            {
                if (!(item is ToolStripMenuItem))
                {
                    continue;
                }
                item.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }

            foreach (System.Windows.Forms.ToolStripItem item in toolUpModeMenu.Items)
            {
                if (!(item is ToolStripMenuItem))
                {
                    continue;
                }
                item.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            // True only when no item was switched to text-only display.
            return noTextOnlyItem;
        }

        /// <summary>
        /// Puts one item into image-only style at the given size with one-pixel side padding and
        /// hides it; a separator is made visible again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetImageOnlyItem(System.Drawing.Size size, System.Windows.Forms.ToolStripItem item)
        {
            item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            item.Visible = false;
            item.Size = size;
            item.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            item.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            if (item is ToolStripSeparator)
            {
                item.Visible = true;
            }
        }
    }
}
