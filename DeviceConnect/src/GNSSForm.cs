/*
 * Edits a cloned copy of the project's GNSS device parameters and lets the user open a live test
 * connection to the receiver. The constructor clones the parameters, Load fills the lists and
 * fields, and Shown picks the stored port and baud rate. Control handlers write their choices into
 * that clone. Connect copies the address and port fields into it and calls SetDevice, which opens
 * the driver and subscribes GetNewData for raw frames and ZdhGpsEx_OnReceive_Handler_EX for parsed
 * positions. Both handlers marshal onto the UI thread and append text to rtbInformation in the
 * format held in mt. On closing, the clone is copied back to the project task and saved, and the
 * driver handlers are detached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace DeviceConnect
{
	/// <summary>
	/// GNSS 接收机连接设置与数据测试窗体
	/// </summary>
	public class GNSSForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtremoteIpAdress;
		private System.Windows.Forms.TextBox txtLocalPort;
		private System.Windows.Forms.TextBox txtremotePort;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.GroupBox grpReceiveMode;
		private System.Windows.Forms.NumericUpDown numAntennaHeight;
		private System.Windows.Forms.RadioButton rdoWaterLevel;
		private System.Windows.Forms.RadioButton rdoWireLine;
		private System.Windows.Forms.RadioButton rdoManualInput;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cboLocalIpAdrress;
		private System.Windows.Forms.RadioButton rdoResultMode;
		private System.Windows.Forms.RadioButton rdoHexMode;
		private System.Windows.Forms.RadioButton rdoAsciiMode;
		private System.Windows.Forms.Label lblConnectState;
		private System.Windows.Forms.Button btnDisconnect;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.RichTextBox rtbInformation;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.RadioButton radUdp;
		private System.Windows.Forms.RadioButton radTcp;
		private System.Windows.Forms.GroupBox grpSerialPort;
		private System.Windows.Forms.Button btnSetPortForm;
		private System.Windows.Forms.Button btnBaudRateTest;
		private System.Windows.Forms.ComboBox portBox;
		private System.Windows.Forms.ComboBox baundBox;
		private System.Windows.Forms.ComboBox deviceTypeBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox grpGnssMode;
		private System.Windows.Forms.RadioButton radNetworkMode;
		private System.Windows.Forms.RadioButton radSerialMode;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Working copy of the project's GNSS parameters; the handlers write here, and
		/// GNSSForm_FormClosing copies it back to the project task.
		/// </summary>
		private HCollector.DataSturct.GNSSDeviceNet deviceParam;
		/// <summary>
		/// Driver created by SetDevice on each connect; null until the first successful connect.
		/// </summary>
		private DeviceDriver.GpsDriver.QuadatiaGpsEx zdhGpsEx;
		/// <summary>
		/// Output format chosen by the three output radio buttons; Result is written by the
		/// parsed-position handler, the other formats by GetNewData.
		/// </summary>
		private MessageType mt;
		/// <summary>
		/// Reset to false by SetDevice and set to true by the first parsed position; while false,
		/// GetNewData drives the state label from raw frames.
		/// </summary>
		private bool _OnReceive;

		private bool _HideGNSSAntenna;
		/// <summary>
		/// Setting true rearranges the layout through HideAntenna; setting false only stores the
		/// flag. IniAllGpsPortAdd reads it during Load, so it must be set before the form loads to
		/// change the port list.
		/// </summary>
		public bool HideGNSSAntenna 
		{
			set
			{
				_HideGNSSAntenna = value;
				if (_HideGNSSAntenna)
					HideAntenna(_HideGNSSAntenna);
			}
			get { return _HideGNSSAntenna; }
		}

		/// <summary>
		/// Moves rtbInformation to the top-left of grpReceiveMode and widens it from rdoAsciiMode's
		/// left edge to btnSetPortForm's right edge. Example: rdoAsciiMode at X 10 and
		/// btnSetPortForm at X 300, 40 wide, give a width of 330. The height runs from the group's
		/// top down to rdoAsciiMode's top.
		/// </summary>
		protected void HideAntenna(bool hideGNSSAntenna)
		{
			this.rtbInformation.Location = new System.Drawing.Point(this.grpReceiveMode.Location.X, this.grpReceiveMode.Location.Y);

			this.rtbInformation.Size         = new System.Drawing.Size(this.btnSetPortForm.Location.X - this.rdoAsciiMode.Location.X + this.btnSetPortForm.Width, this.rdoAsciiMode.Location.Y - this.grpReceiveMode.Location.Y);
			this.grpReceiveMode.Visible      = !hideGNSSAntenna;
		}

		public GNSSForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Cloned so that edits made here do not reach the project task until the form closes.
			deviceParam = (HCollector.DataSturct.GNSSDeviceNet)HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceParasGNSS.Clone();

			btnDisconnect.Enabled = false;
			btnConnect.Enabled = true;
			rdoWaterLevel.Enabled = false;

			// Setting these Checked properties raises the CheckedChanged handlers wired in
			// InitializeComponent, and those handlers also write deviceParam.CommType.
			if (deviceParam.CommType == HCollector.FunctionClass.QuadatiaCommunication.TCP)
			{
				radNetworkMode.Checked = true;
				radTcp.Enabled = true;
				radUdp.Enabled = true;
				radTcp.Checked = true;
			}
			else if (deviceParam.CommType == HCollector.FunctionClass.QuadatiaCommunication.UDP)
			{
				radNetworkMode.Checked = true;
				radTcp.Enabled = true;
				radUdp.Enabled = true;
				radUdp.Checked = true;
			}
			else
			{
				radNetworkMode.Checked = false;
				radTcp.Enabled = false;
				radUdp.Enabled = false;
			}
		}

		/// <summary>
		/// 解析完单包GPS数据后触发该事件
		/// </summary>
		/// <param name="e"></param>
		private void ZdhGpsEx_OnReceive_Handler_EX(QUADATIA.CommunicationLibrary.GpsPoint e)
		{
			// Reads the parsed message from the analyzer instead of the event argument.
			DeviceDriver.GpsDriver.GpsDataEx gps                 = this.zdhGpsEx.DataAnalyzer.Msg;
		
			// Set before the handle check, so GetNewData stops updating the state label even when
			// nothing is drawn.
			_OnReceive = true;

			// Invoke needs a window handle; it runs the delegate on the UI thread and blocks the
			// driver's thread until the delegate finishes.
			if (this.IsHandleCreated)
			{
				this.Invoke(new EventHandler(
				delegate
				{
					// A receiver time earlier than a fixed cutoff is treated as invalid and shown
					// in red.
					bool bInvalidTime = gps.Time.Data.CompareTo(new DateTime(2013, 1, 1)) < 0;
					if (bInvalidTime)
					{
						this.lblConnectState.Text = Properties.Resources.InvalidTime;
						this.lblConnectState.ForeColor = System.Drawing.Color.Red;
					}
					else
					{
						this.lblConnectState.Text = Properties.Resources.Connected;
						this.lblConnectState.ForeColor = System.Drawing.Color.Lime;
					}

					// The state label is updated in every mode, but this handler writes text only
					// in Result mode.
					if (this.mt != MessageType.Result)
						return;

					// Records where the new block starts so that its timestamp line can be
					// coloured afterwards.
					int iSelectStart = this.rtbInformation.Text.Length;

					string strInfor = this.GetMsg(this.mt, gps, null);

					this.rtbInformation.AppendText(strInfor);
					this.rtbInformation.ScrollToCaret();

					if (bInvalidTime)
					{
						// GetGpsPusingMessage begins with a line break, so searching from index 1
						// finds the end of the timestamp line. When that line end lies past index
						// 2, the timestamp is selected and turned red.
						int iLineEnd = strInfor.IndexOf('\r', 1);
						if (iLineEnd > 2)
							this.rtbInformation.Select(iSelectStart + 1, iLineEnd - 1);
						this.rtbInformation.SelectionColor = System.Drawing.Color.Red;
					}
					else
					{
						// Places the caret after the appended block, so no earlier selection stays
						// active.
						this.rtbInformation.SelectionStart = iSelectStart + strInfor.Length;
					}
				}));
			}
		}

		/// <summary>
		/// GPS接收数据前所触发的事件,主要返回原始数据与解析后的数据
		/// </summary>
		/// <param name="newData"></param>
		/// <param name="oriData"></param>
		private void GetNewData(DeviceDriver.GpsDriver.GpsDataEx newData, System.Byte[] oriData)
		{	
			// In Result mode the parsed-position handler writes the output, so raw frames are not
			// shown here.
			if (this.mt == MessageType.Result)
				return;

			if (this.IsHandleCreated)
			{
				this.Invoke(new EventHandler(
				delegate
				{
					this.rtbInformation.AppendText(this.GetMsg(this.mt, newData, oriData));
					this.rtbInformation.SelectionStart = this.rtbInformation.Text.Length;
					this.rtbInformation.ScrollToCaret();

					// Until the first parsed position arrives, the label shows whether the latest
					// frame carried a new position.
					if (!this._OnReceive)
						this.SetConnectState(newData.Position.GetNew);
				}));
			}
		}

		/// <summary>
		/// False shows the red cannot-connect text, and true shows the green connected text.
		/// </summary>
		private void SetConnectState(bool e)
		{
			if (!e)
			{
				this.lblConnectState.Text = Properties.Resources.CannotConnect;
				this.lblConnectState.ForeColor = System.Drawing.Color.Red;
				return;
			}
			this.lblConnectState.Text = Properties.Resources.Connected;
			this.lblConnectState.ForeColor = System.Drawing.Color.Lime;
		}

		/// <summary>
		/// AscII and Hex format the raw bytes, Result formats the parsed data, and any other value
		/// falls back to ASCII. Each caller passes null for the argument it does not use, so the
		/// type must match the argument that is not null.
		/// </summary>
		private string GetMsg(MessageType type, DeviceDriver.GpsDriver.GpsDataEx newData, System.Byte[] oriData)
		{
			switch (type)
			{
				case MessageType.AscII:
					{												
						return GetStringFromByte(oriData);
					}
				case MessageType.Hex:
					{
						return GetHexStringFromByte(oriData);
					}
				case MessageType.Result:
					{
						return GetGpsPusingMessage(newData);
					}
				default:
					{						
						return GetStringFromByte(oriData);						
					}
			}
		}

		private string GetStringFromByte(System.Byte[] result)
		{
			System.Text.StringBuilder msg = new System.Text.StringBuilder();
			// Encoding.ASCII replaces each byte above 0x7F with '?'.
			msg.Append(System.Text.Encoding.ASCII.GetString(result));
			return msg.ToString();
		}

		private string GetHexStringFromByte(System.Byte[] result)
		{
			System.Text.StringBuilder msg = new System.Text.StringBuilder();
			for (int i = 0; i < result.Length; i++)
			{
				// "X" has no width, so byte 10 becomes "A " and 255 becomes "FF ". Every byte,
				// including the last, is followed by a space.
				msg.Append(result[i].ToString("X") + " ");
			}
			return msg.ToString();
		}

		private string GetGpsPusingMessage(DeviceDriver.GpsDriver.GpsDataEx gpsData)
		{
			System.Text.StringBuilder ret = new System.Text.StringBuilder();
			
			//时间
			ret.AppendLine();
			// The leading blank line above is what the red highlighting in
			// ZdhGpsEx_OnReceive_Handler_EX counts on.
			ret.AppendLine(HCollector.DataSturct.Units.ToDateTime(gpsData.Time.Data));
			// B and L are in radians and are converted to degrees with 11 decimals; for example,
			// 0.5 rad prints as 28.64788975654.
			ret.Append(DeviceConnect.Properties.Resources.Latitude); ret.AppendLine((gpsData.Position.Data.Blh84.B * 180d / Math.PI).ToString("f11"));
			ret.Append(DeviceConnect.Properties.Resources.Longitude); ret.AppendLine((gpsData.Position.Data.Blh84.L * 180d / Math.PI).ToString("f11"));
			// Ellipsoid height minus the project antenna height, to 4 decimals; for example, H
			// 12.5 and antenna 2.0 print 10.5000.
			ret.Append(DeviceConnect.Properties.Resources.Heigth); ret.AppendLine((gpsData.Position.Data.Blh84.H - HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight).ToString("f4"));
			ret.Append(DeviceConnect.Properties.Resources.State); ret.AppendLine(GetGpsStateString(gpsData.Position.Data.PositionType));
			// Prints the first element of TrackNum.
			ret.Append(DeviceConnect.Properties.Resources.Avalid); ret.AppendLine(gpsData.Position.Data.TrackNum[0].ToString());

			return ret.ToString();
		}

		private string GetGpsStateString(QUADATIA.GpsPositionType event_)
		{
			// Differential, RTK and PPK share one label. The two Beidou position values and every
			// unlisted value share the Beidou label.
			switch (event_)
			{
				case QUADATIA.GpsPositionType.PositionNotAvailable:
				{
					return Properties.Resources.No_positioning;
				}
				case QUADATIA.GpsPositionType.PositionDifferential:
				case QUADATIA.GpsPositionType.PositionRTK:
				case QUADATIA.GpsPositionType.PositionPPK:
				{
					return Properties.Resources.Difference_record;
				}
				case QUADATIA.GpsPositionType.PositionFixedSolution:
				{
					return Properties.Resources.Fixed_solution;
				}
				case QUADATIA.GpsPositionType.PositionFloatingSolution:
				{
					return Properties.Resources.Floating_solution;
				}
				case QUADATIA.GpsPositionType.PositionDifferential19:
				{
					return Properties.Resources.Satellite_differential_information_Record;
				} 
				case QUADATIA.GpsPositionType.PositionEstimation:
				{
					return Properties.Resources.Dead_reckoning;
				}
				case QUADATIA.GpsPositionType.PositionPositioningOutside:
				case QUADATIA.GpsPositionType.PositionPositioningInside:
				{
					return Properties.Resources.Beidou_positioning;
				}
				default:
				{
					return Properties.Resources.Beidou_positioning;
				}
			}
		}

		#region 窗体事件

		private void GNSSForm_Load(object sender, EventArgs e)
		{
			// When the value changes, its CheckedChanged handler runs the network-mode logic that
			// enables one group of controls and disables the other.
			radSerialMode.Checked = deviceParam.CommType == HCollector.FunctionClass.QuadatiaCommunication.SERIAL;
			InitLocalIpList();
			Init_GNSS_Param();
			// IniAllGpsPortAdd builds the list according to HideGNSSAntenna.
			IniAllGpsPortAdd();//初始化所有有效串口名
			InitBaudRates();
			ResetGpsPortDeviceType();
			ShowAntennaHeight();

			try
			{
				// Setting SelectedIndex raises device_type_SelectedIndexChanged, which writes the
				// index back into DeviceType. A stored 0, or an index outside the list (which
				// throws), selects the last entry instead; with 5 types a stored 0 becomes 4.
				this.deviceTypeBox.SelectedIndex = this.deviceParam.DeviceType;
				if (this.deviceParam.DeviceType == 0)
					this.deviceTypeBox.SelectedIndex = this.deviceTypeBox.Items.Count - 1;
			}
			catch
			{
				this.deviceTypeBox.SelectedIndex = this.deviceTypeBox.Items.Count - 1;
			}

			btnConnect.Enabled = true;
			btnDisconnect.Enabled = false;
		}

		private void GNSSForm_Shown(object sender, EventArgs e)
		{
			// Runs after Load has filled the lists. A stored port that is not listed falls back to
			// index 0, whose SelectedIndexChanged handler then rewrites PortName.
			if (this.portBox.Items.Contains(this.deviceParam.PortName))
				this.portBox.SelectedItem = this.deviceParam.PortName;
			else
				this.portBox.SelectedIndex = 0;

			// SelectedItem compares boxed ints, so a stored rate missing from the list leaves
			// nothing selected and BaudRate unchanged.
			this.baundBox.SelectedItem = this.deviceParam.BaudRate;
		}

		private void GNSSForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Copies the edited clone back to the project task and persists it.
			HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceParasGNSS = (HCollector.DataSturct.GNSSDeviceNet)this.deviceParam.Clone();
			HCollector.DataSturct.HiMaxSys.ProjectTask.SaveParam(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);

			// Both handlers are detached before the driver is released, so the closing form
			// receives no more driver events.
			if (null != this.zdhGpsEx)
			{
				this.zdhGpsEx.OnData -= new HCollector.FunctionClass.ReceiveEx<DeviceDriver.GpsDriver.ProtocolGpsEx, DeviceDriver.GpsDriver.GpsDataEx>.DataDispatched(GetNewData);
				this.zdhGpsEx.DataAnalyzer.Msg.Position.GetNewData -= new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(ZdhGpsEx_OnReceive_Handler_EX);
				this.zdhGpsEx.Dispose();
				this.zdhGpsEx.Close();
			}
		}

		#region 退出前保存

		/// <summary>
		/// Writes the address and port fields into deviceParam. On a parse failure a message is
		/// shown, the earlier values stay in deviceParam, and closing still goes ahead.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			try
			{
				deviceParam.localIPAddress = IPAddress.Parse(this.cboLocalIpAdrress.Text);
				deviceParam.remoteIPAddress = IPAddress.Parse(this.txtremoteIpAdress.Text);
			}
			catch
			{
				MessageBox.Show(DeviceConnect.Properties.Resources.Incompletedata);
				this.cboLocalIpAdrress.Focus();
			}
			
			try
			{
				deviceParam.localPort = int.Parse(this.txtLocalPort.Text);
				deviceParam.remotePort = int.Parse(this.txtremotePort.Text);
			}
			catch
			{
				MessageBox.Show(DeviceConnect.Properties.Resources.IncompletePort);
				this.txtLocalPort.Focus();
			}

			HCollector.DataSturct.HiMaxSys.ProjectTask.SaveParam(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
			base.OnClosing(e);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region 接收模式

		/// <summary>
		/// Both mode buttons share one handler, because checking either button changes both of
		/// them.
		/// </summary>
		private void radSerialMode_CheckedChanged(object sender, EventArgs e)
		{
			radNetworkMode_CheckedChanged(sender, e);
		}

		/// <summary>
		/// Network mode enables TCP/UDP and the address fields and disables every serial control
		/// and the water-level option. Serial mode does the reverse and sets CommType to SERIAL.
		/// </summary>
		private void radNetworkMode_CheckedChanged(object sender, EventArgs e)
		{
			if (radNetworkMode.Checked)
			{
				radTcp.Enabled = true;
				radUdp.Enabled = true;
				rdoWaterLevel.Enabled = false;
				txtLocalPort.Enabled = true;
				cboLocalIpAdrress.Enabled = true;
				txtremoteIpAdress.Enabled = true;
				txtremotePort.Enabled = true;

				foreach (Control c in grpSerialPort.Controls)
					c.Enabled = false;

				// CommType follows the TCP/UDP choice shown at the moment network mode is entered.
				this.deviceParam.CommType = radTcp.Checked ? HCollector.FunctionClass.QuadatiaCommunication.TCP : HCollector.FunctionClass.QuadatiaCommunication.UDP;
				return;
			}

			radTcp.Enabled = false;
			radUdp.Enabled = false;
			rdoWaterLevel.Enabled = true;
			txtLocalPort.Enabled = false;
			cboLocalIpAdrress.Enabled = false;
			txtremoteIpAdress.Enabled = false;
			txtremotePort.Enabled = false;
			this.deviceParam.CommType = HCollector.FunctionClass.QuadatiaCommunication.SERIAL;

			foreach (Control c in grpSerialPort.Controls)
				c.Enabled = true;
		}

		private void radTcp_CheckedChanged(object sender, EventArgs e)
		{
			this.deviceParam.CommType = HCollector.FunctionClass.QuadatiaCommunication.TCP;
		}

		private void radUdp_CheckedChanged(object sender, EventArgs e)
		{
			this.deviceParam.CommType = HCollector.FunctionClass.QuadatiaCommunication.UDP;
		}

		#endregion

		#region 天线高

		/// <summary>
		/// The Click handler below repeats this rule for clicks that do not change the checked
		/// state.
		/// </summary>
		private void rdoManualInput_CheckedChanged(object sender, EventArgs e)
		{
			this.numAntennaHeight.Enabled = this.rdoManualInput.Checked;
		}

		private void rdoManualInput_Click(object sender, EventArgs e)
		{
			if (this.rdoManualInput.Checked)
				this.numAntennaHeight.Enabled = true;
			else
				this.numAntennaHeight.Enabled = false;
		}

		/// <summary>
		/// Runs only when the button is checked. The wire-line dialog starts from the current
		/// antenna height, and only OK writes the new height back and refreshes the display.
		/// </summary>
		private void rdoWireLine_Click(object sender, EventArgs e)
		{
			if (!this.rdoWireLine.Checked)
				return;

			HCollector.Controls.WireLineForm frm = new HCollector.Controls.WireLineForm(HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight);
			if (frm.ShowDialog() != DialogResult.OK)
				return;

			HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = frm.AntennaHeight;
			ShowAntennaHeight();
		}

		private void rdoWaterLevel_Click(object sender, EventArgs e)
		{
			if (!this.rdoWaterLevel.Checked)
				return;

			// Disconnects before handing deviceParam to the water-level dialog.
			btnDisconnect_Click(sender, e);

			double antennaHeight = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
			WaterLevelForm frm = new WaterLevelForm(this.deviceParam, antennaHeight);
			if (frm.ShowDialog() != DialogResult.OK)
				return;

			HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = frm.AntennaHeight;
			ShowAntennaHeight();
		}

		private void ShowAntennaHeight()
		{
			// This writes Text, not Value, with the control's three decimals; the parse happens
			// when the control validates its text.
			this.numAntennaHeight.Text = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight.ToString("0.000");
		}

		//获取天线高
		private void numAntennaHeight_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Writes straight to the project task, not to deviceParam, so the antenna height
				// changes as soon as the value does.
				HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = Convert.ToDouble( this.numAntennaHeight.Value);
			}
			catch
			{
				// A failed conversion resets both the stored height and the displayed text to
				// zero.
				HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight = 0.0;
				this.numAntennaHeight.Text = "0";
			}
		}

		#endregion

		#region 输出窗体部分
		/// <summary>
		/// Unchecking also raises CheckedChanged, so only the button being checked updates mt; the
		/// same applies to the two handlers below.
		/// </summary>
		private void rdoResultMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.rdoResultMode.Checked)
				this.mt = MessageType.Result;
		}
		private void rdoAsciiMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.rdoAsciiMode.Checked)
				this.mt = MessageType.AscII;
		}
		private void rdoHexMode_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.rdoHexMode.Checked)
				this.mt = MessageType.Hex;
		}
		#endregion

		#region 互联网连接

		/// <summary>
		/// The saved local address goes first, at index 0, so it stays selected. Host addresses
		/// that match it as text are skipped to avoid a duplicate. GetHostAddresses may also return
		/// IPv6 addresses.
		/// </summary>
		private void InitLocalIpList()
		{
			//获取IP列表
			string hostName              = Dns.GetHostName();
			IPAddress[] hostInformations = Dns.GetHostAddresses(hostName);

			this.cboLocalIpAdrress.Items.Clear();
			this.cboLocalIpAdrress.Items.Add(this.deviceParam.localIPAddress.ToString());
			foreach (IPAddress r in hostInformations)
			{
				if (r.ToString() != this.deviceParam.localIPAddress.ToString())
					this.cboLocalIpAdrress.Items.Add(r.ToString());
			}
			this.cboLocalIpAdrress.SelectedIndex = 0;
		}

		private void cboLocalIpAdrress_Leave(object sender, System.EventArgs e)
		{
		}

		private void txtLocalPort_Leave(object sender, System.EventArgs e)
		{
		}

		private void txtremoteIpAdress_Leave(object sender, System.EventArgs e)
		{
		}

		private void txtremotePort_Leave(object sender, System.EventArgs e)
		{
		}

		private void btnConnect_Click(object sender, System.EventArgs e)
		{
			// A malformed address or port shows a message and returns before any connection
			// attempt.
			try
			{
				this.deviceParam.localIPAddress  = IPAddress.Parse(this.cboLocalIpAdrress.Text);
				this.deviceParam.remoteIPAddress = IPAddress.Parse(this.txtremoteIpAdress.Text);
			}
			catch
			{
				MessageBox.Show(DeviceConnect.Properties.Resources.Incompletedata);
				this.cboLocalIpAdrress.Focus();
				return;
			}
			try
			{
				this.deviceParam.localPort       = int.Parse(this.txtLocalPort.Text);
				this.deviceParam.remotePort      = int.Parse(this.txtremotePort.Text);
			}
			catch
			{
				MessageBox.Show(DeviceConnect.Properties.Resources.IncompletePort);
				this.txtLocalPort.Focus();
				return;
			}

			// An open failure is shown, and the buttons below switch to the connected state only
			// when the open succeeded.
			try
			{
				this.SetDevice(this.deviceParam);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}

			// Only the local address and port are locked while connected; btnDisconnect_Click
			// unlocks them again in network mode.
			this.cboLocalIpAdrress.Enabled = false;
			this.txtLocalPort.Enabled = false;
			this.btnConnect.Enabled = false;
			this.btnDisconnect.Enabled = true;
		}

		private void btnDisconnect_Click(object sender, System.EventArgs e)
		{
			// Detaches only the raw-frame handler before releasing the driver.
			this.timer1.Stop();
			if (null != this.zdhGpsEx)
			{
				this.zdhGpsEx.OnData -= new HCollector.FunctionClass.ReceiveEx<DeviceDriver.GpsDriver.ProtocolGpsEx, DeviceDriver.GpsDriver.GpsDataEx>.DataDispatched(GetNewData);
				this.zdhGpsEx.Dispose();
			}

			// In serial mode the local fields stay disabled, as set by the mode handler.
			if (this.radNetworkMode.Checked)
			{
				this.cboLocalIpAdrress.Enabled = true;
				this.txtLocalPort.Enabled = true;
			}

			this.btnDisconnect.Enabled = false;
			this.btnConnect.Enabled = true;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
		}
		#endregion

		#region 私有函数

		/// <summary>
		/// 初始化变量参数
		/// </summary>
		private void Init_GNSS_Param()
		{			
			//组合网口的解析IP等参数-事务机		
			this.cboLocalIpAdrress.Text = deviceParam.localIPAddress.ToString();			
			this.txtLocalPort.Text = deviceParam.localPort.ToString();			
			this.txtremoteIpAdress.Text = deviceParam.remoteIPAddress.ToString();			
			this.txtremotePort.Text = deviceParam.remotePort.ToString();			
		}

		/// <summary>
		/// 驱动类
		/// </summary>
		/// <param name="device"></param>
		private void SetDevice(HCollector.DataSturct.GNSSDeviceNet device)
		{			
			// Reset so the state label follows raw frames until the first parsed position. An open
			// failure throws to btnConnect_Click before the handlers are attached.
			this._OnReceive = false;
			this.zdhGpsEx = (DeviceDriver.GpsDriver.QuadatiaGpsEx)DeviceDriver.DeviceManager.OpenQuadatiaGps(device, device.CommType);
			this.timer1.Start();
			// Raw frames go to GetNewData, and each parsed position goes to
			// ZdhGpsEx_OnReceive_Handler_EX.
			this.zdhGpsEx.OnData += new HCollector.FunctionClass.ReceiveEx<DeviceDriver.GpsDriver.ProtocolGpsEx, DeviceDriver.GpsDriver.GpsDataEx>.DataDispatched(GetNewData);
			this.zdhGpsEx.DataAnalyzer.Msg.Position.GetNewData += new DeviceDriver.GpsDriver.RealTimeDataEx<QUADATIA.CommunicationLibrary.GpsPoint>.GetNewDataHandler(ZdhGpsEx_OnReceive_Handler_EX);
		}
		#endregion

		#region 波特率操作

		private void btnBaudRateTest_Click(object sender, System.EventArgs e)
		{
			// Disconnects first, then shows the baud-rate test dialog modally with deviceParam.
			btnDisconnect_Click(sender, e);
			new BaundRateTestForm(this.deviceParam, null, null, null).ShowDialog();
		}
		private void wire_rate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The cast works because InitBaudRates adds the rates as boxed ints.
			this.deviceParam.BaudRate = (int)this.baundBox.SelectedItem;
		}

		void InitBaudRates()
		{
			// Six fixed rates; GNSSForm_Shown selects the stored one.
			this.baundBox.BeginUpdate();
			this.baundBox.Items.Clear();
			this.baundBox.Items.Add(4800);
			this.baundBox.Items.Add(9600);
			this.baundBox.Items.Add(19200);
			this.baundBox.Items.Add(38400);
			this.baundBox.Items.Add(57600);
			this.baundBox.Items.Add(115200);
			this.baundBox.EndUpdate();
		}

		#endregion

		private void device_type_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Obj holds the position in GpsType set by ResetGpsPortDeviceType, so DeviceType is
			// that array index.
			this.deviceParam.DeviceType = (int)((DeviceTypeIndex)deviceTypeBox.SelectedItem).Obj;
		}
		#region Click
		private void portBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The Bluetooth address is cleared on every port change and set again only by the
			// search dialog.
			HCollector.DataSturct.HiMaxSys.BlutoothAdress = string.Empty;

			// The hidden-antenna list has one Bluetooth entry at index 0, followed by the serial
			// port names.
			if (HideGNSSAntenna)
			{
				if (this.portBox.SelectedIndex == 0)
					this.deviceParam.PortName = Properties.Resources.Bluetooth;
				else
					this.deviceParam.PortName = (string)this.portBox.SelectedItem;
				return;
			}

			// In the full list, index 0 is system Bluetooth, 1 is the other Bluetooth entry, 2
			// opens the search dialog, and 3 onward are serial ports. With one port COM3,
			// selecting index 3 stores "COM3".
			if (this.portBox.SelectedIndex == 0)
			{
				this.deviceParam.PortName = Properties.Resources.SystemBluetooth;
			}
			else if (this.portBox.SelectedIndex == 1)
			{
				this.deviceParam.PortName = Properties.Resources.MyBluetooth;
			}
			else if (this.portBox.SelectedIndex == 2)
			{
				// The search dialog starts from the current port name. Only a Yes result applies
				// its port and address; otherwise PortName is unchanged and the address stays
				// cleared.
				BlueTooths frm = new BlueTooths(this.deviceParam.PortName);
				if (frm.ShowDialog() != DialogResult.Yes)
					return;

				this.deviceParam.PortName = frm.PortName;
				HCollector.DataSturct.HiMaxSys.BlutoothAdress = frm.CurrentAdress;
			}
			else
			{
				this.deviceParam.PortName = (string)this.portBox.SelectedItem;
			}
		}

		void IniAllGpsPortAdd()
		{
			// The fixed entries must be added in the same order that portBox_SelectedIndexChanged
			// maps indexes to.
			string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
			this.portBox.BeginUpdate();
			this.portBox.Items.Clear();
			if (HideGNSSAntenna)
			{
				this.portBox.Items.Add(Properties.Resources.Bluetooth);
			}
			if (!HideGNSSAntenna)
			{
				this.portBox.Items.Add(Properties.Resources.SystemBluetooth);
				this.portBox.Items.Add(Properties.Resources.MyBluetooth);
				this.portBox.Items.Add(Properties.Resources.SearchBluetooth);
			}
			foreach (string s in portNames)
				this.portBox.Items.Add(s);
			this.portBox.EndUpdate();
		}

		void ResetGpsPortDeviceType()
		{
			this.deviceTypeBox.BeginUpdate();
			this.deviceTypeBox.Items.Clear();
			// Each entry keeps its position in GpsType as Obj, which
			// device_type_SelectedIndexChanged stores as DeviceType.
			for (int i = 0; i < HCollector.DataSturct.GpsDevice.GpsType.Length; i++)
			{
				DeviceTypeIndex t = new DeviceTypeIndex();
				t.Type = (string)HCollector.DataSturct.GpsDevice.GpsType[i];
				t.Obj = i;
				this.deviceTypeBox.Items.Add(t);
			}
			this.deviceTypeBox.EndUpdate();
		}
		#endregion
		#region 设定波特率

		/// <summary>
		/// 设置端口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetPortForm_Click(object sender, System.EventArgs e)
		{
			// The port settings dialog edits the current Settings, and only OK replaces them.
			HCollector.Controls.SetPortForm frm = new HCollector.Controls.SetPortForm(this.deviceParam.Settings);
			if (frm.ShowDialog() != DialogResult.OK)
				return;

			this.deviceParam.Settings = (HCollector.DataSturct.PortSettings)frm.Settings;
		}

		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GNSSForm));
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radUdp = new System.Windows.Forms.RadioButton();
			this.radTcp = new System.Windows.Forms.RadioButton();
			this.cboLocalIpAdrress = new System.Windows.Forms.ComboBox();
			this.txtremoteIpAdress = new System.Windows.Forms.TextBox();
			this.txtLocalPort = new System.Windows.Forms.TextBox();
			this.txtremotePort = new System.Windows.Forms.TextBox();
			this.lblConnectState = new System.Windows.Forms.Label();
			this.btnDisconnect = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.rdoResultMode = new System.Windows.Forms.RadioButton();
			this.rdoHexMode = new System.Windows.Forms.RadioButton();
			this.rdoAsciiMode = new System.Windows.Forms.RadioButton();
			this.btnConnect = new System.Windows.Forms.Button();
			this.grpReceiveMode = new System.Windows.Forms.GroupBox();
			this.numAntennaHeight = new System.Windows.Forms.NumericUpDown();
			this.rdoWaterLevel = new System.Windows.Forms.RadioButton();
			this.rdoWireLine = new System.Windows.Forms.RadioButton();
			this.rdoManualInput = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.rtbInformation = new System.Windows.Forms.RichTextBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.grpSerialPort = new System.Windows.Forms.GroupBox();
			this.btnSetPortForm = new System.Windows.Forms.Button();
			this.btnBaudRateTest = new System.Windows.Forms.Button();
			this.portBox = new System.Windows.Forms.ComboBox();
			this.baundBox = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.deviceTypeBox = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.grpGnssMode = new System.Windows.Forms.GroupBox();
			this.radSerialMode = new System.Windows.Forms.RadioButton();
			this.radNetworkMode = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.grpReceiveMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numAntennaHeight)).BeginInit();
			this.grpSerialPort.SuspendLayout();
			this.grpGnssMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radUdp);
			this.groupBox1.Controls.Add(this.radTcp);
			this.groupBox1.Controls.Add(this.cboLocalIpAdrress);
			this.groupBox1.Controls.Add(this.txtremoteIpAdress);
			this.groupBox1.Controls.Add(this.txtLocalPort);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtremotePort);
			this.groupBox1.Controls.Add(this.label5);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// radUdp
			// 
			resources.ApplyResources(this.radUdp, "radUdp");
			this.radUdp.Name = "radUdp";
			this.radUdp.UseVisualStyleBackColor = true;
			this.radUdp.CheckedChanged += new System.EventHandler(this.radUdp_CheckedChanged);
			// 
			// radTcp
			// 
			resources.ApplyResources(this.radTcp, "radTcp");
			this.radTcp.Checked = true;
			this.radTcp.Name = "radTcp";
			this.radTcp.TabStop = true;
			this.radTcp.UseVisualStyleBackColor = true;
			this.radTcp.CheckedChanged += new System.EventHandler(this.radTcp_CheckedChanged);
			// 
			// cboLocalIpAdrress
			// 
			resources.ApplyResources(this.cboLocalIpAdrress, "cboLocalIpAdrress");
			this.cboLocalIpAdrress.FormattingEnabled = true;
			this.cboLocalIpAdrress.Name = "cboLocalIpAdrress";
			this.cboLocalIpAdrress.Leave += new System.EventHandler(this.cboLocalIpAdrress_Leave);
			// 
			// txtremoteIpAdress
			// 
			resources.ApplyResources(this.txtremoteIpAdress, "txtremoteIpAdress");
			this.txtremoteIpAdress.Name = "txtremoteIpAdress";
			this.txtremoteIpAdress.Leave += new System.EventHandler(this.txtremoteIpAdress_Leave);
			// 
			// txtLocalPort
			// 
			resources.ApplyResources(this.txtLocalPort, "txtLocalPort");
			this.txtLocalPort.Name = "txtLocalPort";
			this.txtLocalPort.Leave += new System.EventHandler(this.txtLocalPort_Leave);
			// 
			// txtremotePort
			// 
			resources.ApplyResources(this.txtremotePort, "txtremotePort");
			this.txtremotePort.Name = "txtremotePort";
			this.txtremotePort.Leave += new System.EventHandler(this.txtremotePort_Leave);
			// 
			// lblConnectState
			// 
			resources.ApplyResources(this.lblConnectState, "lblConnectState");
			this.lblConnectState.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblConnectState.Name = "lblConnectState";
			// 
			// btnDisconnect
			// 
			resources.ApplyResources(this.btnDisconnect, "btnDisconnect");
			this.btnDisconnect.Name = "btnDisconnect";
			this.btnDisconnect.UseVisualStyleBackColor = true;
			this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// rdoResultMode
			// 
			resources.ApplyResources(this.rdoResultMode, "rdoResultMode");
			this.rdoResultMode.Name = "rdoResultMode";
			this.rdoResultMode.UseVisualStyleBackColor = true;
			this.rdoResultMode.CheckedChanged += new System.EventHandler(this.rdoResultMode_CheckedChanged);
			// 
			// rdoHexMode
			// 
			resources.ApplyResources(this.rdoHexMode, "rdoHexMode");
			this.rdoHexMode.Name = "rdoHexMode";
			this.rdoHexMode.UseVisualStyleBackColor = true;
			this.rdoHexMode.CheckedChanged += new System.EventHandler(this.rdoHexMode_CheckedChanged);
			// 
			// rdoAsciiMode
			// 
			resources.ApplyResources(this.rdoAsciiMode, "rdoAsciiMode");
			this.rdoAsciiMode.Checked = true;
			this.rdoAsciiMode.Name = "rdoAsciiMode";
			this.rdoAsciiMode.TabStop = true;
			this.rdoAsciiMode.UseVisualStyleBackColor = true;
			this.rdoAsciiMode.CheckedChanged += new System.EventHandler(this.rdoAsciiMode_CheckedChanged);
			// 
			// btnConnect
			// 
			resources.ApplyResources(this.btnConnect, "btnConnect");
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// grpReceiveMode
			// 
			this.grpReceiveMode.Controls.Add(this.numAntennaHeight);
			this.grpReceiveMode.Controls.Add(this.rdoWaterLevel);
			this.grpReceiveMode.Controls.Add(this.rdoWireLine);
			this.grpReceiveMode.Controls.Add(this.rdoManualInput);
			this.grpReceiveMode.Controls.Add(this.label2);
			this.grpReceiveMode.Controls.Add(this.label8);
			resources.ApplyResources(this.grpReceiveMode, "grpReceiveMode");
			this.grpReceiveMode.Name = "grpReceiveMode";
			this.grpReceiveMode.TabStop = false;
			// 
			// numAntennaHeight
			// 
			this.numAntennaHeight.DecimalPlaces = 3;
			this.numAntennaHeight.Increment = new decimal(new int[] {
			1,
			0,
			0,
			196608});
			resources.ApplyResources(this.numAntennaHeight, "numAntennaHeight");
			this.numAntennaHeight.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numAntennaHeight.Name = "numAntennaHeight";
			this.numAntennaHeight.ValueChanged += new System.EventHandler(this.numAntennaHeight_ValueChanged);
			// 
			// rdoWaterLevel
			// 
			resources.ApplyResources(this.rdoWaterLevel, "rdoWaterLevel");
			this.rdoWaterLevel.Name = "rdoWaterLevel";
			this.rdoWaterLevel.UseVisualStyleBackColor = true;
			this.rdoWaterLevel.Click += new System.EventHandler(this.rdoWaterLevel_Click);
			// 
			// rdoWireLine
			// 
			resources.ApplyResources(this.rdoWireLine, "rdoWireLine");
			this.rdoWireLine.Name = "rdoWireLine";
			this.rdoWireLine.UseVisualStyleBackColor = true;
			this.rdoWireLine.Click += new System.EventHandler(this.rdoWireLine_Click);
			// 
			// rdoManualInput
			// 
			resources.ApplyResources(this.rdoManualInput, "rdoManualInput");
			this.rdoManualInput.Checked = true;
			this.rdoManualInput.Name = "rdoManualInput";
			this.rdoManualInput.TabStop = true;
			this.rdoManualInput.UseVisualStyleBackColor = true;
			this.rdoManualInput.CheckedChanged += new System.EventHandler(this.rdoManualInput_CheckedChanged);
			this.rdoManualInput.Click += new System.EventHandler(this.rdoManualInput_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// rtbInformation
			// 
			resources.ApplyResources(this.rtbInformation, "rtbInformation");
			this.rtbInformation.Name = "rtbInformation";
			this.rtbInformation.ReadOnly = true;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// grpSerialPort
			// 
			this.grpSerialPort.Controls.Add(this.btnSetPortForm);
			this.grpSerialPort.Controls.Add(this.btnBaudRateTest);
			this.grpSerialPort.Controls.Add(this.portBox);
			this.grpSerialPort.Controls.Add(this.baundBox);
			this.grpSerialPort.Controls.Add(this.label13);
			this.grpSerialPort.Controls.Add(this.label9);
			resources.ApplyResources(this.grpSerialPort, "grpSerialPort");
			this.grpSerialPort.Name = "grpSerialPort";
			this.grpSerialPort.TabStop = false;
			// 
			// btnSetPortForm
			// 
			this.btnSetPortForm.Image = DeviceConnect.Properties.Resources.PortSettingImage;
			resources.ApplyResources(this.btnSetPortForm, "btnSetPortForm");
			this.btnSetPortForm.Name = "btnSetPortForm";
			this.btnSetPortForm.UseVisualStyleBackColor = true;
			this.btnSetPortForm.Click += new System.EventHandler(this.btnSetPortForm_Click);
			// 
			// btnBaudRateTest
			// 
			resources.ApplyResources(this.btnBaudRateTest, "btnBaudRateTest");
			this.btnBaudRateTest.Image = DeviceConnect.Properties.Resources.TestImage;
			this.btnBaudRateTest.Name = "btnBaudRateTest";
			this.btnBaudRateTest.UseVisualStyleBackColor = true;
			this.btnBaudRateTest.Click += new System.EventHandler(this.btnBaudRateTest_Click);
			// 
			// portBox
			// 
			this.portBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.portBox.FormattingEnabled = true;
			resources.ApplyResources(this.portBox, "portBox");
			this.portBox.Name = "portBox";
			this.portBox.SelectedIndexChanged += new System.EventHandler(this.portBox_SelectedIndexChanged);
			// 
			// baundBox
			// 
			this.baundBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.baundBox.FormattingEnabled = true;
			resources.ApplyResources(this.baundBox, "baundBox");
			this.baundBox.Name = "baundBox";
			this.baundBox.SelectedIndexChanged += new System.EventHandler(this.wire_rate_SelectedIndexChanged);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// deviceTypeBox
			// 
			this.deviceTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.deviceTypeBox.FormattingEnabled = true;
			resources.ApplyResources(this.deviceTypeBox, "deviceTypeBox");
			this.deviceTypeBox.Name = "deviceTypeBox";
			this.deviceTypeBox.SelectedIndexChanged += new System.EventHandler(this.device_type_SelectedIndexChanged);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// grpGnssMode
			// 
			this.grpGnssMode.Controls.Add(this.radSerialMode);
			this.grpGnssMode.Controls.Add(this.radNetworkMode);
			resources.ApplyResources(this.grpGnssMode, "grpGnssMode");
			this.grpGnssMode.Name = "grpGnssMode";
			this.grpGnssMode.TabStop = false;
			// 
			// radSerialMode
			// 
			resources.ApplyResources(this.radSerialMode, "radSerialMode");
			this.radSerialMode.Name = "radSerialMode";
			this.radSerialMode.TabStop = true;
			this.radSerialMode.UseVisualStyleBackColor = true;
			this.radSerialMode.CheckedChanged += new System.EventHandler(this.radSerialMode_CheckedChanged);
			// 
			// radNetworkMode
			// 
			resources.ApplyResources(this.radNetworkMode, "radNetworkMode");
			this.radNetworkMode.Name = "radNetworkMode";
			this.radNetworkMode.TabStop = true;
			this.radNetworkMode.UseVisualStyleBackColor = true;
			this.radNetworkMode.CheckedChanged += new System.EventHandler(this.radNetworkMode_CheckedChanged);
			// 
			// GNSSForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.rtbInformation);
			this.Controls.Add(this.lblConnectState);
			this.Controls.Add(this.btnDisconnect);
			this.Controls.Add(this.deviceTypeBox);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.rdoResultMode);
			this.Controls.Add(this.rdoAsciiMode);
			this.Controls.Add(this.rdoHexMode);
			this.Controls.Add(this.grpReceiveMode);
			this.Controls.Add(this.grpGnssMode);
			this.Controls.Add(this.grpSerialPort);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "GNSSForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GNSSForm_FormClosing);
			this.Load += new System.EventHandler(this.GNSSForm_Load);
			this.Shown += new System.EventHandler(this.GNSSForm_Shown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.grpReceiveMode.ResumeLayout(false);
			this.grpReceiveMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numAntennaHeight)).EndInit();
			this.grpSerialPort.ResumeLayout(false);
			this.grpSerialPort.PerformLayout();
			this.grpGnssMode.ResumeLayout(false);
			this.grpGnssMode.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
