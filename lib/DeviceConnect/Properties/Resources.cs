using System.Drawing;
using System.Globalization;
using System.Resources;

namespace DeviceConnect.Properties
{
    /// <summary>
    /// Resources of DeviceConnect: the readable entries come from Properties/Resources.resx beside the part;
    /// the images are blank; the entries under obfuscated names are a hidden table and give no text.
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
                    resourceMan = new ResourceManager("DeviceConnect.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap BaudRate { get { return new Bitmap(16, 16); } }
        internal static Bitmap BaudRateImage { get { return new Bitmap(16, 16); } }
        internal static Bitmap BaudrateTestImage { get { return new Bitmap(16, 16); } }
        internal static Bitmap PortSettingImage { get { return new Bitmap(16, 16); } }
        internal static Bitmap SetPort { get { return new Bitmap(16, 16); } }
        internal static Bitmap TestImage { get { return new Bitmap(16, 16); } }
        internal static Bitmap close_2 { get { return new Bitmap(16, 16); } }
        internal static Bitmap menu_dark { get { return new Bitmap(16, 16); } }

        internal static string ATS_5000 { get { return ResourceManager.GetString("ATS_5000", Culture); } }
        internal static string AbnormalStatus { get { return ResourceManager.GetString("AbnormalStatus", Culture); } }
        internal static string AnBoLaLiuJin_ { get { return ResourceManager.GetString("AnBoLaLiuJin_", Culture); } }
        internal static string AnBoLaTongJi_ { get { return ResourceManager.GetString("AnBoLaTongJi_", Culture); } }
        internal static string AttitudeDevice { get { return ResourceManager.GetString("AttitudeDevice", Culture); } }
        internal static string AttitudeInvalid { get { return ResourceManager.GetString("AttitudeInvalid", Culture); } }
        internal static string AttitudeValid { get { return ResourceManager.GetString("AttitudeValid", Culture); } }
        internal static string Avalid { get { return ResourceManager.GetString("Avalid", Culture); } }
        internal static string Beidou_positioning { get { return ResourceManager.GetString("Beidou_positioning", Culture); } }
        internal static string Bemo { get { return ResourceManager.GetString("Bemo", Culture); } }
        internal static string Bluetooth { get { return ResourceManager.GetString("Bluetooth", Culture); } }
        internal static string ButtonTag { get { return ResourceManager.GetString("ButtonTag", Culture); } }
        internal static string CHCNAV_3002 { get { return ResourceManager.GetString("CHCNAV_3002", Culture); } }
        internal static string COM1 { get { return ResourceManager.GetString("COM1", Culture); } }
        internal static string COM2 { get { return ResourceManager.GetString("COM2", Culture); } }
        internal static string CannotConnect { get { return ResourceManager.GetString("CannotConnect", Culture); } }
        internal static string CaptionMessage { get { return ResourceManager.GetString("CaptionMessage", Culture); } }
        internal static string ClockDisplay { get { return ResourceManager.GetString("ClockDisplay", Culture); } }
        internal static string ClockUnDisplay { get { return ResourceManager.GetString("ClockUnDisplay", Culture); } }
        internal static string CommandErrorFlag { get { return ResourceManager.GetString("CommandErrorFlag", Culture); } }
        internal static string Compass { get { return ResourceManager.GetString("Compass", Culture); } }
        internal static string CompassDevice { get { return ResourceManager.GetString("CompassDevice", Culture); } }
        internal static string ConnectEndFlag { get { return ResourceManager.GetString("ConnectEndFlag", Culture); } }
        internal static string ConnectEndPrompt { get { return ResourceManager.GetString("ConnectEndPrompt", Culture); } }
        internal static string ConnectReplyFlag { get { return ResourceManager.GetString("ConnectReplyFlag", Culture); } }
        internal static string ConnectReplyPrompt { get { return ResourceManager.GetString("ConnectReplyPrompt", Culture); } }
        internal static string Connected { get { return ResourceManager.GetString("Connected", Culture); } }
        internal static string ConnectingDevice { get { return ResourceManager.GetString("ConnectingDevice", Culture); } }
        internal static string Dead_reckoning { get { return ResourceManager.GetString("Dead_reckoning", Culture); } }
        internal static string DelayString { get { return ResourceManager.GetString("DelayString", Culture); } }
        internal static string DepthAbnormal { get { return ResourceManager.GetString("DepthAbnormal", Culture); } }
        internal static string DepthNormal { get { return ResourceManager.GetString("DepthNormal", Culture); } }
        internal static string DepthUnit { get { return ResourceManager.GetString("DepthUnit", Culture); } }
        internal static string DeviceErrorFlag { get { return ResourceManager.GetString("DeviceErrorFlag", Culture); } }
        internal static string DeviceErrorPrompt { get { return ResourceManager.GetString("DeviceErrorPrompt", Culture); } }
        internal static string DevicePortName { get { return ResourceManager.GetString("DevicePortName", Culture); } }
        internal static string DeviceUnit { get { return ResourceManager.GetString("DeviceUnit", Culture); } }
        internal static string Difference_record { get { return ResourceManager.GetString("Difference_record", Culture); } }
        internal static string DoubleFormatBlh { get { return ResourceManager.GetString("DoubleFormatBlh", Culture); } }
        internal static string DoubleFormatH { get { return ResourceManager.GetString("DoubleFormatH", Culture); } }
        internal static string EM2000 { get { return ResourceManager.GetString("EM2000", Culture); } }
        internal static string EmpowerGPS { get { return ResourceManager.GetString("EmpowerGPS", Culture); } }
        internal static string Fixed_solution { get { return ResourceManager.GetString("Fixed_solution", Culture); } }
        internal static string Floating_solution { get { return ResourceManager.GetString("Floating_solution", Culture); } }
        internal static string FoundDevices { get { return ResourceManager.GetString("FoundDevices", Culture); } }
        internal static string Frm_UDPSet_Start { get { return ResourceManager.GetString("Frm_UDPSet_Start", Culture); } }
        internal static string Frm_UDPSet_Stop { get { return ResourceManager.GetString("Frm_UDPSet_Stop", Culture); } }
        internal static string Frm_UDPSet_Stopping { get { return ResourceManager.GetString("Frm_UDPSet_Stopping", Culture); } }
        internal static string Frm_UDP_Synchronic { get { return ResourceManager.GetString("Frm_UDP_Synchronic", Culture); } }
        internal static string GPSPositionInertial { get { return ResourceManager.GetString("GPSPositionInertial", Culture); } }
        internal static string GPSPositionNarrowONOFF { get { return ResourceManager.GetString("GPSPositionNarrowONOFF", Culture); } }
        internal static string GPSPositionNotAvailable { get { return ResourceManager.GetString("GPSPositionNotAvailable", Culture); } }
        internal static string GPSPositionSBAS { get { return ResourceManager.GetString("GPSPositionSBAS", Culture); } }
        internal static string HA100 { get { return ResourceManager.GetString("HA100", Culture); } }
        internal static string HD220Pro { get { return ResourceManager.GetString("HD220Pro", Culture); } }
        internal static string HTAC100 { get { return ResourceManager.GetString("HTAC100", Culture); } }
        internal static string HeadingDevice { get { return ResourceManager.GetString("HeadingDevice", Culture); } }
        internal static string HeadingInvalid { get { return ResourceManager.GetString("HeadingInvalid", Culture); } }
        internal static string HeadingLabel { get { return ResourceManager.GetString("HeadingLabel", Culture); } }
        internal static string HeadingValid { get { return ResourceManager.GetString("HeadingValid", Culture); } }
        internal static string HeaveLabel { get { return ResourceManager.GetString("HeaveLabel", Culture); } }
        internal static string HeightLabel { get { return ResourceManager.GetString("HeightLabel", Culture); } }
        internal static string Heigth { get { return ResourceManager.GetString("Heigth", Culture); } }
        internal static string IPAddressErrorString { get { return ResourceManager.GetString("IPAddressErrorString", Culture); } }
        internal static string IP地址输入有误 { get { return ResourceManager.GetString("IP地址输入有误", Culture); } }
        internal static string IXSEGPS { get { return ResourceManager.GetString("IXSEGPS", Culture); } }
        internal static string IncompletePort { get { return ResourceManager.GetString("IncompletePort", Culture); } }
        internal static string Incompletedata { get { return ResourceManager.GetString("Incompletedata", Culture); } }
        internal static string Inertial { get { return ResourceManager.GetString("Inertial", Culture); } }
        internal static string InputDevice { get { return ResourceManager.GetString("InputDevice", Culture); } }
        internal static string IntervalUnit { get { return ResourceManager.GetString("IntervalUnit", Culture); } }
        internal static string InvalidNameFlag { get { return ResourceManager.GetString("InvalidNameFlag", Culture); } }
        internal static string InvalidTime { get { return ResourceManager.GetString("InvalidTime", Culture); } }
        internal static string InvalidZDAString { get { return ResourceManager.GetString("InvalidZDAString", Culture); } }
        internal static string JKSounderMessageLeft { get { return ResourceManager.GetString("JKSounderMessageLeft", Culture); } }
        internal static string LODString { get { return ResourceManager.GetString("LODString", Culture); } }
        internal static string LandStar { get { return ResourceManager.GetString("LandStar", Culture); } }
        internal static string Latitude { get { return ResourceManager.GetString("Latitude", Culture); } }
        internal static string LatitudeLabel { get { return ResourceManager.GetString("LatitudeLabel", Culture); } }
        internal static string LoadZigbee { get { return ResourceManager.GetString("LoadZigbee", Culture); } }
        internal static string Longitude { get { return ResourceManager.GetString("Longitude", Culture); } }
        internal static string LongitudeLabel { get { return ResourceManager.GetString("LongitudeLabel", Culture); } }
        internal static string LowQualityMark { get { return ResourceManager.GetString("LowQualityMark", Culture); } }
        internal static string MBA_52 { get { return ResourceManager.GetString("MBA_52", Culture); } }
        internal static string MKSounderMessageLeft { get { return ResourceManager.GetString("MKSounderMessageLeft", Culture); } }
        internal static string MOS200X { get { return ResourceManager.GetString("MOS200X", Culture); } }
        internal static string MS200X { get { return ResourceManager.GetString("MS200X", Culture); } }
        internal static string MS210 { get { return ResourceManager.GetString("MS210", Culture); } }
        internal static string MacAdreRegString { get { return ResourceManager.GetString("MacAdreRegString", Culture); } }
        internal static string MacAdreStart { get { return ResourceManager.GetString("MacAdreStart", Culture); } }
        internal static string Millisecond { get { return ResourceManager.GetString("Millisecond", Culture); } }
        internal static string MillisecondString { get { return ResourceManager.GetString("MillisecondString", Culture); } }
        internal static string MultipDevice { get { return ResourceManager.GetString("MultipDevice", Culture); } }
        internal static string MyBluetooth { get { return ResourceManager.GetString("MyBluetooth", Culture); } }
        internal static string NMEA0183系列 { get { return ResourceManager.GetString("NMEA0183系列", Culture); } }
        internal static string NameWithQuotationMarks { get { return ResourceManager.GetString("NameWithQuotationMarks", Culture); } }
        internal static string NetCom { get { return ResourceManager.GetString("NetCom", Culture); } }
        internal static string NoPPSPort { get { return ResourceManager.GetString("NoPPSPort", Culture); } }
        internal static string NoPPSSignal { get { return ResourceManager.GetString("NoPPSSignal", Culture); } }
        internal static string NoPort { get { return ResourceManager.GetString("NoPort", Culture); } }
        internal static string NoPortMessage { get { return ResourceManager.GetString("NoPortMessage", Culture); } }
        internal static string NoPulse { get { return ResourceManager.GetString("NoPulse", Culture); } }
        internal static string NoZDAPort { get { return ResourceManager.GetString("NoZDAPort", Culture); } }
        internal static string No_positioning { get { return ResourceManager.GetString("No_positioning", Culture); } }
        internal static string NormalStatus { get { return ResourceManager.GetString("NormalStatus", Culture); } }
        internal static string OMNISTAR差分解 { get { return ResourceManager.GetString("OMNISTAR差分解", Culture); } }
        internal static string OpenPortFailed { get { return ResourceManager.GetString("OpenPortFailed", Culture); } }
        internal static string OpenPortPrompt { get { return ResourceManager.GetString("OpenPortPrompt", Culture); } }
        internal static string PPP解算 { get { return ResourceManager.GetString("PPP解算", Culture); } }
        internal static string PPP解算固定 { get { return ResourceManager.GetString("PPP解算固定", Culture); } }
        internal static string PPSEquipmentNotOpen { get { return ResourceManager.GetString("PPSEquipmentNotOpen", Culture); } }
        internal static string PPSOpenErrorString { get { return ResourceManager.GetString("PPSOpenErrorString", Culture); } }
        internal static string PPSPortNone { get { return ResourceManager.GetString("PPSPortNone", Culture); } }
        internal static string ParamErrorString { get { return ResourceManager.GetString("ParamErrorString", Culture); } }
        internal static string PitchLabel { get { return ResourceManager.GetString("PitchLabel", Culture); } }
        internal static string PleaseSelect { get { return ResourceManager.GetString("PleaseSelect", Culture); } }
        internal static string PortNone { get { return ResourceManager.GetString("PortNone", Culture); } }
        internal static string PortNotSelected { get { return ResourceManager.GetString("PortNotSelected", Culture); } }
        internal static string Prompt { get { return ResourceManager.GetString("Prompt", Culture); } }
        internal static string PromptTitle { get { return ResourceManager.GetString("PromptTitle", Culture); } }
        internal static string PulseTimeout { get { return ResourceManager.GetString("PulseTimeout", Culture); } }
        internal static string QualityBle { get { return ResourceManager.GetString("QualityBle", Culture); } }
        internal static string QualityDifferential { get { return ResourceManager.GetString("QualityDifferential", Culture); } }
        internal static string QualityEstimated { get { return ResourceManager.GetString("QualityEstimated", Culture); } }
        internal static string QualityGpsDop { get { return ResourceManager.GetString("QualityGpsDop", Culture); } }
        internal static string QualityRtk { get { return ResourceManager.GetString("QualityRtk", Culture); } }
        internal static string QualityUnavailable { get { return ResourceManager.GetString("QualityUnavailable", Culture); } }
        internal static string QualityUnknown { get { return ResourceManager.GetString("QualityUnknown", Culture); } }
        internal static string QueryingDevice { get { return ResourceManager.GetString("QueryingDevice", Culture); } }
        internal static string RTDRTK { get { return ResourceManager.GetString("RTDRTK", Culture); } }
        internal static string RTK固定 { get { return ResourceManager.GetString("RTK固定", Culture); } }
        internal static string RTK固定解 { get { return ResourceManager.GetString("RTK固定解", Culture); } }
        internal static string RTK浮点 { get { return ResourceManager.GetString("RTK浮点", Culture); } }
        internal static string RTK浮点解 { get { return ResourceManager.GetString("RTK浮点解", Culture); } }
        internal static string ReceivedCommords { get { return ResourceManager.GetString("ReceivedCommords", Culture); } }
        internal static string RollLabel { get { return ResourceManager.GetString("RollLabel", Culture); } }
        internal static string SStandaloneRTD { get { return ResourceManager.GetString("SStandaloneRTD", Culture); } }
        internal static string SanJiaOuLuo { get { return ResourceManager.GetString("SanJiaOuLuo", Culture); } }
        internal static string Satellite_differential_information_Record { get { return ResourceManager.GetString("Satellite_differential_information_Record", Culture); } }
        internal static string SearchBluetooth { get { return ResourceManager.GetString("SearchBluetooth", Culture); } }
        internal static string SearchPrompt { get { return ResourceManager.GetString("SearchPrompt", Culture); } }
        internal static string SearchStopped { get { return ResourceManager.GetString("SearchStopped", Culture); } }
        internal static string SearchingDevice { get { return ResourceManager.GetString("SearchingDevice", Culture); } }
        internal static string SelectPortMessage { get { return ResourceManager.GetString("SelectPortMessage", Culture); } }
        internal static string Separeter { get { return ResourceManager.GetString("Separeter", Culture); } }
        internal static string SerialPortOpenErrorString { get { return ResourceManager.GetString("SerialPortOpenErrorString", Culture); } }
        internal static string SerialPorterror { get { return ResourceManager.GetString("SerialPorterror", Culture); } }
        internal static string SetDeviceAdress { get { return ResourceManager.GetString("SetDeviceAdress", Culture); } }
        internal static string SetDeviceRole { get { return ResourceManager.GetString("SetDeviceRole", Culture); } }
        internal static string SetZigbeeRecvFlag { get { return ResourceManager.GetString("SetZigbeeRecvFlag", Culture); } }
        internal static string Setting { get { return ResourceManager.GetString("Setting", Culture); } }
        internal static string ShareCommunication { get { return ResourceManager.GetString("ShareCommunication", Culture); } }
        internal static string Sounder { get { return ResourceManager.GetString("Sounder", Culture); } }
        internal static string SounderMoreForm_DataEnd_CR { get { return ResourceManager.GetString("SounderMoreForm_DataEnd_CR", Culture); } }
        internal static string SounderMoreForm_DataEnd_CRLF { get { return ResourceManager.GetString("SounderMoreForm_DataEnd_CRLF", Culture); } }
        internal static string SounderMoreForm_DataEnd_LF { get { return ResourceManager.GetString("SounderMoreForm_DataEnd_LF", Culture); } }
        internal static string SounderMoreForm_LoadParams_ { get { return ResourceManager.GetString("SounderMoreForm_LoadParams_", Culture); } }
        internal static string SounderMoreForm_LoadParams_自定义 { get { return ResourceManager.GetString("SounderMoreForm_LoadParams_自定义", Culture); } }
        internal static string SounderMoreForm_SounderType_Dual { get { return ResourceManager.GetString("SounderMoreForm_SounderType_Dual", Culture); } }
        internal static string SounderMoreForm_SounderType_High { get { return ResourceManager.GetString("SounderMoreForm_SounderType_High", Culture); } }
        internal static string SounderMoreForm_SounderType_Low { get { return ResourceManager.GetString("SounderMoreForm_SounderType_Low", Culture); } }
        internal static string SounderMoreForm_SpeedUnit_0 { get { return ResourceManager.GetString("SounderMoreForm_SpeedUnit_0", Culture); } }
        internal static string SounderMoreForm_SpeedUnit_1 { get { return ResourceManager.GetString("SounderMoreForm_SpeedUnit_1", Culture); } }
        internal static string SounderMoreForm_SpeedUnit_2 { get { return ResourceManager.GetString("SounderMoreForm_SpeedUnit_2", Culture); } }
        internal static string State { get { return ResourceManager.GetString("State", Culture); } }
        internal static string StatusLabel { get { return ResourceManager.GetString("StatusLabel", Culture); } }
        internal static string SystemBluetooth { get { return ResourceManager.GetString("SystemBluetooth", Culture); } }
        internal static string TCPerror { get { return ResourceManager.GetString("TCPerror", Culture); } }
        internal static string TestFailed { get { return ResourceManager.GetString("TestFailed", Culture); } }
        internal static string TestingDevice { get { return ResourceManager.GetString("TestingDevice", Culture); } }
        internal static string TimeZone { get { return ResourceManager.GetString("TimeZone", Culture); } }
        internal static string UARTPortNotOpen { get { return ResourceManager.GetString("UARTPortNotOpen", Culture); } }
        internal static string Uncertain { get { return ResourceManager.GetString("Uncertain", Culture); } }
        internal static string UnknownDeviceName { get { return ResourceManager.GetString("UnknownDeviceName", Culture); } }
        internal static string V100FreMulSounder { get { return ResourceManager.GetString("V100FreMulSounder", Culture); } }
        internal static string V100Sounder { get { return ResourceManager.GetString("V100Sounder", Culture); } }
        internal static string V10FreMulSounder { get { return ResourceManager.GetString("V10FreMulSounder", Culture); } }
        internal static string V10Sounder { get { return ResourceManager.GetString("V10Sounder", Culture); } }
        internal static string VALID { get { return ResourceManager.GetString("VALID", Culture); } }
        internal static string WAAS解 { get { return ResourceManager.GetString("WAAS解", Culture); } }
        internal static string WJSuffix { get { return ResourceManager.GetString("WJSuffix", Culture); } }
        internal static string WJ_H200 { get { return ResourceManager.GetString("WJ_H200", Culture); } }
        internal static string WaitPPSPulse { get { return ResourceManager.GetString("WaitPPSPulse", Culture); } }
        internal static string X { get { return ResourceManager.GetString("X", Culture); } }
        internal static string XiuFuZhongXinGPS { get { return ResourceManager.GetString("XiuFuZhongXinGPS", Culture); } }
        internal static string ZDAPortNone { get { return ResourceManager.GetString("ZDAPortNone", Culture); } }
        internal static string ZHHOS1 { get { return ResourceManager.GetString("ZHHOS1", Culture); } }
        internal static string ZHHOS10 { get { return ResourceManager.GetString("ZHHOS10", Culture); } }
        internal static string ZHHOS11 { get { return ResourceManager.GetString("ZHHOS11", Culture); } }
        internal static string ZHHOS2 { get { return ResourceManager.GetString("ZHHOS2", Culture); } }
        internal static string ZHHOS3 { get { return ResourceManager.GetString("ZHHOS3", Culture); } }
        internal static string ZHHOS4 { get { return ResourceManager.GetString("ZHHOS4", Culture); } }
        internal static string ZHHOS5 { get { return ResourceManager.GetString("ZHHOS5", Culture); } }
        internal static string ZHHOS6 { get { return ResourceManager.GetString("ZHHOS6", Culture); } }
        internal static string ZHHOS7 { get { return ResourceManager.GetString("ZHHOS7", Culture); } }
        internal static string ZHHOS8 { get { return ResourceManager.GetString("ZHHOS8", Culture); } }
        internal static string ZHHOS9 { get { return ResourceManager.GetString("ZHHOS9", Culture); } }
        internal static string ZhuoShengDuBang { get { return ResourceManager.GetString("ZhuoShengDuBang", Culture); } }
        internal static string _3DM_GX3 { get { return ResourceManager.GetString("_3DM_GX3", Culture); } }
        internal static string a退数 { get { return ResourceManager.GetString("a退数", Culture); } }
        internal static string baundratetest0 { get { return ResourceManager.GetString("baundratetest0", Culture); } }
        internal static string frm_GPS3DConfig_BaudRate { get { return ResourceManager.GetString("frm_GPS3DConfig_BaudRate", Culture); } }
        internal static string h84 { get { return ResourceManager.GetString("h84", Culture); } }
        internal static string hd220 { get { return ResourceManager.GetString("hd220", Culture); } }
        internal static string hd323 { get { return ResourceManager.GetString("hd323", Culture); } }
        internal static string hexFormatSX { get { return ResourceManager.GetString("hexFormatSX", Culture); } }
        internal static string latitude { get { return ResourceManager.GetString("latitude", Culture); } }
        internal static string longitude { get { return ResourceManager.GetString("longitude", Culture); } }
        internal static string posState { get { return ResourceManager.GetString("posState", Culture); } }
        internal static string snyNumber { get { return ResourceManager.GetString("snyNumber", Culture); } }
        internal static string undefinedNetwork { get { return ResourceManager.GetString("undefinedNetwork", Culture); } }
        internal static string undefinedPort { get { return ResourceManager.GetString("undefinedPort", Culture); } }
        internal static string valid_uncertain { get { return ResourceManager.GetString("valid_uncertain", Culture); } }
        internal static string 位置类型提示 { get { return ResourceManager.GetString("位置类型提示", Culture); } }
        internal static string 单点定位结果 { get { return ResourceManager.GetString("单点定位结果", Culture); } }
        internal static string 捕获卫星 { get { return ResourceManager.GetString("捕获卫星", Culture); } }
        internal static string 数据类型 { get { return ResourceManager.GetString("数据类型", Culture); } }
        internal static string 方向信息 { get { return ResourceManager.GetString("方向信息", Culture); } }
        internal static string 无效 { get { return ResourceManager.GetString("无效", Culture); } }
        internal static string 未接收到数据 { get { return ResourceManager.GetString("未接收到数据", Culture); } }
        internal static string 端口输入有误 { get { return ResourceManager.GetString("端口输入有误", Culture); } }
        internal static string 系列 { get { return ResourceManager.GetString("系列", Culture); } }
        internal static string 纬度 { get { return ResourceManager.GetString("纬度", Culture); } }
        internal static string 经度 { get { return ResourceManager.GetString("经度", Culture); } }
        internal static string 设备连接异常 { get { return ResourceManager.GetString("设备连接异常", Culture); } }
        internal static string 设备连接正常 { get { return ResourceManager.GetString("设备连接正常", Culture); } }
        internal static string 跟踪颗数 { get { return ResourceManager.GetString("跟踪颗数", Culture); } }
        internal static string 运转正常 { get { return ResourceManager.GetString("运转正常", Culture); } }
        internal static string 静态基线解 { get { return ResourceManager.GetString("静态基线解", Culture); } }
        internal static string 高度 { get { return ResourceManager.GetString("高度", Culture); } }

        internal static string DA3Al51br6 { get { return string.Empty; } }
        internal static string DDYuhyPIC7 { get { return string.Empty; } }
        internal static string Kv0pUrJ3cm { get { return string.Empty; } }
        internal static string LkZAXZhW0o { get { return string.Empty; } }
        internal static string NBwukdA8qU { get { return string.Empty; } }
        internal static string OePp1PpHCf { get { return string.Empty; } }
        internal static string OrYpFEeCuw { get { return string.Empty; } }
        internal static string P3oAb8kehI { get { return string.Empty; } }
        internal static string QxJphfyFoL { get { return string.Empty; } }
        internal static string UHRACHhIdr { get { return string.Empty; } }
        internal static string dy5ki8q38S { get { return string.Empty; } }
        internal static string h92u7bRvLS { get { return string.Empty; } }
        internal static string hknuCNRyfw { get { return string.Empty; } }
        internal static string hkuumXou4K { get { return string.Empty; } }
        internal static string j3AurSSQSr { get { return string.Empty; } }
        internal static string lShARsapNk { get { return string.Empty; } }
        internal static string nLqupph26c { get { return string.Empty; } }
        internal static string nZKAwaSswP { get { return string.Empty; } }
        internal static string pMqAWc7820 { get { return string.Empty; } }
        internal static string qZOEA8WBE2 { get { return string.Empty; } }
        internal static string tErA1wF4XG { get { return string.Empty; } }
        internal static string tP0kMo4FkZ { get { return string.Empty; } }
        internal static string tVouykrPbh { get { return string.Empty; } }
        internal static string v84u2EUj8n { get { return string.Empty; } }
        internal static string w9AAiF83B2 { get { return string.Empty; } }
        internal static string z9BpSOtkGw { get { return string.Empty; } }
        internal static string zpSuTJOpV8 { get { return string.Empty; } }

        internal static string BuxpCT64gb() { return string.Empty; }
        internal static string D2kuX1Pgnd() { return string.Empty; }
        internal static string ELiAhvXCmF() { return string.Empty; }
        internal static string Gx4ApZRaD2() { return string.Empty; }
        internal static string H0CkjAB3xc() { return string.Empty; }
        internal static string HTGk7dLqBe() { return string.Empty; }
        internal static string J3rualKiQX() { return string.Empty; }
        internal static string RMDuRO0J4B() { return string.Empty; }
        internal static string RVbpOCI9JX() { return string.Empty; }
        internal static string XEZpyKNOth() { return string.Empty; }
        internal static string XfNAD0Dyni() { return string.Empty; }
        internal static string YYupmZn6HO() { return string.Empty; }
        internal static string aD6uITApiC() { return string.Empty; }
        internal static string iq6koxffqa() { return string.Empty; }
        internal static string jGCpMGmO1m() { return string.Empty; }
        internal static string wthAm79M4y() { return string.Empty; }
        internal static string wxJpXUaJRh() { return string.Empty; }
        internal static string y0RAksWwEo() { return string.Empty; }
    }
}
