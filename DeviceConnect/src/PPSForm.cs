/*
 * Lets the user pick a serial port and baud rate for a ZDA time-message device and, optionally, a
 * separate pulse input port, open both, and watch the output. All edits go into a cloned copy of
 * the project's PPS settings, which is written back and saved when the form closes. Btn_Open_Click
 * opens the pulse port first and then the ZDA device. Each pulse, taken from data on PPSInPort or
 * a Ring pin change, stamps LastInfo with a tick count. Each decoded message is then checked
 * against that stamp to decide the validity label. Serial and device callbacks reach the controls
 * only through Invoke or BeginInvoke.
 */
using DeviceDriver;
using DeviceDriver.PPS;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;


namespace DeviceConnect
{
    public class PPSForm : Form
    {
        /// <summary>
        /// Working copy of the settings. The combo handlers write into it and PPSFormClosed
        /// publishes it back to the project.
        /// </summary>
        private PPSDeviceConfig ThisPPSConfig;
        private PPSZDADevice PPSCom;
        /// <summary>
        /// Shared by the pulse handlers, which set Flag to Environment.TickCount in milliseconds
        /// and set Valid, and by ShowInfo, which reads both and then clears Valid.
        /// </summary>
        private PPSInfo LastInfo = new PPSInfo();
        private MessageType MsgType;

        private IContainer components;
        private Panel panel1;
        private Label label3;
        private ComboBox ComboBoxZDABaudrate;
        private Label label4;
        private ComboBox ComboBoxZDAPort;
        private Label label5;
        private ComboBox ComboBoxPPSBaudrate;
        private Label label2;
        private ComboBox ComboExport;
        private Label LabValid;
        private Button BtnClose;
        private Button BtnOpen;
        private Label label1;
        private RichTextBox rtbResult;
        private SerialPort PPSInPort;
        private RadioButton RbtnResult;
        private RadioButton RbtnAscII;

        public PPSForm()
        {
            InitializeComponent();

            // Creating the device here means PPSCom is set before BtnClose_Click or PPSFormClosed
            // reads it, even if Open was never clicked.
            PPSCom = (PPSZDADevice)PPSZDAFactory.CreatePPSDevice(PPSType.Ublox);

            // Cloned so that edits leave the project's settings untouched until the form closes.
            ThisPPSConfig = (PPSDeviceConfig)HiMaxSys.ProjectTask.DevicePPS.Clone();
        }

        private void PPSForm_Load(object sender, EventArgs e)
        {
            // Each port list gets a "none" entry at index 0 ahead of the system ports. The
            // selection handlers rely on index 0 meaning no port.
            string[] SerialName = SerialPort.GetPortNames();

            ComboBoxZDAPort.Items.Add(Properties.Resources.ZDAPortNone);
            ComboBoxZDAPort.Items.AddRange(SerialName);

            ComboExport.Items.Add(Properties.Resources.PPSPortNone);
            ComboExport.Items.AddRange(SerialName);

            // Setting SelectedItem or SelectedIndex fires the SelectedIndexChanged handlers
            // attached in InitializeComponent. A saved port that no longer exists therefore falls
            // back to index 0 and is rewritten as an empty string.
            if (ComboBoxZDAPort.Items.Contains(ThisPPSConfig.ZDAPort))
            {
                ComboBoxZDAPort.SelectedItem = ThisPPSConfig.ZDAPort;
            }
            else
            {
                ComboBoxZDAPort.SelectedIndex = 0;
            }

            if (ComboExport.Items.Contains(ThisPPSConfig.PPSPort))
            {
                ComboExport.SelectedItem = ThisPPSConfig.PPSPort;
            }
            else
            {
                ComboExport.SelectedIndex = 0;
            }


            // Boxed ints. Contains compares by Equals, so the config's int matches, and the baud
            // handlers can unbox the selected item with (int).
            object[] Arr = new object[6] { 4800, 9600,  19200, 38400, 57600, 115200  };

            ComboBoxZDABaudrate.Items.AddRange(Arr);

            ComboBoxPPSBaudrate.Items.AddRange(Arr);

            // For example, a saved 9600 selects index 1. A saved 14400 is not listed, so 4800 is
            // selected and its handler overwrites the config value.
            if (ComboBoxZDABaudrate.Items.Contains(ThisPPSConfig.ZDABaudRate))
            {
                ComboBoxZDABaudrate.SelectedItem = ThisPPSConfig.ZDABaudRate;
            }
            else
            {
                ComboBoxZDABaudrate.SelectedIndex = 0;
            }

            if (ComboBoxPPSBaudrate.Items.Contains(ThisPPSConfig.PPSBaudRate))
            {
                ComboBoxPPSBaudrate.SelectedItem = ThisPPSConfig.PPSBaudRate;
            }
            else
            {
                ComboBoxPPSBaudrate.SelectedIndex = 0;
            }
        }

