/*
 * Manages the program's live outputs, which can go to serial ports or over UDP to a remote
 * address, in an OutPortFormat list shared with the caller. Pressing Refresh creates fresh
 * curSerialFormat and curUdpFormat objects, re-probes the serial ports and unlocks the inputs.
 * Checking the serial box or the send-to-server box copies the combo and text box values into the
 * matching object, opens it, appends it to the list and its list view, and raises
 * SerialPortChanged. Selecting a row loads that object back into the inputs through the reverse
 * format switch and enables Delete, which removes and closes it and rebuilds both views. Marker
 * texts and remote settings go into HiMaxSys.CurrentDisplayConfig.transmitParas, which is saved
 * when the window closes.
 */
namespace SingleSurvey.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Ports;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;
    using ControlLib;
    using HCollector.DataSturct;

    /// <summary>
    /// Window for setting up live position and depth outputs. Each output is an OutPortFormat held
    /// in outPutFormatList; serial outputs are listed in listView_OutPorts and remote outputs in
    /// listView6. Input controls stay locked until Refresh is pressed, and they lock again once an
    /// output is opened or selected.
    /// </summary>
    public class OutPutSerialPort : Form
    {
        /// <summary>
        /// The serial output being edited. After Refresh it is a new, unopened object. After a row
        /// is selected in listView_OutPorts it is that row's open object, so Delete and the radio
        /// handlers act on whichever of the two it refers to at the time.
        /// </summary>
        private OutPortFormat curSerialFormat;
        /// <summary>
        /// The remote output being edited. Its value comes from Refresh, from a selected listView6
        /// row, or from the list constructor. The list constructor sets it to the first format in
        /// the caller's list that has a UdpClient.
        /// </summary>
        private OutPortFormat curUdpFormat;
        /// <summary>
        /// Public and replaceable by the list constructor. Every add and remove in this form goes
        /// through this list, and FillOutPortListViews rebuilds both views from it.
        /// </summary>
        public List<OutPortFormat> outPutFormatList = new List<OutPortFormat>();
        private IContainer components;
        private CheckBox checkBox_OpenSerialPort;
        private GroupBox groupBox1;
        private ComboBox cmb_BaudRate;
        private ComboBox cB_OutPortFormat;
        private ComboBox cmb_ComPorts;
        private Label label3;
        private Label label7;
        private Label label1;
        private Button btn_Refresh;
        private Button btn_Delete;
        private GroupBox groupBox4_other;
        private ListView listView_OutPorts;
        private ColumnHeader 本机端口;
        private ColumnHeader 波特率;
        private ColumnHeader 格式;
        private GroupBox groupBox3;
        private TextBox tB_remoteosrt2;
        private TextBox tB_remoteosrt1;
        private TextBox tB_remoteosrt;
        private Label label17;
        private Label label18;
        private Label label19;
        private Panel panel_Serial;
        private TabControl tabControl_PortMode;
        private TabPage tabPage1_Serial;
        private TabPage tabPage2_UDP;
        private TextBox textBox_RemotePort;
        private Label label34;
        private Label label23;
        private CheckBox checkBox_IsSendToServer;
        private IPTextBox textBox_remoteIpAdrees;
        private ListView listView6;
        private ColumnHeader 浮动接收机端口;
        private ColumnHeader 数据地址;
        private ColumnHeader 格式3;
        private TabControl tabControl2_format;
        private TabPage tabPage_OutFormat;
        private TabPage tabPage_btestation;
        private RadioButton rb_Multi;
        private RadioButton rb_Single;

        /// <summary>
        /// Raised after an output has been opened or deleted, with this form as sender and empty
        /// event args. Listeners learn of the change only through outPutFormatList.
        /// </summary>
        public event EventHandler SerialPortChanged;

        public OutPutSerialPort()
        {
            // Theme colours are applied after InitializeComponent. The recursion walks Controls,
            // which is empty before the designer code has added the child controls.
            this.InitializeComponent();
            this.ChangeAllButtonAndMenuStrip();
        }

        public OutPutSerialPort(List<OutPortFormat> openedFormatList)
        {
            // The caller's list is kept by reference, so outputs added or removed here are visible
            // to the caller.
            this.outPutFormatList = openedFormatList;
            // If no format has a UdpClient, curUdpFormat stays null until Refresh creates one.
            foreach (OutPortFormat format in openedFormatList)
            {
                // Only the first format that has a UDP client becomes curUdpFormat.
                if (format.UdpClient != null)
                {
                    this.curUdpFormat = format;
                    break;
                }
            }
            // Controls exist only after InitializeComponent, so the saved texts and remote
            // settings below must be loaded after it.
            this.InitializeComponent();
            // Runs before the saved values are loaded. Theming touches only colours, so the order
            // between these two steps does not affect the loaded texts.
            this.ChangeAllButtonAndMenuStrip();
            this.tB_remoteosrt.Text = HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1;
            this.tB_remoteosrt1.Text = HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2;
            this.tB_remoteosrt2.Text = HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3;
            // The port is stored as an int and shown as text. The address is shown through the
            // IPTextBox's IPText property.
            this.textBox_RemotePort.Text = HiMaxSys.CurrentDisplayConfig.transmitParas.remotePort.ToString();
            this.textBox_remoteIpAdrees.IPText = HiMaxSys.CurrentDisplayConfig.transmitParas.remoteIPAdress.ToString();
        }

        /// <summary>
        /// Locks every input before anything is filled. The only way to start a new output is then
        /// the Refresh button, which creates the objects the open handlers write into.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Everything starts locked. btn_Refresh_Click unlocks the inputs, and selecting a row
            // in either list shows that output read-only.
            this.cmb_ComPorts.Enabled = false;
            this.cmb_BaudRate.Enabled = false;
            this.cB_OutPortFormat.Enabled = false;
            this.checkBox_OpenSerialPort.Enabled = false;
            this.btn_Delete.Enabled = false;
            this.checkBox_IsSendToServer.Enabled = false;
            this.textBox_remoteIpAdrees.Enabled = false;
            this.textBox_RemotePort.Enabled = false;
            this.rb_Single.Enabled = false;
            this.rb_Multi.Enabled = false;
            // InitComboBoxes runs before base.OnLoad, so the lists are filled before Load
            // subscribers run.
            this.InitComboBoxes();
            // base.OnLoad raises the Load event, which sees combos and views already populated.
            base.OnLoad(e);
        }

        /// <summary>
        /// Runs however the form is closed. Nothing here cancels the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Settings are saved on every close, including the marker texts and remote settings
            // copied into transmitParas when an output was opened.
            HiMaxSys.CurrentDisplayConfig.SaveParam();
            // The save call comes before base.OnClosing, so listeners that cancel the close still
            // find the settings written.
            base.OnClosing(e);
        }

        private void checkBox_OpenSerialPort_Click(object sender, EventArgs e)
        {
            // Click is raised after Checked has already toggled. With no ports found, the box is
            // forced back to unchecked, and the check below then returns without opening anything.
            if (this.cmb_ComPorts.Items.Count == 0)
            {
                MessageBox.Show(Properties.Resources.NoSerialPortFound);
                this.checkBox_OpenSerialPort.Checked = false;
            }
            // Unchecking does nothing here. Ports are closed only through btn_Delete.
            if (!this.checkBox_OpenSerialPort.Checked)
            {
                return;
            }
            // SelectedItem is an int because FillBaudRates adds boxed ints, so the cast on the
            // next line depends on that.
            this.curSerialFormat.PortName = this.cmb_ComPorts.SelectedItem.ToString();
            this.curSerialFormat.BaudRate = (int)this.cmb_BaudRate.SelectedItem;
            // Maps the combo index to a format. It must follow the item order in
            // FillOutPortFormats. An index outside 0 to 14 leaves OutFormat as it was.
            switch (this.cB_OutPortFormat.SelectedIndex)
            {
                case 0:
                    // Example: index 0 writes GGAOri and clears IsUseRMC. A later output opened
                    // with index 1 on a fresh object from Refresh starts from that object's own
                    // IsUseRMC default.
                    this.curSerialFormat.OutFormat = OutPutFormat.GGAOri;
                    // IsUseRMC is set only for index 0 (false) and index 8 (true). Every other
                    // format keeps whatever IsUseRMC value this object already had.
                    this.curSerialFormat.IsUseRMC = false;
                    break;

                case 1:
                    this.curSerialFormat.OutFormat = OutPutFormat.GGAOffset;
                    break;

                case 2:
                    this.curSerialFormat.OutFormat = OutPutFormat.HDSFIX;
                    break;

                case 3:
                    this.curSerialFormat.OutFormat = OutPutFormat.GGU;
                    break;

                case 4:
                    this.curSerialFormat.OutFormat = OutPutFormat.GXY;
                    break;

                case 5:
                    this.curSerialFormat.OutFormat = OutPutFormat.xyhz;
                    break;

                case 6:
                    this.curSerialFormat.OutFormat = OutPutFormat.xyhzdss;
                    break;

                case 7:
                    this.curSerialFormat.OutFormat = OutPutFormat.EA440;
                    break;

                case 8:
                    this.curSerialFormat.OutFormat = OutPutFormat.RMC;
                    this.curSerialFormat.IsUseRMC = true;
                    break;

                case 9:
                    this.curSerialFormat.OutFormat = OutPutFormat.Wave;
                    break;

                case 10:
                    this.curSerialFormat.OutFormat = OutPutFormat.USV;
                    break;

                case 11:
                    this.curSerialFormat.OutFormat = OutPutFormat.All;
                    break;

                case 12:
                    this.curSerialFormat.OutFormat = OutPutFormat.Connect;
                    break;

                case 13:
                    this.curSerialFormat.OutFormat = OutPutFormat.txyzh;
                    break;

                case 14:
                    this.curSerialFormat.OutFormat = OutPutFormat.xyhzv;
                    break;
            }
            // The port is opened before the format is added to the list and before listeners are
            // notified, so subscribers only ever see outputs that have passed OpenSerialPort.
            this.curSerialFormat.OpenSerialPort();
            // The row has the same three columns as in FillOutPortListViews: port name, baud rate
            // and format name. A later rebuild therefore shows identical text. The Tag lets the
            // selection handler recover the object.
            ListViewItem item = new ListViewItem(this.curSerialFormat.PortName);
            item.SubItems.Add(this.curSerialFormat.BaudRate.ToString());
            item.SubItems.Add(this.curSerialFormat.OutFormat.ToString());
            item.Tag = this.curSerialFormat;
            this.listView_OutPorts.Items.Add(item);
            // Locks the serial inputs so the opened object cannot be edited through them. Refresh
            // is needed to configure another output.
            this.cmb_ComPorts.Enabled = false;
            this.cmb_BaudRate.Enabled = false;
            this.cB_OutPortFormat.Enabled = false;
            this.checkBox_OpenSerialPort.Enabled = false;
            // Assigning Checked in code does not raise Click, so this handler does not run again.
            this.checkBox_OpenSerialPort.Checked = true;
            this.checkBox_IsSendToServer.Enabled = false;
            this.textBox_RemotePort.Enabled = false;
            this.textBox_remoteIpAdrees.Enabled = false;
            this.rb_Single.Enabled = false;
            this.rb_Multi.Enabled = false;
            // If OpenSerialPort throws, the handler exits before this line. The failed object is
            // then not added to the list and no row has been created.
            this.outPutFormatList.Add(this.curSerialFormat);
            // The three marker texts are copied on every open, serial or remote. They reach disk
            // only through SaveParam in OnClosing.
            HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1 = this.tB_remoteosrt.Text;
            HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2 = this.tB_remoteosrt1.Text;
            HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3 = this.tB_remoteosrt2.Text;
            // This call has no null check, unlike the one in
            // checkBox_IsSendToServer_CheckedChanged, so it expects a handler to be attached.
            this.SerialPortChanged(this, new EventArgs());
        }

        /// <summary>
        /// SelectedIndexChanged also fires when a row is deselected. Those calls end at the count
        /// check without changing the current object.
        /// </summary>
        private void listView_OutPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listView_OutPorts.SelectedItems.Count == 0)
            {
                return;
            }
            // FocusedItem is used rather than SelectedItems[0]. MultiSelect is off for this list,
            // so the two normally match.
            this.curSerialFormat = (OutPortFormat)this.listView_OutPorts.FocusedItem.Tag;
            // The open port failed the probe in FillSerialPortNames, so it is missing from the
            // combo. Its name is appended so the selection can show it. Selecting the same item
            // again appends the name a second time.
            this.cmb_ComPorts.Items.Add(this.curSerialFormat.PortName);
            this.cmb_ComPorts.SelectedIndex = this.cmb_ComPorts.Items.Count - 1;
            // Linear search over the six boxed rates. For example, 115200 matches at index 5.
            for (int i = 0; i < this.cmb_BaudRate.Items.Count; i++)
            {
                // Compared as text because the combo items are boxed ints. A rate that is not in
                // the list leaves the previous selection in place.
                if (this.cmb_BaudRate.Items[i].ToString() == this.curSerialFormat.BaudRate.ToString())
                {
                    this.cmb_BaudRate.SelectedIndex = i;
                    break;
                }
            }
            // This is the reverse of the index-to-format switch and must stay consistent with the
            // item order in FillOutPortFormats.
            switch (this.curSerialFormat.OutFormat)
            {
                case OutPutFormat.GGAOri:
                    this.cB_OutPortFormat.SelectedIndex = 0;
                    break;

                case OutPutFormat.GGAOffset:
                    this.cB_OutPortFormat.SelectedIndex = 1;
                    break;

                case OutPutFormat.HDSFIX:
                    this.cB_OutPortFormat.SelectedIndex = 2;
                    break;

                case OutPutFormat.GGU:
                    this.cB_OutPortFormat.SelectedIndex = 3;
                    break;

                case OutPutFormat.GXY:
                    this.cB_OutPortFormat.SelectedIndex = 4;
                    break;

                case OutPutFormat.xyhz:
                    this.cB_OutPortFormat.SelectedIndex = 5;
                    break;

                case OutPutFormat.xyhzdss:
                    this.cB_OutPortFormat.SelectedIndex = 6;
                    break;

                case OutPutFormat.EA440:
                    this.cB_OutPortFormat.SelectedIndex = 7;
                    break;

                case OutPutFormat.RMC:
                    this.cB_OutPortFormat.SelectedIndex = 8;
                    break;

                case OutPutFormat.Wave:
                    this.cB_OutPortFormat.SelectedIndex = 9;
                    break;

                case OutPutFormat.USV:
                    this.cB_OutPortFormat.SelectedIndex = 10;
                    break;

                case OutPutFormat.All:
                    this.cB_OutPortFormat.SelectedIndex = 11;
                    break;

                case OutPutFormat.Connect:
                    this.cB_OutPortFormat.SelectedIndex = 12;
                    break;

                case OutPutFormat.txyzh:
                    this.cB_OutPortFormat.SelectedIndex = 13;
                    break;

                case OutPutFormat.xyhzv:
                    this.cB_OutPortFormat.SelectedIndex = 14;
                    break;
            }
            // Only the serial inputs are locked here. The remote fields, the radio buttons and
            // curUdpFormat keep their current state.
            this.cmb_ComPorts.Enabled = false;
            this.cmb_BaudRate.Enabled = false;
            this.cB_OutPortFormat.Enabled = false;
            this.checkBox_OpenSerialPort.Enabled = false;
            // The checkbox is shown checked to mark the port as open. It is disabled so it cannot
            // be clicked again for the same output.
            this.checkBox_OpenSerialPort.Checked = true;
            // Delete now acts on the object just taken from the row's Tag.
            this.btn_Delete.Enabled = true;
        }

        /// <summary>
        /// Starts a new pair of outputs. Objects opened earlier stay reachable only through
        /// outPutFormatList and the list views.
        /// </summary>
        private void btn_Refresh_Click(object sender, EventArgs e)
        {
            this.curSerialFormat = new OutPortFormat();
            // The radio state at the moment of Refresh sets the initial mode. For example, with
            // Multi checked the new object starts with SelectMode 1.
            this.curSerialFormat.SelectMode = this.rb_Multi.Checked ? 1 : 0;
            // A new remote object as well, so a remote output selected earlier cannot be modified
            // or reopened by the next send-to-server check.
            this.curUdpFormat = new OutPortFormat();
            // Re-probing drops ports that have been opened since the last fill and adds ports
            // connected since then.
            this.FillSerialPortNames(this.cmb_ComPorts);
            this.cmb_ComPorts.Enabled = true;
            this.cmb_BaudRate.Enabled = true;
            this.cB_OutPortFormat.Enabled = true;
            this.checkBox_OpenSerialPort.Enabled = true;
            // Refresh resets both checkboxes so the next check starts a new output rather than
            // reusing the selected one.
            this.checkBox_OpenSerialPort.Checked = false;
            this.btn_Delete.Enabled = false;
            this.textBox_remoteIpAdrees.Enabled = true;
            this.textBox_RemotePort.Enabled = true;
            this.checkBox_IsSendToServer.Enabled = true;
            // Clearing the box raises CheckedChanged. The handler returns at once because Checked
            // is false.
            this.checkBox_IsSendToServer.Checked = false;
            this.rb_Single.Enabled = true;
            this.rb_Multi.Enabled = true;
        }

        /// <summary>
        /// Deletes the outputs that the current objects point to. Which objects those are depends
        /// on the last row selected in each list.
        /// </summary>
        private void btn_Delete_Click(object sender, EventArgs e)
        {
            // Each list is checked on its own, so if rows are selected in both lists, both the
            // serial output and the remote output are removed and closed.
            if (this.listView_OutPorts.SelectedItems.Count > 0)
            {
                // List.Remove returns false when the object is not in the list. The close call
                // below still runs in that case.
                this.outPutFormatList.Remove(this.curSerialFormat);
                this.curSerialFormat.CloseSerialPort();
            }
            if (this.listView6.SelectedItems.Count > 0)
            {
                // Same removal for the remote output, followed by closing its UDP client.
                this.outPutFormatList.Remove(this.curUdpFormat);
                this.curUdpFormat.CloseUdp();
            }
            // The views are rebuilt from outPutFormatList rather than edited row by row, so they
            // always match the list.
            this.FillOutPortListViews();
            this.SerialPortChanged(this, new EventArgs());
            // Disabled again so that a second click cannot act on outputs that are already
            // removed. A new selection enables it again.
            this.btn_Delete.Enabled = false;
        }

        /// <summary>
        /// Sets the form colour first, then hands every child control to the recursive walk.
        /// </summary>
        private void ChangeAllButtonAndMenuStrip()
        {
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ChangeAllButtonAndMenuStripEvent(this);
        }

        /// <summary>
        /// Recurses through all nested controls so the theme colours reach controls inside group
        /// boxes, panels and tab pages.
        /// </summary>
        private void ChangeAllButtonAndMenuStripEvent(Control control)
        {
            // Depth-first. Each control is coloured before its own children are visited.
            foreach (Control current in control.Controls)
            {
                current.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                current.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                this.ChangeAllButtonAndMenuStripEvent(current);
            }
        }

        /// <summary>
        /// Fill order runs ports, baud rates, formats, then the two views. The views show the
        /// outputs already open in the list passed to the constructor.
        /// </summary>
        private void InitComboBoxes()
        {
            this.FillSerialPortNames(this.cmb_ComPorts);
            this.FillBaudRates(this.cmb_BaudRate);
            this.FillOutPortFormats(this.cB_OutPortFormat);
            this.FillOutPortListViews();
        }

        /// <summary>
        /// Rebuilds the port list from scratch. Only ports that can be opened at this moment remain
        /// in it.
        /// </summary>
        private void FillSerialPortNames(ComboBox comboBox)
        {
            string[] portNames = SerialPort.GetPortNames();
            // BeginUpdate and EndUpdate enclose the rebuild, so the combo repaints once rather
            // than once per port.
            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            for (int i = 0; i < portNames.Length; i++)
            {
                string portName = portNames[i];
                try
                {
                    // Each port is probed by actually opening it. A port that is busy or fails to
                    // open throws, and the empty catch just drops it from the list. As a result,
                    // ports this program already has open are not offered again.
                    SerialPort port = new SerialPort(portName);
                    port.Open();
                    if (port.IsOpen)
                    {
                        comboBox.Items.Add(portName);
                        port.Close();
                        port.Dispose();
                    }
                }
                catch
                {
                }
            }
            comboBox.EndUpdate();
            // When no port opens, the combo is left empty with no selection.
            // checkBox_OpenSerialPort_Click tests the item count before reading SelectedItem.
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Stores the rates as boxed ints. The open handler casts SelectedItem to int, and the
        /// selection handler compares the rates as strings.
        /// </summary>
        private void FillBaudRates(ComboBox comboBox)
        {
            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            // The six items occupy indices 0 to 5 in ascending order, from 4800 up to 115200.
            comboBox.Items.Add(4800);
            comboBox.Items.Add(9600);
            comboBox.Items.Add(19200);
            comboBox.Items.Add(38400);
            comboBox.Items.Add(57600);
            comboBox.Items.Add(115200);
            comboBox.EndUpdate();
            // Index 2 selects 19200 as the default baud rate.
            comboBox.SelectedIndex = 2;
        }

        /// <summary>
        /// Each item pairs an OutPutFormat with display text. The switches ignore the paired value
        /// and use only SelectedIndex.
        /// </summary>
        private void FillOutPortFormats(ComboBox comboBox)
        {
            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            // The order of these items fixes the SelectedIndex values 0 to 14 used by the switch
            // statements in checkBox_OpenSerialPort_Click, listView_OutPorts_SelectedIndexChanged,
            // checkBox_IsSendToServer_CheckedChanged and listView6_SelectedIndexChanged. Inserting
            // or reordering an item here means updating all four switches in the same way.
            comboBox.Items.Add(new ComboxItem(OutPutFormat.GGAOri, Properties.Resources.FormatGGAOri));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.GGAOffset, Properties.Resources.FormatGGAOffset));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.HDSFIX, Properties.Resources.FormatHDSFIX));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.GGU, "GGU"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.GXY, "GXY"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.xyhz, "xyhz"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.xyhzdss, "xyhzdss"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.EA440, "EA440"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.RMC, "RMC"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.Wave, "Wave"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.USV, "USV"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.All, "All"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.Connect, "Connect"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.txyzh, "txyzh"));
            comboBox.Items.Add(new ComboxItem(OutPutFormat.xyhzv, "xyhzv"));
            comboBox.EndUpdate();
            // Default selection is index 0, which the switches map to GGAOri.
            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds both views from outPutFormatList in list order. Serial rows come from the first
        /// pass and remote rows from the second.
        /// </summary>
        private void FillOutPortListViews()
        {
            // Both views are cleared first, so rows for removed outputs disappear. Any selection
            // in either view is lost.
            this.listView_OutPorts.Items.Clear();
            this.listView6.Items.Clear();
            foreach (OutPortFormat format in this.outPutFormatList)
            {
                // Only formats with a serial port object appear in the serial list. Formats with a
                // UDP client go to listView6. A format that has both appears in both lists.
                if (format.CurSerialPort == null)
                {
                    continue;
                }
                ListViewItem item = new ListViewItem(format.PortName);
                item.SubItems.Add(format.BaudRate.ToString());
                item.SubItems.Add(format.OutFormat.ToString());
                item.Tag = format;
                this.listView_OutPorts.Items.Add(item);
            }
            // The second pass uses the same list. A format that has both a serial port and a UDP
            // client gets a row in each view.
            foreach (OutPortFormat format2 in this.outPutFormatList)
            {
                if (format2.UdpClient == null)
                {
                    continue;
                }
                // Remote rows show the port first, then the address, then the format. This matches
                // the columns written in checkBox_IsSendToServer_CheckedChanged.
                int remotePort = format2.RemotePort;
                ListViewItem item2 = new ListViewItem(remotePort.ToString());
                item2.SubItems.Add(format2.RemoteIPAdress.ToString());
                item2.SubItems.Add(format2.OutFormat.ToString());
                item2.Tag = format2;
                this.listView6.Items.Add(item2);
            }
        }

        /// <summary>
        /// Fires for both user and code changes of Checked. Only a change to checked does any work.
        /// </summary>
        private void checkBox_IsSendToServer_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBox_IsSendToServer.Checked)
            {
                return;
            }
            // A non-numeric port unchecks the box. Parse throws on a malformed address. Both
            // happen before anything is opened or added to the list.
            int remotePort;
            if (!int.TryParse(this.textBox_RemotePort.Text, out remotePort))
            {
                this.checkBox_IsSendToServer.Checked = false;
                return;
            }
            // Replaces the address with the parsed value from the IP box, for example
            // 192.168.1.10. If Parse throws, the object and the list are left as they were before
            // this line.
            this.curUdpFormat.RemoteIPAdress = IPAddress.Parse(this.textBox_remoteIpAdrees.IPText);
            this.curUdpFormat.RemotePort = remotePort;
            // The same index-to-format mapping as in the serial open handler. Index 0 clears
            // IsUseRMC and index 8 sets it.
            switch (this.cB_OutPortFormat.SelectedIndex)
            {
                case 0:
                    this.curUdpFormat.OutFormat = OutPutFormat.GGAOri;
                    this.curUdpFormat.IsUseRMC = false;
                    break;

                case 1:
                    this.curUdpFormat.OutFormat = OutPutFormat.GGAOffset;
                    break;

                case 2:
                    this.curUdpFormat.OutFormat = OutPutFormat.HDSFIX;
                    break;

                case 3:
                    this.curUdpFormat.OutFormat = OutPutFormat.GGU;
                    break;

                case 4:
                    this.curUdpFormat.OutFormat = OutPutFormat.GXY;
                    break;

                case 5:
                    this.curUdpFormat.OutFormat = OutPutFormat.xyhz;
                    break;

                case 6:
                    this.curUdpFormat.OutFormat = OutPutFormat.xyhzdss;
                    break;

                case 7:
                    this.curUdpFormat.OutFormat = OutPutFormat.EA440;
                    break;

                case 8:
                    this.curUdpFormat.OutFormat = OutPutFormat.RMC;
                    this.curUdpFormat.IsUseRMC = true;
                    break;

                case 9:
                    this.curUdpFormat.OutFormat = OutPutFormat.Wave;
                    break;

                case 10:
                    this.curUdpFormat.OutFormat = OutPutFormat.USV;
                    break;

                case 11:
                    this.curUdpFormat.OutFormat = OutPutFormat.All;
                    break;

                case 12:
                    this.curUdpFormat.OutFormat = OutPutFormat.Connect;
                    break;

                case 13:
                    this.curUdpFormat.OutFormat = OutPutFormat.txyzh;
                    break;

                case 14:
                    this.curUdpFormat.OutFormat = OutPutFormat.xyhzv;
                    break;
            }
            // If OpenUdp throws, the handler stops here. The object is not added to the list and
            // no row is shown.
            this.curUdpFormat.OpenUdp();
            // For the Connect format, the text CONNECT followed by CR LF is sent once, in ASCII,
            // to SendPoint right after the socket opens.
            if (this.curUdpFormat.OutFormat == OutPutFormat.Connect)
            {
                string command = "CONNECT";
                byte[] data = Encoding.ASCII.GetBytes(command + "\r\n");
                // SendPoint is read from the object after OpenUdp. The connect line is the only
                // data this form sends itself.
                this.curUdpFormat.UdpClient.Send(data, data.Length, this.curUdpFormat.SendPoint);
            }
            // Added after the socket has opened and any connect line has been sent. Listeners
            // therefore see only opened remote outputs.
            this.outPutFormatList.Add(this.curUdpFormat);
            ListViewItem item = new ListViewItem(this.curUdpFormat.RemotePort.ToString());
            item.SubItems.Add(this.curUdpFormat.RemoteIPAdress.ToString());
            item.SubItems.Add(this.curUdpFormat.OutFormat.ToString());
            item.Tag = this.curUdpFormat;
            this.listView6.Items.Add(item);
            // Locks the format combo and remote fields. The radio buttons and the serial inputs
            // are left as they were.
            this.cB_OutPortFormat.Enabled = false;
            this.checkBox_IsSendToServer.Enabled = false;
            // The box is already checked at this point, so setting it again does not raise this
            // handler a second time.
            this.checkBox_IsSendToServer.Checked = true;
            this.textBox_remoteIpAdrees.Enabled = false;
            this.textBox_RemotePort.Enabled = false;
            HiMaxSys.CurrentDisplayConfig.transmitParas.markStr1 = this.tB_remoteosrt.Text;
            HiMaxSys.CurrentDisplayConfig.transmitParas.markStr2 = this.tB_remoteosrt1.Text;
            HiMaxSys.CurrentDisplayConfig.transmitParas.markStr3 = this.tB_remoteosrt2.Text;
            // The remote port and address are persisted only after an output has been opened
            // successfully with them. OnClosing writes them out.
            HiMaxSys.CurrentDisplayConfig.transmitParas.remotePort = int.Parse(this.textBox_RemotePort.Text);
            HiMaxSys.CurrentDisplayConfig.transmitParas.remoteIPAdress = IPAddress.Parse(this.textBox_remoteIpAdrees.IPText);
            // Listeners are notified only when at least one handler is attached.
            if (this.SerialPortChanged != null)
            {
                this.SerialPortChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Shows the selected remote output in the input fields and locks them, enabling only
        /// Delete.
        /// </summary>
        private void listView6_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns on deselection, so a previously selected remote output stays current until
            // another row is chosen.
            if (this.listView6.SelectedItems.Count == 0)
            {
                return;
            }
            this.curUdpFormat = (OutPortFormat)this.listView6.FocusedItem.Tag;
            // Loads the stored address and port into the fields. These values are not saved until
            // a new remote output is opened.
            this.textBox_remoteIpAdrees.IPText = this.curUdpFormat.RemoteIPAdress.ToString();
            this.textBox_RemotePort.Text = this.curUdpFormat.RemotePort.ToString();
            // Reverse of the index switch in checkBox_IsSendToServer_CheckedChanged. A format
            // outside the fifteen cases leaves the combo on its previous index.
            switch (this.curUdpFormat.OutFormat)
            {
                case OutPutFormat.GGAOri:
                    this.cB_OutPortFormat.SelectedIndex = 0;
                    break;

                case OutPutFormat.GGAOffset:
                    this.cB_OutPortFormat.SelectedIndex = 1;
                    break;

                case OutPutFormat.HDSFIX:
                    this.cB_OutPortFormat.SelectedIndex = 2;
                    break;

                case OutPutFormat.GGU:
                    this.cB_OutPortFormat.SelectedIndex = 3;
                    break;

                case OutPutFormat.GXY:
                    this.cB_OutPortFormat.SelectedIndex = 4;
                    break;

                case OutPutFormat.xyhz:
                    this.cB_OutPortFormat.SelectedIndex = 5;
                    break;

                case OutPutFormat.xyhzdss:
                    this.cB_OutPortFormat.SelectedIndex = 6;
                    break;

                case OutPutFormat.EA440:
                    this.cB_OutPortFormat.SelectedIndex = 7;
                    break;

                case OutPutFormat.RMC:
                    this.cB_OutPortFormat.SelectedIndex = 8;
                    break;

                case OutPutFormat.Wave:
                    this.cB_OutPortFormat.SelectedIndex = 9;
                    break;

                case OutPutFormat.USV:
                    this.cB_OutPortFormat.SelectedIndex = 10;
                    break;

                case OutPutFormat.All:
                    this.cB_OutPortFormat.SelectedIndex = 11;
                    break;

                case OutPutFormat.Connect:
                    this.cB_OutPortFormat.SelectedIndex = 12;
                    break;

                case OutPutFormat.txyzh:
                    this.cB_OutPortFormat.SelectedIndex = 13;
                    break;

                case OutPutFormat.xyhzv:
                    this.cB_OutPortFormat.SelectedIndex = 14;
                    break;
            }
            // Locks every remote input and both radio buttons. The selected object can only be
            // deleted, not edited, until Refresh runs.
            this.cB_OutPortFormat.Enabled = false;
            this.textBox_remoteIpAdrees.Enabled = false;
            this.textBox_RemotePort.Enabled = false;
            this.checkBox_IsSendToServer.Enabled = false;
            this.rb_Single.Enabled = false;
            this.rb_Multi.Enabled = false;
            this.btn_Delete.Enabled = true;
        }

        /// <summary>
        /// The two tab controls are kept paired: Serial goes with the serial list, and UDP goes
        /// with the remote list. Setting the other control's tab raises its handler, which picks
        /// the tab that is already selected, so the change does not loop.
        /// </summary>
        private void tabControl_PortMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first tab of each control selects the first tab of the other.
            if (this.tabControl_PortMode.SelectedTab == this.tabPage1_Serial)
            {
                this.tabControl2_format.SelectedTab = this.tabPage_OutFormat;
            }
            else
            {
                this.tabControl2_format.SelectedTab = this.tabPage_btestation;
            }
        }

        /// <summary>
        /// Mirror of the handler above. Any page other than the output-format page selects the UDP
        /// tab.
        /// </summary>
        private void tabControl2_format_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl2_format.SelectedTab == this.tabPage_OutFormat)
            {
                this.tabControl_PortMode.SelectedTab = this.tabPage1_Serial;
            }
            else
            {
                this.tabControl_PortMode.SelectedTab = this.tabPage2_UDP;
            }
        }

        /// <summary>
        /// SelectMode values are 0 for single and 1 for multi. They are written to curSerialFormat
        /// only.
        /// </summary>
        private void rb_Single_CheckedChanged(object sender, EventArgs e)
        {
            // The handler ignores Checked, so it writes 0 both when this button becomes checked
            // and when it becomes unchecked. rb_Single is checked in InitializeComponent before
            // this handler is attached, so it does not run during construction, while
            // curSerialFormat is still null.
            this.curSerialFormat.SelectMode = 0;
        }

        private void rb_Multi_CheckedChanged(object sender, EventArgs e)
        {
            // Writes 1 whenever rb_Multi's Checked value changes. The radios stay disabled until
            // Refresh has created curSerialFormat.
            this.curSerialFormat.SelectMode = 1;
        }

        /// <summary>
        /// Disposes only the designer container. Opened ports and UDP clients live in
        /// outPutFormatList and are closed only by btn_Delete_Click.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers. The serial open uses Click, while
        /// send-to-server, the radios, the list views and the tab controls use CheckedChanged or
        /// SelectedIndexChanged. Several resource keys, such as cbx_BaudRate and tB_farreceiverIP,
        /// differ from the field names and must match the entries in the form's resource file. The
        /// form is borderless, kept on top and hidden from the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OutPutSerialPort));
            this.checkBox_OpenSerialPort = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.cmb_BaudRate = new ComboBox();
            this.cmb_ComPorts = new ComboBox();
            this.label7 = new Label();
            this.label1 = new Label();
            this.cB_OutPortFormat = new ComboBox();
            this.label3 = new Label();
            this.btn_Refresh = new Button();
            this.btn_Delete = new Button();
            this.groupBox4_other = new GroupBox();
            this.rb_Multi = new RadioButton();
            this.rb_Single = new RadioButton();
            this.listView_OutPorts = new ListView();
            this.本机端口 = new ColumnHeader();
            this.波特率 = new ColumnHeader();
            this.格式 = new ColumnHeader();
            this.groupBox3 = new GroupBox();
            this.tB_remoteosrt2 = new TextBox();
            this.tB_remoteosrt1 = new TextBox();
            this.tB_remoteosrt = new TextBox();
            this.label17 = new Label();
            this.label18 = new Label();
            this.label19 = new Label();
            this.panel_Serial = new Panel();
            this.tabControl_PortMode = new TabControl();
            this.tabPage1_Serial = new TabPage();
            this.tabPage2_UDP = new TabPage();
            this.textBox_remoteIpAdrees = new IPTextBox();
            this.textBox_RemotePort = new TextBox();
            this.label34 = new Label();
            this.label23 = new Label();
            this.checkBox_IsSendToServer = new CheckBox();
            this.listView6 = new ListView();
            this.浮动接收机端口 = new ColumnHeader();
            this.数据地址 = new ColumnHeader();
            this.格式3 = new ColumnHeader();
            this.tabControl2_format = new TabControl();
            this.tabPage_OutFormat = new TabPage();
            this.tabPage_btestation = new TabPage();
            this.groupBox1.SuspendLayout();
            this.groupBox4_other.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel_Serial.SuspendLayout();
            this.tabControl_PortMode.SuspendLayout();
            this.tabPage1_Serial.SuspendLayout();
            this.tabPage2_UDP.SuspendLayout();
            this.tabControl2_format.SuspendLayout();
            this.tabPage_OutFormat.SuspendLayout();
            this.tabPage_btestation.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.checkBox_OpenSerialPort, "checkBox_OpenSerialPort");
            this.checkBox_OpenSerialPort.Name = "checkBox_OpenSerialPort";
            this.checkBox_OpenSerialPort.UseVisualStyleBackColor = true;
            this.checkBox_OpenSerialPort.Click += new EventHandler(this.checkBox_OpenSerialPort_Click);
            this.groupBox1.Controls.Add(this.cmb_BaudRate);
            this.groupBox1.Controls.Add(this.checkBox_OpenSerialPort);
            this.groupBox1.Controls.Add(this.cmb_ComPorts);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.cmb_BaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_BaudRate.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_BaudRate, "cbx_BaudRate");
            this.cmb_BaudRate.Name = "cbx_BaudRate";
            this.cmb_ComPorts.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_ComPorts.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_ComPorts, "cbx_ComPorts");
            this.cmb_ComPorts.Name = "cbx_ComPorts";
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.cB_OutPortFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cB_OutPortFormat.FormattingEnabled = true;
            resources.ApplyResources(this.cB_OutPortFormat, "cB_公司类型");
            this.cB_OutPortFormat.Name = "cB_公司类型";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.btn_Refresh, "btn_Refresh");
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.UseVisualStyleBackColor = true;
            this.btn_Refresh.Click += new EventHandler(this.btn_Refresh_Click);
            resources.ApplyResources(this.btn_Delete, "btn_Delete");
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new EventHandler(this.btn_Delete_Click);
            this.groupBox4_other.Controls.Add(this.rb_Multi);
            this.groupBox4_other.Controls.Add(this.rb_Single);
            this.groupBox4_other.Controls.Add(this.btn_Refresh);
            this.groupBox4_other.Controls.Add(this.btn_Delete);
            this.groupBox4_other.Controls.Add(this.cB_OutPortFormat);
            this.groupBox4_other.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox4_other, "groupBox4_other");
            this.groupBox4_other.Name = "groupBox4_other";
            this.groupBox4_other.TabStop = false;
            resources.ApplyResources(this.rb_Multi, "rb_Multi");
            this.rb_Multi.Name = "rb_Multi";
            this.rb_Multi.UseVisualStyleBackColor = true;
            this.rb_Multi.CheckedChanged += new EventHandler(this.rb_Multi_CheckedChanged);
            resources.ApplyResources(this.rb_Single, "rb_Single");
            this.rb_Single.Checked = true;
            this.rb_Single.Name = "rb_Single";
            this.rb_Single.TabStop = true;
            this.rb_Single.UseVisualStyleBackColor = true;
            this.rb_Single.CheckedChanged += new EventHandler(this.rb_Single_CheckedChanged);
            this.listView_OutPorts.BackColor = SystemColors.Control;
            this.listView_OutPorts.Columns.AddRange(new ColumnHeader[] { this.本机端口, this.波特率, this.格式 });
            resources.ApplyResources(this.listView_OutPorts, "listView_OutPorts");
            this.listView_OutPorts.FullRowSelect = true;
            this.listView_OutPorts.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView_OutPorts.HideSelection = false;
            this.listView_OutPorts.MultiSelect = false;
            this.listView_OutPorts.Name = "listView_OutPorts";
            this.listView_OutPorts.UseCompatibleStateImageBehavior = false;
            this.listView_OutPorts.View = View.Details;
            this.listView_OutPorts.SelectedIndexChanged += new EventHandler(this.listView_OutPorts_SelectedIndexChanged);
            resources.ApplyResources(this.本机端口, "本机端口");
            resources.ApplyResources(this.波特率, "波特率");
            resources.ApplyResources(this.格式, "格式");
            this.groupBox3.Controls.Add(this.tB_remoteosrt2);
            this.groupBox3.Controls.Add(this.tB_remoteosrt1);
            this.groupBox3.Controls.Add(this.tB_remoteosrt);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label19);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            resources.ApplyResources(this.tB_remoteosrt2, "tB_remoteosrt2");
            this.tB_remoteosrt2.Name = "tB_remoteosrt2";
            resources.ApplyResources(this.tB_remoteosrt1, "tB_remoteosrt1");
            this.tB_remoteosrt1.Name = "tB_remoteosrt1";
            resources.ApplyResources(this.tB_remoteosrt, "tB_remoteosrt");
            this.tB_remoteosrt.Name = "tB_remoteosrt";
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.panel_Serial.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel_Serial, "panel_Serial");
            this.panel_Serial.Name = "panel_Serial";
            this.tabControl_PortMode.Controls.Add(this.tabPage1_Serial);
            this.tabControl_PortMode.Controls.Add(this.tabPage2_UDP);
            resources.ApplyResources(this.tabControl_PortMode, "tabControl_PortMode");
            this.tabControl_PortMode.Name = "tabControl_PortMode";
            this.tabControl_PortMode.SelectedIndex = 0;
            this.tabControl_PortMode.SelectedIndexChanged += new EventHandler(this.tabControl_PortMode_SelectedIndexChanged);
            this.tabPage1_Serial.BackColor = SystemColors.Control;
            this.tabPage1_Serial.Controls.Add(this.panel_Serial);
            resources.ApplyResources(this.tabPage1_Serial, "tabPage1_Serial");
            this.tabPage1_Serial.Name = "tabPage1_Serial";
            this.tabPage2_UDP.BackColor = SystemColors.Control;
            this.tabPage2_UDP.Controls.Add(this.textBox_remoteIpAdrees);
            this.tabPage2_UDP.Controls.Add(this.textBox_RemotePort);
            this.tabPage2_UDP.Controls.Add(this.label34);
            this.tabPage2_UDP.Controls.Add(this.label23);
            this.tabPage2_UDP.Controls.Add(this.checkBox_IsSendToServer);
            resources.ApplyResources(this.tabPage2_UDP, "tabPage2_UDP");
            this.tabPage2_UDP.Name = "tabPage2_UDP";
            this.textBox_remoteIpAdrees.IPText = "0.0.0.0";
            resources.ApplyResources(this.textBox_remoteIpAdrees, "tB_farreceiverIP");
            this.textBox_remoteIpAdrees.Name = "tB_farreceiverIP";
            resources.ApplyResources(this.textBox_RemotePort, "textBox_farreceiverPort");
            this.textBox_RemotePort.Name = "textBox_farreceiverPort";
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            resources.ApplyResources(this.checkBox_IsSendToServer, "checkBox_IsSendToServer");
            this.checkBox_IsSendToServer.Name = "checkBox_IsSendToServer";
            this.checkBox_IsSendToServer.UseVisualStyleBackColor = true;
            this.checkBox_IsSendToServer.CheckedChanged += new EventHandler(this.checkBox_IsSendToServer_CheckedChanged);
            this.listView6.BackColor = SystemColors.Control;
            this.listView6.Columns.AddRange(new ColumnHeader[] { this.浮动接收机端口, this.数据地址, this.格式3 });
            resources.ApplyResources(this.listView6, "listView6");
            this.listView6.FullRowSelect = true;
            this.listView6.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView6.HideSelection = false;
            this.listView6.Name = "listView6";
            this.listView6.UseCompatibleStateImageBehavior = false;
            this.listView6.View = View.Details;
            this.listView6.SelectedIndexChanged += new EventHandler(this.listView6_SelectedIndexChanged);
            resources.ApplyResources(this.浮动接收机端口, "浮动接收机端口");
            resources.ApplyResources(this.数据地址, "数据地址");
            resources.ApplyResources(this.格式3, "格式3");
            this.tabControl2_format.Controls.Add(this.tabPage_OutFormat);
            this.tabControl2_format.Controls.Add(this.tabPage_btestation);
            resources.ApplyResources(this.tabControl2_format, "tabControl2_format");
            this.tabControl2_format.Name = "tabControl2_format";
            this.tabControl2_format.SelectedIndex = 0;
            this.tabControl2_format.SelectedIndexChanged += new EventHandler(this.tabControl2_format_SelectedIndexChanged);
            this.tabPage_OutFormat.BackColor = SystemColors.Control;
            this.tabPage_OutFormat.Controls.Add(this.listView_OutPorts);
            resources.ApplyResources(this.tabPage_OutFormat, "tabPage_OutFormat");
            this.tabPage_OutFormat.Name = "tabPage_OutFormat";
            this.tabPage_btestation.BackColor = SystemColors.Control;
            this.tabPage_btestation.Controls.Add(this.listView6);
            resources.ApplyResources(this.tabPage_btestation, "tabPage_btestation");
            this.tabPage_btestation.Name = "tabPage_btestation";
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.tabControl2_format);
            base.Controls.Add(this.tabControl_PortMode);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox4_other);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "OutPutSerialPort";
            base.ShowInTaskbar = false;
            base.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4_other.ResumeLayout(false);
            this.groupBox4_other.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel_Serial.ResumeLayout(false);
            this.tabControl_PortMode.ResumeLayout(false);
            this.tabPage1_Serial.ResumeLayout(false);
            this.tabPage2_UDP.ResumeLayout(false);
            this.tabPage2_UDP.PerformLayout();
            this.tabControl2_format.ResumeLayout(false);
            this.tabPage_OutFormat.ResumeLayout(false);
            this.tabPage_btestation.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
