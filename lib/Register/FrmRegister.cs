using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RegisterRelateLib;

namespace Register
{
    /// <summary>
    /// 注册窗体: the registration code (16 hexadecimal characters) is handed to CRegister.Register,
    /// which writes the licence onto the dongle; the result is shown below the code. FrmRegisterBW
    /// hosts it in its client area.
    /// </summary>
    public class FrmRegister : Form
    {
        internal TextBox textBoxCode;
        internal Button buttonRegister;
        internal Label labelResult;

        public FrmRegister()
        {
            Label labelCode = new Label();
            this.textBoxCode = new TextBox();
            this.buttonRegister = new Button();
            this.labelResult = new Label();
            this.SuspendLayout();
            labelCode.AutoSize = true;
            labelCode.Location = new Point(12, 15);
            labelCode.Text = "Registration code:";
            this.textBoxCode.Location = new Point(130, 12);
            this.textBoxCode.Size = new Size(250, 21);
            this.textBoxCode.MaxLength = 16;
            this.buttonRegister.Location = new Point(395, 10);
            this.buttonRegister.Size = new Size(110, 25);
            this.buttonRegister.Text = "Register";
            this.buttonRegister.Click += new EventHandler(this.buttonRegister_Click);
            this.labelResult.Location = new Point(12, 50);
            this.labelResult.Size = new Size(493, 40);
            this.AcceptButton = this.buttonRegister;
            this.ClientSize = new Size(520, 100);
            this.Controls.Add(labelCode);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.labelResult);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "FrmRegister";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            string code = this.textBoxCode.Text.Trim();
            if (code.Length == 0)
            {
                this.labelResult.Text = "Enter the registration code.";
                return;
            }
            ulong value;
            if (code.Length != 16 || !ulong.TryParse(code, NumberStyles.AllowHexSpecifier, null, out value))
            {
                this.labelResult.Text = "The registration code is 16 hexadecimal characters.";
                return;
            }
            this.labelResult.Text = ResultText(CRegister.Register(code));
        }

        private static string ResultText(RegisterResult result)
        {
            switch (result)
            {
                case RegisterResult.RegisterOk:
                    return "Registered.";
                case RegisterResult.RegisterNumErr:
                    return "The registration code is 16 hexadecimal characters.";
                case RegisterResult.RegisterNoDog:
                    return "No licence dongle found.";
                case RegisterResult.RegisterNoVerify:
                    return "The registration code is not valid for this dongle.";
                case RegisterResult.RegisterTimeOut:
                    return "The registration code is older than the licence on the dongle.";
                default:
                    return "The dongle could not be read or written.";
            }
        }
    }
}
