/*
 * Edits and applies the base-station settings of the receiver held in a QuadatiaGps. OnLoad seeds
 * a cached position, then InitGetSetting fills the controls from a GPS_ParamSetting store and from
 * the satellite systems the receiver reports. The user can switch between geodetic B/L/H and
 * projected x/y/h entry, average a position through a smoothing dialog, and pick the data link
 * with its radio or wireless parameters. BtnSet_Click turns the controls into protocol settings
 * and sends them through the receiver, then SaveUserSetting writes the same values back to the
 * store and to the project's antenna height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComDebug.Properties;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
	public class FrmBaseSetting_QUADATIA : SkinForm
	{
		/// <summary>
		/// Device name checked by IsSpecialDevice. Together with the hardware version it decides
		/// whether QZSS and Galileo are offered and which follow-up step BtnSet_Click runs.
		/// </summary>
		private const string SpecialDeviceName = "SPECIAL_DEVICE";

		/// <summary>
		/// Cache of one point held in both forms, B/L/H and x/y/h. The coordinate-type switch and
		/// SaveUserSetting convert only when the boxes differ from this cache, so switching back
		/// and forth without edits reuses the cached values instead of converting again.
		/// </summary>
		private HCollector.FunctionClass.DataStruct.Position postion = new HCollector.FunctionClass.DataStruct.Position();

		private QuadatiaGps gps;

		/// <summary>
		/// Radio type chosen in the ProtocolMB2 radio dialog. Until that dialog returns OK it holds
		/// the enum's zero value, and BtnSet_Click packs it into the $BASEA payload.
		/// </summary>
		private VideoType _radioType;

		/// <summary>
		/// Link mode, radio and wireless values handed to gps.SetBase. The radio and wireless
		/// dialogs fill its parts.
		/// </summary>
		private QuadatiaBaseProperty userSetting = new QuadatiaBaseProperty();

		/// <summary>
		/// Persistent parameter store. It is loaded once in InitGetSetting, edited by the radio
		/// dialog and SaveUserSetting, and written back only by SaveUserSetting.
		/// </summary>
		private GPS_ParamSetting getSetting = new GPS_ParamSetting();

		private bool _isStartByOnly;

		/// <summary>
		/// Height added to the base height in the non-MB2 geodetic branch of BtnSet_Click. It takes
		/// the antenna height whenever txtBaseH changes after load, and it is reset to zero when a
		/// smoothed position is loaded on a non-special device.
		/// </summary>
		private double _zhuijia;

		private IContainer components = null;

		private Panel panel1;

		private GroupBox groupBox1;

		private Label label2;

		private GroupBox groupBox2;

		private RadioButton rbXY;

		private RadioButton rbBLH;

		private Label lblH;

		private Label lblY;

		private Label lblX;

		private CoordTextBox txtBaseL;

		private CoordTextBox txtBaseB;

		private GroupBox groupBox3;

		private Button btnWireless;

		private RadioButton rbExternal;

		private RadioButton rbHuDong;

		private Button btnSet;

		private Label label10;

		private Label label21;

		private ComboBox cbStatus;

		private Label label19;

		private CheckBox chkUseGLONASS;

		private ComboBox cbBDType;

		private Button btnRadioPara;

		private RadioButton rbQiMa;

		private Button btnFilt;

		private Button btnZhuiJia;

		private NumericUpDown txtH;

		private NumericUpDown udcEbutOff;

		private NumericUpDown txtBaseH;

		private NumericUpDown txtBaseX;

		private NumericUpDown txtBaseY;

		private CheckBox chkUseBD2;

		private CheckBox chkGalileo;

		private CheckBox chkQZSS;

		private CheckBox chkEABLEGPS;

		/// <summary>
		/// Setting this to true hides both coordinate-type radios, so whichever one is checked
		/// stays in force. It also makes btnFilt open FrmSmoothIndependent instead of FrmSmooth.
		/// </summary>
		public bool IsStartByOnly
		{
			set
			{
				this._isStartByOnly = value;
				this.rbXY.Visible = !this._isStartByOnly;
				this.rbBLH.Visible = !this._isStartByOnly;
			}
			get
			{
				return this._isStartByOnly;
			}
		}

		/// <summary>
		/// Opens the three coordinate boxes to the full decimal range, replacing the ±100000000
		/// bounds set by InitializeComponent. This must come after InitializeComponent, because
		/// that call creates the controls.
		/// </summary>
		public FrmBaseSetting_QUADATIA(QuadatiaGps Gps)
		{
			this.InitializeComponent();
			this.gps = Gps;
			this.txtBaseX.Maximum = decimal.MaxValue;
			this.txtBaseY.Maximum = decimal.MaxValue;
			this.txtBaseH.Maximum = decimal.MaxValue;
			this.txtBaseX.Minimum = decimal.MinValue;
			this.txtBaseY.Minimum = decimal.MinValue;
			this.txtBaseH.Minimum = decimal.MinValue;
		}

		/// <summary>
		/// Seeds the cache with B/L/H of 0,0,0 and its projected form, then loads the stored
		/// settings. Only after that does it hook txtBaseH.ValueChanged, so filling the box from
		/// the store does not set _zhuijia.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			this.postion.B = 0.0;
			this.postion.L = 0.0;
			this.postion.H = 0.0;
			HiMaxSys.CurrentCoord.BLHtoxyh(this.postion.B, this.postion.L, this.postion.H, ref this.postion.x, ref this.postion.y, ref this.postion.h);
			this.InitGetSetting();
			base.OnLoad(e);
			this.txtBaseH.ValueChanged += this.comboxAntH_SelectedIndexChanged;
		}

		/// <summary>
		/// Satellite-system boxes are enabled only when the receiver reports the system (GLONASS,
		/// BD2) or when IsSpecialDevice passes (QZSS, Galileo). Otherwise they are disabled and
		/// cleared, so BtnSet_Click sends false for them.
		/// </summary>
		private void InitGetSetting()
		{
			this.getSetting.Load();
			this.txtBaseB.Value = ConvertTools.StrToDouble(this.getSetting.BasePositionLat);
			this.txtBaseL.Value = ConvertTools.StrToDouble(this.getSetting.BasePositionLong);
			this.txtBaseH.Text = this.getSetting.BasePositionH;
			this.txtH.Text = HiMaxSys.ProjectTask.BoatShape.AntennaHeight.ToString();
			HiMaxSys.CurrentCoord.BLHtoxyh(this.postion.B, this.postion.L, this.postion.H, ref this.postion.x, ref this.postion.y, ref this.postion.h);

			string storedLinkMode = this.getSetting.DateLinkMode;
			// Accepts the letter form that SaveUserSetting writes as well as a number: "A" gives
			// 0, "B" gives 1, "C" gives 2, and anything else goes through StrToInt32. For example,
			// "B" checks rbHuDong. A result outside 0–2 checks nothing and leaves the designer
			// default, rbQiMa.
			int dataLinkMode = storedLinkMode == "A" ? 0 : (storedLinkMode == "B" ? 1 : (storedLinkMode == "C" ? 2 : ConvertTools.StrToInt32(storedLinkMode)));
			if (dataLinkMode == 0)
			{
				this.rbExternal.Checked = true;
			}
			if (dataLinkMode == 1)
			{
				this.rbHuDong.Checked = true;
			}
			if (dataLinkMode == 2)
			{
				this.rbQiMa.Checked = true;
			}

			// A stored index beyond the three items makes the SelectedIndex assignment throw, and
			// the catch falls back to the first entry.
			try
			{
				this.cbStatus.SelectedIndex = ConvertTools.StrToInt32(this.getSetting.DiffStatus);
			}
			catch
			{
				this.cbStatus.SelectedIndex = 0;
			}
			try
			{
				this.cbBDType.SelectedIndex = ConvertTools.StrToInt32(this.getSetting.RefType);
			}
			catch
			{
				// Fallback index 3 maps to RefType.Auto_Rover in BtnSet_Click's switch.
				this.cbBDType.SelectedIndex = 3;
			}
			// A NumericUpDown throws ArgumentOutOfRangeException for a value outside its
			// Minimum..Maximum, which come from the resources for this box.
			this.udcEbutOff.Value = Convert.ToDecimal(ConvertTools.StrToInt32(this.getSetting.Ecutoff));

			if (this.gps.DataAnalyzer.Msg.GpsInformation.Data.Glonass)
			{
				this.chkUseGLONASS.Enabled = true;
				this.chkUseGLONASS.Checked = ConvertTools.StrToBool(this.getSetting.EnableGlonass);
			}
			else
			{
				this.chkUseGLONASS.Enabled = false;
				this.chkUseGLONASS.Checked = false;
			}

			if (this.gps.DataAnalyzer.Msg.GpsInformation.Data.Bd2)
			{
				this.chkUseBD2.Enabled = true;
				this.chkUseBD2.Checked = ConvertTools.StrToBool(this.getSetting.EnableBD2);
			}
			else
			{
				this.chkUseBD2.Enabled = false;
				this.chkUseBD2.Checked = false;
			}

			if (this.IsSpecialDevice())
			{
				this.chkQZSS.Enabled = true;
				this.chkQZSS.Checked = ConvertTools.StrToBool(this.getSetting.EnableQZSS);
				this.chkGalileo.Enabled = true;
				this.chkGalileo.Checked = ConvertTools.StrToBool(this.getSetting.EnableGalileo);
			}
			else
			{
				this.chkQZSS.Enabled = false;
				this.chkQZSS.Checked = false;
				this.chkGalileo.Enabled = false;
				this.chkGalileo.Checked = false;
			}
		}

		/// <summary>
		/// Even in x/y/h mode the stored base position is geodetic. The boxes are converted to
		/// B/L/H through the cache, and the cached B/L/H is reused when every box is within 0.00005
		/// of it.
		/// </summary>
		private void SaveUserSetting()
		{
			if (this.rbBLH.Checked)
			{
				this.getSetting.BasePositionH = this.txtBaseH.Value.ToString();
				this.getSetting.BasePositionLat = this.txtBaseB.Value.ToString();
				this.getSetting.BasePositionLong = this.txtBaseL.Value.ToString();
			}
			else
			{
				double x = Convert.ToDouble(this.txtBaseX.Value);
				double y = Convert.ToDouble(this.txtBaseY.Value);
				double h = Convert.ToDouble(this.txtBaseH.Value);
				// For example, x = 1000.00003 against a cached 1000.0 differs by 0.00003, which is
				// under the threshold, so no conversion runs and the stored B/L/H stays as cached.
				if (Math.Abs(x - this.postion.x) >= 5E-05 || Math.Abs(y - this.postion.y) >= 5E-05 || Math.Abs(h - this.postion.h) >= 5E-05)
				{
					this.postion.x = x;
					this.postion.y = y;
					this.postion.h = h;
					HiMaxSys.CurrentCoord.xyhtoBLH(this.postion.x, this.postion.y, this.postion.h, ref this.postion.B, ref this.postion.L, ref this.postion.H);
				}
				this.getSetting.BasePositionH = this.postion.H.ToString();
				this.getSetting.BasePositionLat = this.postion.B.ToString();
				this.getSetting.BasePositionLong = this.postion.L.ToString();
			}
			this.getSetting.BasePositionAnH = this.txtH.Value.ToString();

			// Written as A/B/C here; loading reads A/B/C as well as 0/1/2.
			if (this.rbExternal.Checked)
			{
				this.getSetting.DateLinkMode = "A";
			}
			if (this.rbHuDong.Checked)
			{
				this.getSetting.DateLinkMode = "B";
			}
			if (this.rbQiMa.Checked)
			{
				this.getSetting.DateLinkMode = "C";
			}

			// The combo boxes are stored as their indexes, which matches how InitGetSetting
			// restores SelectedIndex.
			this.getSetting.DiffStatus = this.cbStatus.SelectedIndex.ToString();
			this.getSetting.RefType = this.cbBDType.SelectedIndex.ToString();
			this.getSetting.Ecutoff = this.udcEbutOff.Value.ToString();
			this.getSetting.EnableGlonass = (this.chkUseGLONASS.Checked ? "B" : "A");
			this.getSetting.EnableBD2 = (this.chkUseBD2.Checked ? "B" : "A");
			this.getSetting.EnableGPS = (this.chkEABLEGPS.Checked ? "B" : "A");
			this.getSetting.EnableQZSS = (this.chkQZSS.Checked ? "B" : "A");
			this.getSetting.EnableGalileo = (this.chkGalileo.Checked ? "B" : "A");
			this.getSetting.Save();

			// The project antenna height and the stored BasePositionAnH both receive the same txtH
			// value.
			HiMaxSys.ProjectTask.BoatShape.AntennaHeight = (double)this.txtH.Value;
		}

		/// <summary>
		/// Applies the form to the receiver in a fixed order. It builds the protocol settings,
		/// chooses the link mode and calls gps.SetBase. Then it runs SetIB on a special device or
		/// requests three settings logs otherwise. Last, it persists with SaveUserSetting and shows
		/// a confirmation, so the store is written only after the receiver calls.
		/// </summary>
		private void BtnSet_Click(object sender, EventArgs e)
		{
			QUADATIA.CommunicationLibrary.BaseProperty baseProperty = new QUADATIA.CommunicationLibrary.BaseProperty();
			QUADATIA.Data.BLH position = default(QUADATIA.Data.BLH);

			// For ProtocolMB2 the values go into the receiver's shared GpsProperty object, and the
			// baseProperty passed to SetBase stays as constructed. Other protocols fill
			// baseProperty instead.
			if (this.gps.DataAnalyzer is ProtocolMB2)
			{
				QUADATIA.CommunicationLibrary.GPSProperty property = this.gps.QuadatiaCmd.Setting.GpsProperty;
				property.IsBase = true;
				property.AntH = Convert.ToDouble(this.txtH.Value);
				if (this.rbBLH.Checked)
				{
					// Converts degrees to radians: B = 30° gives 30 × π / 180 ≈ 0.5236. The height
					// sent is the box height plus the antenna height, for example 12.5 + 1.8 =
					// 14.3.
					position.B = this.txtBaseB.Value * 3.1415926535897931 / 180.0;
					position.L = this.txtBaseL.Value * 3.1415926535897931 / 180.0;
					position.H = Convert.ToDouble(this.txtBaseH.Value) + Convert.ToDouble(this.txtH.Value);
					property.BasePosition = position;
				}
				else if (this.rbXY.Checked)
				{
					double baseB = 0.0;
					double baseL = 0.0;
					double baseH = 0.0;
					// Projected entry is first converted to geodetic degrees by the current
					// coordinate system, then to radians as in the branch above.
					HiMaxSys.CurrentCoord.xyhtoBLH(Convert.ToDouble(this.txtBaseX.Value), Convert.ToDouble(this.txtBaseY.Value), Convert.ToDouble(this.txtBaseH.Value), ref baseB, ref baseL, ref baseH);
					position.B = baseB * 3.1415926535897931 / 180.0;
					position.L = baseL * 3.1415926535897931 / 180.0;
					position.H = baseH + Convert.ToDouble(this.txtH.Value);
					property.BasePosition = position;
				}
				// The index is cast straight to BaseType, so the order of the cbStatus items must
				// follow the enum order.
				property.RTKType = (QUADATIA.CommunicationLibrary.BaseType)this.cbStatus.SelectedIndex;
				// Each of the seven cbBDType items maps to a RefType. With no selection (-1),
				// GpsDataType keeps its previous value.
				switch (this.cbBDType.SelectedIndex)
				{
				case 0:
					property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.UNKNOW;
					break;
				case 1:
					property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.BD;
					break;
				case 2:
					property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.Auto_Base;
					break;
				case 3:
					property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.Auto_Rover;
					break;
				case 4:
					property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.Catch_BD;
					break;
				case 5:
					property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.Catch_GPS;
					break;
				case 6:
					property.GpsDataType = QUADATIA.CommunicationLibrary.RefType.BASE_Rover;
					break;
				}
				property.IsUseGLONASS = this.chkUseGLONASS.Checked;
				property.IsUseBD2 = this.chkUseBD2.Checked;
				property.IsUseGPS = this.chkEABLEGPS.Checked;
				((GpsPropertyEx)property).IsUseQZSS = this.chkQZSS.Checked;
				((GpsPropertyEx)property).IsUseGalileo = this.chkGalileo.Checked;
				property.EcutOff = Convert.ToInt32(this.udcEbutOff.Value);

				// With the rbQiMa link, the radio values also go out at once as a $BASEA command.
				// Slots 2, 4, 5 and 6 carry SkyBaute, the radio type, the channel and the power,
				// and each cast to byte keeps only the low 8 bits.
				if (this.rbQiMa.Checked)
				{
					byte[] array = new byte[10];
					array[0] = 4;
					array[1] = 0;
					array[2] = (byte)this.userSetting.SkyBaute;
					array[3] = 0;
					array[4] = (byte)this._radioType;
					array[5] = (byte)this.userSetting.Channel;
					array[6] = (byte)this.userSetting.RadioPower;
					array[7] = 0;
					array[8] = 0;
					array[9] = 0;
					byte[] array2 = (byte[])ProtocolQuadatiaGps.ConstructCommand("$BASEA", array);
					this.gps.Comm.Write(array2, 0, array2.Length);
				}
			}
			else
			{
				// This geodetic branch adds _zhuijia to the height, while the projected branch
				// below adds txtH.
				if (this.rbBLH.Checked)
				{
					baseProperty.BLH84.B = this.txtBaseB.Value * 3.1415926535897931 / 180.0;
					baseProperty.BLH84.L = this.txtBaseL.Value * 3.1415926535897931 / 180.0;
					baseProperty.BLH84.H = Convert.ToDouble(this.txtBaseH.Value) + this._zhuijia;
				}
				else if (this.rbXY.Checked)
				{
					double baseB = 0.0;
					double baseL = 0.0;
					double baseH = 0.0;
					HiMaxSys.CurrentCoord.xyhtoBLH(Convert.ToDouble(this.txtBaseX.Value), Convert.ToDouble(this.txtBaseY.Value), Convert.ToDouble(this.txtBaseH.Value), ref baseB, ref baseL, ref baseH);
					baseProperty.BLH84.B = baseB * 3.1415926535897931 / 180.0;
					baseProperty.BLH84.L = baseL * 3.1415926535897931 / 180.0;
					baseProperty.BLH84.H = baseH + Convert.ToDouble(this.txtH.Value);
				}
				baseProperty.BaseType = (QUADATIA.CommunicationLibrary.BaseType)this.cbStatus.SelectedIndex;
				switch (this.cbBDType.SelectedIndex)
				{
				case 0:
					baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.UNKNOW;
					break;
				case 1:
					baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.BD;
					break;
				case 2:
					baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.Auto_Base;
					break;
				case 3:
					baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.Auto_Rover;
					break;
				case 4:
					baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.Catch_BD;
					break;
				case 5:
					baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.Catch_GPS;
					break;
				case 6:
					baseProperty.RefType_Out = QUADATIA.CommunicationLibrary.RefType.BASE_Rover;
					break;
				}
				baseProperty.IsUsingGlonassRef = this.chkUseGLONASS.Checked;
				baseProperty.IsUsingBD2Ref = this.chkUseBD2.Checked;
				baseProperty.ecutoff = Convert.ToInt32(this.udcEbutOff.Value);
			}

			// rbQiMa maps to Station and rbHuDong to Mouse. Any other state, including none
			// checked, falls to Extern.
			if (this.rbQiMa.Checked)
			{
				this.userSetting.DataLinkMode = DataLinKMode.Station;
			}
			else if (this.rbHuDong.Checked)
			{
				this.userSetting.DataLinkMode = DataLinKMode.Mouse;
			}
			else
			{
				this.userSetting.DataLinkMode = DataLinKMode.Extern;
			}

			string tipMsg = string.Empty;
			this.gps.SetBase(baseProperty, this.userSetting, ref tipMsg);

			// IsSpecialDevice is evaluated twice, and exactly one of the two following blocks
			// runs.
			if (this.IsSpecialDevice())
			{
				((GpsPropertyEx)this.gps.QuadatiaCmd.Setting.GpsProperty).SetIB(this.gps.QuadatiaCmd);
			}
			if (!this.IsSpecialDevice())
			{
				// Asks the analyzer for the work, radio and GPRS settings logs, each with
				// LogType.RecievedOnceAndClean.
				RequestLog[] param = new RequestLog[]
				{
					new RequestLog(LogData.WorkSetting, LogType.RecievedOnceAndClean, 1, false),
					new RequestLog(LogData.RadioSetting, LogType.RecievedOnceAndClean, 1, false),
					new RequestLog(LogData.GPRSSetting, LogType.RecievedOnceAndClean, 1, false)
				};
				this.gps.DataAnalyzer.MixLog(param);
			}

			this.SaveUserSetting();

			MessageBox.Show(Resources.BaseSetMessage, Resources.BaseSetCaption);
		}

		/// <summary>
		/// Both coordinate radios share this handler and both fire on a switch. The one turning off
		/// returns early, so the work runs once. The shared txtBaseH box swaps between H and h, and
		/// the visible boxes are refilled from the cache after any edited values are converted.
		/// </summary>
		private void rbCoordType_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton radioButton = (RadioButton)sender;
			if (!radioButton.Checked)
			{
				return;
			}
			if (radioButton == this.rbBLH)
			{
				this.lblX.Text = "B:";
				this.lblY.Text = "L:";
				this.lblH.Text = "H:";
				this.txtBaseB.Visible = true;
				this.txtBaseL.Visible = true;
				this.txtBaseX.Visible = false;
				this.txtBaseY.Visible = false;
				double x = Convert.ToDouble(this.txtBaseX.Value);
				double y = Convert.ToDouble(this.txtBaseY.Value);
				double h = Convert.ToDouble(this.txtBaseH.Value);
				if (Math.Abs(x - this.postion.x) >= 5E-05 || Math.Abs(y - this.postion.y) >= 5E-05 || Math.Abs(h - this.postion.h) >= 5E-05)
				{
					this.postion.x = x;
					this.postion.y = y;
					this.postion.h = h;
					HiMaxSys.CurrentCoord.xyhtoBLH(this.postion.x, this.postion.y, this.postion.h, ref this.postion.B, ref this.postion.L, ref this.postion.H);
				}
				this.txtBaseB.Value = this.postion.B;
				this.txtBaseL.Value = this.postion.L;
				this.txtBaseH.Text = this.postion.H.ToString();
			}
			else
			{
				this.lblX.Text = "x:";
				this.lblY.Text = "y:";
				this.lblH.Text = "h:";
				this.txtBaseB.Visible = false;
				this.txtBaseL.Visible = false;
				this.txtBaseX.Visible = true;
				this.txtBaseY.Visible = true;
				double b = this.txtBaseB.Value;
				double l = this.txtBaseL.Value;
				double baseH = Convert.ToDouble(this.txtBaseH.Value);
				// Angle differences under 1.388888888888889E-09 and height differences under
				// 0.00005 count as unchanged, so the cached x/y/h is kept.
				if (Math.Abs(b - this.postion.B) >= 1.388888888888889E-09 || Math.Abs(l - this.postion.L) >= 1.388888888888889E-09 || Math.Abs(baseH - this.postion.H) >= 5E-05)
				{
					this.postion.B = b;
					this.postion.L = l;
					this.postion.H = baseH;
					HiMaxSys.CurrentCoord.BLHtoxyh(this.postion.B, this.postion.L, this.postion.H, ref this.postion.x, ref this.postion.y, ref this.postion.h);
				}
				this.txtBaseX.Text = this.postion.x.ToString();
				this.txtBaseY.Text = this.postion.y.ToString();
				this.txtBaseH.Text = this.postion.h.ToString();
			}
		}

		/// <summary>
		/// The handler fires on both check and uncheck, so choosing another link radio disables
		/// btnRadioPara again.
		/// </summary>
		private void rbQiMa_CheckedChanged(object sender, EventArgs e)
		{
			this.btnRadioPara.Enabled = this.rbQiMa.Checked;
		}

		/// <summary>
		/// btnWireless is usable only while rbHuDong is checked. rbExternal has no handler of its
		/// own and relies on the others' uncheck events.
		/// </summary>
		private void rbHuDong_CheckedChanged(object sender, EventArgs e)
		{
			this.btnWireless.Enabled = this.rbHuDong.Checked;
		}

		/// <summary>
		/// On a special device the dialog is limited to the GPRS and QUADATIA options. Only an OK
		/// result copies its WirelessSetting into userSetting for the next SetBase.
		/// </summary>
		private void btnWireless_Click(object sender, EventArgs e)
		{
			FrmWirelessSetting frmWirelessSetting = new FrmWirelessSetting(this.gps, true);
			frmWirelessSetting.Owner = this;
			if (this.IsSpecialDevice())
			{
				frmWirelessSetting.IsOnlyGPRS = true;
				frmWirelessSetting.IsOnlyQUADATIA = true;
			}
			if (frmWirelessSetting.ShowDialog() == DialogResult.OK)
			{
				this.userSetting.WirelessSetting = (QUADATIA.CommunicationLibrary.WirelessSetting)frmWirelessSetting.WirelessSetting;
			}
		}

		/// <summary>
		/// Returns true only when the device name equals SpecialDeviceName and the hardware version
		/// times ten, truncated, is 100. For example, 10.0 and 10.05 pass (100 and 100.5 truncate
		/// to 100), while 10.1 gives 101 and 9.99 gives 99, so both fail. The cast requires
		/// GpsProperty to be a GpsPropertyEx.
		/// </summary>
		private bool IsSpecialDevice()
		{
			QuadatiaGpsSetting setting = this.gps.QuadatiaCmd.Setting;
			if (((GpsPropertyEx)setting.GpsProperty).Deveice == SpecialDeviceName && (int)(setting.HardwareVersion * 10.0) == 100)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Detaches the txtBaseH handler while the smoothing dialog runs and its average is loaded,
		/// so the loaded height does not set _zhuijia. The handler is reattached afterwards even
		/// when the dialog is cancelled.
		/// </summary>
		private void btnFilt_Click(object sender, EventArgs e)
		{
			if (this.IsStartByOnly)
			{
				FrmSmoothIndependent frmSmoothIndependent = new FrmSmoothIndependent(this.gps, Convert.ToDouble(this.txtH.Value));
				frmSmoothIndependent.Owner = this;
				this.txtBaseH.ValueChanged -= this.comboxAntH_SelectedIndexChanged;
				if (frmSmoothIndependent.ShowDialog() == DialogResult.OK)
				{
					this.LoadSmoothIndependentData(frmSmoothIndependent);
				}
			}
			else
			{
				FrmSmooth frmSmooth = new FrmSmooth(this.gps, Convert.ToDouble(this.txtH.Value));
				frmSmooth.Owner = this;
				this.txtBaseH.ValueChanged -= this.comboxAntH_SelectedIndexChanged;
				if (frmSmooth.ShowDialog() == DialogResult.OK)
				{
					this.LoadSmoothData(frmSmooth);
				}
			}
			this.txtBaseH.ValueChanged += this.comboxAntH_SelectedIndexChanged;
		}

		/// <summary>
		/// Fills the visible boxes from the dialog's averaged position. On a special device the
		/// antenna height is taken off the averaged height, so 25.3 − 1.8 = 23.5 goes into
		/// txtBaseH. Otherwise the height is used as it is and _zhuijia is cleared.
		/// </summary>
		private void LoadSmoothData(FrmSmooth frmSmooth)
		{
			if (this.IsSpecialDevice())
			{
				if (this.rbBLH.Checked)
				{
					this.txtBaseB.Value = frmSmooth.Average.B;
					this.txtBaseL.Value = frmSmooth.Average.L;
					this.txtBaseH.Text = (frmSmooth.Average.H - (double)this.txtH.Value).ToString();
				}
				else
				{
					this.txtBaseX.Text = frmSmooth.Average.x.ToString();
					this.txtBaseY.Text = frmSmooth.Average.y.ToString();
					this.txtBaseH.Text = (frmSmooth.Average.h - (double)this.txtH.Value).ToString();
				}
			}
			else
			{
				this._zhuijia = 0.0;
				if (this.rbBLH.Checked)
				{
					this.txtBaseB.Value = frmSmooth.Average.B;
					this.txtBaseL.Value = frmSmooth.Average.L;
					this.txtBaseH.Text = frmSmooth.Average.H.ToString();
				}
				else
				{
					this.txtBaseX.Text = frmSmooth.Average.x.ToString();
					this.txtBaseY.Text = frmSmooth.Average.y.ToString();
					this.txtBaseH.Text = frmSmooth.Average.h.ToString();
				}
			}
		}

		/// <summary>
		/// Applies the same loading rules as LoadSmoothData, for the FrmSmoothIndependent dialog
		/// that btnFilt opens when IsStartByOnly is set.
		/// </summary>
		private void LoadSmoothIndependentData(FrmSmoothIndependent frmSmooth)
		{
			if (this.IsSpecialDevice())
			{
				if (this.rbBLH.Checked)
				{
					this.txtBaseB.Value = frmSmooth.Average.B;
					this.txtBaseL.Value = frmSmooth.Average.L;
					this.txtBaseH.Text = (frmSmooth.Average.H - (double)this.txtH.Value).ToString();
				}
				else
				{
					this.txtBaseX.Text = frmSmooth.Average.x.ToString();
					this.txtBaseY.Text = frmSmooth.Average.y.ToString();
					this.txtBaseH.Text = (frmSmooth.Average.h - (double)this.txtH.Value).ToString();
				}
			}
			else
			{
				this._zhuijia = 0.0;
				if (this.rbBLH.Checked)
				{
					this.txtBaseB.Value = frmSmooth.Average.B;
					this.txtBaseL.Value = frmSmooth.Average.L;
					this.txtBaseH.Text = frmSmooth.Average.H.ToString();
				}
				else
				{
					this.txtBaseX.Text = frmSmooth.Average.x.ToString();
					this.txtBaseY.Text = frmSmooth.Average.y.ToString();
					this.txtBaseH.Text = frmSmooth.Average.h.ToString();
				}
			}
		}

		/// <summary>
		/// Hooked to txtBaseH.ValueChanged, yet it records the antenna height from txtH, not the
		/// base height.
		/// </summary>
		private void comboxAntH_SelectedIndexChanged(object sender, EventArgs e)
		{
			this._zhuijia = (double)this.txtH.Value;
		}

		/// <summary>
		/// Starts the wire-line dialog at 0 and, on OK, puts its antenna height into txtH. txtH has
		/// no change handler, so _zhuijia is not updated here.
		/// </summary>
		private void btnZhuiJia_Click(object sender, EventArgs e)
		{
			WireLineForm wireLineForm = new WireLineForm(0.0);
			wireLineForm.Owner = this;
			wireLineForm.StartPosition = FormStartPosition.CenterParent;
			if (wireLineForm.ShowDialog() == DialogResult.OK)
			{
				this.txtH.Text = wireLineForm.AntennaHeight.ToString();
			}
		}

		/// <summary>
		/// Opens a radio dialog seeded with the stored values. ProtocolMB2 receivers get the K18
		/// dialog, which also covers power and radio type. On OK the choices go into userSetting
		/// for sending and into getSetting, which reaches storage only when SaveUserSetting runs.
		/// </summary>
		private void btnRadioPara_Click(object sender, EventArgs e)
		{
			SkyBaute baute = (SkyBaute)ConvertTools.StrToInt32(this.getSetting.SkyBaute);
			QUADATIA.CommunicationLibrary.V30Module.RadioPower power = (QUADATIA.CommunicationLibrary.V30Module.RadioPower)ConvertTools.StrToInt32(this.getSetting.Power);
			VideoType radioType = (VideoType)ConvertTools.StrToInt32(this.getSetting.RadioType);
			if (this.gps.DataAnalyzer is ProtocolMB2)
			{
				FrmRadioChannel_K18 frmRadioChannel_K = new FrmRadioChannel_K18(ConvertTools.StrToInt32(this.getSetting.RadioChannel), baute, power, radioType);
				frmRadioChannel_K.Owner = this;
				if (frmRadioChannel_K.ShowDialog() == DialogResult.OK)
				{
					this.userSetting.Channel = frmRadioChannel_K.Channel;
					this.userSetting.SkyBaute = frmRadioChannel_K.Baute;
					this.userSetting.RadioPower = frmRadioChannel_K.Power;
					this._radioType = frmRadioChannel_K.RadioType;
					this.getSetting.RadioChannel = frmRadioChannel_K.Channel.ToString();
					this.getSetting.SkyBaute = ((int)frmRadioChannel_K.Baute).ToString();
					this.getSetting.Power = ((int)frmRadioChannel_K.Power).ToString();
					this.getSetting.RadioType = ((int)frmRadioChannel_K.RadioType).ToString();
				}
			}
			else
			{
				FrmRadioChannel frmRadioChannel = new FrmRadioChannel(ConvertTools.StrToInt32(this.getSetting.RadioChannel), baute);
				frmRadioChannel.Owner = this;
				if (frmRadioChannel.ShowDialog() == DialogResult.OK)
				{
					this.userSetting.Channel = frmRadioChannel.Channel;
					this.userSetting.SkyBaute = frmRadioChannel.Baute;
					this.getSetting.RadioChannel = frmRadioChannel.Channel.ToString();
					this.getSetting.SkyBaute = ((int)frmRadioChannel.Baute).ToString();
				}
			}
		}

		private void FrmBaseSetting_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The coordinate box bounds set here are widened by the constructor,
		/// and rbBLH and rbQiMa start checked until InitGetSetting may check another link radio.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmBaseSetting_QUADATIA));
			this.panel1 = new Panel();
			this.groupBox1 = new GroupBox();
			this.chkGalileo = new CheckBox();
			this.chkQZSS = new CheckBox();
			this.chkEABLEGPS = new CheckBox();
			this.chkUseBD2 = new CheckBox();
			this.udcEbutOff = new NumericUpDown();
			this.chkUseGLONASS = new CheckBox();
			this.cbBDType = new ComboBox();
			this.label21 = new Label();
			this.cbStatus = new ComboBox();
			this.label19 = new Label();
			this.label2 = new Label();
			this.groupBox2 = new GroupBox();
			this.txtBaseX = new NumericUpDown();
			this.txtBaseY = new NumericUpDown();
			this.txtBaseH = new NumericUpDown();
			this.txtH = new NumericUpDown();
			this.btnFilt = new Button();
			this.btnZhuiJia = new Button();
			this.label10 = new Label();
			this.rbXY = new RadioButton();
			this.rbBLH = new RadioButton();
			this.lblH = new Label();
			this.lblY = new Label();
			this.lblX = new Label();
			this.txtBaseL = new CoordTextBox();
			this.txtBaseB = new CoordTextBox();
			this.groupBox3 = new GroupBox();
			this.btnRadioPara = new Button();
			this.rbQiMa = new RadioButton();
			this.btnWireless = new Button();
			this.rbExternal = new RadioButton();
			this.rbHuDong = new RadioButton();
			this.btnSet = new Button();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.udcEbutOff).BeginInit();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)this.txtBaseX).BeginInit();
			((ISupportInitialize)this.txtBaseY).BeginInit();
			((ISupportInitialize)this.txtBaseH).BeginInit();
			((ISupportInitialize)this.txtH).BeginInit();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = SystemColors.Control;
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Controls.Add(this.btnSet);
			this.panel1.Name = "panel1";
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.chkGalileo);
			this.groupBox1.Controls.Add(this.chkQZSS);
			this.groupBox1.Controls.Add(this.chkEABLEGPS);
			this.groupBox1.Controls.Add(this.chkUseBD2);
			this.groupBox1.Controls.Add(this.udcEbutOff);
			this.groupBox1.Controls.Add(this.chkUseGLONASS);
			this.groupBox1.Controls.Add(this.cbBDType);
			this.groupBox1.Controls.Add(this.label21);
			this.groupBox1.Controls.Add(this.cbStatus);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.ForeColor = SystemColors.ControlText;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			resources.ApplyResources(this.chkGalileo, "chkGalileo");
			this.chkGalileo.Name = "chkGalileo";
			this.chkGalileo.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.chkQZSS, "chkQZSS");
			this.chkQZSS.Name = "chkQZSS";
			this.chkQZSS.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.chkEABLEGPS, "chkEABLEGPS");
			this.chkEABLEGPS.Checked = true;
			this.chkEABLEGPS.CheckState = CheckState.Checked;
			this.chkEABLEGPS.Name = "chkEABLEGPS";
			this.chkEABLEGPS.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.chkUseBD2, "chkUseBD2");
			this.chkUseBD2.Checked = true;
			this.chkUseBD2.CheckState = CheckState.Checked;
			this.chkUseBD2.Name = "chkUseBD2";
			this.chkUseBD2.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.udcEbutOff, "udcEbutOff");
			this.udcEbutOff.Name = "udcEbutOff";
			this.udcEbutOff.Value = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			resources.ApplyResources(this.chkUseGLONASS, "chkUseGLONASS");
			this.chkUseGLONASS.Checked = true;
			this.chkUseGLONASS.CheckState = CheckState.Checked;
			this.chkUseGLONASS.Name = "chkUseGLONASS";
			this.chkUseGLONASS.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.cbBDType, "cbBDType");
			this.cbBDType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbBDType.FormattingEnabled = true;
			this.cbBDType.Items.AddRange(new object[]
			{
				resources.GetString("cbBDType.Items"),
				resources.GetString("cbBDType.Items1"),
				resources.GetString("cbBDType.Items2"),
				resources.GetString("cbBDType.Items3"),
				resources.GetString("cbBDType.Items4"),
				resources.GetString("cbBDType.Items5"),
				resources.GetString("cbBDType.Items6")
			});
			this.cbBDType.Name = "cbBDType";
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			resources.ApplyResources(this.cbStatus, "cbStatus");
			this.cbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbStatus.FormattingEnabled = true;
			this.cbStatus.Items.AddRange(new object[]
			{
				resources.GetString("cbStatus.Items"),
				resources.GetString("cbStatus.Items1"),
				resources.GetString("cbStatus.Items2")
			});
			this.cbStatus.Name = "cbStatus";
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.txtBaseX);
			this.groupBox2.Controls.Add(this.txtBaseY);
			this.groupBox2.Controls.Add(this.txtBaseH);
			this.groupBox2.Controls.Add(this.txtH);
			this.groupBox2.Controls.Add(this.btnFilt);
			this.groupBox2.Controls.Add(this.btnZhuiJia);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.rbXY);
			this.groupBox2.Controls.Add(this.rbBLH);
			this.groupBox2.Controls.Add(this.lblH);
			this.groupBox2.Controls.Add(this.lblY);
			this.groupBox2.Controls.Add(this.lblX);
			this.groupBox2.Controls.Add(this.txtBaseL);
			this.groupBox2.Controls.Add(this.txtBaseB);
			this.groupBox2.ForeColor = SystemColors.ControlText;
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			resources.ApplyResources(this.txtBaseX, "txtBaseX");
			this.txtBaseX.DecimalPlaces = 4;
			this.txtBaseX.Increment = new decimal(new int[]
			{
				0,
				0,
				0,
				262144
			});
			this.txtBaseX.Maximum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				0
			});
			this.txtBaseX.Minimum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				-2147483648
			});
			this.txtBaseX.Name = "txtBaseX";
			resources.ApplyResources(this.txtBaseY, "txtBaseY");
			this.txtBaseY.DecimalPlaces = 4;
			this.txtBaseY.Increment = new decimal(new int[]
			{
				0,
				0,
				0,
				262144
			});
			this.txtBaseY.Maximum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				0
			});
			this.txtBaseY.Minimum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				-2147483648
			});
			this.txtBaseY.Name = "txtBaseY";
			resources.ApplyResources(this.txtBaseH, "txtBaseH");
			this.txtBaseH.DecimalPlaces = 4;
			this.txtBaseH.Increment = new decimal(new int[]
			{
				0,
				0,
				0,
				262144
			});
			this.txtBaseH.Maximum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				0
			});
			this.txtBaseH.Minimum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				-2147483648
			});
			this.txtBaseH.Name = "txtBaseH";
			resources.ApplyResources(this.txtH, "txtH");
			this.txtH.DecimalPlaces = 4;
			this.txtH.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				262144
			});
			this.txtH.Name = "txtH";
			resources.ApplyResources(this.btnFilt, "btnFilt");
			this.btnFilt.ForeColor = SystemColors.ControlText;
			this.btnFilt.Name = "btnFilt";
			this.btnFilt.UseVisualStyleBackColor = true;
			this.btnFilt.Click += this.btnFilt_Click;
			resources.ApplyResources(this.btnZhuiJia, "btnZhuiJia");
			this.btnZhuiJia.ForeColor = SystemColors.ControlText;
			this.btnZhuiJia.Name = "btnZhuiJia";
			this.btnZhuiJia.UseVisualStyleBackColor = true;
			this.btnZhuiJia.Click += this.btnZhuiJia_Click;
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			resources.ApplyResources(this.rbXY, "rbXY");
			this.rbXY.Name = "rbXY";
			this.rbXY.UseVisualStyleBackColor = true;
			this.rbXY.CheckedChanged += this.rbCoordType_CheckedChanged;
			resources.ApplyResources(this.rbBLH, "rbBLH");
			this.rbBLH.Checked = true;
			this.rbBLH.Name = "rbBLH";
			this.rbBLH.TabStop = true;
			this.rbBLH.UseVisualStyleBackColor = true;
			this.rbBLH.CheckedChanged += this.rbCoordType_CheckedChanged;
			resources.ApplyResources(this.lblH, "lblH");
			this.lblH.Name = "lblH";
			resources.ApplyResources(this.lblY, "lblY");
			this.lblY.Name = "lblY";
			resources.ApplyResources(this.lblX, "lblX");
			this.lblX.Name = "lblX";
			resources.ApplyResources(this.txtBaseL, "txtBaseL");
			this.txtBaseL.AngleType = AngleFormat.Longitude;
			this.txtBaseL.DecimalPlaces = 5;
			this.txtBaseL.Name = "txtBaseL";
			this.txtBaseL.UnitType = UnitFormat.DMS;
			this.txtBaseL.Value = 0.0;
			resources.ApplyResources(this.txtBaseB, "txtBaseB");
			this.txtBaseB.AngleType = AngleFormat.Latitude;
			this.txtBaseB.DecimalPlaces = 5;
			this.txtBaseB.Name = "txtBaseB";
			this.txtBaseB.UnitType = UnitFormat.DMS;
			this.txtBaseB.Value = 0.0;
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.btnRadioPara);
			this.groupBox3.Controls.Add(this.rbQiMa);
			this.groupBox3.Controls.Add(this.btnWireless);
			this.groupBox3.Controls.Add(this.rbExternal);
			this.groupBox3.Controls.Add(this.rbHuDong);
			this.groupBox3.ForeColor = SystemColors.ControlText;
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			resources.ApplyResources(this.btnRadioPara, "btnRadioPara");
			this.btnRadioPara.ForeColor = SystemColors.ControlText;
			this.btnRadioPara.Name = "btnRadioPara";
			this.btnRadioPara.UseVisualStyleBackColor = true;
			this.btnRadioPara.Click += this.btnRadioPara_Click;
			resources.ApplyResources(this.rbQiMa, "rbQiMa");
			this.rbQiMa.Checked = true;
			this.rbQiMa.Name = "rbQiMa";
			this.rbQiMa.TabStop = true;
			this.rbQiMa.UseVisualStyleBackColor = true;
			this.rbQiMa.CheckedChanged += this.rbQiMa_CheckedChanged;
			resources.ApplyResources(this.btnWireless, "btnWireless");
			this.btnWireless.ForeColor = SystemColors.ControlText;
			this.btnWireless.Name = "btnWireless";
			this.btnWireless.UseVisualStyleBackColor = true;
			this.btnWireless.Click += this.btnWireless_Click;
			resources.ApplyResources(this.rbExternal, "rbExternal");
			this.rbExternal.Name = "rbExternal";
			this.rbExternal.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.rbHuDong, "rbHuDong");
			this.rbHuDong.Name = "rbHuDong";
			this.rbHuDong.UseVisualStyleBackColor = true;
			this.rbHuDong.CheckedChanged += this.rbHuDong_CheckedChanged;
			resources.ApplyResources(this.btnSet, "btnSet");
			this.btnSet.ForeColor = SystemColors.ControlText;
			this.btnSet.Name = "btnSet";
			this.btnSet.UseVisualStyleBackColor = true;
			this.btnSet.Click += this.BtnSet_Click;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "FrmBaseSetting";
			this.ShowInTaskbar = false;
			this.FormClosing += this.FrmBaseSetting_FormClosing;
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)this.udcEbutOff).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((ISupportInitialize)this.txtBaseX).EndInit();
			((ISupportInitialize)this.txtBaseY).EndInit();
			((ISupportInitialize)this.txtBaseH).EndInit();
			((ISupportInitialize)this.txtH).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
