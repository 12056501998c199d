/*
 * Converts a sounder control frame to and from this object's fields, and raises change events when
 * those fields are set through their properties. FromByte copies a received byte array field by
 * field, mostly straight into the backing fields, so most of the copy raises no events. ToBytes
 * builds an outgoing frame from the public getters. That frame uses its own field order and zero
 * padding, which is not the layout FromByte reads. Most numeric setters raise ParamChange only
 * when the value differs, and several replace a zero with a default. The two AutoControlOption
 * getters ignore their stored value and rebuild a bitmask from the shared SounderConfig objects on
 * every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public partial class DFControlStruct
    {
        /// <summary>
        /// FromByte fills this with 8 characters from the start of the frame. ToBytes writes back
        /// one ASCII byte per character, so the array's length decides the offset of every field
        /// after it in the outgoing frame.
        /// </summary>
        public char[] HeadCMD0;
        /// <summary>
        /// FromByte reads this from bytes 4–7. ToBytes writes it back unchanged, without
        /// recomputing it from the size of the frame it builds.
        /// </summary>
        public UInt32 NumberOfBytesInCMDatagram;

        /// <summary>
        /// Raised by most numeric setters after a real change. FromByte bypasses those setters, so
        /// it raises this only through SoundSpeed.
        /// </summary>
        public event Action ParamChange;
        /// <summary>
        /// Carries the low-channel pulse width as stored, after a 0 has been replaced by 3. It is
        /// raised after ParamChange.
        /// </summary>
        public event Action<UInt32> ValueChangeL;
        /// <summary>
        /// Carries the high-channel pulse width as stored, after a 0 has been replaced by 10. It is
        /// raised after ParamChange.
        /// </summary>
        public event Action<UInt32> ValueChangeH;

        /// <summary>
        /// FromByte never fills this. ToBytes writes it directly after the datagram byte count.
        /// </summary>
        private UInt32 _ControlCommand; public UInt32 ControlCommand { get { return _ControlCommand; } set { bool flag = value != this._ControlCommand; if (!flag) return; this._ControlCommand = value; if (ParamChange != null) ParamChange(); } }
        /// <summary>
        /// Neither FromByte nor ToBytes reads or writes TrigIn or TrigOut.
        /// </summary>
        private UInt32 _TrigIn; public UInt32 TrigIn { get { return _TrigIn; } set { bool flag = value != this._TrigIn; if (!flag) return; this._TrigIn = value; if (ParamChange != null) ParamChange(); } }
        private UInt32 _TrigOut; public UInt32 TrigOut { get { return _TrigOut; } set { bool flag = value != this._TrigOut; if (!flag) return; this._TrigOut = value; if (ParamChange != null) ParamChange(); } }
        /// <summary>
        /// The string and bool setters from here down assign every value, equal or not, and raise
        /// no event.
        /// </summary>
        private string _SN; public string SN { get { return _SN; } set { bool flag = value != this._SN; this._SN = value; } }
        private string _Algorithm; public string Algorithm { get { return _Algorithm; } set { bool flag = value != this._Algorithm; this._Algorithm = value; } }
        private string _LinuxVer; public string LinuxVer { get { return _LinuxVer; } set { bool flag = value != this._LinuxVer; this._LinuxVer = value; } }
        private string _FPGAVer; public string FPGAVer { get { return _FPGAVer; } set { bool flag = value != this._FPGAVer; this._FPGAVer = value; } }
        private string _LinuxApp; public string LinuxApp { get { return _LinuxApp; } set { bool flag = value != this._LinuxApp; this._LinuxApp = value;  } }
        private bool _IsHD680; public bool IsHD680 { get { return _IsHD680; } set { bool flag = value != this._IsHD680; this._IsHD680 = value;  } }

        private bool _IsAdmin; public bool IsAdmin { get { return _IsAdmin; } set { bool flag = value != this._IsAdmin; this._IsAdmin = value; } }

        /// <summary>
        /// Each read rebuilds a bitmask from SounderConfig: 1 for auto power, 2 for auto TVG B
        /// gain, 4 for auto threshold, 8 for an Auto pulse-width mode and 16 for auto range. For
        /// example, auto power plus auto range gives 1 + 16 = 17. A value assigned through the
        /// setter is overwritten on the next read.
        /// </summary>
        private UInt32 _AutoControlOptionH = 0; public UInt32 AutoControlOptionH
        {
            get
            {
                // Resetting to 0 first stops bits from an earlier read being added a second time.
                this._AutoControlOptionH = 0;
                if (SounderConfig.DFAutoControl.IsAutoPowerH)
                {
                    this._AutoControlOptionH++;
                }
                if (SounderConfig.DFAutoControl.IsAutoGainTVGBH)
                {
                    this._AutoControlOptionH += 2;
                }
                if (SounderConfig.DFAutoControl.IsAutoThresholdH)
                {
                    this._AutoControlOptionH += 4;
                }
                // The mode comes from SounderConfig.DFControlCMD0, not from this object's own
                // PulseWidthModleH.
                if (SounderConfig.DFControlCMD0.PulseWidthModleH == DFSounderParam.DFPulseModle.Auto)
                {
                    this._AutoControlOptionH += 8;
                }
                // High and low channels share one auto-range flag, so bit 16 always has the same
                // value in both options.
                if (SounderConfig.DFSounderSet.IsAutoRange)
                {
                    this._AutoControlOptionH += 16;
                }

                return this._AutoControlOptionH;
            }
            set
            {
                this._AutoControlOptionH = value;
            }
        }
        /// <summary>
        /// Uses the same bit layout as AutoControlOptionH, built from the low-channel flags. For
        /// example, auto gain plus an Auto pulse mode gives 2 + 8 = 10.
        /// </summary>
        private UInt32 _AutoControlOptionL = 0; public UInt32 AutoControlOptionL
        {
            get
            {
                this._AutoControlOptionL = 0;
                if (SounderConfig.DFAutoControl.IsAutoPowerL)
                {
                    this._AutoControlOptionL++;
                }
                if (SounderConfig.DFAutoControl.IsAutoGainTVGBL)
                {
                    this._AutoControlOptionL += 2;
                }
                if (SounderConfig.DFAutoControl.IsAutoThresholdL)
                {
                    this._AutoControlOptionL += 4;
                }
                if (SounderConfig.DFControlCMD0.PulseWidthModleL == DFSounderParam.DFPulseModle.Auto)
                {
                    this._AutoControlOptionL += 8;
                }
                if (SounderConfig.DFSounderSet.IsAutoRange)
                {
                    this._AutoControlOptionL += 16;
                }

                return this._AutoControlOptionL;
            }
            set
            {
                this._AutoControlOptionL = value;
            }
        }

        /// <summary>
        /// Stores the value even when it is unchanged, but raises ParamChange only when it differs.
        /// </summary>
        private UInt32 _SounderChannelModle; public UInt32 SounderChannelModle { get { return _SounderChannelModle; } set { bool flag = value != _SounderChannelModle; this._SounderChannelModle = value; if (flag && ParamChange != null) ParamChange(); } }
        private UInt32 _PingRate; public UInt32 PingRate { get { return _PingRate; } set { bool flag = _PingRate != value; if (!flag) return; this._PingRate = value; if (ParamChange != null) { ParamChange(); } } }
        /// <summary>
        /// The change test runs on the raw value before 0 is replaced by 14800. So when the stored
        /// value is 14800, assigning 0 stores 14800 again and still raises ParamChange, every time. A new
        /// struct holds 14800 too, so no zero speed reaches the settings window (its velocity box starts at 1200).
        /// </summary>
        private UInt32 _SoundSpeed = 14800;  public UInt32 SoundSpeed { get { return _SoundSpeed; } set { bool flag = _SoundSpeed != value; if (!flag) return; this._SoundSpeed = value == 0 ? 14800 : value;  if (ParamChange != null) ParamChange(); } }
        /// <summary>
        /// Same order as SoundSpeed: assigning 0 stores 40, and raises ParamChange each time unless
        /// the stored value is already 0. A new struct holds 40 too, so no zero range reaches the settings
        /// window (its ping rate divides by it).
        /// </summary>
        private UInt32 _Range = 40; public UInt32 Range { get { return _Range; } set { bool flag = _Range != value; if (!flag) return; this._Range = value == 0 ? 40 : value;  if (ParamChange != null) ParamChange(); } }
        /// <summary>
        /// ValidRange through CalibrateWidth all follow the plain rule: an equal value returns
        /// early, and any other value is stored as given before ParamChange fires.
        /// </summary>
        private UInt32 _ValidRange; public UInt32 ValidRange { get { return _ValidRange; } set { bool flag = _ValidRange != value; if (!flag) return; this._ValidRange = value; if (ParamChange != null) ParamChange(); } }
        private UInt32 _TrackGateRatio; public UInt32 TrackGateRatio { get { return _TrackGateRatio; } set { bool flag = _TrackGateRatio != value; if (!flag) return; this._TrackGateRatio = value;  if (ParamChange != null) ParamChange(); } }
        private UInt32 _ShallowWaterAlarm; public UInt32 ShallowWaterAlarm { get { return _ShallowWaterAlarm; } set { bool flag = _ShallowWaterAlarm != value; if (!flag) return; this._ShallowWaterAlarm = value; if (ParamChange != null) ParamChange();; } }
        private UInt32 _CalibratePlateDepth; public UInt32 CalibratePlateDepth { get { return _CalibratePlateDepth; } set { bool flag = _CalibratePlateDepth != value; if (!flag) return; this._CalibratePlateDepth = value; if (ParamChange != null) ParamChange();; } }
        private UInt32 _CalibrateWidth; public UInt32 CalibrateWidth { get { return _CalibrateWidth; } set { bool flag = _CalibrateWidth != value; if (!flag) return; this._CalibrateWidth = value; if (ParamChange != null) ParamChange(); } }

        /// <summary>
        /// FromByte reads this from bytes 44–47, and ToBytes writes it after CalibrateWidth.
        /// </summary>
        private UInt32 _UPDataControlSwitch; public UInt32 UPDataControlSwitch { get { return _UPDataControlSwitch; } set { bool flag = _UPDataControlSwitch != value; if (!flag) return; this._UPDataControlSwitch = value; if (ParamChange != null) ParamChange(); } }
        /// <summary>
        /// Starts at 0. FromByte takes it from bytes 48–51 without raising ParamChange.
        /// </summary>
        private UInt32 _ParasResetSwitch = 0; public UInt32 ParasResetSwitch { get { return _ParasResetSwitch; } set { bool flag = _ParasResetSwitch != value; if (!flag) return; this._ParasResetSwitch = value; if (ParamChange != null) { ParamChange(); } } }

        /// <summary>
        /// FromByte reads this from bytes 60–63, after an 8-byte gap.
        /// </summary>
        private UInt32 _FrequencyH = 0; public UInt32 FrequencyH { get { return _FrequencyH; } set { bool flag = this._FrequencyH != value; if (!flag) return; this._FrequencyH = value; if (ParamChange != null)ParamChange(); } }
        private UInt32 _PulseWidthH; public UInt32 PulseWidthH 
        {
            get
            {
                return _PulseWidthH;
            }
            set
            {
                // The comparison uses the raw value, before a zero is replaced. So when 10 is
                // stored, assigning 0 passes the check, stores 10 again, and raises both events.
                bool flag = _PulseWidthH != value;
                if (!flag)
                {
                    return;
                }
                // A zero width is replaced by 10. FromByte writes the backing field directly, so a
                // 0 in the frame stays 0.
                this._PulseWidthH = value == 0 ? 10 : value;

                if (ParamChange != null) 
                {
                    ParamChange();
                } 

                // Subscribers receive the stored width, so a 0 that was assigned arrives here as
                // 10.
                if (ValueChangeH != null)
                {
                    ValueChangeH(_PulseWidthH);
                }
            } 
        }
        /// <summary>
        /// FromByte and ToBytes do not carry this mode. It reaches the frame only through the
        /// AutoControlOption bits, which read SounderConfig.
        /// </summary>
        private DFSounderParam.DFPulseModle _PulseWidthModleH; public DFSounderParam.DFPulseModle PulseWidthModleH { get { return _PulseWidthModleH; } set { bool flag = _PulseWidthModleH != value; if (!flag) return; this._PulseWidthModleH = value; if (ParamChange != null) ParamChange();; } }
        /// <summary>
        /// A zero power is stored as 1. As with PulseWidthH, assigning 0 while 1 is stored still
        /// raises ParamChange.
        /// </summary>
        private UInt32 _PowerH; public UInt32 PowerH { get { return _PowerH; } set { bool flag = _PowerH != value; if (!flag) return; this._PowerH = value == 0 ? 1 : value;  if (ParamChange != null) ParamChange();; } }
        private UInt32 _GainManualH; public UInt32 GainManualH { get { return _GainManualH; } set { bool flag = _GainManualH != value; if (!flag) return; this._GainManualH = value;  if (ParamChange != null) ParamChange(); } }
        private UInt32 _GainTVGKH; public UInt32 GainTVGKH { get { return _GainTVGKH; } set { bool flag = _GainTVGKH != value; if (!flag) return; this._GainTVGKH = value;  if (ParamChange != null) ParamChange();; } }
        private UInt32 _GainTVGBH; public UInt32 GainTVGBH { get { return _GainTVGBH; } set { bool flag = _GainTVGBH != value; if (!flag) return; this._GainTVGBH = value; if (ParamChange != null) ParamChange();; } }
        private UInt32 _PowerAbsorbSwitchH; public UInt32 PowerAbsorbSwitchH { get { return _PowerAbsorbSwitchH; } set { bool flag = _PowerAbsorbSwitchH != value; if (!flag) return; this._PowerAbsorbSwitchH = value; if (ParamChange != null) ParamChange(); } }
        private UInt32 _ElectricDetectSwitchH; public UInt32 ElectricDetectSwitchH { get { return _ElectricDetectSwitchH; } set { bool flag = _ElectricDetectSwitchH != value; if (!flag) return; this._ElectricDetectSwitchH = value; if (ParamChange != null) ParamChange(); } }
        private UInt32 _FrequencyL; public UInt32 FrequencyL { get { return _FrequencyL; } set { bool flag = _FrequencyL != value; if (!flag) return; this._FrequencyL = value; if (ParamChange != null) ParamChange(); } }
        /// <summary>
        /// Mirrors PulseWidthH, but the zero substitute is 3 and the event raised is ValueChangeL.
        /// </summary>
        private UInt32 _PulseWidthL; public UInt32 PulseWidthL 
        { 
            get
            {
                return _PulseWidthL;
            }
            set
            {
                bool flag = _PulseWidthL != value;
                if (!flag)
                {
                    return;
                }
                // A zero width becomes 3. FromByte bypasses this substitution.
                this._PulseWidthL = value == 0 ? 3 : value;

                if (ParamChange != null) 
                {
                    ParamChange(); 
                } 

                if (ValueChangeL != null)
                {
                    ValueChangeL(_PulseWidthL);
                }
            } 
        }
        /// <summary>
        /// The low-channel pulse mode also sits outside both frames.
        /// </summary>
        private DFSounderParam.DFPulseModle _PulseWidthModleL; public DFSounderParam.DFPulseModle PulseWidthModleL { get { return _PulseWidthModleL; } set { bool flag = _PulseWidthModleL != value; if (!flag) return; this._PulseWidthModleL = value; if (ParamChange != null) ParamChange(); } }
        /// <summary>
        /// A zero power is stored as 1, in the same way as PowerH.
        /// </summary>
        private UInt32 _PowerL; public UInt32 PowerL { get { return _PowerL; } set { bool flag = _PowerL != value; if (!flag) return; this._PowerL = value == 0 ? 1 : value; if (ParamChange != null)  ParamChange(); } }
        private UInt32 _GainManualL; public UInt32 GainManualL { get { return _GainManualL; } set { bool flag = _GainManualL != value; if (!flag) return; this._GainManualL = value; if (ParamChange != null) ParamChange(); } }
        private UInt32 _GainTVGKL; public UInt32 GainTVGKL { get { return _GainTVGKL; } set { bool flag = _GainTVGKL != value; if (!flag) return; this._GainTVGKL = value;  if (ParamChange != null) ParamChange();; } }
        private UInt32 _GainTVGBL; public UInt32 GainTVGBL { get { return _GainTVGBL; } set { bool flag = _GainTVGBL != value; if (!flag) return; this._GainTVGBL = value; if (ParamChange != null) ParamChange();; } }
        private UInt32 _PowerAbsorbSwitchL; public UInt32 PowerAbsorbSwitchL { get { return _PowerAbsorbSwitchL; } set { bool flag = _PowerAbsorbSwitchL != value; if (!flag) return; this._PowerAbsorbSwitchL = value; if (ParamChange != null) ParamChange();; } }
        private UInt32 _ElectricDetectSwitchL; public UInt32 ElectricDetectSwitchL { get { return _ElectricDetectSwitchL; } set { bool flag = _ElectricDetectSwitchL != value; if (!flag) return; this._ElectricDetectSwitchL = value; if (ParamChange != null)ParamChange(); } }

        /// <summary>
        /// FromByte reads this from bytes 132–135, but ToBytes never writes it.
        /// </summary>
        private UInt32 _LastPingDepth; public UInt32 LastPingDepth { get { return _LastPingDepth; } set { bool flag = _LastPingDepth != value; if (!flag) return; this._LastPingDepth = value; if (ParamChange != null) { ParamChange(); } } }

        /// <summary>
        /// FromByte reads this from bytes 136–139, but ToBytes never writes it.
        /// </summary>
        private UInt32 _RawDataUpload; public UInt32 RawDataUpload { get { return _RawDataUpload; } set { bool flag = _RawDataUpload != value; if (!flag) return; this._RawDataUpload = value; if (ParamChange != null) ParamChange();; } }

        /// <summary>
        /// Reads fixed offsets in the machine's byte order and returns true once every field has
        /// been read. The array needs at least 140 bytes.
        /// </summary>
        public bool FromByte(byte[] ping)
        {
            try
            {
                int offset = 0;

                // Takes 8 characters but advances the offset by only 4, so the datagram byte count
                // is read from bytes 4–7. Those are the same bytes that form the last four header
                // characters.
                this.HeadCMD0 = Encoding.ASCII.GetChars((byte[])ping, offset, 8);
                offset += 4; //CMD0包头

                this.NumberOfBytesInCMDatagram = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节CM数据报字节数
                // Writing backing fields here raises no ParamChange, ValueChange or zero
                // substitution for this field and most that follow.
                this._PingRate = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节ping频率
                // This is the only field read through its property. A 0 in the frame is stored as
                // 14800, and a changed value raises ParamChange during parsing.
                this.SoundSpeed = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节声速
                this._SounderChannelModle = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节测深通道模式
                // Written to the backing field, so a 0 in the frame stays 0 here, unlike a 0
                // assigned through Range.
                this._Range = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节量程
                this._ValidRange = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节有效量程
                this._TrackGateRatio = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节测底波门区域比例

                this._ShallowWaterAlarm = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节浅水报警
                this._CalibratePlateDepth = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节标校板深度

                this._CalibrateWidth = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节标校板宽度
                this._UPDataControlSwitch = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节上传数据控制
                this._ParasResetSwitch = BitConverter.ToUInt32(ping, offset);
                // Advances 12 bytes: 4 for ParasResetSwitch, then it skips bytes 52–59, so
                // FrequencyH starts at 60.
                offset += 12; //4字节参数复位开关，跳过8字节
                this._FrequencyH = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节高频换能器频率
                this._PulseWidthH = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节高频换能器脉宽
                this._PowerH = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节高频换能器发射功率
                this._GainManualH = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节高频换能器手动增益
                this._GainTVGKH = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节高频换能器TVG拐点系数
                this._GainTVGBH = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节高频换能器TVG B系数
                this._PowerAbsorbSwitchH = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节高频换能器功率吸尽控制开关
                this._ElectricDetectSwitchH = BitConverter.ToUInt32(ping, offset);
                // Advances 12 bytes: 4 for ElectricDetectSwitchH, then it skips bytes 92–99, so
                // FrequencyL starts at 100.
                offset += 12; //4字节高频换能器电检测开关，跳过8字节
                this._FrequencyL = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节低频换能器频率
                this._PulseWidthL = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节低频换能器脉宽
                this._PowerL = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节低频换能器发射功率
                this._GainManualL = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节低频换能器手动增益
                this._GainTVGKL = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节低频换能器TVG拐点系数
                this._GainTVGBL = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节低频换能器TVG B系数
                this._PowerAbsorbSwitchL = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节低频换能器功率吸尽控制开关
                this._ElectricDetectSwitchL = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节低频换能器电检测开关
                this._LastPingDepth = BitConverter.ToUInt32(ping, offset);
                offset += 4; //4字节最近一次ping所用水深值
                // This is the last field, at bytes 136–139. The final offset of 140 is not used
                // afterwards.
                this._RawDataUpload = BitConverter.ToUInt32(ping, offset);
                offset += 4; //本次是否上传原始数据

                return true;
            }
            catch
            {
                // A null or too-short array throws, and the exception ends up here. Fields
                // assigned before the failure keep their new values, so a false result can leave
                // the object partly updated.
                return false;
            }
        }

        /// <summary>
        /// Builds the command frame from the public getters and raises no events.
        /// </summary>
        public byte[] ToBytes()
        {
            List<byte> cmd = new List<byte>();

            // The header adds as many bytes as HeadCMD0 has characters. A null HeadCMD0 throws
            // here, and no handler catches it.
            cmd.AddRange(Encoding.ASCII.GetBytes(HeadCMD0));
            cmd.AddRange(BitConverter.GetBytes(NumberOfBytesInCMDatagram));

            // The order differs from FromByte: ControlCommand is inserted, and SounderChannelModle
            // comes before PingRate. With an 8-character header, ControlCommand is at byte 12 and
            // PingRate at byte 20.
            cmd.AddRange(BitConverter.GetBytes(ControlCommand));
            cmd.AddRange(BitConverter.GetBytes(SounderChannelModle));
            cmd.AddRange(BitConverter.GetBytes(PingRate));
            cmd.AddRange(BitConverter.GetBytes(SoundSpeed));
            cmd.AddRange(BitConverter.GetBytes(this.Range));
            cmd.AddRange(BitConverter.GetBytes(ValidRange));
            cmd.AddRange(BitConverter.GetBytes(TrackGateRatio));
            cmd.AddRange(BitConverter.GetBytes(ShallowWaterAlarm));
            cmd.AddRange(BitConverter.GetBytes(CalibratePlateDepth));
            cmd.AddRange(BitConverter.GetBytes(CalibrateWidth));
            cmd.AddRange(BitConverter.GetBytes(UPDataControlSwitch));
            cmd.AddRange(BitConverter.GetBytes(ParasResetSwitch));
            // Adds 32 zero bytes after ParasResetSwitch. With an 8-character header they fill
            // bytes 60–91, so FrequencyH starts at 92.
            cmd.AddRange(new byte[32]);

            cmd.AddRange(BitConverter.GetBytes(FrequencyH));
            cmd.AddRange(BitConverter.GetBytes(PulseWidthH));
            cmd.AddRange(BitConverter.GetBytes(PowerH));
            cmd.AddRange(BitConverter.GetBytes(GainManualH));
            cmd.AddRange(BitConverter.GetBytes(GainTVGKH));
            cmd.AddRange(BitConverter.GetBytes(GainTVGBH));
            cmd.AddRange(BitConverter.GetBytes(PowerAbsorbSwitchH));
            cmd.AddRange(BitConverter.GetBytes(ElectricDetectSwitchH));
            // Adds 32 zero bytes between the high-channel and low-channel blocks.
            cmd.AddRange(new byte[32]);
            cmd.AddRange(BitConverter.GetBytes(FrequencyL));
            cmd.AddRange(BitConverter.GetBytes(PulseWidthL));
            cmd.AddRange(BitConverter.GetBytes(PowerL));
            cmd.AddRange(BitConverter.GetBytes(GainManualL));

            cmd.AddRange(BitConverter.GetBytes(GainTVGKL));
            cmd.AddRange(BitConverter.GetBytes(GainTVGBL));
            cmd.AddRange(BitConverter.GetBytes(PowerAbsorbSwitchL));
            cmd.AddRange(BitConverter.GetBytes(ElectricDetectSwitchL));
            // Ends the frame with 32 zero bytes. TrigIn, TrigOut, LastPingDepth, RawDataUpload and
            // the auto options are not written.
            cmd.AddRange(new byte[32]);
            // The length is the header's character count plus 212 bytes, so an 8-character header
            // gives a 220-byte frame.
            var res= cmd.ToArray();
            return res;
        }
    }
}
