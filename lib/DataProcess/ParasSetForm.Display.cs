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
            // The window has no border of its own (it is made to sit in a host); a dialog needs a title and a close
            // button. Given once it has laid itself out: its OnLoad scales its controls by its size against the
            // designer's, which a border changes.
            win.Load += delegate
            {
                System.Drawing.Size client = win.ClientSize;
                win.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                win.ClientSize = client;
            };
            win.RecordDisplayChanged += new EventHandler(win_LinesVisibleChanged);
            win.RefreshWaveColor = RefreshWavaData;
            win.ShowDialog();
        }
    }
}