        private void ComboPPS_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Index = ComboExport.SelectedIndex;

            // An empty string is what OpenPPSPort and OpenZDAPort treat as "no separate pulse
            // port".
            if (Index == 0)
            {
                ThisPPSConfig.PPSPort = "";
            }
            else
            {
                ThisPPSConfig.PPSPort = (string)(ComboExport.SelectedItem);
            }
        }

        private void ComboboxZDA_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Index = ComboBoxZDAPort.SelectedIndex;

            if (Index == 0)
            {
                ThisPPSConfig.ZDAPort = "";
            }
            else
            {
                ThisPPSConfig.ZDAPort = (string)(ComboBoxZDAPort.SelectedItem);
            }
        }

        private void ComboBoxPPSBaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            ThisPPSConfig.PPSBaudRate = (int)(ComboBoxPPSBaudrate.SelectedItem);
        }

        private void ComboBoxZDABaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            ThisPPSConfig.ZDABaudRate = (int)(ComboBoxZDABaudrate.SelectedItem);
        }

        private bool OpenPPSPort()
        {
            // With no separate pulse port, this step succeeds so that Btn_Open_Click goes on to
            // the ZDA device. Pulses then come from the Ring pin of the ZDA port instead.
            if (ThisPPSConfig.PPSPort == "")
            {
                return true;
            }

            try
            {
                PPSInPort.PortName = ThisPPSConfig.PPSPort;
                PPSInPort.BaudRate = ThisPPSConfig.PPSBaudRate;
                PPSInPort.Open();

                if (PPSInPort.IsOpen)
                {
                    return true;
                }

                // Reached when Open returned without throwing but the port still reports closed.
                MessageBox.Show(Properties.Resources.UARTPortNotOpen);

                return false;
            }
            catch
            {
                MessageBox.Show(Properties.Resources.UARTPortNotOpen);

                return false;
            }
        }

        private bool OpenZDAPort()
        {
            try
            {
                // A fresh device is created on every open, so handlers attached to an earlier
                // instance are not carried over.
                PPSCom = (PPSZDADevice)PPSZDAFactory.CreatePPSDevice(PPSType.Ublox);

                // For example, "COM3,n,8,1,9600" for COM3 at 9600 baud.
                PPSCom.DeviceSetting = ThisPPSConfig.ZDAPort + ",n,8,1," + ThisPPSConfig.ZDABaudRate;

                if (!PPSCom.Open())
                {
                    MessageBox.Show(Properties.Resources.PPSEquipmentNotOpen);

                    return false;
                }

                //接收数据
                PPSCom.OnData += ShowDataInfo;
                // ShowInfo receives each decoded message and judges it against the latest pulse
                // stamp.
                PPSCom.DataAnalyzer.Msg.GetNewData += ShowInfo;

                // This condition must match the one in BtnClose_Click and PPSFormClosed so that
                // the PinChanged handler added here is removed there.
                if (ThisPPSConfig.PPSPort == "")
                {
                    ((SystemSerialPort)PPSCom.Comm)._innerComm.PinChanged += SerialPort1_PinChange;
                }
            }
            catch
            {
                MessageBox.Show(Properties.Resources.PPSEquipmentNotOpen);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Only raw bytes are shown, and only in AscII mode. The IsHandleCreated check keeps Invoke
        /// from running when the form has no window handle.
        /// </summary>
        private void ShowDataInfo(PPSZDAProtocol e, byte[] data)
        {
            void tempMethod(object sender, EventArgs args)
            {
                rtbResult.AppendText(Encoding.ASCII.GetString(data));
                rtbResult.SelectionStart = rtbResult.TextLength;
                rtbResult.ScrollToCaret();

                // An invalid message only marks the label. A valid one leaves the label for
                // ShowInfo to set.
                if (e.Valid == false)
                {
                    this.LabValid.Text = Properties.Resources.Uncertain;
                    this.LabValid.ForeColor = Color.Red;
                }
            }

            if (MsgType == MessageType.AscII)
            {
                if (IsHandleCreated == false)
                {
                    return;
                }

                Invoke(new EventHandler(tempMethod));
            }
        }

        private void ShowInfo(PPSInfo e)
        {
            void tempMethod(object sender, EventArgs args)
            {
                // The interval line is written only in Result mode, and only when both a pulse and
                // a valid message are present. For example, a pulse at 1000000 and a message Flag
                // of 1000250 print 250 followed by the interval unit.
                if ((MsgType == MessageType.Result) && (LastInfo.Valid == true) && (e.Valid == true))
                {
                    int Interval = e.Flag - LastInfo.Flag;

                    StringBuilder builder = new StringBuilder();

                    builder.Append($"{Units.ToDateTime(e.Time)}, {Properties.Resources.ReceivedCommords}：\r\n");
                    string srtRadd = string.Concat(Interval.ToString(), Properties.Resources.IntervalUnit);

                    builder.AppendLine(srtRadd);

                    this.rtbResult.AppendText(builder.ToString());
                    this.rtbResult.SelectionStart = this.rtbResult.TextLength;
                    this.rtbResult.ScrollToCaret();
                }

                if ((LastInfo.Valid == true) && (e.Valid == true))
                {
                    int Now = e.Flag - LastInfo.Flag;

                    // The message counts as valid only if it is stamped 0 to 999 ms after the last
                    // pulse. A negative value or 1000 or more shows uncertain.
                    if ((Now < 0) || (Now >= 1000))
                    {
                        LabValid.Text = Properties.Resources.valid_uncertain;

                        LabValid.ForeColor = Color.Red;
                    }
                    else
                    {
                        LabValid.Text = Properties.Resources.VALID;
                        LabValid.ForeColor = Color.Lime;
                    }
                }
                else if (LastInfo.Valid == false)
                {
                    // No pulse has arrived since the previous message was handled.
                    LabValid.Text = Properties.Resources.NoPPSSignal;
                    LabValid.ForeColor = Color.Red;
                }
                else
                {
                    // A pulse was seen, but the message itself is not valid.
                    LabValid.Text = Properties.Resources.Uncertain;
                    LabValid.ForeColor = Color.Red;
                }

                // Consumes the pulse so every message needs a new one. A message with no pulse
                // before it then shows NoPPSSignal.
                LastInfo.Valid = false;
            }

            if (IsHandleCreated == false)
            {
                return;
            }

            Invoke(new EventHandler(tempMethod));           //在主线程上同步执行指定的委托
        }

        private void PPSInPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Any data at all on the pulse port counts as one pulse. This runs on the SerialPort
            // event thread and writes the shared LastInfo.
            LastInfo.Flag = Environment.TickCount;
            LastInfo.Valid = true;
        }

        /// <summary>
        /// Attached to PPSInPort in InitializeComponent, and also to the ZDA port's inner
        /// SerialPort when no pulse port is set. Only Ring transitions count as pulses.
        /// </summary>
        private void SerialPort1_PinChange(object sender, SerialPinChangedEventArgs e)
        {
            if (e.EventType == SerialPinChange.Ring)
            {
                LastInfo.Flag = unchecked(Environment.TickCount);
                LastInfo.Valid = true;

                if (IsHandleCreated == true)
                {
                    // BeginInvoke queues the UI update without blocking the serial event thread.
                    BeginInvoke(new EventHandler(ShowPulseReceived));
                }
            }
        }

        private void Btn_Open_Click(object sender, EventArgs e)
        {
            // The pulse port is opened first. If the ZDA device then fails, the pulse port is
            // closed again below, so either both end up open or the ZDA device stays closed.
            if (OpenPPSPort() == false)
            {
                return;
            }

            if (OpenZDAPort())
            {
                // Settings are locked while the ports are open, so the PPSPort checks in the close
                // handlers still match the state at open time.
                ComboBoxPPSBaudrate.Enabled = false;
                ComboExport.Enabled = false;
                ComboBoxZDAPort.Enabled = false;
                ComboBoxZDABaudrate.Enabled = false;
                BtnOpen.Enabled = false;
                BtnClose.Enabled = true;
            }
            else if (PPSInPort.IsOpen == true)
            {
                PPSInPort.Close();
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Handlers are detached before Close. The detach steps mirror those in OpenZDAPort.
            if (PPSCom.Comm.IsOpen == true)
            {
                PPSCom.OnData -= ShowDataInfo;
                PPSCom.DataAnalyzer.Msg.GetNewData -= ShowInfo;

                if (ThisPPSConfig.PPSPort == "")
                {
                    ((SystemSerialPort)PPSCom.Comm)._innerComm.PinChanged -= SerialPort1_PinChange;
                }

                PPSCom.Close();
            }
            if (PPSInPort.IsOpen == true)
            {
                PPSInPort.Close();
            }

            ComboBoxPPSBaudrate.Enabled = true;
            ComboExport.Enabled = true;
            ComboBoxZDAPort.Enabled = true;
            ComboBoxZDABaudrate.Enabled = true;
            BtnOpen.Enabled = true;
            BtnClose.Enabled = false;
        }

        /// <summary>
        /// 窗体关闭事件，关闭打开的端口，保存参数
        /// </summary>
        private void PPSFormClosed(object e, FormClosingEventArgs h)
        {
            // The same teardown as BtnClose_Click, repeated so that closing the form with the
            // ports still open releases them.
            if (PPSCom.Comm.IsOpen == true)
            {
                PPSCom.OnData -= ShowDataInfo;
                PPSCom.DataAnalyzer.Msg.GetNewData -= ShowInfo;

                if (ThisPPSConfig.PPSPort == "")
                {
                    ((SystemSerialPort)PPSCom.Comm)._innerComm.PinChanged -= SerialPort1_PinChange;
                }

                PPSCom.Close();
            }

            if (PPSInPort.IsOpen == true)
            {
                PPSInPort.Close();
            }

            // Runs on every close, even if nothing was opened, so any combo changes are always
            // saved to the current project path.
            HiMaxSys.ProjectTask.DevicePPS = ThisPPSConfig;
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);     //保存参数

        }

        private void RbtnAscII_CheckedChanged(object sender, EventArgs e)
        {
            if (RbtnAscII.Checked)
            {
                this.MsgType = MessageType.AscII;
                // Switching modes clears the output so raw text and interval lines are not mixed.
                this.rtbResult.Clear();
            }
        }

        private void RbtnResult_CheckedChanged(object sender, EventArgs e)
        {
            if (RbtnResult.Checked)
            {
                MsgType = MessageType.Result;
                this.rtbResult.Clear();
            }
        }

        private void ShowPulseReceived(object sender, EventArgs e)
        {
            // Only Ring pin pulses reach this method. Data-driven pulses on PPSInPort do not print
            // a line.
            rtbResult.AppendText("PPS pulse\r\n");
        }

        /// <summary>
        /// PPSInPort was created with components as its container, so disposing components also
        /// disposes that port.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies localized resources and attaches every event handler.
        /// RbtnAscII.Checked is set before its CheckedChanged handler is attached, so that
        /// assignment does not run the handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPSForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.RbtnResult = new System.Windows.Forms.RadioButton();
            this.LabValid = new System.Windows.Forms.Label();
            this.RbtnAscII = new System.Windows.Forms.RadioButton();
            this.rtbResult = new System.Windows.Forms.RichTextBox();
            this.BtnClose = new System.Windows.Forms.Button();
            this.BtnOpen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ComboBoxPPSBaudrate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ComboExport = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ComboBoxZDABaudrate = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ComboBoxZDAPort = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.PPSInPort = new System.IO.Ports.SerialPort(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.RbtnResult);
            this.panel1.Controls.Add(this.LabValid);
            this.panel1.Controls.Add(this.RbtnAscII);
            this.panel1.Controls.Add(this.rtbResult);
            this.panel1.Controls.Add(this.BtnClose);
            this.panel1.Controls.Add(this.BtnOpen);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ComboBoxPPSBaudrate);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.ComboExport);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.ComboBoxZDABaudrate);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.ComboBoxZDAPort);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Name = "panel1";
            // 
            // RbtnResult
            // 
            resources.ApplyResources(this.RbtnResult, "RbtnResult");
            this.RbtnResult.Name = "RbtnResult";
            this.RbtnResult.UseVisualStyleBackColor = true;
            this.RbtnResult.CheckedChanged += new System.EventHandler(this.RbtnResult_CheckedChanged);
            // 
            // LabValid
            // 
            resources.ApplyResources(this.LabValid, "LabValid");
            this.LabValid.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LabValid.Name = "LabValid";
            // 
            // RbtnAscII
            // 
            resources.ApplyResources(this.RbtnAscII, "RbtnAscII");
            this.RbtnAscII.Checked = true;
            this.RbtnAscII.Name = "RbtnAscII";
            this.RbtnAscII.TabStop = true;
            this.RbtnAscII.UseVisualStyleBackColor = true;
            this.RbtnAscII.CheckedChanged += new System.EventHandler(this.RbtnAscII_CheckedChanged);
            // 
            // rtbResult
            // 
            resources.ApplyResources(this.rtbResult, "rtbResult");
            this.rtbResult.Name = "rtbResult";
            this.rtbResult.ReadOnly = true;
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // BtnOpen
            // 
            resources.ApplyResources(this.BtnOpen, "BtnOpen");
            this.BtnOpen.Name = "BtnOpen";
            this.BtnOpen.UseVisualStyleBackColor = true;
            this.BtnOpen.Click += new System.EventHandler(this.Btn_Open_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ComboBoxPPSBaudrate
            // 
            resources.ApplyResources(this.ComboBoxPPSBaudrate, "ComboBoxPPSBaudrate");
            this.ComboBoxPPSBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPPSBaudrate.FormattingEnabled = true;
            this.ComboBoxPPSBaudrate.Name = "ComboBoxPPSBaudrate";
            this.ComboBoxPPSBaudrate.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPPSBaudrate_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ComboExport
            // 
            resources.ApplyResources(this.ComboExport, "ComboExport");
            this.ComboExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboExport.FormattingEnabled = true;
            this.ComboExport.Name = "ComboExport";
            this.ComboExport.SelectedIndexChanged += new System.EventHandler(this.ComboPPS_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ComboBoxZDABaudrate
            // 
            resources.ApplyResources(this.ComboBoxZDABaudrate, "ComboBoxZDABaudrate");
            this.ComboBoxZDABaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxZDABaudrate.FormattingEnabled = true;
            this.ComboBoxZDABaudrate.Name = "ComboBoxZDABaudrate";
            this.ComboBoxZDABaudrate.SelectedIndexChanged += new System.EventHandler(this.ComboBoxZDABaudrate_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ComboBoxZDAPort
            // 
            resources.ApplyResources(this.ComboBoxZDAPort, "ComboBoxZDAPort");
            this.ComboBoxZDAPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxZDAPort.FormattingEnabled = true;
            this.ComboBoxZDAPort.Name = "ComboBoxZDAPort";
            this.ComboBoxZDAPort.SelectedIndexChanged += new System.EventHandler(this.ComboboxZDA_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // PPSInPort
            // 
            this.PPSInPort.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(this.SerialPort1_PinChange);
            this.PPSInPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.PPSInPort_DataReceived);
            // 
            // PPSForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PPSForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PPSFormClosed);
            this.Load += new System.EventHandler(this.PPSForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
