using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderCommunicate;
using SounderCollection._1.Controls.NewLabel;
using static SounderMain.DFSounderForm;

namespace SounderMain
{
    /// <summary>
    /// The one-line helpers SounderForm calls that no part holds (the others come from DFSounderForm), in
    /// the style of SounderForm.CallHelpers: targets are passed as object and cast inside; and the set-up of the
    /// objects the window's jobs use.
    /// </summary>
    public partial class SounderForm : SkinForm
    {
        /// <summary>
        /// Creates what the sounder jobs run on before the settings are bound and communication starts:
        /// the queue of waves waiting to be written, the mark-line parser, the serial depth output, and the
        /// dual-frequency ping pipeline whose finished pings (DataTrans mode) go to DispatchWaveData.
        /// </summary>
        private void InitializeSounder()
        {
            pendingWaves = new List<WaveData>();
            dataRecorder = new Lookup.MarkLineParser();
            serialOutput = new NMEA0183Data.SerialPortEx();
            autoController = new DFAutoControl.DFAutoMain();
            autoController.DataProcessComplete += (high, low, raw, state) => DispatchWaveData(high, low);
        }

        internal static void SuspendControlLayout(object control) { ((Control)control).SuspendLayout(); }
        internal static void BeginInitialize(object component) { ((ISupportInitialize)component).BeginInit(); }
        internal static void AddControl(object controls, object control) { ((Control.ControlCollection)controls).Add((Control)control); }
        internal static void ApplyComponentResources(object resources, object value, object name) { ((ComponentResourceManager)resources).ApplyResources(value, (string)name); }
        internal static void SetGroupBoxTabStop(object groupBox, bool value) { ((GroupBox)groupBox).TabStop = value; }
        internal static void SetPictureBoxTabStop(object pictureBox, bool value) { ((PictureBox)pictureBox).TabStop = value; }
        internal static void SetControlTag(object control, object tag) { ((Control)control).Tag = tag; }
        internal static void AddMouseDownHandler(object control, object handler) { ((Control)control).MouseDown += (MouseEventHandler)handler; }
        internal static Color GetLightBlueColor() { return Color.LightBlue; }
        internal static Color GetBlackColor() { return Color.Black; }
        internal static Color GetWhiteColor() { return Color.White; }
        internal static Color GetBrownColor() { return Color.Brown; }
        internal static Color GetDarkGreenColor() { return Color.DarkGreen; }
        internal static Color GetRedColor() { return Color.Red; }
        internal static Color GetGrayColor() { return Color.Gray; }

        internal static void SetStatusLabelCapText(object label, object text) { ((StautusLabel)label).CapText = (string)text; }
        internal static void SetStatusLabelToolTip(object label, object text) { ((StautusLabel)label).ToolTipText = (string)text; }
        internal static void SetStatusLabelIsAuto(object label, bool value) { ((StautusLabel)label).IsAuto = value; }
        internal static void SetStatusLabelValue(object label, double value) { ((StautusLabel)label).Value = value; }
        internal static void SetLabelMaxValue(object label, double value) { ((StautusLabel)label).MaxValue = value; }
        internal static void SetLabelMinValue(object label, double value) { ((StautusLabel)label).MinValue = value; }
        internal static bool IsLabelAuto(object label) { return ((StautusLabel)label).IsAuto; }
        internal static double GetLabelValue(object label) { return ((StautusLabel)label).Value; }
        internal static void AddLabelValueChangedHandler(object label, object handler) { ((StautusLabel)label).ValueChanged += (StautusLabel.ValueChangedHandler)handler; }
        internal static void SetToolButtonChecked(object button, bool value) { ((ToolStripButton)button).Checked = value; }
        internal static void RaisePanelSizeChanged(object handler, object sender, object args) { ((PanelSizeChanged)handler)?.Invoke(sender, (EventArgs)args); }

        internal static Unit GetSounderRulerUnit(object param) { return ((SounderParam)param).RulerUnit; }
        internal static Range GetSounderRulerRange(object param) { return ((SounderParam)param).RulerRange; }
        internal static void SetSounderRulerRange(object param, Range value) { ((SounderParam)param).RulerRange = value; }
        internal static void SetSounderIsAutoRuler(object param, bool value) { ((SounderParam)param).IsAutoRuler = value; }
        internal static void SetAutoRulerRange(object param, bool value) { ((SounderParam)param).IsAutoRulerRange = value; }
        internal static void SetAutoRange(object param, bool value) { ((SounderParam)param).IsAutoRange = value; }
        internal static void SetSounderVersion(object param, object version) { ((SounderParam)param).SounderVersion = (string)version; }
        internal static void AddSounderModelChangeHandler(object param, object handler) { ((SounderParam)param).ModerlEvent += (SounderParam.ModelChange)handler; }
        internal static void AddSounderRulerChangeHandler(object param, object handler) { ((SounderParam)param).RulerEvent += (SounderParam.RulerChange)handler; }
        internal static int GetAutoControlGain(object param) { return ((AutoControlParam)param).Gain; }
        internal static int GetAutoControlPower(object param) { return ((AutoControlParam)param).Power; }
        internal static int GetAutoControlThreshold(object param) { return ((AutoControlParam)param).Threshold; }
        internal static void SetAutoGain(object param, int value) { ((AutoControlParam)param).Gain = value; }
        internal static void SetAutoPower(object param, int value) { ((AutoControlParam)param).Power = value; }
        internal static void SetAutoThreshold(object param, int value) { ((AutoControlParam)param).Threshold = value; }
        internal static bool LoadSounderConfig(object folder) { return SounderConfig.LoadParam((string)folder); }
        internal static bool SaveSounderConfig(object folder) { return SounderConfig.SaveParam((string)folder); }

        internal static string GetPrimaryResource() { return Properties.Resources.LocalizedString19(); }
        internal static string GetSecondaryResource() { return Properties.Resources.LocalizedString01(); }
        internal static string GetTertiaryResource() { return Properties.Resources.LocalizedString28(); }

        internal static object GetSounderVersion2(object voltage) { return ((VoltageData)voltage).SounderVersion; }
        internal static double GetBatteryVoltage(object voltage) { return ((VoltageData)voltage).BatteryVoltage; }
        internal static void InitUdp(object udp, object localIp, int localPort, object remoteIp, int remotePort) { ((SounderUDP)udp).UDPInit((string)localIp, localPort, (string)remoteIp, remotePort); }
        internal static void AddSocketArriveHandler(object udp, object handler) { ((SounderUDP)udp).SocketEventArrive += (SounderUDP.SocketDelegateArrive)handler; }
        internal static bool StartSocket(object udp) { return ((SounderUDP)udp).Start(); }
        internal static bool SendUdpCmd(object udp, object command) { return ((DFSounderUDP)udp).SendCmd((byte[])command); }
        internal static bool SendTcp(object tcp, object data) { return ((DFSounderTCP)tcp).Send((byte[])data); }
    }
}
