/*
 * Processes one ping from a dual-frequency sounder. Execute converts the high- and low-frequency
 * sample words to signed floats and packs them, with settings read from SounderConfig, into native
 * structures and unmanaged buffers. It then calls the native DataExecute routine, copies its
 * outputs back, and turns them into a WaveData result for each active channel. The two Kalman
 * states and the two 30-entry bottom-depth history arrays are static, so all instances share them
 * and each successful call continues from the state left by the previous one. A successful call
 * can also write pulse width, range and algorithm text back into SounderConfig, which the next
 * call reads again.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using QUADATIA.TalsaTec.SounderCollection;
using static QUADATIA.TalsaTec.SounderCollection.DFSounderParam;
using HCollector.DataSturct;

namespace DFAutoControl
{
    /// <summary>
    /// Holds the latest processed result for each channel; Execute must be called before the two
    /// result properties carry anything but an empty WaveData.
    /// </summary>
    public class DFDataCalculate
    {
        /// <summary>
        /// 参数设置
        /// </summary>
        DFAutoControlParam _DFAutoControl;

        /// <summary>
        /// Execute replaces this object on every call instead of changing it, so a caller that kept
        /// the old reference keeps the previous ping's result.
        /// </summary>
        WaveData _processedWaveDataL = new WaveData();
        /// <summary>
        /// 结果——低频波数据
        /// </summary>
        public WaveData ProcessedWaveDataL
        {
            get { return _processedWaveDataL; }
        }

        WaveData _processedWaveDataH = new WaveData();
        /// <summary>
        /// 结果——高频波数据
        /// </summary>
        public WaveData ProcessedWaveDataH
        {
            get { return _processedWaveDataH; }
        }

        DFAutoControls _acp;
        /// <summary>
        /// Static Kalman states, one per channel: they are marshalled into the native call and
        /// replaced by what it wrote back, but only when the call does not throw.
        /// </summary>
        static KalmanParam1D _KalmanDataL;
        static KalmanParam1D _KalmanDataH;

        /// <summary>
        /// Shared bottom-depth histories that the native routine reads and rewrites on each call;
        /// their length of 30 also sets the size of the unmanaged buffers allocated for them.
        /// </summary>
        public static float[] HighButtomDepthSave = new float[30];
        public static float[] LowButtomDepthSave = new float[30];

        private Object pro_request_lock = new Object();
        List<UInt32> lpow;

        public DFDataCalculate()
        {
            // Range steps for GetNextRange, which takes the first entry above the current range,
            // so this list must stay in ascending order.
            lpow = new List<UInt32>() { 10, 20, 40, 80, 160, 320, 640, 1280, 2000 };
            _DFAutoControl  = SounderConfig.DFAutoControl;
        }

        //处理结果：原始波形数据、深度
        [DllImport("DualFreSounder", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        public static extern void DataExecute(IntPtr reSignal,
                                             [MarshalAs(UnmanagedType.Struct)] SignalInfo signalInfo,
                                             [MarshalAs(UnmanagedType.Struct)] SysSettings sysSetting,
                                             [MarshalAs(UnmanagedType.Struct)] DFAutoControls acp,
                                             IntPtr HighAmpValue, IntPtr highDepthList,
                                             IntPtr LowAmpValue, IntPtr lowDepthList,
                                             IntPtr HighButtomDepth, IntPtr HighButtomDepthSave,
                                             IntPtr LowButtomDepth, IntPtr LowButtomDepthSave,
                                             IntPtr refacp, IntPtr kalmanH, IntPtr kalmanL);

        /// <summary>
        /// In the .NET Framework this attribute lets the catch below also receive corrupted-state
        /// exceptions, such as an access violation raised inside the native routine, instead of the
        /// process terminating.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool Execute(uint[] intHighWaveDataArry, uint[] intLowWaveDataArry, UInt32 range)
        {
            float[] binarr;
            // The combined array holds all high-frequency samples followed by all low-frequency
            // samples; the native side splits it using the two lengths in signalInfo.
            binarr = ConvertWaveData(intHighWaveDataArry, intLowWaveDataArry);

            SignalInfo signalInfo = new SignalInfo()
            {
                LenHighSignal = (uint)intHighWaveDataArry.Length,
                LenLowSignal = (uint)intLowWaveDataArry.Length,
                HighFreq = SounderConfig.DFControlCMD0.FrequencyH, //高探头频率
                LowFreq = SounderConfig.DFControlCMD0.FrequencyL, //低探头频率
            };

            // SoundVel is SoundSpeed × 0.1 truncated to an integer, so a SoundSpeed of 15000 gives
            // 1500; the blind zones are scaled by 15000 divided by SoundSpeed.
            SysSettings SysSetting = new SysSettings()
            {
                WorkMode = SounderConfig.DFControlCMD0.SounderChannelModle,
                SoundVel = (uint)(SounderConfig.DFControlCMD0.SoundSpeed * 0.1),
                SearchNum = 1,
                RangeL = (float)(SounderConfig.DFControlCMD0.Range),
                RangeH = (float)(SounderConfig.DFControlCMD0.Range),
                LowBlindZone = (float)(_DFAutoControl.LowBlindZone / SounderConfig.DFControlCMD0.SoundSpeed * 15000), //低频盲区
                HighBlindZone = (float)(_DFAutoControl.HighBlindZone / SounderConfig.DFControlCMD0.SoundSpeed * 15000),  //高频盲区
                //
                RefRangeMax = 0,
                RefRangeMin = 0,
                //
                IsPercentageGateL = SounderConfig.DFAutoControl.IsPercentageGateL,
                IsPercentageGateH = SounderConfig.DFAutoControl.IsPercentageGateH,
                PercentageGateL = (uint)(_DFAutoControl.IsPercentageGateL == 1 ? SounderConfig.DFAutoControl.PercentageGateL : 10),
                ValueGateL = (_DFAutoControl.IsPercentageGateL == 0 ? SounderConfig.DFAutoControl.ValueGateL : 0.5f),
                PercentageGateH = (uint)(_DFAutoControl.IsPercentageGateH == 1 ? SounderConfig.DFAutoControl.PercentageGateH : 10),
                ValueGateH = (_DFAutoControl.IsPercentageGateH == 0 ? SounderConfig.DFAutoControl.ValueGateH : 0.5f),
                //
                TrackSpeedL = SounderConfig.DFAutoControl.TrackSpeedL,
                TrackSpeedH = SounderConfig.DFAutoControl.TrackSpeedH,
                CatchValueL = SounderConfig.DFAutoControl.CatchValueL,
                CatchValueH = SounderConfig.DFAutoControl.CatchValueH,
                ErrorValueNumL = SounderConfig.DFAutoControl.ErrorValueNumL,
                ErrorValueNumH = SounderConfig.DFAutoControl.ErrorValueNumH,

                IsManualCatchL = SounderConfig.DFAutoControl.IsManualCatchL,
                IsManualCatchH = SounderConfig.DFAutoControl.IsManualCatchH,
            };

            DFAutoControls acp = new DFAutoControls()
            {
                PulseWidthValueL = (uint)SounderConfig.DFControlCMD0.PulseWidthL,
                PowerValueL = (uint)SounderConfig.DFControlCMD0.PowerL,
                GainTVGBL = (uint)SounderConfig.DFControlCMD0.GainTVGBL,
                GainTVGKL = (uint)SounderConfig.DFControlCMD0.GainTVGKL,
                AutoControlOptionL = (uint)SounderConfig.DFControlCMD0.AutoControlOptionL,
                ThresholdL = (uint)(_DFAutoControl.ThresholdL * 10),
                ReserveL1 = 0,
                ReserveL2 = 0,
                ReserveL3 = 0,
                ReserveL4 = 0,
                ReserveL5 = 0,
                ReserveL6 = 0,

                PulseWidthValueH = (uint)SounderConfig.DFControlCMD0.PulseWidthH,
                PowerValueH = (uint)SounderConfig.DFControlCMD0.PowerH,
                GainTVGBH = (uint)SounderConfig.DFControlCMD0.GainTVGBH,
                GainTVGKH = (uint)SounderConfig.DFControlCMD0.GainTVGKH,
                AutoControlOptionH = (uint)SounderConfig.DFControlCMD0.AutoControlOptionH,
                ThresholdH = (uint)(_DFAutoControl.ThresholdH * 10),
                RangeOverLow = 0,
                ReserveH2 = 0,
                ReserveH3 = 0,
                ReserveH4 = 0,
                ReserveH5 = 0,
                ReserveH6 = 0,
            };

            // The output arrays are allocated at their final sizes and zero-filled, then copied
            // into unmanaged memory, so the native routine starts from zeros and has room for one
            // value per input sample; SearchNum of 1 gives one bottom depth per channel.
            float[] tmpHighDepthList = new float[signalInfo.LenHighSignal];
            float[] tmpLowDepthList = new float[signalInfo.LenLowSignal];
            float[] tmpHighAmpValue = new float[signalInfo.LenHighSignal];
            float[] tmpLowAmpValue = new float[signalInfo.LenLowSignal];
            float[] tmpHighButtomDepth = new float[SysSetting.SearchNum];
            float[] tmpLowButtomDepth = new float[SysSetting.SearchNum];

            IntPtr reListPtr = Marshal.AllocHGlobal(binarr.Length * sizeof(Single));
            Marshal.Copy(binarr, 0, reListPtr, binarr.Length);

            IntPtr HighAmpValue = Marshal.AllocHGlobal((int)signalInfo.LenHighSignal * sizeof(Single));
            Marshal.Copy(tmpHighAmpValue, 0, HighAmpValue, tmpHighAmpValue.Length);
            IntPtr highDepthList = Marshal.AllocHGlobal((int)signalInfo.LenHighSignal * sizeof(Single));
            Marshal.Copy(tmpHighDepthList, 0, highDepthList, tmpHighDepthList.Length);
            IntPtr LowAmpValue = Marshal.AllocHGlobal((int)signalInfo.LenLowSignal * sizeof(Single));
            Marshal.Copy(tmpLowAmpValue, 0, LowAmpValue, tmpLowAmpValue.Length);
            IntPtr lowDepthList = Marshal.AllocHGlobal((int)signalInfo.LenLowSignal * sizeof(Single));
            Marshal.Copy(tmpLowDepthList, 0, lowDepthList, tmpLowDepthList.Length);

            IntPtr HighButtomDepth = Marshal.AllocHGlobal((int)SysSetting.SearchNum * sizeof(Single));
            Marshal.Copy(tmpHighButtomDepth, 0, HighButtomDepth, tmpHighButtomDepth.Length);
            IntPtr reTestPtr_LowButtomDepth = Marshal.AllocHGlobal((int)SysSetting.SearchNum * sizeof(Single));
            Marshal.Copy(tmpLowButtomDepth, 0, reTestPtr_LowButtomDepth, tmpLowButtomDepth.Length);

            IntPtr reTestPtr_HighButtomDepthSave = Marshal.AllocHGlobal(HighButtomDepthSave.Length * sizeof(Single));
            Marshal.Copy(HighButtomDepthSave, 0, reTestPtr_HighButtomDepthSave, HighButtomDepthSave.Length);
            IntPtr reTestPtr_LowButtomDepthSave = Marshal.AllocHGlobal(LowButtomDepthSave.Length * sizeof(Single));
            Marshal.Copy(LowButtomDepthSave, 0, reTestPtr_LowButtomDepthSave, LowButtomDepthSave.Length);

            // The same native buffer serves as input and output: _acp goes in, and the values the
            // routine writes are read back into the local refacp, not into _acp.
            IntPtr refacp_Ptr = Marshal.AllocHGlobal(Marshal.SizeOf(_acp));
            Marshal.StructureToPtr(_acp, refacp_Ptr, false);
            IntPtr kalmanHPtr = Marshal.AllocHGlobal(Marshal.SizeOf(_KalmanDataH));
            Marshal.StructureToPtr(_KalmanDataH, kalmanHPtr, false);
            IntPtr kalmanLPtr = Marshal.AllocHGlobal(Marshal.SizeOf(_KalmanDataL));
            Marshal.StructureToPtr(_KalmanDataL, kalmanLPtr, false);

            // The settings structures go by value, and all arrays and state go by pointer to
            // unmanaged buffers; nothing is copied back unless the call returns without throwing.
            try
            {
                DataExecute(
                  reListPtr,
                  signalInfo,
                  SysSetting,
                  acp,
                  HighAmpValue,
                  highDepthList,
                  LowAmpValue,
                  lowDepthList,
                  HighButtomDepth,
                  reTestPtr_HighButtomDepthSave,
                  reTestPtr_LowButtomDepth,
                  reTestPtr_LowButtomDepthSave,
                  refacp_Ptr,
                  kalmanHPtr,
                  kalmanLPtr);
            }
            catch (Exception)
            {
                // On failure each active channel gets an empty, invalid result and every unmanaged
                // buffer is freed here. The static Kalman states and depth histories keep their
                // values from before the call.
                if (SounderConfig.DFControlCMD0.SounderChannelModle != 1)
                {
                    _processedWaveDataL = new WaveData()
                    {
                        ElementList = new WaveDataElement[0],
                        DataType = WaveDataType.WaveDataL,
                        DepthOutput = 0,
                        DepthValid = false,
                        Time = DateTime.Now,
                    };
                }
                if (SounderConfig.DFControlCMD0.SounderChannelModle != 2)
                {
                    _processedWaveDataH = new WaveData()
                    {
                        ElementList = new WaveDataElement[0],
                        DataType = WaveDataType.WaveDataH,
                        DepthOutput = 0,
                        DepthValid = false,
                        Time = DateTime.Now,
                    };
                }
                Marshal.FreeHGlobal(reListPtr);
                Marshal.FreeHGlobal(HighAmpValue);
                Marshal.FreeHGlobal(highDepthList);
                Marshal.FreeHGlobal(LowAmpValue);
                Marshal.FreeHGlobal(lowDepthList);
                Marshal.FreeHGlobal(HighButtomDepth);
                Marshal.FreeHGlobal(reTestPtr_HighButtomDepthSave);
                Marshal.FreeHGlobal(reTestPtr_LowButtomDepth);
                Marshal.FreeHGlobal(reTestPtr_LowButtomDepthSave);
                Marshal.FreeHGlobal(refacp_Ptr);
                Marshal.FreeHGlobal(kalmanHPtr);
                Marshal.FreeHGlobal(kalmanLPtr);
                return false;
            }

            // Copies the native outputs back; the two history arrays are overwritten in place, so
            // every instance sees the updated history.
            Marshal.Copy(HighAmpValue, tmpHighAmpValue, 0, tmpHighAmpValue.Length);
            Marshal.Copy(highDepthList, tmpHighDepthList, 0, tmpHighDepthList.Length);
            Marshal.Copy(LowAmpValue, tmpLowAmpValue, 0, tmpLowAmpValue.Length);
            Marshal.Copy(lowDepthList, tmpLowDepthList, 0, tmpLowDepthList.Length);
            Marshal.Copy(HighButtomDepth, tmpHighButtomDepth, 0, tmpHighButtomDepth.Length);
            Marshal.Copy(reTestPtr_HighButtomDepthSave, HighButtomDepthSave, 0, HighButtomDepthSave.Length);
            Marshal.Copy(reTestPtr_LowButtomDepth, tmpLowButtomDepth, 0, tmpLowButtomDepth.Length);
            Marshal.Copy(reTestPtr_LowButtomDepthSave, LowButtomDepthSave, 0, LowButtomDepthSave.Length);

            DFAutoControls refacp = (DFAutoControls)Marshal.PtrToStructure(refacp_Ptr, typeof(DFAutoControls));
            _KalmanDataH = (KalmanParam1D)Marshal.PtrToStructure(kalmanHPtr, typeof(KalmanParam1D));
            _KalmanDataL = (KalmanParam1D)Marshal.PtrToStructure(kalmanLPtr, typeof(KalmanParam1D));

            // SounderChannelModle 1 skips this low-frequency block and 2 skips the high-frequency
            // block below; any other value builds both results.
            if (SounderConfig.DFControlCMD0.SounderChannelModle != 1)
            {
                // DepthOutput is the bottom depth × SoundSpeed × 0.1 / 1500, rounded to two
                // decimals and then × 100. For example, depth 10.0 at SoundSpeed 15000 gives 10 ×
                // 1500 / 1500 = 10.00, which becomes 1000 before the draft and heave adjustment
                // below.
                _processedWaveDataL = new WaveData()
                {
                    ElementList = BuildElements(tmpLowAmpValue, tmpLowDepthList),
                    DataType = WaveDataType.WaveDataL,
                    DepthOutput = (int)(Math.Round(tmpLowButtomDepth[0] * (float)SounderConfig.DFControlCMD0.SoundSpeed * 0.1 / 1500d, 2) * 100d),
                    DepthValid = true,
                    Power = (int)refacp.PowerValueL - 185,
                    Gain = (int)refacp.GainTVGBL,
                    Threshold = (int)refacp.ThresholdL / 10,
                    Draft = (int)SounderConfig.DFSounderSet.Draft,
                    Heave = (int)SounderConfig.DFSounderSet.Heave,
                    SoundVelocity = SounderConfig.DFControlCMD0.SoundSpeed * 0.1,
                    Time = DateTime.Now,
                };
                // When the pulse mode is the enum's default value and the native routine proposed
                // a non-zero width, that width is stored in the config so the next call sends it.
                if (SounderConfig.DFControlCMD0.PulseWidthModleL == default(DFPulseModle) && refacp.PulseWidthValueL != 0)
                {
                    SounderConfig.DFControlCMD0.PulseWidthL = refacp.PulseWidthValueL;
                }
                // Runs after the initializer because it needs Draft and Heave already truncated to
                // int: 1000 with Draft 50 and Heave 10 becomes 1040.
                _processedWaveDataL.DepthOutput = _processedWaveDataL.DepthOutput + (_processedWaveDataL.Draft - _processedWaveDataL.Heave);

                if (SounderConfig.DFSounderSet.IsAutoRange && refacp.RangeOverLow == 1)
                {
                    // GetNextRange steps from the range argument, not from the config value, so
                    // when both channel blocks run they store the same next step and the range
                    // advances once, not twice.
                    SounderConfig.DFControlCMD0.Range = GetNextRange(range);
                }
                string reserveL = refacp.ReserveL1.ToString();
                // Only a decimal form longer than 7 digits is decoded: for 12345678 the text
                // becomes "56", "7" and "8" joined by the separator. int.Parse drops leading
                // zeros, so digits "05" become "5".
                if (reserveL.Length > 7)
                {
                    string separator = (string)ResourceLookup.Get(1326);
                    SounderConfig.DFControlCMD0.Algorithm = int.Parse(reserveL.Substring(4, 2)).ToString() + separator
                        + int.Parse(reserveL.Substring(6, 1)).ToString() + separator
                        + int.Parse(reserveL.Substring(7, 1)).ToString();
                }
            }

            if (SounderConfig.DFControlCMD0.SounderChannelModle != 2)
            {
                _processedWaveDataH = new WaveData()
                {
                    ElementList = BuildElements(tmpHighAmpValue, tmpHighDepthList),
                    DataType = WaveDataType.WaveDataH,
                    DepthOutput = (int)(Math.Round(tmpHighButtomDepth[0] * (float)SounderConfig.DFControlCMD0.SoundSpeed * 0.1 / 1500d, 2) * 100d),
                    DepthValid = true,
                    Power = (int)refacp.PowerValueH - 185,
                    Gain = (int)refacp.GainTVGBH,
                    Threshold = (int)refacp.ThresholdH / 10,
                    Draft = (int)SounderConfig.DFSounderSet.Draft,
                    Heave = (int)SounderConfig.DFSounderSet.Heave,
                    SoundVelocity = SounderConfig.DFControlCMD0.SoundSpeed * 0.1,
                    Time = DateTime.Now,
                };
                if (SounderConfig.DFControlCMD0.PulseWidthModleH == default(DFPulseModle) && refacp.PulseWidthValueH != 0)
                {
                    SounderConfig.DFControlCMD0.PulseWidthH = refacp.PulseWidthValueH;
                }
                _processedWaveDataH.DepthOutput = _processedWaveDataH.DepthOutput + (_processedWaveDataH.Draft - _processedWaveDataH.Heave);

                if (SounderConfig.DFSounderSet.IsAutoRange && refacp.RangeOverLow == 1)
                {
                    SounderConfig.DFControlCMD0.Range = GetNextRange(range);
                }
                // This block decodes the same ReserveL1 field as the low-frequency block, so when
                // both run the algorithm text is set twice from the same value.
                string reserveH = refacp.ReserveL1.ToString();
                if (reserveH.Length > 7)
                {
                    string separator = (string)ResourceLookup.Get(1326);
                    SounderConfig.DFControlCMD0.Algorithm = int.Parse(reserveH.Substring(4, 2)).ToString() + separator
                        + int.Parse(reserveH.Substring(6, 1)).ToString() + separator
                        + int.Parse(reserveH.Substring(7, 1)).ToString();
                }
            }

            // Success path: every buffer allocated above is freed once, matching the frees in the
            // failure path.
            Marshal.FreeHGlobal(reListPtr);
            Marshal.FreeHGlobal(HighAmpValue);
            Marshal.FreeHGlobal(highDepthList);
            Marshal.FreeHGlobal(LowAmpValue);
            Marshal.FreeHGlobal(lowDepthList);
            Marshal.FreeHGlobal(HighButtomDepth);
            Marshal.FreeHGlobal(reTestPtr_HighButtomDepthSave);
            Marshal.FreeHGlobal(reTestPtr_LowButtomDepth);
            Marshal.FreeHGlobal(reTestPtr_LowButtomDepthSave);
            Marshal.FreeHGlobal(refacp_Ptr);
            Marshal.FreeHGlobal(kalmanHPtr);
            Marshal.FreeHGlobal(kalmanLPtr);
            return true;
        }

        /// <summary>
        /// 记录 自适应调整后的发射参数
        /// </summary>
        /// <param name="o"></param>
        private void LogTransmitParams(string o)
        {
            // The file name carries the time to the second, and FileMode.Create replaces an
            // existing file, so two calls in the same second leave only the second string.
            using (FileStream fs =
                new FileStream(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) +
                                    "/Freerun/报文/log_pwm " + DateTime.Now.ToString("HH-mm-ss") + ".txt",
                                            FileMode.Create, FileAccess.ReadWrite))
            {
                BinaryWriter writer = new BinaryWriter(fs);
                // BinaryWriter.Write(string) writes a length prefix before the string's bytes, so
                // the file is not plain text.
                writer.Write(o);
                fs.Close();
            }
        }

        /// <summary>
        /// 将波形数据转换为测深结果数组。
        /// </summary>
        /// <param name="o">波形幅值数组。</param>
        /// <param name="u">深度数组。</param>
        /// <returns></returns>
        private WaveDataElement[] BuildElements(float[] o, float[] u)
        {
            // Uses the shorter of the two arrays, so a length mismatch drops the extra samples
            // instead of indexing past either array.
            int v = (o.Length > u.Length ? u.Length : o.Length);
            WaveDataElement w = new WaveDataElement();
            List<WaveDataElement> x = new List<WaveDataElement> { };

            for (int y = 0; y < v; y++)
            {
                //筛入大于0的
                if (o[y] > 0)
                {
                    // Both values are truncated toward zero: amplitude 12.7 at depth 3.456 gives
                    // Hardness 12 and Depth 345.
                    w.Depth = ToDepthCentimeters(u[y]);
                    w.Hardness = ToHardness(o[y]);
                    x.Add(w);
                }
            }

            return x.ToArray();
        }

        private int ToDepthCentimeters(float o)
        {
            // Truncates rather than rounds, so 1.239 m gives 123 and a negative depth truncates
            // toward zero.
            float oo = o * 100f; //把多少米变成厘米
            return (int)oo;
        }

        private int ToHardness(float o)
        {
            return (int)o;
        }

        public int ReMapNumber(float oXY, float oMin, float oMax, float nMin, float nMax)
        {
            // Linear rescale from [oMin, oMax] to [nMin, nMax], truncated to int: 5 in [0, 10]
            // mapped to [0, 100] gives 50. oMax must differ from oMin or the float division is by
            // zero.
            return (int)((nMax - nMin) / (oMax - oMin) * (oXY - oMin) + nMin);
        }

        public double MagnifyNumber(float oo)
        {
            // Computes oo^2.6 / 3500 + 1: 0 gives 1 and 10 gives about 398.1 / 3500 + 1 ≈ 1.114. A
            // negative oo makes Math.Pow return NaN.
            return oo * Math.Pow(oo, 1.6) / 3500 + 1;
        }

        //把uint数组转换为float类型。
        private float[] ConvertWaveData(uint[] o, uint[] u)
        {
            float[] v = null;

            v = ConvertSignedList(o);

            float[] w = null;

            w = ConvertSignedList(u);

            // The high-frequency values come first, then the low-frequency values, matching the
            // order of the lengths in signalInfo.
            float[] x = new float[v.Length + w.Length];

            v.CopyTo(x, 0);

            w.CopyTo(x, v.Length);

            return x;
        }

        private float[] ConvertSignedList(uint[] o)
        {
            float[] u = new float[o.Length];
            int v = 0;

            for (v = 0; v < o.Length; v++)
            {
                try
                {
                    // Values above 32768 are shifted down by 65535: 40000 becomes -25535 and 65535
                    // becomes 0, while 32768 itself stays 32768. Inputs above 65535 are shifted as
                    // well.
                    if (o[v] > Math.Pow(2, 15))
                    {
                        u[v] = (float)(o[v] - Math.Pow(2, 16) + 1);
                    }
                    else
                    {
                        u[v] = (float)o[v];
                    }

                }
                catch
                {
                    // If converting an element throws, that element becomes 0 and the loop
                    // continues with the next one.
                    u[v] = (float)0;
                }
            }

            return u;
        }

        private uint ReadUInt32(byte[] o, int u)
        {
            // Reads 4 bytes starting at offset u, so u + 3 must be inside the array. BitConverter
            // uses the machine's byte order for the result.
            byte[] v = new byte[4];

            v[0] = o[u];
            v[1] = o[u + 1];
            v[2] = o[u + 2];
            v[3] = o[u + 3];

            return (uint)BitConverter.ToUInt32(v, 0);
        }

        private uint GetNextRange(uint o)
        {
            uint u = o;

            // Returns the first range step strictly above o, so 40 gives 80 and 39 gives 40. For o
            // at or above 2000 there is none, and o is kept.
            foreach (UInt32 ii in lpow)
            {
                if (o < ii)
                {
                    u = ii;
                    break;
                }
            }

            // An empty step list or a range beyond the last step leaves u equal to o, so the
            // caller stores the same range again.
            return u;
        }
    }
}
