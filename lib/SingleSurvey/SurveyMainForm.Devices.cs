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
    /// The device forwarders InitDevices (SurveyMainForm.DeviceInit.cs) calls, each onto the
    /// member of DeviceDriver's DeviceManager or factories it stands for, and the second heading receiver's handler.
    /// </summary>
    public partial class SurveyMainForm
    {
        private static object OpenGpsDevice(GpsDevice setting, QuadatiaCommunication comType) { return DeviceManager.OpenQuadatiaGps(setting, comType); }
        private static object OpenHeadingGpsDevice(GpsDevice gpsSetting, PRHDevice compassSetting) { return DeviceManager.OpenHeadingGps(gpsSetting, compassSetting); }
        private static object OpenSounderDevice(SounderDevice setting) { return DeviceManager.OpenQuadatiaSounder(setting); }
        private static object OpenCompassDevice(PRHDevice setting) { return DeviceManager.OpenQuadatiaCompass(setting); }
        private static object OpenIntegrated(IntegratedDeviceConfig setting) { return DeviceManager.OpenIntegratedDevice(setting); }
        private static object CreateCompass(PRHMessageType type) { return QuadatiaCompassFactory.CreateQuadatiaCompass(type); }
        private static object CreateGps(GpsMessageType type, QuadatiaCommunication comType) { return QuadatiaGpsFactoryEx.CreateQuadatiaGps(type, comType); }
        private static object CreatePpsDevice(PPSType type) { return PPSZDAFactory.CreatePPSDevice(type); }
        private static void SetPpsDeviceSetting(PPSZDADevice device, string setting) { device.DeviceSetting = setting; }
        private static void SetPpsMessageMode(PPSZDADevice device, bool messageMode) { device.IsMessageMode = messageMode; }
        private static bool OpenPpsDevice(PPSZDADevice device) { return device.Open(); }
        private static string ConcatThree(string a, string b, string c) { return a + b + c; }
        private static bool AreDifferent(string a, string b) { return a != b; }
        private static void ResetWaitHandle(EventWaitHandle handle) { handle.Reset(); }

        /// <summary>The port name that stands for no receiver: a hidden table, no text.</summary>
        private static string GetNoReceiverPortName() { return string.Empty; }

        /// <summary>The device-error alarm sound: a hidden table, no sound.</summary>
        private static UnmanagedMemoryStream GetDeviceErrorSound() { return null; }

        /// <summary>Plays an alarm sound (nothing when the sound is missing).</summary>
        private static void PlayAlarmSound(UnmanagedMemoryStream sound)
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
