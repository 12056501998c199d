/*
 * A settings dialog for a rover GPS receiver that loads stored parameters into radio buttons,
 * check boxes and a numeric box, then maps the selected controls back to parameter strings and
 * saves them. On load, the form first seeds a dictionary of message type to interval, then reads
 * the stored parameters and applies them over the designer defaults. The NMEA button replaces that
 * dictionary with whatever the sub-dialog returns. Receiver capability flags from the GPS object
 * decide whether the GLONASS and BD2 boxes can be edited.
 */
namespace ComDebug
{
	public partial class FrmRoverSetting_K8 : HCollector.Controls.SkinForm
	{
		private   QUADATIA.CommunicationLibrary.QuadatiaGps rover;
		/// <summary>
		/// Maps a message type to an interval. It starts as two resource-text keys (1000 and 5000)
		/// and is rebuilt when the NMEA dialog closes with OK.
		/// </summary>
		private   System.Collections.Generic.Dictionary<string, int> typeIntervals;
		private   GPS_ParamSetting paramSetting;
		private   System.ComponentModel.IContainer components;
		private   System.Windows.Forms.Panel panelSys;
		private   System.Windows.Forms.GroupBox grpRTK;
		private   System.Windows.Forms.RadioButton rdoRTKBD2GPSKnown;
		private   System.Windows.Forms.RadioButton rdoRTKBD2GPS;
		private   System.Windows.Forms.RadioButton rdoRTKBD2;
		private   System.Windows.Forms.RadioButton rdoRTKGPS;
		private   System.Windows.Forms.GroupBox grp_output;
		private   System.Windows.Forms.Button btnSetting;
		private   System.Windows.Forms.RadioButton Rdo_RTCMRover;
		private   System.Windows.Forms.RadioButton Rdo_BD2Rover;
		private   System.Windows.Forms.RadioButton Rdo_GPSRover;
		private   System.Windows.Forms.GroupBox grp_date;
		private   System.Windows.Forms.RadioButton Rdo_SerialPortRover;
		private   System.Windows.Forms.RadioButton Rdo_MobileRover;
		private   System.Windows.Forms.RadioButton Rdo_NFCRover;
		private   System.Windows.Forms.Button btnDigitalOut;
		private   System.Windows.Forms.GroupBox grpOtherConfig;
		private   System.Windows.Forms.CheckBox chkGLONASS;
		private   System.Windows.Forms.Label label1;
		private   System.Windows.Forms.RadioButton rdoRTKGPSBD2Known;
		private   System.Windows.Forms.NumericUpDown numEcutoff;
		private   System.Windows.Forms.CheckBox chkBd2;
		/// <summary>
		/// The GPS object is stored after the controls are built. It must not be null, because
		/// InitializeMyComponent reads its capability flags.
		/// </summary>
		public FrmRoverSetting_K8(QUADATIA.CommunicationLibrary.QuadatiaGps Gps)
		{
			typeIntervals = new System.Collections.Generic.Dictionary<string, int>();
			paramSetting = new GPS_ParamSetting();
			InitializeComponent();
			rover = Gps;
		}
		protected override void OnLoad(System.EventArgs e)
		{
			// Add throws on a duplicate key, so the two resource texts must differ and OnLoad must
			// run only once.
			typeIntervals.Add(((string)(ComDebug.Properties.Resources.ResourceManager.GetObject("$this.Text"))), 1000);
			typeIntervals.Add(((string)(ComDebug.Properties.Resources.ResourceManager.GetObject("btnDigitalOut.Text"))), 5000);
			// Runs before base.OnLoad, so Load event handlers see the stored settings rather than
			// the designer defaults.
			InitializeMyComponent();
			base.OnLoad(e);
		}
		private   void InitializeMyComponent()
		{
			paramSetting.Load();
			// Codes outside 0 to 2 match no branch and leave the designer default, the NFC option,
			// checked.
			int dataLinkMode = HCollector.FunctionClass.ConvertTools.StrToInt32(paramSetting.DateLinkMode);
			if
			(dataLinkMode == 0)
			{
				Rdo_SerialPortRover.Checked = true;
			}
			if
			(dataLinkMode == 1)
			{
				Rdo_MobileRover.Checked = true;
			}
			if
			(dataLinkMode == 2)
			{
				Rdo_NFCRover.Checked = true;
			}
			// Any code other than 0 or 1 selects GPS output. For example, "2" or unparsable text
			// goes to the else branch.
			if
			(HCollector.FunctionClass.ConvertTools.StrToInt32(paramSetting.OutPutType) == 0)
			{
				Rdo_RTCMRover.Checked = true;
			}
			else
			{
				if
				(HCollector.FunctionClass.ConvertTools.StrToInt32(paramSetting.OutPutType) == 1)
				{
					Rdo_BD2Rover.Checked = true;
				}
				else
				{
					Rdo_GPSRover.Checked = true;
				}
			}
			// NumericUpDown throws if the value is outside 0 to 30. For example, a stored "15"
			// shows as 15.
			numEcutoff.Value = System.Convert.ToDecimal(HCollector.FunctionClass.ConvertTools.StrToInt32(paramSetting.Ecutoff));
			// When the receiver lacks GLONASS, the box is cleared and locked, whatever was stored.
			if
			(rover.DataAnalyzer.Msg.GpsInformation.Data.Glonass)
			{
				chkGLONASS.Enabled = true;
				chkGLONASS.Checked = HCollector.FunctionClass.ConvertTools.StrToBool(paramSetting.EnableGlonass);
			}
			else
			{
				chkGLONASS.Enabled = false;
				chkGLONASS.Checked = false;
			}
			if
			(rover.DataAnalyzer.Msg.GpsInformation.Data.Bd2)
			{
				chkBd2.Enabled = true;
				chkBd2.Checked = HCollector.FunctionClass.ConvertTools.StrToBool(paramSetting.EnableBD2);
			}
			else
			{
				chkBd2.Enabled = false;
				chkBd2.Checked = false;
			}
			// Codes outside 0 to 4 leave rdoRTKGPS, the designer default, checked.
			int refType = HCollector.FunctionClass.ConvertTools.StrToInt32(paramSetting.RefType);
			if
			(refType == 0)
			{
				rdoRTKGPS.Checked = true;
			}
			if
			(refType == 1)
			{
				rdoRTKBD2.Checked = true;
			}
			if
			(refType == 2)
			{
				rdoRTKBD2GPS.Checked = true;
			}
			if
			(refType == 3)
			{
				rdoRTKBD2GPSKnown.Checked = true;
			}
			if
			(refType == 4)
			{
				rdoRTKGPSBD2Known.Checked = true;
			}
		}
		private   void SaveSetting()
		{
			if
			(Rdo_SerialPortRover.Checked)
			{
				paramSetting.DateLinkMode = "";
			}
			if
			(Rdo_MobileRover.Checked)
			{
				paramSetting.DateLinkMode = "";
			}
			if
			(Rdo_NFCRover.Checked)
			{
				paramSetting.DateLinkMode = "";
			}
			if
			(Rdo_RTCMRover.Checked)
			{
				paramSetting.OutPutType = "";
			}
			if
			(Rdo_BD2Rover.Checked)
			{
				paramSetting.OutPutType = "";
			}
			if
			(Rdo_GPSRover.Checked)
			{
				paramSetting.OutPutType = "";
			}
			// Reads check state even when a box is disabled. A disabled box was forced unchecked
			// on load, so it stores its unchecked value.
			paramSetting.EnableGlonass = chkGLONASS.Checked ? "" : "";
			paramSetting.EnableBD2 = chkBd2.Checked ? "" : "";
			if
			(rdoRTKGPS.Checked)
			{
				paramSetting.RefType = "";
			}
			if
			(rdoRTKBD2.Checked)
			{
				paramSetting.RefType = "";
			}
			if
			(rdoRTKBD2GPS.Checked)
			{
				paramSetting.RefType = "";
			}
			if
			(rdoRTKBD2GPSKnown.Checked)
			{
				paramSetting.RefType = "";
			}
			if
			(rdoRTKGPSBD2Known.Checked)
			{
				paramSetting.RefType = "";
			}
			// Written as the decimal text of the spinner, for example "10", which
			// InitializeMyComponent reads back with StrToInt32.
			paramSetting.Ecutoff = numEcutoff.Value.ToString();
			paramSetting.Save();
		}
		/// <summary>
		/// Wired only to the RTCM radio. Its CheckedChanged fires on both select and deselect, so
		/// the NMEA button is enabled exactly while RTCM output is chosen.
		/// </summary>
		private   void Radio_CheckedChanged(object sender, System.EventArgs e)
		{
			btnSetting.Enabled = Rdo_RTCMRover.Checked;
		}
		private   void btnSetting_Click(object sender, System.EventArgs e)
		{
			FrmNMEASetting nmeaForm;
			int i;
			nmeaForm = new FrmNMEASetting();
			nmeaForm.Owner = this;
			if
			(nmeaForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// The old entries are dropped only on OK. Add throws if two returned entries share
				// a Type.
				typeIntervals.Clear();
				for
				(i = 0; i < nmeaForm.ListNMEA.Length; i++)
				{
					typeIntervals.Add((nmeaForm.ListNMEA[i].Type), (nmeaForm.ListNMEA[i].Interval));
				}
			}
		}
		private   void FrmRoverSetting_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{}
		protected override void Dispose(bool disposing)
		{
			if
			(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The designer defaults set here are RTK GPS, RTCM output, the NFC link, both
		/// constellation boxes checked, and a cutoff of 10 within 0 to 30. InitializeMyComponent
		/// overrides each of them where stored values match.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComDebug.FrmRoverSetting_K8));
			this.panelSys = new System.Windows.Forms.Panel();
			this.grpRTK = new System.Windows.Forms.GroupBox();
			this.rdoRTKGPSBD2Known = new System.Windows.Forms.RadioButton();
			this.rdoRTKBD2GPSKnown = new System.Windows.Forms.RadioButton();
			this.rdoRTKBD2GPS = new System.Windows.Forms.RadioButton();
			this.rdoRTKBD2 = new System.Windows.Forms.RadioButton();
			this.rdoRTKGPS = new System.Windows.Forms.RadioButton();
			this.grp_output = new System.Windows.Forms.GroupBox();
			this.btnSetting = new System.Windows.Forms.Button();
			this.Rdo_RTCMRover = new System.Windows.Forms.RadioButton();
			this.Rdo_BD2Rover = new System.Windows.Forms.RadioButton();
			this.Rdo_GPSRover = new System.Windows.Forms.RadioButton();
			this.grp_date = new System.Windows.Forms.GroupBox();
			this.Rdo_SerialPortRover = new System.Windows.Forms.RadioButton();
			this.Rdo_MobileRover = new System.Windows.Forms.RadioButton();
			this.Rdo_NFCRover = new System.Windows.Forms.RadioButton();
			this.btnDigitalOut = new System.Windows.Forms.Button();
			this.grpOtherConfig = new System.Windows.Forms.GroupBox();
			this.chkBd2 = new System.Windows.Forms.CheckBox();
			this.numEcutoff = new System.Windows.Forms.NumericUpDown();
			this.chkGLONASS = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panelSys.SuspendLayout();
			this.grpRTK.SuspendLayout();
			this.grp_output.SuspendLayout();
			this.grp_date.SuspendLayout();
			this.grpOtherConfig.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numEcutoff)).BeginInit();
			this.SuspendLayout();
			// 
			// panelSys
			// 
			resources.ApplyResources(this.panelSys, "panelSys");
			this.panelSys.BackColor = System.Drawing.SystemColors.Control;
			this.panelSys.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelSys.Controls.Add(this.grpRTK);
			this.panelSys.Controls.Add(this.grp_output);
			this.panelSys.Controls.Add(this.grp_date);
			this.panelSys.Controls.Add(this.btnDigitalOut);
			this.panelSys.Controls.Add(this.grpOtherConfig);
			this.panelSys.Name = "panelSys";
			// 
			// grpRTK
			// 
			resources.ApplyResources(this.grpRTK, "grpRTK");
			this.grpRTK.Controls.Add(this.rdoRTKGPSBD2Known);
			this.grpRTK.Controls.Add(this.rdoRTKBD2GPSKnown);
			this.grpRTK.Controls.Add(this.rdoRTKBD2GPS);
			this.grpRTK.Controls.Add(this.rdoRTKBD2);
			this.grpRTK.Controls.Add(this.rdoRTKGPS);
			this.grpRTK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grpRTK.Name = "grpRTK";
			this.grpRTK.TabStop = false;
			// 
			// rdoRTKGPSBD2Known
			// 
			resources.ApplyResources(this.rdoRTKGPSBD2Known, "rdoRTKGPSBD2Known");
			this.rdoRTKGPSBD2Known.Name = "rdoRTKGPSBD2Known";
			this.rdoRTKGPSBD2Known.UseVisualStyleBackColor = true;
			// 
			// rdoRTKBD2GPSKnown
			// 
			resources.ApplyResources(this.rdoRTKBD2GPSKnown, "rdoRTKBD2GPSKnown");
			this.rdoRTKBD2GPSKnown.Name = "rdoRTKBD2GPSKnown";
			this.rdoRTKBD2GPSKnown.UseVisualStyleBackColor = true;
			// 
			// rdoRTKBD2GPS
			// 
			resources.ApplyResources(this.rdoRTKBD2GPS, "rdoRTKBD2GPS");
			this.rdoRTKBD2GPS.Name = "rdoRTKBD2GPS";
			this.rdoRTKBD2GPS.UseVisualStyleBackColor = true;
			// 
			// rdoRTKBD2
			// 
			resources.ApplyResources(this.rdoRTKBD2, "rdoRTKBD2");
			this.rdoRTKBD2.Name = "rdoRTKBD2";
			this.rdoRTKBD2.UseVisualStyleBackColor = true;
			// 
			// rdoRTKGPS
			// 
			resources.ApplyResources(this.rdoRTKGPS, "rdoRTKGPS");
			this.rdoRTKGPS.Checked = true;
			this.rdoRTKGPS.Name = "rdoRTKGPS";
			this.rdoRTKGPS.TabStop = true;
			this.rdoRTKGPS.UseVisualStyleBackColor = true;
			// 
			// grp_output
			// 
			resources.ApplyResources(this.grp_output, "grp_output");
			this.grp_output.Controls.Add(this.btnSetting);
			this.grp_output.Controls.Add(this.Rdo_RTCMRover);
			this.grp_output.Controls.Add(this.Rdo_BD2Rover);
			this.grp_output.Controls.Add(this.Rdo_GPSRover);
			this.grp_output.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grp_output.Name = "grp_output";
			this.grp_output.TabStop = false;
			// 
			// btnSetting
			// 
			resources.ApplyResources(this.btnSetting, "btnSetting");
			this.btnSetting.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.UseVisualStyleBackColor = true;
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// Rdo_RTCMRover
			// 
			resources.ApplyResources(this.Rdo_RTCMRover, "Rdo_RTCMRover");
			this.Rdo_RTCMRover.Checked = true;
			this.Rdo_RTCMRover.Name = "Rdo_RTCMRover";
			this.Rdo_RTCMRover.TabStop = true;
			this.Rdo_RTCMRover.UseVisualStyleBackColor = true;
			this.Rdo_RTCMRover.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
			// 
			// Rdo_BD2Rover
			// 
			resources.ApplyResources(this.Rdo_BD2Rover, "Rdo_BD2Rover");
			this.Rdo_BD2Rover.Name = "Rdo_BD2Rover";
			this.Rdo_BD2Rover.UseVisualStyleBackColor = true;
			// 
			// Rdo_GPSRover
			// 
			resources.ApplyResources(this.Rdo_GPSRover, "Rdo_GPSRover");
			this.Rdo_GPSRover.Name = "Rdo_GPSRover";
			this.Rdo_GPSRover.UseVisualStyleBackColor = true;
			// 
			// grp_date
			// 
			resources.ApplyResources(this.grp_date, "grp_date");
			this.grp_date.Controls.Add(this.Rdo_SerialPortRover);
			this.grp_date.Controls.Add(this.Rdo_MobileRover);
			this.grp_date.Controls.Add(this.Rdo_NFCRover);
			this.grp_date.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grp_date.Name = "grp_date";
			this.grp_date.TabStop = false;
			// 
			// Rdo_SerialPortRover
			// 
			resources.ApplyResources(this.Rdo_SerialPortRover, "Rdo_SerialPortRover");
			this.Rdo_SerialPortRover.Name = "Rdo_SerialPortRover";
			this.Rdo_SerialPortRover.UseVisualStyleBackColor = true;
			// 
			// Rdo_MobileRover
			// 
			resources.ApplyResources(this.Rdo_MobileRover, "Rdo_MobileRover");
			this.Rdo_MobileRover.Name = "Rdo_MobileRover";
			this.Rdo_MobileRover.UseVisualStyleBackColor = true;
			// 
			// Rdo_NFCRover
			// 
			resources.ApplyResources(this.Rdo_NFCRover, "Rdo_NFCRover");
			this.Rdo_NFCRover.Checked = true;
			this.Rdo_NFCRover.Name = "Rdo_NFCRover";
			this.Rdo_NFCRover.TabStop = true;
			this.Rdo_NFCRover.UseVisualStyleBackColor = true;
			// 
			// btnDigitalOut
			// 
			resources.ApplyResources(this.btnDigitalOut, "btnDigitalOut");
			this.btnDigitalOut.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnDigitalOut.Name = "btnDigitalOut";
			this.btnDigitalOut.UseVisualStyleBackColor = true;
			this.btnDigitalOut.Click += new System.EventHandler(this.btnDigitalOut_Click);
			// 
			// grpOtherConfig
			// 
			resources.ApplyResources(this.grpOtherConfig, "grpOtherConfig");
			this.grpOtherConfig.Controls.Add(this.chkBd2);
			this.grpOtherConfig.Controls.Add(this.numEcutoff);
			this.grpOtherConfig.Controls.Add(this.chkGLONASS);
			this.grpOtherConfig.Controls.Add(this.label1);
			this.grpOtherConfig.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grpOtherConfig.Name = "grpOtherConfig";
			this.grpOtherConfig.TabStop = false;
			// 
			// chkBd2
			// 
			resources.ApplyResources(this.chkBd2, "chkBd2");
			this.chkBd2.Checked = true;
			this.chkBd2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBd2.Name = "chkBd2";
			this.chkBd2.UseVisualStyleBackColor = true;
			// 
			// numEcutoff
			// 
			resources.ApplyResources(this.numEcutoff, "numEcutoff");
			this.numEcutoff.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numEcutoff.Name = "numEcutoff";
			this.numEcutoff.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// chkGLONASS
			// 
			resources.ApplyResources(this.chkGLONASS, "chkGLONASS");
			this.chkGLONASS.Checked = true;
			this.chkGLONASS.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGLONASS.Name = "chkGLONASS";
			this.chkGLONASS.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// FrmRoverSetting
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(81, 81, 81);
			this.Controls.Add(this.panelSys);
			this.ForeColor = System.Drawing.SystemColors.Window;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrmRoverSetting";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRoverSetting_FormClosing);
			this.panelSys.ResumeLayout(false);
			this.grpRTK.ResumeLayout(false);
			this.grpRTK.PerformLayout();
			this.grp_output.ResumeLayout(false);
			this.grp_output.PerformLayout();
			this.grp_date.ResumeLayout(false);
			this.grp_date.PerformLayout();
			this.grpOtherConfig.ResumeLayout(false);
			this.grpOtherConfig.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numEcutoff)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
