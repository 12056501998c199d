using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    /// <summary>
    /// Sets the baud rate of one of the board's ports (1 to 4) on K5/K7 receivers (Command_CSI).
    /// </summary>
    public class FrmK5K7Setting : SkinForm
    {
        private readonly QuadatiaGps gps;
        private readonly ComboBox cbPort = new ComboBox();
        private readonly ComboBox cbBaud = new ComboBox();

        public FrmK5K7Setting(QuadatiaGps gps)
        {
            this.gps = gps;
            this.Text = "K5/K7";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(270, 110);
            this.cbPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPort.Items.AddRange(new object[] { 1, 2, 3, 4 });
            this.cbPort.SelectedIndex = 0;
            this.cbBaud.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBaud.Items.AddRange(new object[] { "4800", "9600", "19200", "38400", "57600", "115200" });
            this.cbBaud.SelectedIndex = 1;
            this.Controls.Add(new Label { Text = "Port:", Location = new Point(12, 15), Size = new Size(90, 20) });
            this.Controls.Add(new Label { Text = "Baud rate:", Location = new Point(12, 45), Size = new Size(90, 20) });
            this.cbPort.SetBounds(108, 12, 150, 21);
            this.cbBaud.SetBounds(108, 42, 150, 21);
            Button set = new Button { Text = "Set", Bounds = new Rectangle(102, 76, 75, 25) };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(183, 76, 75, 25) };
            set.Click += new EventHandler(this.btnSet_Click);
            this.Controls.AddRange(new Control[] { this.cbPort, this.cbBaud, set, close });
            this.CancelButton = close;
        }

        /// <summary>
        /// The board's command that sets a port's baud rate.
        /// </summary>
        protected virtual string BaudRateCommand(string baudRate, int port)
        {
            return Command_CSI.GetBoudRateCmd(baudRate, port);
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            this.gps.Comm.Write(BaudRateCommand((string)this.cbBaud.SelectedItem, (int)this.cbPort.SelectedItem));
        }
    }
}
