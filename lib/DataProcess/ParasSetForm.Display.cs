using System;
using System.Windows.Forms;
using SingleSurvey.Controls;

namespace DataProcess
{
    public partial class ParasSetForm
    {
        /// <summary>
        /// Opens the survey program's record display settings; each change redraws the chart window's survey lines
        /// (RecordDisplayChanged), and a colour change reaches the sampling window through RefreshWavaColor.
        /// </summary>
        private void btnDisplayParam_Click(object sender, EventArgs e)
        {
            DisplayParamForm win = new DisplayParamForm();
            win.StartPosition = FormStartPosition.CenterScreen;
            win.RecordDisplayChanged += new EventHandler(win_LinesVisibleChanged);
            win.RefreshWaveColor = RefreshWavaData;
            win.ShowDialog();
        }
    }
}
