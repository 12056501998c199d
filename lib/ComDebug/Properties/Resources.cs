using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ComDebug.Properties
{
    /// <summary>
    /// Resources of ComDebug: the readable entries (messages, solution names, the beacon receiver's
    /// command parts) come from Properties/Resources.resx beside the part; the images are blank; the
    /// entries under obfuscated names are a hidden table and give no text (or no image).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ComDebug.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap Logo { get { return new Bitmap(16, 16); } }

        internal static Bitmap StarMapBackground { get { return new Bitmap(280, 280); } }

        internal static Bitmap RefreshCorsNode6 { get { return new Bitmap(16, 16); } }

        internal static Bitmap bUDjlQdCTx { get { return null; } }

        internal static Bitmap Gxcj5vqY1V { get { return null; } }

        internal static Bitmap y8E6D8WG0H { get { return null; } }
        internal static string AheadOfTime { get { return ResourceManager.GetString("AheadOfTime", Culture); } }
        internal static string BaseSetCaption { get { return ResourceManager.GetString("BaseSetCaption", Culture); } }
        internal static string BaseSetMessage { get { return ResourceManager.GetString("BaseSetMessage", Culture); } }
        internal static string Connect_Failed { get { return ResourceManager.GetString("Connect_Failed", Culture); } }
        internal static string Device_Custom { get { return ResourceManager.GetString("Device_Custom", Culture); } }
        internal static string DifferentialSolution { get { return ResourceManager.GetString("DifferentialSolution", Culture); } }
        internal static string FixOfTheSolution { get { return ResourceManager.GetString("FixOfTheSolution", Culture); } }
        internal static string FixedSolution { get { return ResourceManager.GetString("FixedSolution", Culture); } }
        internal static string FloatSolution { get { return ResourceManager.GetString("FloatSolution", Culture); } }
        internal static string FrmBeaconSetting_0062 { get { return ResourceManager.GetString("FrmBeaconSetting_0062", Culture); } }
        internal static string FrmBeaconSetting_0063 { get { return ResourceManager.GetString("FrmBeaconSetting_0063", Culture); } }
        internal static string FrmBeaconSetting_0066 { get { return ResourceManager.GetString("FrmBeaconSetting_0066", Culture); } }
        internal static string FrmBeaconSetting_Form_Closed { get { return ResourceManager.GetString("FrmBeaconSetting_Form_Closed", Culture); } }
        internal static string FrmBeaconSetting_RTCM_Disable { get { return ResourceManager.GetString("FrmBeaconSetting_RTCM_Disable", Culture); } }
        internal static string FrmBeaconSetting_RTCM_Output_Frequency { get { return ResourceManager.GetString("FrmBeaconSetting_RTCM_Output_Frequency", Culture); } }
        internal static string FrmBeaconSetting_S_RTCM_Output_Baudrate { get { return ResourceManager.GetString("FrmBeaconSetting_S_RTCM_Output_Baudrate", Culture); } }
        internal static string FrmBeaconSetting_Set_failed { get { return ResourceManager.GetString("FrmBeaconSetting_Set_failed", Culture); } }
        internal static string GprsPassageAdvice { get { return ResourceManager.GetString("GprsPassageAdvice", Culture); } }
        internal static string MsgSetSuccess { get { return ResourceManager.GetString("MsgSetSuccess", Culture); } }
        internal static string MsgTitle { get { return ResourceManager.GetString("MsgTitle", Culture); } }
        internal static string NetCasterUnavailable { get { return ResourceManager.GetString("NetCasterUnavailable", Culture); } }
        internal static string OtherDataLink { get { return ResourceManager.GetString("OtherDataLink", Culture); } }
        internal static string Port_Empty { get { return ResourceManager.GetString("Port_Empty", Culture); } }
        internal static string Port_Refresh { get { return ResourceManager.GetString("Port_Refresh", Culture); } }
        internal static string PppSolution { get { return ResourceManager.GetString("PppSolution", Culture); } }
        internal static string PrecomputedIntegralSolution { get { return ResourceManager.GetString("PrecomputedIntegralSolution", Culture); } }
        internal static string Prompt { get { return ResourceManager.GetString("Prompt", Culture); } }
        internal static string ReferenceStationGroupA { get { return ResourceManager.GetString("ReferenceStationGroupA", Culture); } }
        internal static string ReferenceStationGroupB { get { return ResourceManager.GetString("ReferenceStationGroupB", Culture); } }
        internal static string SatelliteNumberInfo { get { return ResourceManager.GetString("SatelliteNumberInfo", Culture); } }
        internal static string SaveGpsInformationReceiver { get { return ResourceManager.GetString("SaveGpsInformationReceiver", Culture); } }
        internal static string SetBaseSuccess { get { return ResourceManager.GetString("SetBaseSuccess", Culture); } }
        internal static string SetRoverSuccess { get { return ResourceManager.GetString("SetRoverSuccess", Culture); } }
        internal static string SetSuccess { get { return ResourceManager.GetString("SetSuccess", Culture); } }
        internal static string TheSingleeightPoint { get { return ResourceManager.GetString("TheSingleeightPoint", Culture); } }
        internal static string Tips { get { return ResourceManager.GetString("Tips", Culture); } }
        internal static string UnPosition { get { return ResourceManager.GetString("UnPosition", Culture); } }
        internal static string WAAS { get { return ResourceManager.GetString("WAAS", Culture); } }
        internal static string kScriptCheck { get { return ResourceManager.GetString("kScriptCheck", Culture); } }
        internal static string msg1 { get { return ResourceManager.GetString("msg1", Culture); } }
        internal static string msg2 { get { return ResourceManager.GetString("msg2", Culture); } }
        internal static string srcCommandErr { get { return ResourceManager.GetString("srcCommandErr", Culture); } }

        internal static string CTwIZ7jgGi { get { return string.Empty; } }
        internal static string Comuqy9y25 { get { return string.Empty; } }
        internal static string FuHwkGMg3l { get { return string.Empty; } }
        internal static string T7auAjdqdb { get { return string.Empty; } }
        internal static string WahIj6xX3 { get { return string.Empty; } }
        internal static string a7S6qCxZ0D { get { return string.Empty; } }
        internal static string g0xu8jM60f { get { return string.Empty; } }
        internal static string gTcuwjZ8no { get { return string.Empty; } }
        internal static string jgR68Pp93V { get { return string.Empty; } }
        internal static string z2eVD03BWn { get { return string.Empty; } }
        internal static string zXeuWeJm4J { get { return string.Empty; } }

        internal static string H9PulAggQS() { return string.Empty; }
        internal static string P7S6ZJKGqp() { return string.Empty; }
        internal static string PDE6ldDgmy() { return string.Empty; }
        internal static string jje6VgKgOa() { return string.Empty; }
        internal static string nUXuZWUP7p() { return string.Empty; }
        internal static string quL6s4suvC() { return string.Empty; }
        internal static string sZ36pBlHRn() { return string.Empty; }
        internal static string vK26tVlbUN() { return string.Empty; }
        internal static string vVh6wt0MeV() { return string.Empty; }
        internal static string wsR6M2HHXi() { return string.Empty; }
        internal static string xiZuVqa8Do() { return string.Empty; }
        internal static string y6E6J62sWM() { return string.Empty; }
    }
}
