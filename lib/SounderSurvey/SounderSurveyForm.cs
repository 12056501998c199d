using System;
using System.Windows.Forms;
using SingleSurvey;
using SounderMain;

namespace SounderSurvey
{
    /// <summary>
    /// The sounder survey window: the survey window (SingleSurvey) joined to the sounder window (SounderMain). The container
    /// passes it the arrow and function keys, and the sounder window its depths, waves and commands and the
    /// hot keys pressed there (WM_HOTKEY, ids 101-112 for F1-F12).
    /// </summary>
    public class SounderSurveyForm : SurveyMainForm
    {
        private const int WM_HOTKEY = 0x0312;

        private SounderForm sounderForm;
        private DFSounderForm dfSounderForm;

        public SounderSurveyForm(bool showAsCode)
            : base(showAsCode)
        {
        }

        /// <summary>The single-frequency sounder window whose depths, waves and commands the survey takes.</summary>
        public SounderForm SetSounderForm
        {
            set
            {
                sounderForm = value;
                sounderForm.DepthRecieved += sounderDevice_OnData;
                sounderForm.WaveDataSend += sounderDevice_WavaData;
                sounderForm.USVCommamdSend += sounderDevice_USVData;
            }
        }

        /// <summary>The dual-frequency sounder window whose depths and commands the survey takes.</summary>
        public DFSounderForm DFSetSounderForm
        {
            set
            {
                dfSounderForm = value;
                dfSounderForm.DepthRecieved += sounderDevice_OnData;
                dfSounderForm.USVCommamdSend += sounderDevice_USVData;
            }
        }

        /// <summary>
        /// An arrow key pans the chart; F1 starts recording or pauses and resumes the open line, F2 switches the line, F3 pauses
        /// (the survey window's own keys). True when the key was used.
        /// </summary>
        public bool DirectionKey(Keys keyData)
        {
            if (keyData >= Keys.Left && keyData <= Keys.Down)
            {
                return ProcessDialogKey(keyData);
            }
            OnKeyDown(this, new KeyEventArgs(keyData));
            return keyData >= Keys.F1 && keyData <= Keys.F3;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HOTKEY)
            {
                int id = m.WParam.ToInt32();
                if (id >= 101 && id <= 112)
                {
                    DirectionKey(Keys.F1 + (id - 101));
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>The view menu's sounder item shows or hides the sounder window.</summary>
        protected override void toolStripMenuItemSounderForm_Click(object sender, EventArgs e)
        {
            Form form = (Form)sounderForm ?? dfSounderForm;
            if (form == null)
            {
                return;
            }
            // The sounder window runs on its own thread: it is shown or hidden there.
            bool show = !form.Visible;
            toolStripMenuItemSounderForm.Checked = show;
            form.BeginInvoke(new MethodInvoker(() => form.Visible = show));
        }
    }
}
