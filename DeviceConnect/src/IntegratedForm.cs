/*
 * A WinForms panel for an integrated positioning device: the user picks a serial port, baud rate
 * and device type, opens the device, and watches each incoming packet both as raw text and as
 * decoded time, position, status and attitude. The combo box handlers write straight into the
 * shared setting object, and btnOpen_Click, the configure dialog and the baud rate test all read
 * that same object. Packets arrive through the device's OnData event and are marshalled onto the
 * UI thread with Invoke. Closing the form unsubscribes, closes the device and saves the project
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using DeviceDriver;
using DeviceDriver.IntegratedDriver;
using HCollector.Controls;
using HCollector.DataSturct;

namespace DeviceConnect
{
    public class IntegratedForm : Form
    {
        /// <summary>
        /// Shared configuration, edited in place by the combo box handlers; changes are visible to
        /// every other holder of this object without any explicit save step.
        /// </summary>
        IntegratedDeviceConfig setting;
        /// <summary>
        /// Always holds a device object, even before the first open, so the Close calls in
        /// btnOpen_Click and IntegratedForm_FormClosing have a target; a successful open replaces
        /// it.
        /// </summary>
        IntegratedDevice mIntegratedDevice;
        IntegratedInfo integratedData = new IntegratedInfo();
        MessageType dataMode;
        /// <summary>
        /// Display names for the device type list; entry 0 is paired with UINO30 in
        /// LoadDeviceTypes.
        /// </summary>
        string[] cmbdDevices = new string[] { Properties.Resources.MultipDevice };
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmbPortName;
        private System.Windows.Forms.ComboBox cmbBaudrate;
        private System.Windows.Forms.Label IntegratedModlebl;
        private System.Windows.Forms.ComboBox cmbPortType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.RichTextBox txtDetail;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button buttonConfigure;
        private System.Windows.Forms.Button btnTestBaudrate;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolPopData;
        private System.Windows.Forms.CheckBox checkBoxIsInstegratedDevice;
        private System.Windows.Forms.GroupBox groupBox2;

        public IntegratedForm(IntegratedDeviceConfig setting)
        {
            InitializeComponent();
            this.setting = setting;
            mIntegratedDevice = DeviceDriver.IntegratedDriver.IntegratedFactory.CreateIntegratedDevice(IntegratedDeviceType.UINO30);
            // InitializeComponent has already wired CheckedChanged, so if the stored flag is true
            // this assignment fires the handler, which writes the same value back.
            checkBoxIsInstegratedDevice.Checked = HiMaxSys.ProjectTask.IsIntegratedDeviece;
        }

        /// <summary>
        /// The lists must be filled before anything is selected. A saved port that is no longer
        /// present falls back to index 0, the NoPort entry, and the resulting SelectedIndexChanged
        /// clears setting.PortName.
        /// </summary>
        private void IntegratedForm_Load(object sender, EventArgs e)
        {
            LoadPortNames();
            LoadBaudrates();
            LoadDeviceTypes();
            if (!cmbPortName.Items.Contains(setting.PortName))
            {
                cmbPortName.SelectedIndex = 0;
            }
            else
            {
                cmbPortName.SelectedItem = setting.PortName;
            }
            // The saved rate is matched against the boxed ints added by LoadBaudrates, so it is
            // selected only when it equals one of those six values.
            cmbBaudrate.SelectedItem = setting.BaudRate;
            btnOpen.Enabled = true;
            btnClose.Enabled = false;
        }

        /// <summary>
        /// Invoke needs a window handle, so packets arriving before the handle exists are dropped.
        /// Invoke also blocks the device's calling thread until the text boxes are updated.
        /// </summary>
        private void ADData(IntegratedInfo info, byte[] data)
        {
            if (!IsHandleCreated)
            {
                return;
            }
            Invoke(new EventHandler(delegate(object sender, EventArgs e)
            {
                if (dataMode != MessageType.Collected)
                {
                    richTextBox1.AppendText(GetHexText(data));
                }
                else
                {
                    richTextBox1.AppendText(GetAsciiText(data));
                }
                // Moving the caret to the end and scrolling keeps the newest packet in view.
                richTextBox1.SelectionStart = richTextBox1.Text.Length;
                richTextBox1.ScrollToCaret();
                txtDetail.AppendText(GetInfoText(info));
                txtDetail.SelectionStart = txtDetail.Text.Length;
                txtDetail.ScrollToCaret();
                // Attitude counts as valid when the heading is valid or the roll/pitch quality is
                // anything but InvalidAttitude, the same test GetInfoText uses to decide whether
                // to print the attitude line.
                ShowAttitudeState(info.HeadingValid || info.Quality != IntegratedInfo.RPHQuality.InvalidAttitude);
            }));
        }

        private string GetAsciiText(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Encoding.ASCII.GetString(data));
            return sb.ToString();
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits plus a space, e.g. {0x0A, 0xFF} gives "0A FF
        /// "; the trailing space keeps consecutive packets apart.
        /// </summary>
        private string GetHexText(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(data[i].ToString("X2") + " ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds one block per packet: a time line, then latitude and longitude to 8 decimals,
        /// height to 3, and the status text, followed by an optional attitude line.
        /// </summary>
        private string GetInfoText(IntegratedInfo info)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Units.ToDateTime(info.Time));
            sb.Append(Properties.Resources.LatitudeLabel);
            sb.AppendLine(info.Latitude.ToString("F8"));
            sb.Append(Properties.Resources.LongitudeLabel);
            sb.AppendLine(info.Longitude.ToString("F8"));
            sb.Append(Properties.Resources.HeightLabel);
            sb.AppendLine(info.Heigh.ToString("F3"));
            sb.Append(Properties.Resources.StatusLabel);
            sb.AppendLine(GetQualityText(info.GINSStatus));
            // When attitude is wholly invalid the attitude line is skipped, and only the time,
            // position and status lines already built above are returned for that
            // packet.
            if (!info.HeadingValid && info.Quality == IntegratedInfo.RPHQuality.InvalidAttitude)
            {
                return sb.ToString();
            }
            // Roll and pitch are always added, so the list holds two or three entries and is never
            // empty. The loop puts two spaces after all but the last, e.g. with heading invalid:
            // roll, two spaces, pitch, newline.
            List<string> items = new List<string>();
            if (info.HeadingValid)
            {
                items.Add(Properties.Resources.HeadingLabel + info.Heading.ToString("F3") + "°");
            }
            items.Add(Properties.Resources.RollLabel + info.Roll.ToString("F3") + "°");
            items.Add(Properties.Resources.PitchLabel + info.Pitch.ToString("F3") + "°");
            for (int i = 0; i < items.Count - 1; i++)
            {
                sb.Append(items[i] + "  ");
            }
            sb.Append(items[items.Count - 1]);
            sb.AppendLine();
            return sb.ToString();
        }

        /// <summary>
        /// Any status not listed here, including values added later to the enum, shows the
        /// QualityUnknown text.
        /// </summary>
        private string GetQualityText(IntegratedInfo.IntegratedQuality quality)
        {
            switch (quality)
            {
                case IntegratedInfo.IntegratedQuality.Unavailable:
                    return Properties.Resources.QualityUnavailable;
                case IntegratedInfo.IntegratedQuality.RTK:
                    return Properties.Resources.QualityRtk;
                case IntegratedInfo.IntegratedQuality.differential:
                    return Properties.Resources.QualityDifferential;
                case IntegratedInfo.IntegratedQuality.Estimated:
                    return Properties.Resources.QualityEstimated;
                case IntegratedInfo.IntegratedQuality.GPSDOP:
                    return Properties.Resources.QualityGpsDop;
                case IntegratedInfo.IntegratedQuality.BLE:
                    return Properties.Resources.QualityBle;
                default:
                    return Properties.Resources.QualityUnknown;
            }
        }

        /// <summary>
        /// label2 shows the attitude state as text and colour: lime when valid, red when not.
        /// </summary>
        private void ShowAttitudeState(bool valid)
        {
            if (valid)
            {
                label2.Text = Properties.Resources.AttitudeValid;
                label2.ForeColor = Color.Lime;
            }
            else
            {
                label2.Text = Properties.Resources.AttitudeInvalid;
                label2.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// The NoPort placeholder occupies index 0, so real ports start at index 1;
        /// cmbPortName_SelectedIndexChanged relies on index 0 meaning no port.
        /// </summary>
        private void LoadPortNames()
        {
            string[] portNames = SerialPort.GetPortNames();
            cmbPortName.BeginUpdate();
            cmbPortName.Items.Clear();
            cmbPortName.Items.Add(Properties.Resources.NoPort);
            for (int i = 0; i < portNames.Length; i++)
            {
                string portName = portNames[i];
                cmbPortName.Items.Add(portName);
            }
            cmbPortName.EndUpdate();
        }

        /// <summary>
        /// Rates are stored as boxed ints, which cmbBaudrate_SelectedIndexChanged casts back to int
        /// and IntegratedForm_Load matches against.
        /// </summary>
        private void LoadBaudrates()
        {
            cmbBaudrate.BeginUpdate();
            cmbBaudrate.Items.Clear();
            cmbBaudrate.Items.Add(4800);
            cmbBaudrate.Items.Add(9600);
            cmbBaudrate.Items.Add(19200);
            cmbBaudrate.Items.Add(38400);
            cmbBaudrate.Items.Add(57600);
            cmbBaudrate.Items.Add(115200);
            cmbBaudrate.EndUpdate();
        }

        /// <summary>
        /// Only one device type is offered; FindIndex selects the saved type if it matches,
        /// otherwise index 0, which here is the same entry.
        /// </summary>
        private void LoadDeviceTypes()
        {
            cmbPortType.BeginUpdate();
            cmbPortType.Items.Clear();
            DeviceTypeIndex[] array = new DeviceTypeIndex[1];
            array[0] = new DeviceTypeIndex(IntegratedDeviceType.UINO30, cmbdDevices[0]);
            for (int i = 0; i < array.Length; i++)
            {
                cmbPortType.Items.Add(array[i]);
            }
            cmbPortType.EndUpdate();
            int index = Array.FindIndex(array, new Predicate<DeviceTypeIndex>(IsCurrentDeviceType));
            if (index != -1)
            {
                cmbPortType.SelectedIndex = index;
            }
            else
            {
                cmbPortType.SelectedIndex = 0;
            }
        }

        private bool IsCurrentDeviceType(DeviceTypeIndex obj)
        {
            return (IntegratedDeviceType)obj.Obj == setting.DeviceType;
        }

        /// <summary>
        /// An empty PortName means the NoPort entry is selected. The current device is closed
        /// before a new one is opened with the current setting.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (setting.PortName == "")
            {
                MessageBox.Show(Properties.Resources.PortNotSelected, Properties.Resources.PromptTitle, MessageBoxButtons.OK);
                return;
            }
            mIntegratedDevice.Close();
            mIntegratedDevice = (IntegratedDevice)DeviceManager.OpenIntegratedDevice(setting);
            // On failure the form keeps its controls enabled and subscribes nothing, so the user
            // can change settings and try again.
            if (!mIntegratedDevice.Comm.IsOpen)
            {
                return;
            }
            // Subscribing only after a successful open, and disabling btnOpen, keeps a single
            // ADData subscription alive at a time.
            mIntegratedDevice.OnData += ADData;
            cmbPortType.Enabled = false;
            cmbBaudrate.Enabled = false;
            cmbPortName.Enabled = false;
            btnOpen.Enabled = false;
            btnClose.Enabled = true;
        }

        /// <summary>
        /// Unsubscribing before Close stops late packets from reaching the form, and the controls
        /// are re-enabled for a new choice.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            mIntegratedDevice.OnData -= ADData;
            mIntegratedDevice.Close();
            cmbPortType.Enabled = true;
            cmbBaudrate.Enabled = true;
            cmbPortName.Enabled = true;
            btnOpen.Enabled = true;
            btnClose.Enabled = false;
        }

        /// <summary>
        /// Only an OK result commits the edited settings; cancelling leaves setting.Settings as it
        /// was.
        /// </summary>
        private void buttonConfigure_Click(object sender, EventArgs e)
        {
            SetPortForm setForm = new SetPortForm(setting.Settings);
            if (setForm.ShowDialog() == DialogResult.OK)
            {
                setting.Settings = setForm.Settings;
            }
        }

        /// <summary>
        /// The device is closed first through btnClose_Click, so the test form can use the port; it
        /// receives the same setting object.
        /// </summary>
        private void btnTestBaudrate_Click(object sender, EventArgs e)
        {
            btnClose_Click(sender, e);
            BaundRateTestForm form = new BaundRateTestForm(null, null, null, setting);
            form.ShowDialog();
        }

        /// <summary>
        /// Index 0 maps to an empty string, which btnOpen_Click treats as no port selected.
        /// </summary>
        private void cmbPortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPortName.SelectedIndex != 0)
            {
                setting.PortName = (string)cmbPortName.SelectedItem;
            }
            else
            {
                setting.PortName = "";
            }
        }

        private void cmbBaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            setting.BaudRate = (int)cmbBaudrate.SelectedItem;
        }

        /// <summary>
        /// Unsubscribes and closes the device in the same order as btnClose_Click, then persists
        /// the project parameters, including the flag set by the checkbox.
        /// </summary>
        private void IntegratedForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            mIntegratedDevice.OnData -= ADData;
            mIntegratedDevice.Close();
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
        }

        /// <summary>
        /// The flag goes straight into the project task and is written to disk only when the form
        /// closes.
        /// </summary>
        private void checkBoxIsInstegratedDevice_CheckedChanged(object sender, EventArgs e)
        {
            HiMaxSys.ProjectTask.IsIntegratedDeviece = checkBoxIsInstegratedDevice.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Designer-generated layout that also wires every event handler; the constructor relies on
        /// this happening before it sets the checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntegratedForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxIsInstegratedDevice = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.buttonConfigure = new System.Windows.Forms.Button();
            this.btnTestBaudrate = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.txtDetail = new System.Windows.Forms.RichTextBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPortType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbBaudrate = new System.Windows.Forms.ComboBox();
            this.IntegratedModlebl = new System.Windows.Forms.Label();
            this.cmbPortName = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.toolPopData = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnOpen);
            this.panel1.Controls.Add(this.buttonConfigure);
            this.panel1.Controls.Add(this.btnTestBaudrate);
            this.panel1.Controls.Add(this.label30);
            this.panel1.Controls.Add(this.txtDetail);
            this.panel1.Controls.Add(this.richTextBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbPortType);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.cmbBaudrate);
            this.panel1.Controls.Add(this.IntegratedModlebl);
            this.panel1.Controls.Add(this.cmbPortName);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Name = "panel1";
            this.toolPopData.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.checkBoxIsInstegratedDevice);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolPopData.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            resources.ApplyResources(this.checkBoxIsInstegratedDevice, "checkBoxIsInstegratedDevice");
            this.checkBoxIsInstegratedDevice.Name = "checkBoxIsInstegratedDevice";
            this.toolPopData.SetToolTip(this.checkBoxIsInstegratedDevice, resources.GetString("checkBoxIsInstegratedDevice.ToolTip"));
            this.checkBoxIsInstegratedDevice.UseVisualStyleBackColor = true;
            this.checkBoxIsInstegratedDevice.CheckedChanged += new System.EventHandler(this.checkBoxIsInstegratedDevice_CheckedChanged);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolPopData.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolPopData.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.toolPopData.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.toolPopData.SetToolTip(this.btnOpen, resources.GetString("btnOpen.ToolTip"));
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            resources.ApplyResources(this.buttonConfigure, "buttonConfigure");
            this.buttonConfigure.Name = "buttonConfigure";
            this.toolPopData.SetToolTip(this.buttonConfigure, resources.GetString("buttonConfigure.ToolTip"));
            this.buttonConfigure.UseVisualStyleBackColor = true;
            this.buttonConfigure.Click += new System.EventHandler(this.buttonConfigure_Click);
            resources.ApplyResources(this.btnTestBaudrate, "btnTestBaudrate");
            this.btnTestBaudrate.Image = Properties.Resources.BaudrateTestImage;
            this.btnTestBaudrate.Name = "btnTestBaudrate";
            this.toolPopData.SetToolTip(this.btnTestBaudrate, resources.GetString("btnTestBaudrate.ToolTip"));
            this.btnTestBaudrate.UseVisualStyleBackColor = true;
            this.btnTestBaudrate.Click += new System.EventHandler(this.btnTestBaudrate_Click);
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            this.toolPopData.SetToolTip(this.label30, resources.GetString("label30.ToolTip"));
            resources.ApplyResources(this.txtDetail, "txtDetail");
            this.txtDetail.BackColor = System.Drawing.SystemColors.Control;
            this.txtDetail.Name = "txtDetail";
            this.toolPopData.SetToolTip(this.txtDetail, resources.GetString("txtDetail.ToolTip"));
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.Name = "richTextBox1";
            this.toolPopData.SetToolTip(this.richTextBox1, resources.GetString("richTextBox1.ToolTip"));
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolPopData.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            resources.ApplyResources(this.cmbPortType, "cmbPortType");
            this.cmbPortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortType.FormattingEnabled = true;
            this.cmbPortType.Name = "cmbPortType";
            this.toolPopData.SetToolTip(this.cmbPortType, resources.GetString("cmbPortType.ToolTip"));
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolPopData.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            resources.ApplyResources(this.cmbBaudrate, "cmbBaudrate");
            this.cmbBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudrate.FormattingEnabled = true;
            this.cmbBaudrate.Name = "cmbBaudrate";
            this.toolPopData.SetToolTip(this.cmbBaudrate, resources.GetString("cmbBaudrate.ToolTip"));
            this.cmbBaudrate.SelectedIndexChanged += new System.EventHandler(this.cmbBaudrate_SelectedIndexChanged);
            resources.ApplyResources(this.IntegratedModlebl, "IntegratedModlebl");
            this.IntegratedModlebl.Name = "IntegratedModlebl";
            this.toolPopData.SetToolTip(this.IntegratedModlebl, resources.GetString("IntegratedModlebl.ToolTip"));
            resources.ApplyResources(this.cmbPortName, "cmbPortName");
            this.cmbPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortName.FormattingEnabled = true;
            this.cmbPortName.Name = "cmbPortName";
            this.toolPopData.SetToolTip(this.cmbPortName, resources.GetString("cmbPortName.ToolTip"));
            this.cmbPortName.SelectedIndexChanged += new System.EventHandler(this.cmbPortName_SelectedIndexChanged);
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.toolPopData.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "IntegratedForm";
            this.toolPopData.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IntegratedForm_FormClosing);
            this.Load += new System.EventHandler(this.IntegratedForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
