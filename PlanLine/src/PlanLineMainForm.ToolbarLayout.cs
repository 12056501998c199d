/*
 * Lays out the planline toolbar and its right-click icon-size menu from the current display
 * config, and handles the form's show, resize and close steps. ReSetFormDisplayItem switches
 * toolStrip1 between image-with-text mode and fixed-size icon mode, handing each item's icon
 * sizing to autoSelectToolStripItemDisplayStyle. SetToolStripLargeDisplayItem instead gives a
 * hidden 52-pixel-high layout with fixed item sizes. Both methods write the same toolStrip1,
 * lineToolDropButton and cmsIconSize, so whichever runs last decides the layout. The overrides let
 * CanCloseForm block closing, save project parameters, stop the revision thread, release resources
 * and keep the base form's tool width in step with workArea.
 */
using System;
using System.Windows.Forms;
using HCollector.DataSturct;
using ControlLib;
using System.Threading;
using Collector;
using SurveyLib;
using System.Runtime.CompilerServices;
using Survey;

namespace PlanLine
{
    public partial class PlanLineMainForm : BaseForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ReSetFormDisplayItem(bool isToolStrip)
        {
            // Stays true unless some item other than stateTextLabel shows neither Image nor
            // ImageAndText. Such an item is forced to Text and the method returns false, so the
            // caller can tell that not every item could show an icon.
            bool result = true;
            string iconSize;
            var display = HiMaxSys.CurrentDisplayConfig.ToolStripPlanline;

            if (isToolStrip)
            {
                toolStrip1.Visible = true;
            }
            else
            {
                // The toolbar stays visible in icon mode too; only its size changes.
                toolStrip1.Visible = true;
                // The icon size is matched as an exact string; any other value leaves the toolbar
                // size and height unchanged. The height is the icon edge plus two, so "24*24"
                // gives 26.
                iconSize = display.IconSize;
                if (iconSize == "20*20")
                {
                    toolStrip1.Size = new System.Drawing.Size(20, 20);
                    this.toolStrip1.Height = 20 + 2;
                }
                else if (iconSize == "24*24")
                {
                    toolStrip1.Size = new System.Drawing.Size(24, 24);
                    this.toolStrip1.Height = 24 + 2;
                }
                else if (iconSize == "32*32")
                {
                    toolStrip1.Size = new System.Drawing.Size(24, 24);
                    this.toolStrip1.Height = 32 + 2;
                }
            }

            //工具栏
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                // Skipping stateTextLabel leaves its style as it is and keeps it from affecting
                // result.
                if (item.Name == "stateTextLabel")
                {
                    continue;
                }

                // The test reads the item's current style, so an item set to Text by an earlier
                // call stays Text on later calls. Only SetToolStripLargeDisplayItem, which gives
                // every item ImageAndText, brings it back.
                if (item.DisplayStyle == ToolStripItemDisplayStyle.Image ||
                    item.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                {
                    if (isToolStrip)
                    {
                        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        item.AutoSize = true;
                    }
                    else
                    {
                        // The config value is read again for each item; an unrecognised size
                        // string leaves the item untouched.
                        iconSize = HiMaxSys.CurrentDisplayConfig.ToolStripPlanline.IconSize;
                        if (iconSize == "20*20")
                        {
                            autoSelectToolStripItemDisplayStyle(new System.Drawing.Size(20, 20), item);
                        }
                        else if (iconSize == "24*24")
                        {
                            autoSelectToolStripItemDisplayStyle(new System.Drawing.Size(24, 24), item);
                        }
                        else if (iconSize == "32*32")
                        {
                            autoSelectToolStripItemDisplayStyle(new System.Drawing.Size(32, 32), item);
                        }
                    }
                }
                else
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    item.AutoSize = true;
                    result = false;
                }
            }

            // lineToolDropButton is always shown as text with the label "状态", whatever mode was chosen
            // above.
            lineToolDropButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            lineToolDropButton.Text = "状态";
            lineToolDropButton.AutoSize = true;

            //右键工具栏
            foreach (ToolStripItem item in cmsIconSize.Items)
            {
                // Only ToolStripMenuItem entries are restyled, so separators and other entries
                // keep their font and style.
                if (item is ToolStripMenuItem)
                {
                    item.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }
            return result;
        }

        /// <summary>
        /// Fixes an item to a square icon box. AutoSize is turned off before Size is set, because
        /// an auto-sized item works out its own size. SizeToFit scales the image into the box, with
        /// one pixel of padding on each side. Separators get AutoSize back so they keep their
        /// natural size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void autoSelectToolStripItemDisplayStyle(System.Drawing.Size size, ToolStripItem item)
        {
            item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            item.AutoSize = false;
            item.Size = size;
            item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            item.Padding = new Padding(1, 0, 1, 0);
            if (item is ToolStripSeparator)
            {
                item.AutoSize = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetToolStripLargeDisplayItem()
        {
            // The 52-pixel strip holds 50-pixel-high items: combo boxes are 65 wide,
            // stateTextLabel 30, and every other item 55. Unlike ReSetFormDisplayItem, this also
            // gives stateTextLabel and text-only items ImageAndText. The strip is left hidden
            // until ReSetFormDisplayItem makes it visible.
            this.toolStrip1.Height = 52;
            toolStrip1.Visible = false;

            //工具栏
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

                if (item.GetType() == typeof(ToolStripComboBox))
                {
                    item.Size = new System.Drawing.Size(65, 50);
                }
                else if (item.Name == "stateTextLabel")
                {
                    item.Size = new System.Drawing.Size(30, 50);
                }
                else
                {
                    item.Size = new System.Drawing.Size(55, 50);
                }
                item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            }
            // lineToolDropButton loses its text in the large layout.
            lineToolDropButton.Text = "";

            //右键工具栏
            foreach (ToolStripItem item in cmsIconSize.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    item.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Init()
        {
            // Only builds the map layers; being virtual, it lets derived forms add steps.
            InitMapLayer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // base.OnClosing runs after Cancel is set, so Closing handlers still run and can see
            // whether the close was blocked.
            if (!CanCloseForm())
            {
                e.Cancel = true;
            }
            // The project is saved whenever a file name is set, even when the close was just
            // cancelled above.
            if (!string.IsNullOrEmpty(HiMaxSys.CurrentProjectPath))
            {
                HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
            }
            base.OnClosing(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClosed(EventArgs e)
        {
            // Any exception from Abort is discarded so that ReleaseResources and the disposal of
            // chartLayersViewer still run.
            if (RevisionThread != null)
            {
                try
                {
                    RevisionThread.Abort();
                }
                catch
                {
                }
            }
            ReleaseResources();
            this.chartLayersViewer.Dispose();
            base.OnClosed(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShown(EventArgs e)
        {
            // The workArea width is stored before base.OnShown raises Shown, so Shown handlers
            // already see it.
            base.currentToolFormWidth = workArea.Width;
            base.OnShown(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            // The width is only tracked on resize while workDataSimple is set; otherwise
            // currentToolFormWidth keeps its last value.
            if (this.workDataSimple)
            {
                currentToolFormWidth = this.workArea.Width;
            }
            base.OnSizeChanged(e);
        }
    }
}
