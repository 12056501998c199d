/*
 * Lets the user pick a sounder model and the network endpoints used to reach it, keeping the
 * choice in the shared SounderConfig and HiMaxSys state. On load it reads the saved model from
 * SounderConfig.ini or from the plain parameters and selects the matching product entry. Setting
 * that index fires comboBoxProductType_SelectedIndexChanged, which sets the software type, fills
 * the address and port boxes, toggles the baud controls and updates the display settings. On
 * closing, the edited values are parsed and written back through SaveParam or DFSaveParam,
 * depending on the software type the last selection set. The product list differs by
 * SoftwareTypeDsg, so the same index means a different model in each edition.
 */
using HCollector.DataSturct;
using static HCollector.DataSturct.SounderDevice;
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;

namespace DeviceConnectE
{
    public partial class SounderNetForm : Form
    {
        /// <summary>
        /// Oem gets five product entries and Overseas gets four. Any other edition keeps the
        /// designer's five resource entries. The count and order of entries here must match the
        /// indexes used in SounderNetForm_Load and in comboBoxProductType_SelectedIndexChanged, or
        /// a saved model would select the wrong entry.
        /// </summary>
        public SounderNetForm()
        {
            InitializeComponent();
            if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Oem)
            {
                comboBoxProductType.Items.Clear();
                comboBoxProductType.Items.AddRange(new object[]
                {
                    GetResourceString(2012),
                    GetResourceString(2030),
                    GetResourceString(2054),
                    GetResourceString(2082),
                    GetResourceString(2110)
                });
            }
            else if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Overseas)
            {
                comboBoxProductType.Items.Clear();
                comboBoxProductType.Items.AddRange(new object[]
                {
                    GetResourceString(2124),
                    GetResourceString(2164),
                    GetResourceString(2184),
                    GetResourceString(2212)
                });
            }
        }

        private void SounderNetForm_Load(object sender, EventArgs e)
        {
            // The ini file and the saved parameters live in the folder of the current project
            // file; Path.GetDirectoryName drops the file name.
            string directory = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath);
            if (File.Exists(directory + "\\SounderConfig.ini"))
            {
                HCollector.FunctionClass.INIClass ini = new HCollector.FunctionClass.INIClass(directory + "\\SounderConfig.ini");
                try
                {
                    // Enum.Parse throws on a name that is not a SelectMode member, and BS3 is
                    // passed as the default value for a missing key. Even when this parse
                    // succeeds, an exception from DFLoadParam also lands in the catch below, so
                    // selectMode is then re-read from the SelectMode key instead.
                    selectMode = (SelectMode)Enum.Parse(typeof(SelectMode), (string)ini.ReadString("SelectModeF", "BS3"));
                    SounderConfig.DFLoadParam(directory);
                }
                catch
                {
                    try
                    {
                        // The SelectMode key is tried as a second source, and if it does not parse
                        // either, the mode falls back to HiMax.
                        selectMode = (SelectMode)Enum.Parse(typeof(SelectMode), (string)ini.ReadString("SelectMode", "BS3"));
                    }
                    catch
                    {
                        selectMode = SelectMode.HiMax;
                    }
                    // This runs after either inner outcome, so the plain parameters are loaded
                    // whenever the DF path failed.
                    SounderConfig.LoadParam(directory);
                }
            }
            else
            {
                // With no ini file the plain parameters are loaded, and with them the model the
                // close saved (Ports.selectMode); anything else defaults to HiMax, index 0.
                SounderConfig.LoadParam(directory);
                try
                {
                    selectMode = (SelectMode)Enum.Parse(typeof(SelectMode), SounderConfig.Ports.selectMode);
                }
                catch
                {
                    selectMode = SelectMode.HiMax;
                }
            }

            // These start hidden. Among the product branches, only the two HiMax680 branches make
            // them visible again.
            label9.Visible = false;
            lblremoteport.Visible = false;
            comboBoxControlPort.Visible = false;
            comboBoxBaud.Visible = false;

            // This maps the saved model to a list index for the current edition. For example,
            // HiMax680 is index 2 in the four-entry Overseas list and index 3 in the others. The
            // designer sets no initial index, so assigning one raises SelectedIndexChanged, which
            // fills the fields and may rewrite the display config.
            switch (selectMode)
            {
                case SelectMode.HiMax:
                    comboBoxProductType.SelectedIndex = 0;
                    break;
                case SelectMode.BS3:
                    comboBoxProductType.SelectedIndex = 1;
                    break;
                // Other has no entry in the designer list at index 4 for Overseas, because that
                // list has only four entries. Its last entry, index 3, is used instead.
                case SelectMode.Other:
                    if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Overseas)
                        comboBoxProductType.SelectedIndex = 3;
                    else
                        comboBoxProductType.SelectedIndex = 4;
                    break;
                case SelectMode.HiMaxD:
                    if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Overseas)
                        comboBoxProductType.SelectedIndex = 1;
                    else
                        comboBoxProductType.SelectedIndex = 2;
                    break;
                case SelectMode.HiMax680:
                    if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Overseas)
                        comboBoxProductType.SelectedIndex = 2;
                    else
                        comboBoxProductType.SelectedIndex = 3;
                    break;
            }
        }

        /// <summary>
        /// Only the IPv4 addresses that the host name resolves to are listed. The IPAddress objects
        /// themselves are added, so the box shows their ToString text, and the closing handler
        /// later reads that text back with IPAddress.Parse.
        /// </summary>
        private void LoadLocalIpAddresses()
        {
            IPAddress[] ipAddresses = Dns.GetHostAddresses(Dns.GetHostName());
            comboBoxLocalip.Items.Clear();
            foreach (IPAddress address in ipAddresses)
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    comboBoxLocalip.Items.Add(address);
                }
            }
        }

        /// <summary>
        /// Each active local TCP listener's port, converted to text, is compared with the given
        /// string. The match is exact text only, so "08000", a value with spaces, or an empty
        /// string never matches any port.
        /// </summary>
        private bool IsPortInUse(string port)
        {
            IPEndPoint[] listeners = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
            for (int i = 0; i < listeners.Length; i++)
            {
                if (listeners[i].Port.ToString() == port)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Closing is refused while the data-port text matches a local TCP listener: a warning is
        /// shown and Cancel is set. Otherwise the fields are parsed into the Ports or DFPorts set
        /// chosen by the current SoftwareType, and that set is saved to the project folder. Any
        /// other software type saves nothing.
        /// </summary>
        private void SounderNetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsPortInUse(textBoxDataPort.Text))
            {
                MessageBox.Show((string)Properties.Resources.fu27GJfvuy(), (string)Properties.Resources.Og9nK2tQu7(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
                return;
            }

            try
            {
                string directory = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath);
                if (HiMaxSys.SoftwareType == HiMaxType.Sounder)
                {
                    // A parse failure here jumps to the catch. Assignments already made earlier in
                    // this block stay in place, and SaveParam is not reached.
                    SounderConfig.Ports.LocalIPAdress = IPAddress.Parse(comboBoxLocalip.Text);
                    SounderConfig.Ports.LocalPort = int.Parse(textBoxDataPort.Text);
                    SounderConfig.Ports.RemoteIPAdress = IPAddress.Parse(textBoxRemoteIP.Text);
                    SounderConfig.Ports.RemotePort = int.Parse(textBoxRemoteport.Text);
                    SounderConfig.Ports.selectMode = selectMode.ToString();
                    SounderConfig.SaveParam(directory);
                }
                else if (HiMaxSys.SoftwareType == HiMaxType.DFSounder)
                {
                    // The DF set maps the boxes differently: textBoxDataPort goes to DFControlPort
                    // and textBoxRemoteport goes to DFDataPort. This mirrors how the product
                    // handler fills the boxes from DFPorts.
                    SounderConfig.DFPorts.DFLocalIPAdress = IPAddress.Parse(comboBoxLocalip.Text);
                    SounderConfig.DFPorts.DFControlPort = int.Parse(textBoxDataPort.Text);
                    SounderConfig.DFPorts.DFRemoteIPAdress = IPAddress.Parse(textBoxRemoteIP.Text);
                    SounderConfig.DFPorts.DFDataPort = int.Parse(textBoxRemoteport.Text);
                    SounderConfig.DFPorts.selectMode = selectMode.ToString();
                    SounderConfig.DFSaveParam(directory);
                }
            }
            catch
            {
                // The message is shown and focus moves to the local address box. This path does
                // not set e.Cancel.
                MessageBox.Show((string)Properties.Resources.Ma8FCUr5Ro());
                comboBoxLocalip.Focus();
            }
        }

        /// <summary>
        /// The chosen entry is applied by setting HiMaxSys.SoftwareType and filling the four
        /// endpoint fields, either from resource texts or from the saved Ports or DFPorts values.
        /// The handler also shows or hides the baud controls, records selectMode for the closing
        /// handler, and sets the color and depth display options before saving the display config.
        /// An index means different models per edition: index 1 is HiMaxD for Overseas but BS3
        /// otherwise.
        /// </summary>
        private void comboBoxProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 puts fixed resource texts into the fields and disables editing. The closing
            // handler therefore parses these texts as the endpoints.
            if (comboBoxProductType.SelectedIndex == 0)
            {
                HiMaxSys.SoftwareType = HiMaxType.Sounder;
                comboBoxLocalip.Enabled = false;
                textBoxDataPort.Enabled = false;
                textBoxRemoteIP.Enabled = false;
                textBoxRemoteport.Enabled = false;
                comboBoxLocalip.Text = GetResourceString(2334);
                textBoxDataPort.Text = GetResourceString(2362);
                textBoxRemoteIP.Text = GetResourceString(2374);
                textBoxRemoteport.Text = GetResourceString(2402);
                label9.Visible = false;
                lblremoteport.Visible = false;
                comboBoxControlPort.Visible = false;
                comboBoxBaud.Visible = false;
                selectMode = SelectMode.HiMax;
                SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.Colors;
                HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = false;
                HiMaxSys.CurrentDisplayConfig.SaveParam();
            }
            else if (comboBoxProductType.SelectedIndex == 1)
            {
                // Overseas index 1 reuses the saved DF endpoints. Other editions put fixed
                // resource texts into the fields, as index 0 does, but with different ids for the
                // two addresses.
                if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Overseas)
                {
                    HiMaxSys.SoftwareType = HiMaxType.DFSounder;
                    comboBoxLocalip.Text = SounderConfig.DFPorts.DFLocalIPAdress.ToString();
                    textBoxDataPort.Text = SounderConfig.DFPorts.DFControlPort.ToString();
                    textBoxRemoteIP.Text = SounderConfig.DFPorts.DFRemoteIPAdress.ToString();
                    textBoxRemoteport.Text = SounderConfig.DFPorts.DFDataPort.ToString();
                    selectMode = SelectMode.HiMaxD;
                }
                else
                {
                    HiMaxSys.SoftwareType = HiMaxType.Sounder;
                    comboBoxLocalip.Text = GetResourceString(2414);
                    textBoxDataPort.Text = GetResourceString(2362);
                    textBoxRemoteIP.Text = GetResourceString(2444);
                    textBoxRemoteport.Text = GetResourceString(2402);
                    comboBoxLocalip.Enabled = false;
                    textBoxDataPort.Enabled = false;
                    textBoxRemoteIP.Enabled = false;
                    textBoxRemoteport.Enabled = false;
                    selectMode = SelectMode.BS3;
                }
                // The shared steps below run for both editions. They enable the fields again, so
                // the disable just above does not remain in effect.
                label9.Visible = false;
                lblremoteport.Visible = false;
                comboBoxControlPort.Visible = false;
                comboBoxBaud.Visible = false;
                comboBoxLocalip.Enabled = true;
                textBoxDataPort.Enabled = true;
                textBoxRemoteIP.Enabled = true;
                textBoxRemoteport.Enabled = true;
                SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.Colors;
                HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = false;
                HiMaxSys.CurrentDisplayConfig.SaveParam();
            }
            else if (comboBoxProductType.SelectedIndex == 2)
            {
                // Without an ini file the gradient scheme is preset here. Both inner branches also
                // set GradientColor themselves.
                if (!File.Exists(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\SounderConfig.ini"))
                {
                    SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.GradientColor;
                }
                if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Overseas)
                {
                    HiMaxSys.SoftwareType = HiMaxType.DFSounder;
                    comboBoxLocalip.Text = SounderConfig.DFPorts.DFLocalIPAdress.ToString();
                    textBoxDataPort.Text = SounderConfig.DFPorts.DFControlPort.ToString();
                    textBoxRemoteIP.Text = SounderConfig.DFPorts.DFRemoteIPAdress.ToString();
                    textBoxRemoteport.Text = SounderConfig.DFPorts.DFDataPort.ToString();
                    label9.Visible = true;
                    lblremoteport.Visible = true;
                    comboBoxControlPort.Visible = true;
                    comboBoxBaud.Visible = true;
                    // The local address list is rebuilt after the Text assignment above, so the
                    // saved address and the listed ones coexist in the box.
                    LoadLocalIpAddresses();
                    // Both boxes are positioned at the index of the current BaudRate within
                    // comboBoxControlPort's items, and a rate that is not listed gives index 0.
                    // Setting these indexes raises their change handlers, which write the selected
                    // item back into BaudRate. An unlisted rate therefore becomes the value of
                    // item 0.
                    comboBoxControlPort.SelectedIndex = GetBaudRateIndex(HiMaxSys.ProjectTask.DeviceSounder.BaudRate);
                    comboBoxBaud.SelectedIndex = GetBaudRateIndex(HiMaxSys.ProjectTask.DeviceSounder.BaudRate);
                    selectMode = SelectMode.HiMax680;
                    SounderConfig.ShowSet.IsAcross = true;
                    SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.GradientColor;
                    HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                    HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = true;
                    HiMaxSys.CurrentDisplayConfig.SaveParam();
                    // Only the two HiMax680 branches set the device family.
                    HiMaxSys.ProjectTask.DeviceSounder.Family = SounderFamily.S2V;
                }
                else
                {
                    HiMaxSys.SoftwareType = HiMaxType.DFSounder;
                    comboBoxLocalip.Text = SounderConfig.DFPorts.DFLocalIPAdress.ToString();
                    textBoxDataPort.Text = SounderConfig.DFPorts.DFControlPort.ToString();
                    textBoxRemoteIP.Text = SounderConfig.DFPorts.DFRemoteIPAdress.ToString();
                    textBoxRemoteport.Text = SounderConfig.DFPorts.DFDataPort.ToString();
                    label9.Visible = false;
                    lblremoteport.Visible = false;
                    comboBoxControlPort.Visible = false;
                    comboBoxBaud.Visible = false;
                    selectMode = SelectMode.HiMaxD;
                    LoadLocalIpAddresses();
                    SounderConfig.ShowSet.IsAcross = true;
                    SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.GradientColor;
                    HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                    HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = true;
                    HiMaxSys.CurrentDisplayConfig.SaveParam();
                }
                comboBoxLocalip.Enabled = true;
                textBoxDataPort.Enabled = true;
                textBoxRemoteIP.Enabled = true;
                textBoxRemoteport.Enabled = true;
            }
            else if (comboBoxProductType.SelectedIndex == 3)
            {
                if (!File.Exists(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\SounderConfig.ini"))
                {
                    SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.GradientColor;
                }
                // Index 3 means HiMax680 for Standard and Oem, but Other for Overseas. An edition
                // that is none of these three skips both branches, so SoftwareType and the field
                // texts stay as they were and only the enabling below runs.
                if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Standard || HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Oem)
                {
                    HiMaxSys.SoftwareType = HiMaxType.DFSounder;
                    comboBoxLocalip.Text = SounderConfig.DFPorts.DFLocalIPAdress.ToString();
                    textBoxDataPort.Text = SounderConfig.DFPorts.DFControlPort.ToString();
                    textBoxRemoteIP.Text = SounderConfig.DFPorts.DFRemoteIPAdress.ToString();
                    textBoxRemoteport.Text = SounderConfig.DFPorts.DFDataPort.ToString();
                    label9.Visible = true;
                    lblremoteport.Visible = true;
                    comboBoxControlPort.Visible = true;
                    comboBoxBaud.Visible = true;
                    LoadLocalIpAddresses();
                    comboBoxControlPort.SelectedIndex = GetBaudRateIndex(HiMaxSys.ProjectTask.DeviceSounder.BaudRate);
                    comboBoxBaud.SelectedIndex = GetBaudRateIndex(HiMaxSys.ProjectTask.DeviceSounder.BaudRate);
                    selectMode = SelectMode.HiMax680;
                    SounderConfig.ShowSet.IsAcross = true;
                    SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.GradientColor;
                    HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                    HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = true;
                    HiMaxSys.CurrentDisplayConfig.SaveParam();
                    HiMaxSys.ProjectTask.DeviceSounder.Family = SounderFamily.S2V;
                }
                else if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Overseas)
                {
                    HiMaxSys.SoftwareType = HiMaxType.Sounder;
                    comboBoxLocalip.Text = SounderConfig.Ports.LocalIPAdress.ToString();
                    textBoxDataPort.Text = SounderConfig.Ports.LocalPort.ToString();
                    textBoxRemoteIP.Text = SounderConfig.Ports.RemoteIPAdress.ToString();
                    textBoxRemoteport.Text = SounderConfig.Ports.RemotePort.ToString();
                    label9.Visible = false;
                    lblremoteport.Visible = false;
                    comboBoxControlPort.Visible = false;
                    comboBoxBaud.Visible = false;
                    LoadLocalIpAddresses();
                    selectMode = SelectMode.Other;
                    SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.Colors;
                    HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                    HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = false;
                    HiMaxSys.CurrentDisplayConfig.SaveParam();
                }
                comboBoxLocalip.Enabled = true;
                textBoxDataPort.Enabled = true;
                textBoxRemoteIP.Enabled = true;
                textBoxRemoteport.Enabled = true;
            }
            else if (comboBoxProductType.SelectedIndex == 4)
            {
                // This entry exists only in the five-entry lists. It restores the plain Ports
                // values and rebuilds the local address list.
                HiMaxSys.SoftwareType = HiMaxType.Sounder;
                comboBoxLocalip.Text = SounderConfig.Ports.LocalIPAdress.ToString();
                textBoxDataPort.Text = SounderConfig.Ports.LocalPort.ToString();
                textBoxRemoteIP.Text = SounderConfig.Ports.RemoteIPAdress.ToString();
                textBoxRemoteport.Text = SounderConfig.Ports.RemotePort.ToString();
                LoadLocalIpAddresses();
                label9.Visible = false;
                lblremoteport.Visible = false;
                comboBoxControlPort.Visible = false;
                comboBoxBaud.Visible = false;
                comboBoxLocalip.Enabled = true;
                textBoxDataPort.Enabled = true;
                textBoxRemoteIP.Enabled = true;
                textBoxRemoteport.Enabled = true;
                selectMode = SelectMode.Other;
                SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.Colors;
                HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = false;
                HiMaxSys.CurrentDisplayConfig.SaveParam();
            }

            // In the Standard edition every selection change, including the one made during load,
            // deletes the current layout file if it exists. Errors while locating or deleting the
            // file are ignored.
            if (HiMaxSys.SoftwareTypeDsg == HiMaxSysDsg.Standard)
            {
                try
                {
                    string layoutFile = (string)layoutPersistor.GetCurrentLayoutFilePath();
                    if (File.Exists(layoutFile))
                    {
                        File.Delete(layoutFile);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The selected item text is parsed into the shared BaudRate, and int.Parse throws if that
        /// text is not an integer.
        /// </summary>
        private void comboBoxBaud_SelectedIndexChanged(object sender, EventArgs e)
        {
            HiMaxSys.ProjectTask.DeviceSounder.BaudRate = int.Parse(comboBoxBaud.SelectedItem.ToString());
        }

        /// <summary>
        /// This writes the same BaudRate field as the baud box. Whichever of the two boxes changed
        /// last decides the value.
        /// </summary>
        private void comboBoxControlPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            HiMaxSys.ProjectTask.DeviceSounder.BaudRate = int.Parse(comboBoxControlPort.SelectedItem.ToString());
        }

        /// <summary>
        /// The search runs in order over comboBoxControlPort's items, parsing each item with
        /// int.Parse, and returns the first position whose value equals baudRate. If no item
        /// matches, it returns 0. The index is also used for comboBoxBaud, so both lists are
        /// treated as having the same order.
        /// </summary>
        private int GetBaudRateIndex(int baudRate)
        {
            for (int i = 0; i < comboBoxControlPort.Items.Count; i++)
            {
                int itemBaudRate = int.Parse(comboBoxControlPort.Items[i].ToString());
                if (baudRate.Equals(itemBaudRate))
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// The numeric id is looked up through ResourceLoader and the result is cast to string. The
        /// constructor and the product handler use these texts for list entries and default
        /// endpoint values.
        /// </summary>
        private static string GetResourceString(int id)
        {
            return (string)ResourceLoader.GetString(id);
        }
    }
}
