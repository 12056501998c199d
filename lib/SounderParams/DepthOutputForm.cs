using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;
using SounderCollection.DataStructs;

namespace SounderParams
{
    /// <summary>
    /// The depth output tab of the sounder settings (DFParamSetForm): the serial port, baud rate and
    /// sentence format the sounder window sends each depth in (SounderConfig.Outputprm), and the switch that
    /// starts the output. The formats are listed in the order of the sounder window's DepthOutput switch.
    /// The switch is stored last: its change is what makes the sounder window open the port.
    /// </summary>
    public class DepthOutputForm : HCollector.Controls.SkinForm
    {
        private static readonly string[] Formats = { "QUADATIA", "Deso25", "Odem", "Priravan1500C", "SDH_1600", "South",
            "ESea_206", "EKnudsen320M", "ENMEA_DBT", "Knudsen320MS", "OdomCV3", "Priravan500", "Priravan1500", "EA500",
            "Echologger", "Echotrac", "EchotracE20", "Elac4300" };

        private static readonly object[] BaudRates = { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };

        private GroupBox groupBox1;
        private Label labelPort;
        private ComboBox comboPort;
        private Label labelBaud;
        private ComboBox comboBaud;
        private Label labelFormat;
        private ComboBox comboFormat;
        private CheckBox checkEnable;

        public DepthOutputForm()
        {
            InitializeComponent();
            foreach (Control control in this.groupBox1.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            this.groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
        }

        private void DepthOutputForm_Load(object sender, EventArgs e)
        {
            OutputParam output = SounderConfig.Outputprm;
            comboPort.Items.AddRange(SerialPort.GetPortNames());
            if (!string.IsNullOrEmpty(output.PortName) && !comboPort.Items.Contains(output.PortName))
                comboPort.Items.Add(output.PortName);
            comboPort.Text = output.PortName;
            comboBaud.Text = output.BaundRate.ToString();
            comboFormat.SelectedIndex = output.OutputFormat >= 0 && output.OutputFormat < Formats.Length ? output.OutputFormat : 0;
            checkEnable.Checked = output.EnableOutput;
            comboPort.TextChanged += new EventHandler(this.comboPort_TextChanged);
            comboBaud.TextChanged += new EventHandler(this.comboBaud_TextChanged);
            comboFormat.SelectedIndexChanged += new EventHandler(this.comboFormat_SelectedIndexChanged);
            checkEnable.CheckedChanged += new EventHandler(this.checkEnable_CheckedChanged);
        }

        private void comboPort_TextChanged(object sender, EventArgs e)
        {
            SounderConfig.Outputprm.PortName = comboPort.Text;
        }

        private void comboBaud_TextChanged(object sender, EventArgs e)
        {
            int baud;
            if (int.TryParse(comboBaud.Text, out baud))
                SounderConfig.Outputprm.BaundRate = baud;
        }

        private void comboFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            SounderConfig.Outputprm.OutputFormat = comboFormat.SelectedIndex;
        }

        private void checkEnable_CheckedChanged(object sender, EventArgs e)
        {
            SounderConfig.Outputprm.EnableOutput = checkEnable.Checked;
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.labelPort = new Label();
            this.comboPort = new ComboBox();
            this.labelBaud = new Label();
            this.comboBaud = new ComboBox();
            this.labelFormat = new Label();
            this.comboFormat = new ComboBox();
            this.checkEnable = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.labelPort.Location = new Point(16, 30);
            this.labelPort.Size = new Size(90, 22);
            this.labelPort.Text = "Serial port";
            this.comboPort.Location = new Point(110, 27);
            this.comboPort.Size = new Size(150, 23);
            this.labelBaud.Location = new Point(16, 64);
            this.labelBaud.Size = new Size(90, 22);
            this.labelBaud.Text = "Baud rate";
            this.comboBaud.Location = new Point(110, 61);
            this.comboBaud.Size = new Size(150, 23);
            this.comboBaud.Items.AddRange(BaudRates);
            this.labelFormat.Location = new Point(16, 98);
            this.labelFormat.Size = new Size(90, 22);
            this.labelFormat.Text = "Format";
            this.comboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboFormat.Location = new Point(110, 95);
            this.comboFormat.Size = new Size(150, 23);
            this.comboFormat.Items.AddRange(Formats);
            this.checkEnable.Location = new Point(16, 132);
            this.checkEnable.Size = new Size(200, 24);
            this.checkEnable.Text = "Output depths";
            this.groupBox1.Controls.AddRange(new Control[] { this.labelPort, this.comboPort, this.labelBaud, this.comboBaud,
                this.labelFormat, this.comboFormat, this.checkEnable });
            this.groupBox1.Location = new Point(8, 8);
            this.groupBox1.Size = new Size(290, 172);
            this.groupBox1.Text = "Depth output";
            this.ClientSize = new Size(310, 190);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.DepthOutputForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
