/*
 * Lets the user choose a playback range as either a pair of integer pin marks or a pair of times,
 * both limited by the bounds handed to the constructor. The two radio buttons choose which kind of
 * value the two text boxes show and set isTimeType. The Leave handlers put any out-of-range or
 * unparseable entry back to a bound. OK parses the boxes into either StartMark/EndMark or
 * StarTime/EndTime, depending on isTimeType, and closes the dialog, so the caller should read
 * those public fields only after an OK result.
 */
using System;
using System.Windows.Forms;


using HCollector;
using HCollector.DataSturct;


namespace SounerDataIO._3.Forms
{
	public partial class PlayBackSetForm : System.Windows.Forms.Form
	{
        public PlayBackSetForm(int startP, int endP,DateTime startT,DateTime endT)
		{ 
			InitializeComponent();
            startLPin = startP;
            endLPin = endP;
            startTime = startT;
            endTime = endT;
        }

        /// <summary>
        /// Bounds from the constructor, used to fill the boxes, as fallbacks for empty text and as
        /// clamping limits.
        /// </summary>
        private int startLPin;
        private int endLPin;
        private DateTime startTime;
        private DateTime endTime;
        /// <summary>
        /// Results for the caller; only the pair that matches isTimeType is written on OK.
        /// </summary>
        public int StartMark;
        public int EndMark;
        public DateTime StarTime;
        public DateTime EndTime;
        public bool isTimeType;

        private void PinRB_CheckedChanged(object o, EventArgs s)
        {
            // Each handler sets the flag whether its button is being checked or unchecked, so the
            // flag holds whatever the handler that ran last wrote.
            isTimeType = false;
            if (this.PinRB.Checked == true)
            {
                StartPinTB.Text = startLPin.ToString();
                EndPinTB.Text = endLPin.ToString();
            }
        }

        private void TimeRB_CheckedChanged(object o, EventArgs s)
        {            
            isTimeType = true;
            if (this.TimeRB.Checked)
            {
                // Shown in the Units.ToDateTime text form, which OK and the Leave handlers parse
                // back with Convert.ToDateTime.
                this.StartPinTB.Text = Units.ToDateTime(startTime);
                this.EndPinTB.Text = Units.ToDateTime(endTime);
            }
        }

        private void OK_Click(object o, EventArgs s)
        {
            try
            {
                if (!isTimeType)
                {
                    // An empty box falls back to the bound, e.g. an empty start box gives
                    // StartMark = startLPin.
                    if (this.StartPinTB.Text != "")
                        this.StartMark = int.Parse(this.StartPinTB.Text);
                    else
                        this.StartMark = startLPin;
                    if (this.EndPinTB.Text != "")
                        this.EndMark = int.Parse(this.EndPinTB.Text);
                    else
                        this.EndMark = endLPin;
                }
                else
                {
                    if (this.StartPinTB.Text != "")
                        this.StarTime = Convert.ToDateTime(this.StartPinTB.Text);
                    else
                        this.StarTime = startTime;
                    if (this.EndPinTB.Text != "")
                        this.EndTime = Convert.ToDateTime(this.EndPinTB.Text);
                    else
                        this.EndTime = endTime;
                }
                // Reached only when every parse succeeds; a parse exception is swallowed, so
                // DialogResult stays unset and the dialog stays open.
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
            }
        }

        private void Cancel_Click(object o, EventArgs s)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Wired to Leave, so clamping runs when the focus leaves the box, by mouse or keyboard.
        /// </summary>
        private void StartPinTB_Leave(object o, EventArgs s)
        {
            if (PinRB.Checked)
            {
                try 
                 {
                     // With bounds 10..50, an entry of 60 or 5 becomes "10", and text that is not
                     // a number throws and also becomes "10".
                     if (int.Parse(this.StartPinTB.Text) > endLPin || int.Parse(this.StartPinTB.Text) < startLPin)
                         this.StartPinTB.Text = startLPin.ToString();
                 }
                 catch
                 {
                     this.StartPinTB.Text = startLPin.ToString();
                 }
            }
            else
            {
                try
                {
                    // The bounds are turned into text and parsed again, so they are compared at
                    // the same precision as the text the user sees.
                    if (Convert.ToDateTime(this.StartPinTB.Text) > Convert.ToDateTime(Units.ToDateTime(endTime)) ||
                        Convert.ToDateTime(this.StartPinTB.Text) < Convert.ToDateTime(Units.ToDateTime(startTime)))
                        this.StartPinTB.Text = Units.ToDateTime(startTime);

                }
                catch
                {
                    this.StartPinTB.Text = Units.ToDateTime(startTime);
                }
            }
        }

        private void EndPinTB_Leave(object o, EventArgs s)
        {
            if (PinRB.Checked)
            {
                try
                {
                    // The end box resets to the upper bound rather than the lower one, e.g. 60
                    // with bounds 10..50 becomes "50".
                    if (int.Parse(this.EndPinTB.Text) > endLPin || int.Parse(this.EndPinTB.Text) < startLPin)
                        this.EndPinTB.Text = endLPin.ToString();
                        
                }
                catch
                {
                    this.EndPinTB.Text = endLPin.ToString();
                }
            }
            else
            {
                try
                {
                    if (Convert.ToDateTime(this.EndPinTB.Text) > Convert.ToDateTime(Units.ToDateTime(endTime)) ||
                        Convert.ToDateTime(this.EndPinTB.Text) < Convert.ToDateTime(Units.ToDateTime(startTime)))
                        this.EndPinTB.Text = Units.ToDateTime(endTime);
                }
                catch
                {
                    this.EndPinTB.Text = Units.ToDateTime(endTime);
                }
            }
        }

        
	}
}
