/*
 * Edits a ChannelLine's channel width, survey width and interval through three numeric boxes,
 * writing each change straight back into the object given to the constructor. The constructor
 * loads the stored values and applies the theme colours. The two width handlers keep survey width
 * from dropping below channel width, showing a message and raising it when it would.
 */
using System;
using System.Windows.Forms;
using PlanLine.FunctionClass;
using HCollector.DataSturct;

namespace PlanLine.Controls
{
    public partial class UcChannelLineParameter : UserControl
    {
        /// <summary>
        /// Replaced by the caller's object in the constructor, so every edit lands on that shared
        /// instance.
        /// </summary>
        ChannelLine mChannelLine = new ChannelLine();

        /// <summary>
        /// True while the constructor copies the stored values into the controls.
        /// </summary>
        bool mLoading;

        public UcChannelLineParameter(ChannelLine cl)
        {
            InitializeComponent();
            mChannelLine = cl;

            // The designer caps survey width at 10 but channel width at 1000; matching the caps
            // lets the survey box follow any channel width.
            nudSurveyChannelWidth.Maximum = Math.Max(nudSurveyChannelWidth.Maximum, nudChannelWidth.Maximum);
            // Suppresses the width check while the survey box still holds its designer default of
            // 6, so a stored width of 8 is not flagged. Stored values must lie within each box's
            // Minimum and Maximum, or setting Value throws.
            mLoading = true;
            nudChannelWidth.Value = (decimal)mChannelLine.ChannelWidth;
            mLoading = false;
            nudSurveyChannelWidth.Value = (decimal)mChannelLine.ChannelSurveyWidth;
            numericUpDown1.Value = (decimal)mChannelLine.ChannelInterval;

            pnlContent.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            pnlContent.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            nudChannelWidth.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            nudChannelWidth.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            nudSurveyChannelWidth.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            nudSurveyChannelWidth.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            numericUpDown1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            numericUpDown1.BackColor = HiMaxSys.themestyle.Backgroudcolor;

            // Only labels are recoloured here; the numeric boxes were themed above.
            foreach (Control item in pnlContent.Controls)
            {
                if (!(item is Label))
                    continue;
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                item.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            }
        }

        private void nudChannelWidth_ValueChanged(object sender, EventArgs e)
        {
            if (!mLoading && nudSurveyChannelWidth.Value < nudChannelWidth.Value)
            {
                System.Windows.Forms.MessageBox.Show(PlanLine.Properties.Resources.yIE648gEnB());
                nudSurveyChannelWidth.Value = nudChannelWidth.Value;
            }
            mChannelLine.ChannelWidth = (double)nudChannelWidth.Value;
        }

        private void nudSurveyChannelWidth_ValueChanged(object sender, EventArgs e)
        {
            // Also runs when the channel handler raises this box; the values are then equal, so no
            // second message appears.
            if (nudSurveyChannelWidth.Value < nudChannelWidth.Value)
            {
                System.Windows.Forms.MessageBox.Show(PlanLine.Properties.Resources.yIE648gEnB());
                nudSurveyChannelWidth.Value = nudChannelWidth.Value;
            }
            mChannelLine.ChannelSurveyWidth = (double)nudSurveyChannelWidth.Value;
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            mChannelLine.ChannelInterval = (double)numericUpDown1.Value;
        }
    }
}
