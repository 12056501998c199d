/*
 * Shows a dialog that builds a survey line name from three optional parts: a head text, a numeric
 * code and a timestamp suffix. The saved line-name settings are read into fields in the
 * constructor and copied onto the controls when the form loads. Every checkbox, text or code
 * change rebuilds the preview name through GetEditNameValue. On OK the name is checked, the
 * settings are written back to the project task and saved, and the dialog closes with OK; the
 * caller then reads LineName and SelectedLine.
 */
using HCollector.Controls;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Survey
{
    public class RecordNameFrm : Form
    {
        /// <summary>
        /// Holds the configured head text between construction and Load, when it is copied into
        /// TxtHead.
        /// </summary>
        private string currentTime = "";

        private bool headSwitch = true;

        private int code;

        private bool codeSwitch = true;

        /// <summary>
        /// Step added to the code; it is used both when the form loads and in SetLineNum.
        /// </summary>
        private int increase = 1;

        private bool timeSwitch;

        private IContainer components;

        private Label lbtime;

        private TextBox Txtcurrintname;

        private CheckBox ChkHead;

        private TextBox TxtHead;

        private CheckBox ChkCode;

        private CheckBox ChkTime;

        private TextBox TxtSuffix;

        private Label lbDemoTime;

        private NumericUpDown numIncreate;

        private Button btnOK;

        private Button btn_cancel;

        private NumericUpDown numCode;

        public string LineName
        {
            get
            {
                return this.Txtcurrintname.Text;
            }
        }

        public int SelectedLine
        {
            get
            {
                return (int)this.numCode.Value;
            }
        }

        public RecordNameFrm()
        {
            this.InitializeComponent();
            // Settings are only stored in fields here because the controls get their values later,
            // in RecordNameFrm_Load.
            var config = HCollector.DataSturct.HiMaxSys.ProjectTask.SurveyLineNameConfig;
            {
                currentTime = config.Head;
                headSwitch = config.UseHead;
                code = config.Code;
                codeSwitch = config.UseCode;
                increase = config.Increase;
                timeSwitch = config.UseTime;

                this.ApplySkin();
            }
        }

        /// <summary>
        /// Colours only the form's direct child controls: buttons get the button colour, and every
        /// other control gets the background colour.
        /// </summary>
        private void ApplySkin()
        {
            var style = HCollector.DataSturct.HiMaxSys.themestyle;
            this.BackColor = style.Backgroudcolor;
            this.ForeColor = style.Text_forecolor;

            foreach (Control control in this.Controls)
            {
                if (control is Button)
                {
                    control.BackColor = style.Button_backcolor;
                }
                else
                {
                    control.BackColor = style.Backgroudcolor;
                }

                control.ForeColor = style.Text_forecolor;
            }
        }

        /// <summary>
        /// Sets the code box from an outside number, adding the stored step when bSwitch is set.
        /// For example, baseNum 5 with a step of 1 shows 6. A negative baseNum leaves both the code
        /// and the name unchanged.
        /// </summary>
        public void SetLineNum(int baseNum, bool bSwitch)
        {
            if (baseNum >= 0)
            {
                if(bSwitch )
                {
                    baseNum += this.increase;
                }
                this.numCode.Text = baseNum.ToString();
            }
            else
            {
                return;
            }

            this.Txtcurrintname.Text =GetEditNameValue();
        }

        /// <summary>
        /// Formats the time as year, two-digit month and day, an underscore, then two-digit hour,
        /// minute and second.
        /// </summary>
        private string GetTimeString(DateTime dt)
        {
            return dt.Year.ToString() + dt.Month.ToString("00") + dt.Day.ToString("00") + "_" + dt.Hour.ToString("00") + dt.Minute.ToString("00") + dt.Second.ToString("00");
        }
        /// <summary>
        /// Joins the checked parts in order. Head and code are joined with no separator, and the
        /// suffix is added after an underscore only when something comes before it. For example,
        /// head "L", code 3 and suffix "X" give "L3_X". If no part is checked, the result is empty.
        /// </summary>
        private string GetEditNameValue()
        {
            string text = "";
            if (this.ChkHead.Checked)
            {
                text += this.TxtHead.Text;
            }
            if (this.ChkCode.Checked)
            {
                text += this.numCode.Value.ToString();
            }
            if (this.ChkTime.Checked)
            {
                if (text == "")
                {
                    text = TxtSuffix.Text;
                }
                else
                {
                    text = text + "_" + TxtSuffix.Text;
                }
            }
            return text;
        }

        private void RecordNameFrm_Load(object sender, EventArgs e)
        {
            ChkHead.Checked = headSwitch;
            TxtHead.Enabled = headSwitch;
            TxtHead.Text = currentTime;
            ChkCode.Checked = codeSwitch;
            numIncreate.Text = increase.ToString();
            numIncreate.Enabled = codeSwitch;
            numCode.Enabled = codeSwitch;
            // Offers the next code after the saved one: a saved code of 7 with a step of 1 starts
            // at 8.
            numCode.Text = (code + increase).ToString();
            ChkTime.Checked = timeSwitch;
            // The suffix always starts as the current time, even when the time part is switched
            // off.
            TxtSuffix.Text = GetTimeString(DateTime.Now);
            TxtSuffix.Enabled = timeSwitch;
            Txtcurrintname.Text = GetEditNameValue();
            btnOK.Focus();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordNameFrm));
            this.lbtime = new System.Windows.Forms.Label();
            this.Txtcurrintname = new System.Windows.Forms.TextBox();
            this.ChkHead = new System.Windows.Forms.CheckBox();
            this.TxtHead = new System.Windows.Forms.TextBox();
            this.ChkCode = new System.Windows.Forms.CheckBox();
            this.ChkTime = new System.Windows.Forms.CheckBox();
            this.TxtSuffix = new System.Windows.Forms.TextBox();
            this.lbDemoTime = new System.Windows.Forms.Label();
            this.numIncreate = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.numCode = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numIncreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCode)).BeginInit();
            this.SuspendLayout();
            // 
            // lbtime
            // 
            resources.ApplyResources(this.lbtime, "lbtime");
            this.lbtime.Name = "lbtime";
            // 
            // Txtcurrintname
            // 
            resources.ApplyResources(this.Txtcurrintname, "Txtcurrintname");
            this.Txtcurrintname.Name = "Txtcurrintname";
            this.Txtcurrintname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);
            // 
            // ChkHead
            // 
            resources.ApplyResources(this.ChkHead, "ChkHead");
            this.ChkHead.Name = "ChkHead";
            this.ChkHead.UseVisualStyleBackColor = true;
            this.ChkHead.CheckedChanged += new System.EventHandler(this.Chk_CheckedChanged);
            // 
            // TxtHead
            // 
            resources.ApplyResources(this.TxtHead, "TxtHead");
            this.TxtHead.Name = "TxtHead";
            this.TxtHead.TextChanged += new System.EventHandler(this.TxtHead_TextChanged);
            this.TxtHead.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);
            // 
            // ChkCode
            // 
            resources.ApplyResources(this.ChkCode, "ChkCode");
            this.ChkCode.Name = "ChkCode";
            this.ChkCode.UseVisualStyleBackColor = true;
            this.ChkCode.CheckedChanged += new System.EventHandler(this.Chk_CheckedChanged);
            // 
            // ChkTime
            // 
            resources.ApplyResources(this.ChkTime, "ChkTime");
            this.ChkTime.Name = "ChkTime";
            this.ChkTime.UseVisualStyleBackColor = true;
            this.ChkTime.CheckedChanged += new System.EventHandler(this.Chk_CheckedChanged);
            // 
            // TxtSuffix
            // 
            resources.ApplyResources(this.TxtSuffix, "TxtSuffix");
            this.TxtSuffix.Name = "TxtSuffix";
            this.TxtSuffix.TextChanged += new System.EventHandler(this.TxtSuffix_TextChanged);
            this.TxtSuffix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_KeyPress);
            // 
            // lbDemoTime
            // 
            resources.ApplyResources(this.lbDemoTime, "lbDemoTime");
            this.lbDemoTime.Name = "lbDemoTime";
            // 
            // numIncreate
            // 
            resources.ApplyResources(this.numIncreate, "numIncreate");
            this.numIncreate.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numIncreate.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numIncreate.Name = "numIncreate";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // numCode
            // 
            resources.ApplyResources(this.numCode, "numCode");
            this.numCode.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numCode.Name = "numCode";
            this.numCode.ValueChanged += new System.EventHandler(this.numCode_ValueChanged);
            // 
            // RecordNameFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.numCode);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numIncreate);
            this.Controls.Add(this.lbDemoTime);
            this.Controls.Add(this.TxtSuffix);
            this.Controls.Add(this.ChkTime);
            this.Controls.Add(this.ChkCode);
            this.Controls.Add(this.TxtHead);
            this.Controls.Add(this.ChkHead);
            this.Controls.Add(this.Txtcurrintname);
            this.Controls.Add(this.lbtime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordNameFrm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.RecordNameFrm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RecordNameFrm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.numIncreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Shared by all three checkboxes; each part's input is enabled only while its checkbox is
        /// checked.
        /// </summary>
        private void Chk_CheckedChanged(object sender, EventArgs e)
        {
            Txtcurrintname.Text = GetEditNameValue();
            TxtHead.Enabled = this.ChkHead.Checked;
            numIncreate.Enabled = ChkCode.Checked;
            numCode.Enabled = ChkCode.Checked;
            TxtSuffix.Enabled = ChkTime.Checked;
        }

        /// <summary>
        /// Blocks typing any character that is not allowed in file names. The invalid set includes
        /// control characters, so backspace is let through by hand to keep deleting possible.
        /// </summary>
        private void Txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
            for (int i = 0; i < invalidFileNameChars.Length; i++)
            {
                char c = invalidFileNameChars[i];
                if (e.KeyChar == '\b' || e.KeyChar != c)
                {
                    continue;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// An empty name does nothing and leaves the dialog open. Names that are pasted in can
        /// bypass the key filter, so the name is checked again here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string text = this.Txtcurrintname.Text;
            if (text == "")
            {
                return;
            }
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
            if (text.IndexOfAny(invalidFileNameChars) >= 0)
            {
                MessageBox.Show(Survey.Properties.Resources.InvalidNameMessage() + "");
                return;
            }
            if (System.IO.File.Exists(System.IO.Path.GetDirectoryName(HCollector.DataSturct.HiMaxSys.CurrentProjectPath) + "" + "" + text + ""))
            {
                MessageBox.Show(Survey.Properties.Resources.NameExistsMessage());
                return;
            }
            // The settings object is changed in place and then saved with the project, so the next
            // dialog opens with these choices.
            HCollector.DataSturct.SurveyLineName surveyLineName = HCollector.DataSturct.HiMaxSys.ProjectTask.SurveyLineNameConfig;
            surveyLineName.UseHead = this.ChkHead.Checked;
            surveyLineName.Head = TxtHead.Text;
            surveyLineName.UseCode = this.ChkCode.Checked;
            surveyLineName.Increase = (int)this.numIncreate.Value;
            surveyLineName.Code = (int)this.numCode.Value;
            surveyLineName.UseTime = this.ChkTime.Checked;
            // Runs after the settings are stored but before the dialog closes, so LineName gives
            // the refreshed name.
            this.UpdateTimeInName();
            HCollector.DataSturct.HiMaxSys.ProjectTask.SaveParam(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Swaps the suffix text inside the name for a fresh timestamp, so the name reflects the
        /// moment OK is pressed. Nothing changes if the suffix is empty or no longer appears in the
        /// name.
        /// </summary>
        private void UpdateTimeInName()
        {
            if (!this.ChkTime.Checked)
            {
                return;
            }
            string text = this.GetTimeString(System.DateTime.Now);
            if (this.TxtSuffix.Text != "" && this.Txtcurrintname.Text.Contains(this.TxtSuffix.Text))
            {
                this.Txtcurrintname.Text = this.Txtcurrintname.Text.Replace(this.TxtSuffix.Text, text);
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void TxtHead_TextChanged(object sender, EventArgs e)
        {
            this.Txtcurrintname.Text = this.GetEditNameValue();
        }

        private void numCode_ValueChanged(object sender, EventArgs e)
        {
            this.Txtcurrintname.Text = this.GetEditNameValue();
        }

        private void TxtSuffix_TextChanged(object sender, EventArgs e)
        {
            Txtcurrintname.Text = GetEditNameValue();
        }

        /// <summary>
        /// KeyPreview is on, so Escape cancels even while a child control has focus.
        /// </summary>
        private void RecordNameFrm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
            {
                return;
            }
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
