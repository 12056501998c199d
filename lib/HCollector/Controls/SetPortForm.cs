using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace HCollector.Controls
{
    /// <summary>
    /// Edits a serial port's line settings beyond its name and baud rate (data bits, stop bits, parity,
    /// handshake, DTR and RTS); the caller reads Settings, a copy, after OK.
    /// </summary>
    public class SetPortForm : SkinForm
    {
        private readonly PortSettings settings;
        private readonly ComboBox cbDataBits = new ComboBox();
        private readonly ComboBox cbStopBits = new ComboBox();
        private readonly ComboBox cbParity = new ComboBox();
        private readonly ComboBox cbHandshake = new ComboBox();
        private readonly CheckBox chkDtr = new CheckBox();
        private readonly CheckBox chkRts = new CheckBox();

        public SetPortForm(PortSettings settings)
        {
            this.settings = (PortSettings)settings.Clone();
            this.Text = "Port settings";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(270, 200);
            AddRow(0, "Data bits:", List(this.cbDataBits, new object[] { 5, 6, 7, 8 }, this.settings.DataBits));
            AddRow(1, "Stop bits:", List(this.cbStopBits, new object[] { StopBits.One, StopBits.OnePointFive, StopBits.Two }, this.settings.StopBits));
            AddRow(2, "Parity:", List(this.cbParity, Enum.GetValues(typeof(Parity)), this.settings.Parity));
            AddRow(3, "Handshake:", List(this.cbHandshake, Enum.GetValues(typeof(Handshake)), this.settings.Handshake));
            this.chkDtr.Text = "DTR";
            this.chkDtr.Checked = this.settings.DtrEnable;
            this.chkDtr.SetBounds(108, 132, 70, 21);
            this.chkRts.Text = "RTS";
            this.chkRts.Checked = this.settings.RtsEnable;
            this.chkRts.SetBounds(188, 132, 70, 21);
            Button ok = new Button { Text = "OK", Bounds = new Rectangle(102, 164, 75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(183, 164, 75, 25) };
            ok.Click += new EventHandler(this.btnOK_Click);
            this.Controls.AddRange(new Control[] { this.chkDtr, this.chkRts, ok, cancel });
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        public PortSettings Settings
        {
            get { return this.settings; }
        }

        private void AddRow(int row, string caption, ComboBox box)
        {
            this.Controls.Add(new Label { Text = caption, Location = new Point(12, 15 + row * 30), Size = new Size(90, 20) });
            box.SetBounds(108, 12 + row * 30, 150, 21);
            this.Controls.Add(box);
        }

        private static ComboBox List(ComboBox box, System.Collections.IEnumerable values, object chosen)
        {
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (object value in values)
            {
                box.Items.Add(value);
            }
            box.SelectedIndex = Math.Max(0, box.Items.IndexOf(chosen));
            return box;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.settings.DataBits = (int)this.cbDataBits.SelectedItem;
            this.settings.StopBits = (StopBits)this.cbStopBits.SelectedItem;
            this.settings.Parity = (Parity)this.cbParity.SelectedItem;
            this.settings.Handshake = (Handshake)this.cbHandshake.SelectedItem;
            this.settings.DtrEnable = this.chkDtr.Checked;
            this.settings.RtsEnable = this.chkRts.Checked;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
