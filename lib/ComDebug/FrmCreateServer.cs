using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.FunctionClass;
using HCollector.FunctionClass.DataStruct;

namespace ComDebug
{
    /// <summary>
    /// Enters a new correction server or edits one: name, APN, address and port (Server after OK).
    /// </summary>
    public class FrmCreateServer : SkinForm
    {
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtApn = new TextBox();
        private readonly TextBox txtIP = new TextBox();
        private readonly NumericUpDown numPort = new NumericUpDown();
        private Server server;

        public FrmCreateServer()
            : this(new Server())
        {
        }

        public FrmCreateServer(Server server)
        {
            this.server = server;
            this.Text = "Server";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = new Size(290, 166);
            this.numPort.Maximum = 65535;
            this.txtName.Text = server.Name;
            this.txtApn.Text = server.Apn;
            this.txtIP.Text = server.IP;
            this.numPort.Value = Math.Max(0, Math.Min(65535, server.Port));
            Control[] fields = { this.txtName, this.txtApn, this.txtIP, this.numPort };
            string[] captions = { "Name:", "APN:", "Address:", "Port:" };
            for (int i = 0; i < fields.Length; i++)
            {
                this.Controls.Add(new Label { Text = captions[i], Location = new Point(12, 15 + i * 30), Size = new Size(70, 20) });
                fields[i].SetBounds(88, 12 + i * 30, 190, 21);
                this.Controls.Add(fields[i]);
            }
            Button ok = new Button { Text = "OK", Bounds = new Rectangle(122, 130, 75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(203, 130, 75, 25) };
            ok.Click += new EventHandler(this.btnOK_Click);
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        public Server Server
        {
            get { return this.server; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.server = new Server { Name = this.txtName.Text, Apn = this.txtApn.Text, IP = this.txtIP.Text, Port = (int)this.numPort.Value };
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
