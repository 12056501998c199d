using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace SingleSurvey.Properties
{
    /// <summary>
    /// Resources of SingleSurvey: the texts come from Properties/Resources.resx beside the part; the images
    /// (tool bar icons, status pictures) are blank; the entries under obfuscated names are a hidden table: no
    /// text, no picture, no sound.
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
                    resourceMan = new ResourceManager("SingleSurvey.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string AngleToLine { get { return ResourceManager.GetString("AngleToLine", Culture); } }
        internal static string B { get { return ResourceManager.GetString("B", Culture); } }
        internal static string CircleButtonName { get { return ResourceManager.GetString("CircleButtonName", Culture); } }
        internal static string ColorMode_Double { get { return ResourceManager.GetString("ColorMode_Double", Culture); } }
        internal static string ColorMode_Gradient { get { return ResourceManager.GetString("ColorMode_Gradient", Culture); } }
        internal static string ColorMode_Single { get { return ResourceManager.GetString("ColorMode_Single", Culture); } }
        internal static string ColorMode_Table { get { return ResourceManager.GetString("ColorMode_Table", Culture); } }
        internal static string DXFExportFailed { get { return ResourceManager.GetString("DXFExportFailed", Culture); } }
        internal static string DefaultImageKey { get { return ResourceManager.GetString("DefaultImageKey", Culture); } }
        internal static string DisplayType_Circle { get { return ResourceManager.GetString("DisplayType_Circle", Culture); } }
        internal static string DisplayType_Point { get { return ResourceManager.GetString("DisplayType_Point", Culture); } }
        internal static string DisplayType_Rect { get { return ResourceManager.GetString("DisplayType_Rect", Culture); } }
        internal static string DistanceToLine { get { return ResourceManager.GetString("DistanceToLine", Culture); } }
        internal static string Du { get { return ResourceManager.GetString("Du", Culture); } }
        internal static string E { get { return ResourceManager.GetString("E", Culture); } }
        internal static string EditLineFail { get { return ResourceManager.GetString("EditLineFail", Culture); } }
        internal static string ExitConfirmText { get { return ResourceManager.GetString("ExitConfirmText", Culture); } }
        internal static string FormatGGAOffset { get { return ResourceManager.GetString("FormatGGAOffset", Culture); } }
        internal static string FormatGGAOri { get { return ResourceManager.GetString("FormatGGAOri", Culture); } }
        internal static string FormatHDSFIX { get { return ResourceManager.GetString("FormatHDSFIX", Culture); } }
        internal static string GPSIntervalToBigAndLost { get { return ResourceManager.GetString("GPSIntervalToBigAndLost", Culture); } }
        internal static string GpsQualityEstimate { get { return ResourceManager.GetString("GpsQualityEstimate", Culture); } }
        internal static string GpsQualityManual { get { return ResourceManager.GetString("GpsQualityManual", Culture); } }
        internal static string GpsQualityPps { get { return ResourceManager.GetString("GpsQualityPps", Culture); } }
        internal static string GpsQualityRtkFixed { get { return ResourceManager.GetString("GpsQualityRtkFixed", Culture); } }
        internal static string GpsQualityRtkFloat { get { return ResourceManager.GetString("GpsQualityRtkFloat", Culture); } }
        internal static string GpsQualitySingle { get { return ResourceManager.GetString("GpsQualitySingle", Culture); } }
        internal static string GpsQualityUnknown { get { return ResourceManager.GetString("GpsQualityUnknown", Culture); } }
        internal static string H { get { return ResourceManager.GetString("H", Culture); } }
        internal static string HeadingQualityDifferential { get { return ResourceManager.GetString("HeadingQualityDifferential", Culture); } }
        internal static string HeadingQualityFixed { get { return ResourceManager.GetString("HeadingQualityFixed", Culture); } }
        internal static string HeadingQualityInvalid { get { return ResourceManager.GetString("HeadingQualityInvalid", Culture); } }
        internal static string HeadingQualityPrecise { get { return ResourceManager.GetString("HeadingQualityPrecise", Culture); } }
        internal static string Height { get { return ResourceManager.GetString("Height", Culture); } }
        internal static string Hour { get { return ResourceManager.GetString("Hour", Culture); } }
        internal static string KilledDgpsSignal { get { return ResourceManager.GetString("KilledDgpsSignal", Culture); } }
        internal static string Knots { get { return ResourceManager.GetString("Knots", Culture); } }
        internal static string Kph { get { return ResourceManager.GetString("Kph", Culture); } }
        internal static string L { get { return ResourceManager.GetString("L", Culture); } }
        internal static string LayoutLoadFailed { get { return ResourceManager.GetString("LayoutLoadFailed", Culture); } }
        internal static string LineMeasure { get { return ResourceManager.GetString("LineMeasure", Culture); } }
        internal static string Loading { get { return ResourceManager.GetString("Loading", Culture); } }
        internal static string LowPrecision { get { return ResourceManager.GetString("LowPrecision", Culture); } }
        internal static string Minutes { get { return ResourceManager.GetString("Minutes", Culture); } }
        internal static string Mph { get { return ResourceManager.GetString("Mph", Culture); } }
        internal static string N { get { return ResourceManager.GetString("N", Culture); } }
        internal static string NeedTime { get { return ResourceManager.GetString("NeedTime", Culture); } }
        internal static string NoRecord { get { return ResourceManager.GetString("NoRecord", Culture); } }
        internal static string NoSerialPortFound { get { return ResourceManager.GetString("NoSerialPortFound", Culture); } }
        internal static string NonLineMeasure { get { return ResourceManager.GetString("NonLineMeasure", Culture); } }
        internal static string NotRecordingText { get { return ResourceManager.GetString("NotRecordingText", Culture); } }
        internal static string OfflineRecordText { get { return ResourceManager.GetString("OfflineRecordText", Culture); } }
        internal static string OfflineStatusText { get { return ResourceManager.GetString("OfflineStatusText", Culture); } }
        internal static string OnlineRecordText { get { return ResourceManager.GetString("OnlineRecordText", Culture); } }
        internal static string OnlineStatusText { get { return ResourceManager.GetString("OnlineStatusText", Culture); } }
        internal static string PDOP { get { return ResourceManager.GetString("PDOP", Culture); } }
        internal static string PositionDoesNotAvailable { get { return ResourceManager.GetString("PositionDoesNotAvailable", Culture); } }
        internal static string RecordStartText { get { return ResourceManager.GetString("RecordStartText", Culture); } }
        internal static string RecordStoppedText { get { return ResourceManager.GetString("RecordStoppedText", Culture); } }
        internal static string Recording { get { return ResourceManager.GetString("Recording", Culture); } }
        internal static string RecordingText { get { return ResourceManager.GetString("RecordingText", Culture); } }
        internal static string RunlineHasNoPoint { get { return ResourceManager.GetString("RunlineHasNoPoint", Culture); } }
        internal static string SBlatitude1 { get { return ResourceManager.GetString("SBlatitude1", Culture); } }
        internal static string SBottomHigh { get { return ResourceManager.GetString("SBottomHigh", Culture); } }
        internal static string SConusmNum { get { return ResourceManager.GetString("SConusmNum", Culture); } }
        internal static string SDateNow { get { return ResourceManager.GetString("SDateNow", Culture); } }
        internal static string SDepthContract { get { return ResourceManager.GetString("SDepthContract", Culture); } }
        internal static string SDepthHigh { get { return ResourceManager.GetString("SDepthHigh", Culture); } }
        internal static string SDepthLow { get { return ResourceManager.GetString("SDepthLow", Culture); } }
        internal static string SGPSHegiht { get { return ResourceManager.GetString("SGPSHegiht", Culture); } }
        internal static string SGPSTime { get { return ResourceManager.GetString("SGPSTime", Culture); } }
        internal static string SHeading1 { get { return ResourceManager.GetString("SHeading1", Culture); } }
        internal static string SIMUHeading { get { return ResourceManager.GetString("SIMUHeading", Culture); } }
        internal static string SIMUHeave { get { return ResourceManager.GetString("SIMUHeave", Culture); } }
        internal static string SIMUHeight { get { return ResourceManager.GetString("SIMUHeight", Culture); } }
        internal static string SIMURoll { get { return ResourceManager.GetString("SIMURoll", Culture); } }
        internal static string SIMUpicth { get { return ResourceManager.GetString("SIMUpicth", Culture); } }
        internal static string SImageKey { get { return ResourceManager.GetString("SImageKey", Culture); } }
        internal static string SLatitude { get { return ResourceManager.GetString("SLatitude", Culture); } }
        internal static string SMeasureHigh { get { return ResourceManager.GetString("SMeasureHigh", Culture); } }
        internal static string SPDOP { get { return ResourceManager.GetString("SPDOP", Culture); } }
        internal static string SPaiMark { get { return ResourceManager.GetString("SPaiMark", Culture); } }
        internal static string SPingRate { get { return ResourceManager.GetString("SPingRate", Culture); } }
        internal static string SSoundVolocity_ { get { return ResourceManager.GetString("SSoundVolocity_", Culture); } }
        internal static string SSpeed { get { return ResourceManager.GetString("SSpeed", Culture); } }
        internal static string SStatus { get { return ResourceManager.GetString("SStatus", Culture); } }
        internal static string SSurveyLine { get { return ResourceManager.GetString("SSurveyLine", Culture); } }
        internal static string STemperature { get { return ResourceManager.GetString("STemperature", Culture); } }
        internal static string SText1 { get { return ResourceManager.GetString("SText1", Culture); } }
        internal static string STransdicer { get { return ResourceManager.GetString("STransdicer", Culture); } }
        internal static string Second { get { return ResourceManager.GetString("Second", Culture); } }
        internal static string SelectLine { get { return ResourceManager.GetString("SelectLine", Culture); } }
        internal static string SelectObject { get { return ResourceManager.GetString("SelectObject", Culture); } }
        internal static string SgridX { get { return ResourceManager.GetString("SgridX", Culture); } }
        internal static string SgridY { get { return ResourceManager.GetString("SgridY", Culture); } }
        internal static string ShallowMini { get { return ResourceManager.GetString("ShallowMini", Culture); } }
        internal static string ShallowNear { get { return ResourceManager.GetString("ShallowNear", Culture); } }
        internal static string ShallowNow { get { return ResourceManager.GetString("ShallowNow", Culture); } }
        internal static string ShipContourLoadFailed { get { return ResourceManager.GetString("ShipContourLoadFailed", Culture); } }
        internal static string SongTi { get { return ResourceManager.GetString("SongTi", Culture); } }
        internal static string SoundingDataOutOfRange { get { return ResourceManager.GetString("SoundingDataOutOfRange", Culture); } }
        internal static string SpeedWarnningMini { get { return ResourceManager.GetString("SpeedWarnningMini", Culture); } }
        internal static string SpeedWarnningRed { get { return ResourceManager.GetString("SpeedWarnningRed", Culture); } }
        internal static string SpeedWarnningYellow { get { return ResourceManager.GetString("SpeedWarnningYellow", Culture); } }
        internal static string StarNum { get { return ResourceManager.GetString("StarNum", Culture); } }
        internal static string StrBoatLock { get { return ResourceManager.GetString("StrBoatLock", Culture); } }
        internal static string StrBoatUnlock { get { return ResourceManager.GetString("StrBoatUnlock", Culture); } }
        internal static string StrDataLost { get { return ResourceManager.GetString("StrDataLost", Culture); } }
        internal static string StrGpsTimeError { get { return ResourceManager.GetString("StrGpsTimeError", Culture); } }
        internal static string StrNoPosition { get { return ResourceManager.GetString("StrNoPosition", Culture); } }
        internal static string StrNoRecord { get { return ResourceManager.GetString("StrNoRecord", Culture); } }
        internal static string StrNorthUp { get { return ResourceManager.GetString("StrNorthUp", Culture); } }
        internal static string StrNotDgps { get { return ResourceManager.GetString("StrNotDgps", Culture); } }
        internal static string StrNotFixed { get { return ResourceManager.GetString("StrNotFixed", Culture); } }
        internal static string StrNotFloat { get { return ResourceManager.GetString("StrNotFloat", Culture); } }
        internal static string StrRecordFailed { get { return ResourceManager.GetString("StrRecordFailed", Culture); } }
        internal static string StrShallowAlarm { get { return ResourceManager.GetString("StrShallowAlarm", Culture); } }
        internal static string StrShallowWarning1 { get { return ResourceManager.GetString("StrShallowWarning1", Culture); } }
        internal static string StrShallowWarning2 { get { return ResourceManager.GetString("StrShallowWarning2", Culture); } }
        internal static string StrSpeedAlarm1 { get { return ResourceManager.GetString("StrSpeedAlarm1", Culture); } }
        internal static string StrSpeedAlarm2 { get { return ResourceManager.GetString("StrSpeedAlarm2", Culture); } }
        internal static string StrSpeedAlarm3 { get { return ResourceManager.GetString("StrSpeedAlarm3", Culture); } }
        internal static string StrStopSurvey { get { return ResourceManager.GetString("StrStopSurvey", Culture); } }
        internal static string ThemeDarkText { get { return ResourceManager.GetString("ThemeDarkText", Culture); } }
        internal static string ThemeHighTip { get { return ResourceManager.GetString("ThemeHighTip", Culture); } }
        internal static string ThemeLightText { get { return ResourceManager.GetString("ThemeLightText", Culture); } }
        internal static string ThemeNormalTip { get { return ResourceManager.GetString("ThemeNormalTip", Culture); } }
        internal static string Time { get { return ResourceManager.GetString("Time", Culture); } }
        internal static string TipCaption { get { return ResourceManager.GetString("TipCaption", Culture); } }
        internal static string UnlockSignal { get { return ResourceManager.GetString("UnlockSignal", Culture); } }
        internal static string lblAngleValue { get { return ResourceManager.GetString("lblAngleValue", Culture); } }
        internal static string lblBoatBearing { get { return ResourceManager.GetString("lblBoatBearing", Culture); } }
        internal static string lblDegree { get { return ResourceManager.GetString("lblDegree", Culture); } }
        internal static string lblEndDistance { get { return ResourceManager.GetString("lblEndDistance", Culture); } }
        internal static string lblPLineBearing { get { return ResourceManager.GetString("lblPLineBearing", Culture); } }
        internal static string lblStartDistance { get { return ResourceManager.GetString("lblStartDistance", Culture); } }
        internal static string menDefaultLayoutName { get { return ResourceManager.GetString("menDefaultLayoutName", Culture); } }
        internal static string HeadUpText { get { return ResourceManager.GetString("HeadUpText", Culture); } }
        internal static string LineUpText { get { return ResourceManager.GetString("LineUpText", Culture); } }
        internal static string NoCatchLine { get { return ResourceManager.GetString("NoCatchLine", Culture); } }
        internal static string RecordStopText { get { return ResourceManager.GetString("RecordStopText", Culture); } }
        internal static string PauseText { get { return ResourceManager.GetString("PauseText", Culture); } }
        internal static string ResumeText { get { return ResourceManager.GetString("ResumeText", Culture); } }
        internal static string StopRecordPrompt { get { return ResourceManager.GetString("StopRecordPrompt", Culture); } }
        internal static string LineNotCreated { get { return ResourceManager.GetString("LineNotCreated", Culture); } }
        internal static string GpsQualityDifferential { get { return ResourceManager.GetString("GpsQualityDifferential", Culture); } }
        internal static string YawCaption { get { return ResourceManager.GetString("YawCaption", Culture); } }
        internal static string TipAddLinePoint { get { return ResourceManager.GetString("TipAddLinePoint", Culture); } }
        internal static string TipEmendLine { get { return ResourceManager.GetString("TipEmendLine", Culture); } }
        internal static string TipOptimizeLine { get { return ResourceManager.GetString("TipOptimizeLine", Culture); } }
        internal static string HeadingInfoNoFix { get { return ResourceManager.GetString("HeadingInfoNoFix", Culture); } }
        internal static string HeadingInfoNoDGPS { get { return ResourceManager.GetString("HeadingInfoNoDGPS", Culture); } }
        internal static string HeadingInfoNoRTK { get { return ResourceManager.GetString("HeadingInfoNoRTK", Culture); } }
        internal static string HeadingInfoNoFloat { get { return ResourceManager.GetString("HeadingInfoNoFloat", Culture); } }
        internal static string StringRecordFailed { get { return ResourceManager.GetString("StringRecordFailed", Culture); } }
        internal static string StringNoDepthData { get { return ResourceManager.GetString("StringNoDepthData", Culture); } }
        internal static string StringPositionDelay { get { return ResourceManager.GetString("StringPositionDelay", Culture); } }
        internal static string StringMsgErrorGPStime { get { return ResourceManager.GetString("StringMsgErrorGPStime", Culture); } }
        internal static string StopRecord { get { return ResourceManager.GetString("StopRecord", Culture); } }
        internal static string HeadingInfoSpeed1 { get { return ResourceManager.GetString("HeadingInfoSpeed1", Culture); } }
        internal static string HeadingInfoSpeed2 { get { return ResourceManager.GetString("HeadingInfoSpeed2", Culture); } }
        internal static string HeadingInfoSpeed3 { get { return ResourceManager.GetString("HeadingInfoSpeed3", Culture); } }
        internal static string ShallowWarn1 { get { return ResourceManager.GetString("ShallowWarn1", Culture); } }
        internal static string ShallowWarn2 { get { return ResourceManager.GetString("ShallowWarn2", Culture); } }
        internal static string ShallowWarn3 { get { return ResourceManager.GetString("ShallowWarn3", Culture); } }
        internal static string AlarmGPSError { get { return ResourceManager.GetString("AlarmGPSError", Culture); } }
        internal static string AlarmGPSDiffNotReceived { get { return ResourceManager.GetString("AlarmGPSDiffNotReceived", Culture); } }
        internal static string AlarmFastRTKError { get { return ResourceManager.GetString("AlarmFastRTKError", Culture); } }
        internal static string AlarmRTKError { get { return ResourceManager.GetString("AlarmRTKError", Culture); } }
        internal static string AlarmComputerTimesAbnormal { get { return ResourceManager.GetString("AlarmComputerTimesAbnormal", Culture); } }
        internal static string AlarmRPHNotReceived { get { return ResourceManager.GetString("AlarmRPHNotReceived", Culture); } }
        internal static string AlarmHeadingError { get { return ResourceManager.GetString("AlarmHeadingError", Culture); } }
        internal static string AlarmHIPPSNotReceived { get { return ResourceManager.GetString("AlarmHIPPSNotReceived", Culture); } }
        internal static string AlarmSpeedHigh { get { return ResourceManager.GetString("AlarmSpeedHigh", Culture); } }
        internal static string AlarmSpeedHigher { get { return ResourceManager.GetString("AlarmSpeedHigher", Culture); } }
        internal static string AlarmSpeedHighest { get { return ResourceManager.GetString("AlarmSpeedHighest", Culture); } }
        internal static string AlarmRPHError { get { return ResourceManager.GetString("AlarmRPHError", Culture); } }
        internal static string AlarmRollError { get { return ResourceManager.GetString("AlarmRollError", Culture); } }
        internal static string AlarmPitchError { get { return ResourceManager.GetString("AlarmPitchError", Culture); } }
        internal static string AlarmHeaveError { get { return ResourceManager.GetString("AlarmHeaveError", Culture); } }
        internal static string AlarmRAMError { get { return ResourceManager.GetString("AlarmRAMError", Culture); } }
        internal static string 停止录制 { get { return ResourceManager.GetString("停止录制", Culture); } }
        internal static string 开始录制 { get { return ResourceManager.GetString("开始录制", Culture); } }
        internal static string Gps2 { get { return ResourceManager.GetString("Gps2", Culture); } }
        internal static string IntelocSpeed { get { return ResourceManager.GetString("IntelocSpeed", Culture); } }
        internal static string Manual { get { return ResourceManager.GetString("Manual", Culture); } }
        internal static string Inteloc { get { return ResourceManager.GetString("Inteloc", Culture); } }
        internal static string Magnetic { get { return ResourceManager.GetString("Magnetic", Culture); } }
        internal static string Stop { get { return ResourceManager.GetString("Stop", Culture); } }
        internal static string GPS_Invalid { get { return ResourceManager.GetString("GPS_Invalid", Culture); } }
        internal static string GPS_GPSLocating { get { return ResourceManager.GetString("GPS_GPSLocating", Culture); } }
        internal static string GPS_DGPSFixed { get { return ResourceManager.GetString("GPS_DGPSFixed", Culture); } }
        internal static string GPS_FRTKFixed { get { return ResourceManager.GetString("GPS_FRTKFixed", Culture); } }
        internal static string GPS_Float { get { return ResourceManager.GetString("GPS_Float", Culture); } }
        internal static string GPS_RTKFixed { get { return ResourceManager.GetString("GPS_RTKFixed", Culture); } }
        internal static string GPS_RTDGPSSolution { get { return ResourceManager.GetString("GPS_RTDGPSSolution", Culture); } }

        internal static Bitmap DeviceNormal { get { return new Bitmap(16, 16); } }
        internal static Bitmap bigToolIcon { get { return new Bitmap(16, 16); } }
        internal static Bitmap light { get { return new Bitmap(16, 16); } }
        internal static Bitmap dark { get { return new Bitmap(16, 16); } }
        internal static Bitmap StatusImage1 { get { return new Bitmap(16, 16); } }
        internal static Bitmap StatusImage2 { get { return new Bitmap(16, 16); } }
        internal static Bitmap StatusImage3 { get { return new Bitmap(16, 16); } }
        internal static Bitmap StatusImage4 { get { return new Bitmap(16, 16); } }
        internal static Bitmap up { get { return new Bitmap(16, 16); } }
        internal static Bitmap down { get { return new Bitmap(16, 16); } }
        internal static Bitmap toolButtonUp { get { return new Bitmap(16, 16); } }
        internal static Bitmap toolButtonBoatLock { get { return new Bitmap(16, 16); } }
        internal static Bitmap toolButtonBoatUnlock { get { return new Bitmap(16, 16); } }
        internal static Bitmap successfulcheck { get { return new Bitmap(16, 16); } }
        internal static Bitmap select_object { get { return new Bitmap(16, 16); } }
        internal static Bitmap select_line { get { return new Bitmap(16, 16); } }
        internal static Bitmap circle { get { return new Bitmap(16, 16); } }
        internal static Bitmap circle_h { get { return new Bitmap(16, 16); } }
        internal static Bitmap RecordStartImage { get { return new Bitmap(16, 16); } }
        internal static Bitmap LampOn { get { return new Bitmap(16, 16); } }
        internal static Bitmap LampOff { get { return new Bitmap(16, 16); } }
        internal static Bitmap LampWarning { get { return new Bitmap(16, 16); } }
        internal static Bitmap DeviceTimeout { get { return new Bitmap(16, 16); } }
        internal static Bitmap DeviceOnline { get { return new Bitmap(16, 16); } }
        internal static Bitmap DeviceClosed { get { return new Bitmap(16, 16); } }
        internal static Bitmap ColorInfo { get { return new Bitmap(16, 16); } }
        internal static Bitmap SoundOn { get { return new Bitmap(16, 16); } }
        internal static Bitmap SoundOff { get { return new Bitmap(16, 16); } }
        internal static Bitmap RecordOn { get { return new Bitmap(16, 16); } }
        internal static Bitmap RecordOff { get { return new Bitmap(16, 16); } }
        internal static Bitmap OnlineRecordImage { get { return new Bitmap(16, 16); } }
        internal static Bitmap OfflineRecordImage { get { return new Bitmap(16, 16); } }
        internal static Bitmap ThemeNormal { get { return new Bitmap(16, 16); } }
        internal static Bitmap ThemeHigh { get { return new Bitmap(16, 16); } }
        internal static Bitmap RPH航向 { get { return new Bitmap(16, 16); } }
        internal static Bitmap RPH航向关闭 { get { return new Bitmap(16, 16); } }
        internal static Bitmap RPH航向红 { get { return new Bitmap(16, 16); } }
        internal static Bitmap RPH航向蓝 { get { return new Bitmap(16, 16); } }
        internal static Bitmap RPH航向黄 { get { return new Bitmap(16, 16); } }
        internal static Bitmap NS横滚关闭 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 已连接 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 录制5 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 报警上 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 报警上无 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 报警下 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 报警下无 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 报警中 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 报警中无 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 暂停 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 横滚关闭 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 航向关闭 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 航向横坐标底图s { get { return new Bitmap(16, 16); } }
        internal static Bitmap 航向横坐标底图红 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 航向横坐标底图蓝 { get { return new Bitmap(16, 16); } }
        internal static Bitmap 航向横坐标底图黄 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image01 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image02 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image03 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image04 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image05 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image06 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image07 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image08 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image09 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image10 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image11 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image12 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image13 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image14 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image15 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image16 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image17 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image18 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image19 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image20 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image21 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image22 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image23 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image24 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image25 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image26 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image27 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image28 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image29 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image30 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image31 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image32 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image33 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image34 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image35 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image36 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image37 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image38 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image39 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image40 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image41 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image42 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image43 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image44 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image45 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image46 { get { return new Bitmap(16, 16); } }
        internal static Bitmap Image47 { get { return new Bitmap(16, 16); } }

        // The hidden table.
        internal static string RemindHiddenText() { return string.Empty; }
        internal static string SoundPlayingText() { return string.Empty; }
        internal static string BppwEocISG() { return string.Empty; }
        internal static string EgFwMDAygm() { return string.Empty; }
        internal static string FoiwP5g1Wu() { return string.Empty; }
        internal static string HKDwYe1TBY() { return string.Empty; }
        internal static string J5PwC7ks3F() { return string.Empty; }
        internal static string KeWwhmlrgy() { return string.Empty; }
        internal static string MhwwUUotty() { return string.Empty; }
        internal static string P71wVF85Pw() { return string.Empty; }
        internal static string SoundOffText() { return string.Empty; }
        internal static string TcFwAVa2tf() { return string.Empty; }
        internal static string RemindShownText() { return string.Empty; }
        internal static string XeTwSmyqvN() { return string.Empty; }
        internal static string Ym8woVBEg1() { return string.Empty; }
        internal static string dWkwQLMrKH() { return string.Empty; }
        internal static string SoundOnText() { return string.Empty; }
        internal static string nNlwee6Rem() { return string.Empty; }
        internal static string r4ZwledBR5() { return string.Empty; }
        internal static string uDfwFugSt0() { return string.Empty; }
        internal static Bitmap SoundOnImage() { return null; }
        internal static Bitmap SoundOffImage() { return null; }
        internal static Bitmap AlertImage() { return null; }
        internal static UnmanagedMemoryStream zmo4T2C2nc() { return null; }
        internal static UnmanagedMemoryStream kCW4Yb5FKF() { return null; }
        internal static UnmanagedMemoryStream iir4U9VpJd() { return null; }
        internal static UnmanagedMemoryStream gXM4E5n6fO() { return null; }
        internal static UnmanagedMemoryStream fYA4ngYnqT() { return null; }
        internal static UnmanagedMemoryStream d584b6H1tE() { return null; }
        internal static UnmanagedMemoryStream YNf4Q7FNcT() { return null; }
        internal static UnmanagedMemoryStream WLY4MSIdBl() { return null; }
        internal static UnmanagedMemoryStream CIM4AoFMB4() { return null; }
        internal static UnmanagedMemoryStream Fjh4oxEw5R() { return null; }
        internal static UnmanagedMemoryStream FgM4lYOGah() { return null; }
    }
}
