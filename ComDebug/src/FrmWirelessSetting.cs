/*
 * A dialog that edits a receiver's wireless link settings. On load it restores them from a
 * persisted GPS_WirelessSetting, and on OK it writes them back. btnOK_Click copies only the fields
 * that the chosen link type and server type need into the WirelessSetting the caller reads after
 * DialogResult.OK. The two combo-box handlers only change which panels and fields are visible and
 * reset the APN text. Refreshing CORS nodes may first push a mount-table frame over gps.Comm, then
 * polls the receiver in query mode, parses framed replies and fills cmbCorsNode.
 */
using HCollector.Controls;
using HCollector.FunctionClass;
using HCollector.FunctionClass.DataStruct;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
	public partial class FrmWirelessSetting : SkinForm
	{
		public bool IsOnlyGPRS
		{

			get
			{
				return this.isOnlyGprs;
			}
			set
			{
				this.isOnlyGprs = value;
			}
		}

		public bool IsOnlyQUADATIA
		{

			get
			{
				return this.isOnlyQuadatia;
			}
			set
			{
				this.isOnlyQuadatia = value;
			}
		}

		/// <summary>
		/// Filled by btnOK_Click, which writes only the branch chosen there, so the other fields
		/// keep what the constructor or an earlier refresh left.
		/// </summary>
		public WirelessSetting WirelessSetting
		{

			get
			{
				return this.wirelessSetting;
			}
		}

		/// <summary>
		/// ThisIsBase is stored before the form loads because btnOK_Click and
		/// cmbWirelessType_SelectedIndexChanged read it to skip or hide the call-number panel.
		/// </summary>
		public FrmWirelessSetting(QuadatiaGps	gps, bool ThisIsBase)
		{
			this.gps = gps;
			this.wirelessSetting = new WirelessSetting();
			this.wirelessSetting.ThisIsBase = ThisIsBase;
			this.gpsWirelessSetting = new GPS_WirelessSetting();
			this.InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			// Runs before base.OnLoad, so Load event handlers already see the restored values.
			this.ApplyConfigure();
			base.OnLoad(e);
		}

		/// <summary>
		/// Restores the saved fields. A bad stored index falls back to 0. The IsOnlyGPRS and
		/// IsOnlyQUADATIA locks are applied last, so they override the saved values. Both must be set
		/// before the form loads.
		/// </summary>
		private void ApplyConfigure()
		{
			this.gpsWirelessSetting.Load();
			try
			{
				this.cmbWirelessType.SelectedIndex = ConvertTools.StrToInt32(this.gpsWirelessSetting.WirelessType);
			}
			catch
			{
				this.cmbWirelessType.SelectedIndex = 0;
			}
			if (this.IsOnlyGPRS)
			{
				this.cmbWirelessType.SelectedIndex = 0;
				this.cmbWirelessType.Enabled = false;
			}
			// The text fields are filled after the type index is set, so any APN default written
			// when the selection changes is replaced by the saved value.
			this.txtApn.Text = this.gpsWirelessSetting.WirelessApn;
			this.txtIP.Text = this.gpsWirelessSetting.WirelessIP;
			this.txtCityNumber.Text = this.gpsWirelessSetting.WirelessCityNumber;
			this.cmbCorsNode.Text = this.gpsWirelessSetting.WirelessCorsNode;
			this.txtGroupNumber.Text = this.gpsWirelessSetting.WirelessGroupNumber;
			this.txtPassword.Text = this.gpsWirelessSetting.WirelessPassword;
			this.txtPort.Text = this.gpsWirelessSetting.WirelessPort;
			this.txtUserName.Text = this.gpsWirelessSetting.WirelessUserName;
			this.txtVpnUserName.Text = this.gpsWirelessSetting.VpnUserName;
			this.txtVpnPassword.Text = this.gpsWirelessSetting.VpnPassword;
			try
			{
				this.cmbServerType.SelectedIndex = ConvertTools.StrToInt32(this.gpsWirelessSetting.WirelessServerType);
			}
			catch
			{
				this.cmbServerType.SelectedIndex = 0;
			}
			// Applied after the saved server type, so it replaces the restored APN with a fixed
			// resource string and pins the server to index 0, the NET branch in btnOK_Click.
			if (this.IsOnlyQUADATIA)
			{
				this.txtApn.Text = StaticObject.GetString(180);
				this.txtApn.Enabled = false;
				this.btnAdvanced.Enabled = false;
				this.cmbServerType.SelectedIndex = 0;
				this.cmbServerType.Enabled = false;
			}
		}

		/// <summary>
		/// Persists every field, whatever branch is active. The combo indices are stored as
		/// strings, for example index 2 as "2", which ApplyConfigure parses back.
		/// </summary>
		private void WirelessContentToGps(GPS_WirelessSetting param)
		{
			param.WirelessCityNumber = this.txtCityNumber.Text;
			param.WirelessUserName = this.txtUserName.Text;
			param.WirelessApn = this.txtApn.Text;
			param.WirelessPort = this.txtPort.Text;
			param.WirelessPassword = this.txtPassword.Text;
			param.WirelessIP = this.txtIP.Text;
			param.WirelessGroupNumber = this.txtGroupNumber.Text;
			param.VpnUserName = this.txtVpnUserName.Text;
			param.VpnPassword = this.txtVpnPassword.Text;
			param.WirelessType = this.cmbWirelessType.SelectedIndex.ToString();
			param.WirelessServerType = this.cmbServerType.SelectedIndex.ToString();
			param.WirelessCorsNode = this.cmbCorsNode.Text;
			param.Save();
		}

		/// <summary>
		/// Index 1 is GSM, and only a non-base unit copies the call number. Indices 0 and 2 map to
		/// GPRS and PPP. Any other index, such as -1, leaves Wireless unchanged but still copies
		/// the network fields.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this.cmbWirelessType.SelectedIndex == 1)
			{
				this.wirelessSetting.Wireless = WirelessSetting.WirelessType.GSM;
				if (!this.wirelessSetting.ThisIsBase)
				{
					this.wirelessSetting.CallNumberString = this.txtCallNumber.Text;
				}
			}
			else
			{
				if (this.cmbWirelessType.SelectedIndex == 0)
				{
					this.wirelessSetting.Wireless = WirelessSetting.WirelessType.GPRS;
				}
				else if (this.cmbWirelessType.SelectedIndex == 2)
				{
					this.wirelessSetting.Wireless = WirelessSetting.WirelessType.PPP;
				}
				this.wirelessSetting.ISP = this.txtApn.Text;
				this.wirelessSetting.IPString = this.txtIP.Text;
				this.wirelessSetting.Port = ConvertTools.StrToInt32(this.txtPort.Text);
				this.wirelessSetting.VPNUserName = this.txtVpnUserName.Text;
				this.wirelessSetting.VPNPassword = this.txtVpnPassword.Text;
				// Server index 0 selects NET with city and group numbers. Any other index selects
				// CORS, with user name and password joined by a resource string into one field.
				if (this.cmbServerType.SelectedIndex == 0)
				{
					this.wirelessSetting.Server = WirelessSetting.ServerType.NET;
					this.wirelessSetting.CityNumberString = this.txtCityNumber.Text;
					this.wirelessSetting.WorkGroup = ConvertTools.StrToInt32(this.txtGroupNumber.Text);
				}
				else
				{
					this.wirelessSetting.Server = WirelessSetting.ServerType.CORS;
					this.wirelessSetting.UserAndPassword = this.txtUserName.Text + StaticObject.GetString(15888) + this.txtPassword.Text;
					this.wirelessSetting.CorsNodeString = this.cmbCorsNode.Text;
				}
			}
			// Saving happens after wirelessSetting is filled and before the dialog closes, so
			// Cancel or closing the window persists nothing.
			this.WirelessContentToGps(this.gpsWirelessSetting);
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		/// <summary>
		/// Index 1 hides the network settings. A base unit also hides the call panel, while a rover
		/// shows it at (12, 58). Every other index shows the settings and overwrites whatever APN
		/// was typed with a resource default.
		/// </summary>
		private void cmbWirelessType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbWirelessType.SelectedIndex == 1)
			{
				this.settingsPanel.Visible = false;
				if (this.wirelessSetting.ThisIsBase)
				{
					this.callPanel.Visible = false;
					return;
				}
				this.callPanel.Location = new Point(12, 58);
				this.callPanel.Visible = true;
				return;
			}
			if (this.cmbWirelessType.SelectedIndex == 0)
			{
				this.callPanel.Location = new Point(0, 0);
				this.settingsPanel.Visible = true;
				this.callPanel.Visible = false;
				this.txtApn.Text = StaticObject.GetString(180);
				return;
			}
			this.settingsPanel.Visible = true;
			this.callPanel.Visible = false;
			this.txtApn.Text = StaticObject.GetString(15894);
		}

		/// <summary>
		/// Index 0 shows the city and group fields, and index 1 shows the CORS node, user and
		/// password fields. Any other index, such as -1, changes no visibility.
		/// </summary>
		private void cmbServerType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbServerType.SelectedIndex == 0)
			{
				this.lblCorsNode.Visible = false;
				this.cmbCorsNode.Visible = false;
				this.btnRefreshCorsNode.Visible = false;
				this.lblUserName.Visible = false;
				this.txtUserName.Visible = false;
				this.lblPassword.Visible = false;
				this.txtPassword.Visible = false;
				this.lblCityNumber.Visible = true;
				this.txtCityNumber.Visible = true;
				this.lblGroupNumber.Visible = true;
				this.txtGroupNumber.Visible = true;
				return;
			}
			if (this.cmbServerType.SelectedIndex == 1)
			{
				this.lblCorsNode.Visible = true;
				this.cmbCorsNode.Visible = true;
				this.btnRefreshCorsNode.Visible = true;
				this.lblUserName.Visible = true;
				this.txtUserName.Visible = true;
				this.lblPassword.Visible = true;
				this.txtPassword.Visible = true;
				this.lblCityNumber.Visible = false;
				this.txtCityNumber.Visible = false;
				this.lblGroupNumber.Visible = false;
				this.txtGroupNumber.Visible = false;
			}
		}

		/// <summary>
		/// The picker opens at mainPanel's position converted to screen coordinates. APN, IP and
		/// port are copied only when it returns OK.
		/// </summary>
		private void btnSelectServer_Click(object sender, EventArgs e)
		{
			FrmServers frmServers = new FrmServers();
			frmServers.Location = base.PointToScreen(this.mainPanel.Location);
			if (frmServers.ShowDialog() == DialogResult.OK)
			{
				this.txtApn.Text = frmServers.Server.Apn;
				this.txtIP.Text = frmServers.Server.IP;
				this.txtPort.Text = frmServers.Server.Port.ToString();
			}
		}

		/// <summary>
		/// The hardware version is scaled by 10 and truncated to int, so version 10.0 compares as
		/// 100.
		/// </summary>
		private bool IsGps()
		{
			return ((GpsPropertyEx)this.gps.QuadatiaCmd.Setting.GpsProperty).Deveice == "4060" && (int)(this.gps.QuadatiaCmd.Setting.HardwareVersion * 10.0) == 100;
		}

		private bool IsHardwareVersion51()
		{
			return (int)(this.gps.QuadatiaCmd.Setting.HardwareVersion * 10.0) == 51;
		}

		private bool IsAlternateGps()
		{
			return ((GpsPropertyEx)this.gps.QuadatiaCmd.Setting.GpsProperty).Deveice == StaticObject.GetString(3228) && (int)(this.gps.QuadatiaCmd.Setting.HardwareVersion * 10.0) == 100;
		}

		private void btnRefreshCorsNode_Click(object sender, EventArgs e)
		{
			// For these units the current APN, IP and port are pushed as a GPRS/CORS mount table
			// before querying. The writes stay in wirelessSetting, and btnOK_Click later
			// overwrites Wireless and Server for indices 0 to 2.
			if ((int)(this.gps.QuadatiaCmd.Setting.HardwareVersion * 10.0) == 101 || this.IsGps() || (this.IsAlternateGps() && this.IsCorsServerSelected()))
			{
				this.wirelessSetting.Wireless = WirelessSetting.WirelessType.GPRS;
				this.wirelessSetting.Server = WirelessSetting.ServerType.CORS;
				this.wirelessSetting.ISP = this.txtApn.Text;
				this.wirelessSetting.IPString = this.txtIP.Text;
				this.wirelessSetting.Port = ConvertTools.StrToInt32(this.txtPort.Text);
				this.SendLocalMountTable();
			}
			List<CorsNode> corsNodes = new List<CorsNode>();
			// Waits up to 60000 ms. A false result or an empty list shows the unavailable message
			// and leaves the existing combo items in place.
			if (!this.Gprs_GetSourcenodes(ref corsNodes, 60000) || corsNodes.Count <= 0)
			{
				MessageBox.Show(Properties.Resources.NetCasterUnavailable);
				return;
			}
			this.cmbCorsNode.Items.Clear();
			foreach (CorsNode corsNode in corsNodes)
			{
				this.cmbCorsNode.Items.Add(corsNode.Name);
			}
			MessageBox.Show(Properties.Resources.GprsPassageAdvice);
		}

		private bool IsCorsServerSelected()
		{
			return this.cmbServerType.SelectedIndex == 1;
		}

		/// <summary>
		/// Builds a fixed 190-byte payload with zeros in every byte not set: byte 0 is the server,
		/// byte 1 the link type, bytes 6-9 the IP, bytes 10-11 the big-endian port (2101 gives
		/// 0x08, 0x35), bytes 29-58 the APN, byte 119 the UseUrl flag and bytes 120-159 the URL.
		/// Each character keeps only its low byte. The frame is written straight to gps.Comm, and
		/// no reply is awaited.
		/// </summary>
		private void SendLocalMountTable()
		{
			byte[] array = new byte[190];
			array[0] = (byte)this.wirelessSetting.Server;
			array[1] = (byte)this.wirelessSetting.Wireless;
			Array.Copy(this.wirelessSetting.IP, 0, array, 6, 4);
			array[10] = (byte)((ushort)this.wirelessSetting.Port >> 8);
			array[11] = (byte)this.wirelessSetting.Port;
			for (int j = 0; j < 30; j++)
			{
				array[j + 29] = (byte)this.wirelessSetting._Apn[j];
			}
			array[119] = (byte)(this.wirelessSetting.UseUrl ? 1 : 0);
			for (int k = 0; k < 40; k++)
			{
				array[k + 120] = (byte)this.wirelessSetting._url[k];
			}
			byte[] command = (byte[])ProtocolQuadatiaGps.ConstructCommand("SetLocalMountTable", array);
			this.gps.Comm.Write(command, 0, command.Length);
		}

		/// <summary>
		/// Each click swaps between the VPN panel and the server panel.
		/// </summary>
		private void btnAdvanced_Click(object sender, EventArgs e)
		{
			this.showAdvanced = !this.showAdvanced;
			this.ShowAdvanced(this.showAdvanced);
		}

		private void ShowAdvanced(bool show)
		{
			this.vpnPanel.Location = new Point(22, 55);
			this.vpnPanel.Visible = show;
			this.serverPanel.Visible = !show;
		}

		/// <summary>
		/// Queries the receiver for caster mount points and appends them to corsNodes. Returns true
		/// with no nodes added when QUADATIA commands are unsupported, false when the port is not free
		/// within 500 ms or on any exception, otherwise whether a reply with both CorsNo and
		/// CorsName arrived before ackMillisecond ran out.
		/// </summary>
		public bool Gprs_GetSourcenodes(ref List<CorsNode> corsNodes, int	ackMillisecond)
		{
			try
			{
				if (!ProtocolQuadatiaGps.SupportQuadatiaCommand)
				{
					return true;
				}
				byte[] array = new byte[1024];
				byte[] array2 = (byte[])ProtocolQuadatiaGps.ConstructCommand("FindCors", new byte[0]);
				bool flag = false;
				// The previous mode is saved so the early return can restore it. The normal exit
				// instead sets CommunicationMode.
				CommTransStatus.RunMode mode = this.gps.QuadatiaCmd.CTS.Mode;
				this.gps.QuadatiaCmd.CTS.Mode = CommTransStatus.RunMode.SimpleQueryMode;
				if (!this.gps.QuadatiaCmd.WaitCommSingel(500))
				{
					this.gps.QuadatiaCmd.CTS.Mode = mode;
					return false;
				}
				bool flag2 = false;
				List<byte> list = new List<byte>(4096);
				list.Clear();
				this.gps.QuadatiaCmd.Write(array2, 0, array2.Length);
				// This pause comes before timing starts, so the total wait is about ackMillisecond
				// plus 300 ms.
				Thread.Sleep(300);
				long tickCount = (long)Environment.TickCount;
				byte[] array3 = null;
				// Phase one collects bytes and looks for an accepted ack frame, which sets flag2.
				// After that, each pass, even with no new bytes, decodes the whole buffer as text
				// and waits for both CorsNo and CorsName. The loop breaks early only when the
				// pattern matches at least once, and otherwise runs until the timeout.
				while ((long)Environment.TickCount - tickCount < (long)ackMillisecond)
				{
					int bytesToRead = this.gps.QuadatiaCmd.Comm.BytesToRead;
					if (bytesToRead > 0 || flag2)
					{
						array3 = new byte[bytesToRead];
						if (bytesToRead > 0)
						{
							this.gps.QuadatiaCmd.Read(array3, 0, bytesToRead);
						}
						list.AddRange(array3);
						if (flag2)
						{
							string text = Encoding.Default.GetString(list.ToArray(), 0, list.Count);
							if (text.IndexOf("CorsNo") != -1 && text.IndexOf("CorsName") != -1)
							{
								flag = true;
								// Lazily captures the text between each '?' and the next '!', so
								// "?AB!?CD!" yields "AB" and "CD".
								MatchCollection matchCollection = Regex.Matches(text, "(?<=\\?).+?(?=\\!)");
								if (matchCollection.Count > 0)
								{
									foreach (Match match in matchCollection)
									{
										CorsNode item = new CorsNode
										{
											Name = match.Groups["CorsName"].Value,
											RefTypeString = match.Groups["CorsRef"].Value,
											Description = match.Groups["CorsSpec"].Value
										};
										corsNodes.Add(item);
									}
									break;
								}
							}
						}
						int i;
						// A frame starts with the first four bytes of the FindCors command. At
						// least 6 bytes are needed from i so the length field at i+4 and i+5 can
						// be read.
						for (i = 0; i < list.Count; i++)
						{
							if (list.Count - i < 6)
							{
								break;
							}
							if (list[i] == array2[0] && list[i + 1] == array2[1] && list[i + 2] == array2[2] && list[i + 3] == array2[3])
							{
								// The length is the little-endian value at offsets 4-5 plus 7, so
								// 0x0A, 0x00 gives 17. Lengths above 666 empty the buffer.
								int num = GetListFrameLength(list, i);
								if (num > 666)
								{
									list.Clear();
								}
								if (list.Count - i >= num)
								{
									Array.Clear(array, 0, array.Length);
									Array.Copy(list.ToArray(), i, array, 0, num);
									// An accepted frame needs a matching checksum and either
									// hardware version 51 or byte 6 equal to 1. The frame and
									// every byte before it are then removed from the buffer.
									if (GetCheckSum(array) == array[num - 1])
									{
										if (this.IsHardwareVersion51())
										{
											flag2 = true;
											list.RemoveRange(0, i + num);
										}
										else if (array[6] == 1)
										{
											flag2 = true;
											list.RemoveRange(0, i + num);
										}
									}
									else
									{
										Array.Clear(array, 0, array.Length);
									}
								}
							}
						}
						Thread.Sleep(100);
					}
				}
				// Sends an empty line after switching the mode back.
				this.gps.QuadatiaCmd.CTS.Mode = CommTransStatus.RunMode.CommunicationMode;
				this.gps.QuadatiaCmd.WriteLine("");
				return flag;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Same length rule as GetListFrameLength, read from a byte array cast from object.
		/// </summary>
		private static ushort GetFrameLength(object frame, int	offset)
		{
			return (ushort)(((byte[])frame)[offset + 4] + ((byte[])frame)[offset + 5] * 256 + 7);
		}

		/// <summary>
		/// XORs the bytes from index 2 up to, but not including, the last byte. For a 17-byte frame
		/// that covers bytes 2-15, and the result is compared with byte 16. Returns 0 when the
		/// declared length exceeds the array.
		/// </summary>
		private static byte GetCheckSum(object frame)
		{
			byte b = 0;
			ushort length = (ushort)(GetFrameLength(frame, 0) - 1);
			if (length - 1 < 0)
			{
				return 0;
			}
			if (length - 1 > ((Array)frame).Length)
			{
				return 0;
			}
			int index = 2;
			while (index < (int)length)
			{
				b ^= ((byte[])frame)[index];
				index++;
			}
			return b;
		}

		/// <summary>
		/// Reads the length field at offset+4 (low byte) and offset+5 (high byte) and adds 7. The
		/// result is cast to ushort, so values above 65535 wrap.
		/// </summary>
		private static ushort GetListFrameLength(List<byte> buffer, int	offset)
		{
			return (ushort)(buffer[offset + 4] + buffer[offset + 5] * 256 + 7);
		}

		protected override void Dispose(bool	disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components = null;

		/// <summary>
		/// Supplied by the caller and used for both the raw Comm write and the QuadatiaCmd query
		/// path.
		/// </summary>
		private QuadatiaGps gps;

		private WirelessSetting wirelessSetting;

		private GPS_WirelessSetting gpsWirelessSetting;

		private bool showAdvanced;

		private bool isOnlyGprs;

		private bool isOnlyQuadatia;

		private Label lblWirelessType;
		private ComboBox cmbWirelessType;
		private Label lblApn;
		private TextBox txtApn;
		private Label lblIP;
		private TextBox txtIP;
		private Label lblPort;
		private TextBox txtPort;
		private Label lblServerType;
		private ComboBox cmbServerType;
		private Label lblCityNumber;
		private TextBox txtCityNumber;
		private Label lblGroupNumber;
		private TextBox txtGroupNumber;
		private Button btnOK;
		private Button btnSelectServer;
		private Label lblCorsNode;
		private Label lblUserName;
		private Label lblPassword;
		private TextBox txtUserName;
		private TextBox txtPassword;
		private Panel settingsPanel;
		private Label lblCallNumber;
		private TextBox txtCallNumber;
		private Label lblCallNumberNote;
		private Panel serverPanel;
		private Panel mainPanel;
		private Button btnAdvanced;
		private Panel vpnPanel;
		private Label lblVpnUserName;
		private TextBox txtVpnUserName;
		private Label lblVpnPassword;
		private TextBox txtVpnPassword;
		private Panel callPanel;
		private Button btnRefreshCorsNode;
		private ComboBox cmbCorsNode;
	}
}
