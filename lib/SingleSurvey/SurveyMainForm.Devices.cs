using System;
using System.IO;
using System.Media;
using System.Threading;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using DeviceDriver.IntegratedDriver;
using DeviceDriver.PPS;
using HCollector.DataSturct;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using SingleSurveyLib;

namespace SingleSurvey
{
    /// <summary>
    /// The device forwarders InitDevices (SurveyMainForm.DeviceInit.cs) calls under obfuscated names, each onto the
    /// member of DeviceDriver's DeviceManager or factories it stands for, and the second heading receiver's handler.
    /// </summary>
    public partial class SurveyMainForm
    {
        private static object WcGOvyeO7oD3t4m9bMM(GpsDevice setting, QuadatiaCommunication comType) { return DeviceManager.OpenQuadatiaGps(setting, comType); }
        private static object INAMZcezPCvUZ63bRMD(GpsDevice gpsSetting, PRHDevice compassSetting) { return DeviceManager.OpenHeadingGps(gpsSetting, compassSetting); }
        private static object uYZKDAeRTyds6HkMKaN(SounderDevice setting) { return DeviceManager.OpenQuadatiaSounder(setting); }
        private static object Bcth3nq4Cp8LwcMCSCU(PRHDevice setting) { return DeviceManager.OpenQuadatiaCompass(setting); }
        private static object Yv4OXXeiAHMfNfBVEOu(IntegratedDeviceConfig setting) { return DeviceManager.OpenIntegratedDevice(setting); }
        private static object soMyNaqX7jNgMN3OJbc(PRHMessageType type) { return QuadatiaCompassFactory.CreateQuadatiaCompass(type); }
        private static object lG32oMqLcW4UMlM8Nln(GpsMessageType type, QuadatiaCommunication comType) { return QuadatiaGpsFactoryEx.CreateQuadatiaGps(type, comType); }
        private static object qcsPlpq1UOaALseESUN(PPSType type) { return PPSZDAFactory.CreatePPSDevice(type); }
        private static void NTMy9AqmSXMqQoROc55(PPSZDADevice device, string setting) { device.DeviceSetting = setting; }
        private static void OtPX8fq3ZfXSIWQ2Q5H(PPSZDADevice device, bool messageMode) { device.IsMessageMode = messageMode; }
        private static bool LngccWqgS1tj1CdRoQU(PPSZDADevice device) { return device.Open(); }
        private static string EgYfmkqMHg2I0QtSgs9(string a, string b, string c) { return a + b + c; }
        private static bool KDeM8reAujBGMhtnFfK(string a, string b) { return a != b; }
        private static void gVBkx2eSW5iLy0nsEk3(EventWaitHandle handle) { handle.Reset(); }

        /// <summary>The port name that stands for no receiver: a hidden table, no text.</summary>
        private static string Rw8IKce0q6S0LplnDLY() { return string.Empty; }

        /// <summary>The device-error alarm sound: a hidden table, no sound.</summary>
        private static UnmanagedMemoryStream bubNiqqvuJLU0GY8iri() { return null; }

        /// <summary>Plays an alarm sound (nothing when the sound is missing).</summary>
        private static void oEU737qu5NrqhdqcOwr(UnmanagedMemoryStream sound)
        {
            if (sound != null)
            {
                using (SoundPlayer player = new SoundPlayer(sound))
                {
                    player.Play();
                }
            }
        }

        /// <summary>The first heading receiver's fix, as HeadingPosition2_GetNewData takes the second's.</summary>
        protected void HeadingPosition_GetNewData(GpsPoint m)
        {
            if (!headingGps.CommDriver.IsOpen)
            {
                return;
            }
            GpsDataEx g = headingGps.DataAnalyzer.Msg;
            if (g == null || lastPositionInfo == null || !SingleSurveyLibUtility.HeadingGpsTimeOK(g.Position) || g.Time == null)
            {
                return;
            }
            if (g.Position.Data.PositionType == QUADATIA.GpsPositionType.BAD)
            {
                return;
            }
            HeadingGPSMessage(g);
            SurveyInfo.AssistFlag = Environment.TickCount;
        }
    }
}
