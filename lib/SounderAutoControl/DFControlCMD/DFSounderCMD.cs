using System;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderAutoControl.DFControlCMD
{
    /// <summary>
    /// The command frame of the dual-frequency sounder (DFSounderForm, SounderForm): the general settings,
    /// the high- and the low-frequency transducer's, laid out as DFControlStruct.ToBytes lays them out
    /// ("CMD0", the frame length, 12 general values, then 8 values for each transducer, each block followed
    /// by 32 spare bytes). The trigger in/out settings take the first 8 spare bytes after the general block;
    /// when asked, the next 8 carry the current time (milliseconds since 1970-01-01, UTC).
    /// </summary>
    public class DFSounderCMD
    {
        private const int SpareStart = 56;

        private readonly DFControlStruct control = new DFControlStruct { HeadCMD0 = "CMD0".ToCharArray() };

        public uint trigIn;
        public uint trigOut;

        public void SetControlParam(uint controlCommand, uint channelModle, uint pingRate, uint soundSpeed, uint range,
            uint validRange, uint trackGateRatio, uint shallowWaterAlarm, uint calibratePlateDepth, uint calibrateWidth,
            uint upDataControlSwitch, uint parasResetSwitch)
        {
            control.ControlCommand = controlCommand;
            control.SounderChannelModle = channelModle;
            control.PingRate = pingRate;
            control.SoundSpeed = soundSpeed;
            control.Range = range;
            control.ValidRange = validRange;
            control.TrackGateRatio = trackGateRatio;
            control.ShallowWaterAlarm = shallowWaterAlarm;
            control.CalibratePlateDepth = calibratePlateDepth;
            control.CalibrateWidth = calibrateWidth;
            control.UPDataControlSwitch = upDataControlSwitch;
            control.ParasResetSwitch = parasResetSwitch;
        }

        public void SetHParam(uint frequency, uint pulseWidth, uint power, uint gainManual, uint gainTVGK, uint gainTVGB,
            uint powerAbsorbSwitch, uint electricDetectSwitch)
        {
            control.FrequencyH = frequency;
            control.PulseWidthH = pulseWidth;
            control.PowerH = power;
            control.GainManualH = gainManual;
            control.GainTVGKH = gainTVGK;
            control.GainTVGBH = gainTVGB;
            control.PowerAbsorbSwitchH = powerAbsorbSwitch;
            control.ElectricDetectSwitchH = electricDetectSwitch;
        }

        public void SetLParam(uint frequency, uint pulseWidth, uint power, uint gainManual, uint gainTVGK, uint gainTVGB,
            uint powerAbsorbSwitch, uint electricDetectSwitch)
        {
            control.FrequencyL = frequency;
            control.PulseWidthL = pulseWidth;
            control.PowerL = power;
            control.GainManualL = gainManual;
            control.GainTVGKL = gainTVGK;
            control.GainTVGBL = gainTVGB;
            control.PowerAbsorbSwitchL = powerAbsorbSwitch;
            control.ElectricDetectSwitchL = electricDetectSwitch;
        }

        /// <summary>
        /// The frame; with isSendTime the sounder also gets the time.
        /// </summary>
        public byte[] CreateCMDDF(bool isSendTime)
        {
            control.NumberOfBytesInCMDatagram = (uint)control.ToBytes().Length;
            byte[] frame = control.ToBytes();
            BitConverter.GetBytes(trigIn).CopyTo(frame, SpareStart);
            BitConverter.GetBytes(trigOut).CopyTo(frame, SpareStart + 4);
            if (isSendTime)
            {
                long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
                BitConverter.GetBytes(now).CopyTo(frame, SpareStart + 8);
            }
            return frame;
        }
    }
}
