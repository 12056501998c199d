/*
 * Turns each incoming GatherData frame into a WaveData result by running an automatic-control
 * pipeline over state kept between calls. Each call reloads its settings from SounderConfig, then
 * moves a gate based on the previous frame's depth model and picks a new echo depth inside it.
 * From that depth it derives the ruler range, threshold, pulse width, power and gain. The depth
 * model, memory depth and gate carry over to the next call, so results depend on the order in
 * which frames arrive.
 */
using System;
using QUADATIA.TalsaTec.SounderCollection;
using App.DepthRanges;
using App.MemoryDepth;
using App.RangeTables;
using AutoCalibration;
using DepthPicking;
using SounderAnalysis;
using System.Linq;
using System.Text;

namespace SounderAutoControl.AutoControl
{
    /// <summary>
    /// 自动控制模块子进程类
    /// </summary>
    public class AutoMain
    {
        #region 变量
        //增益
        private int _gainOutput;
        //是否自动控制增益
        private bool _isAutoGain;
        //输出功率
        private int _powerOutput;
        //是否自动控制功率
        private bool _isAutoPower;
        //阈值
        private int _tempThre;
        //是否自动控制阈值
        private bool _isAutoThre;
        //标尺范围
        private Range _sounderRulerRange;
        //是否自动标尺
        private bool _isAutoRuler;
        //时变波门
        private Range _fixedTimeGate;
        //版本标志
        private bool _isSpecialVersion;
        private bool _isRelativeGain;
        //有效范围
        private Range _machineDepthTrial;
        //脉宽输出
        private int _pulseOutput;
        //脉宽
        private bool _isNarrowP;
        //水中声速
        private double _velocity;
        //吃水
        private double _waterDepth;
        //升沉调整
        private double _headOffset;
        /// <summary>
        /// 回波深度结果
        /// </summary>
        private DepthValid_Echo _model;
        /// <summary>
        /// 海底地形类型
        /// </summary>
        private SounderParam.Terrain _nSounderTerrain;
        //增益搜索对象
        private AutoDataStruct _findGain;
        //记忆深度
        private MemoryDepth_Struct _memoryDepth;
        //海底搜索对象
        private DepthRangeCalculator _sounderBottom;
        //回波深度选择对象
        private EchoDepthSelector _echoSelector;
        //标尺范围搜索对象
        private RangeTableBuilder _rulerParam;
        //阈值搜索对象
        private MemoryDepthAnalyzer _findThreshold;
        //脉宽计算对象
        private LevelCalculator _pulseCalculator;
        //自动校准对象
        private AutoCalibrator _autoCalibrator;


        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public AutoMain()
        {
            // _model starts as a fresh DepthValid_Echo, and the first GetWaveData call passes it
            // and its Depth to GetRange and SelectDepthEcho as the previous result.
            _model = new DepthValid_Echo();
            _findGain = new AutoDataStruct();
            _memoryDepth = new MemoryDepth_Struct();
            _sounderBottom = new DepthRangeCalculator();
            _echoSelector = new EchoDepthSelector();
            _rulerParam = new RangeTableBuilder();
            _findThreshold = new MemoryDepthAnalyzer();
            _pulseCalculator = new LevelCalculator();
            _autoCalibrator = new AutoCalibrator();
            // The gate must be set here, before the first GetWaveData call, because GetRange
            // reads _fixedTimeGate.
            UpdateParamFromSounderConfig();
        }
        /// <summary>
        /// 根据设备配置获取初始波门
        /// </summary>
        private void UpdateParamFromSounderConfig()
        {
            // Only the constructor calls this, so later changes to ValidRange reach
            // _machineDepthTrial on every frame but never reset the tracked gate.
            _fixedTimeGate = SounderConfig.SounderSet.ValidRange;
        }
        /// <summary>
        /// 更新自动控制参数(根据当前数据类型选择对应的控制参数)
        /// </summary>
        /// <param name="m"></param>
        private void UpdateAutoControlParamER(GatherData m)
        {
            string version = SounderConfig.SounderSet.SounderVersion;
            // _isSpecialVersion changes only when the version string matches one of the listed
            // StringTable entries, and otherwise keeps its previous value, which starts as false.
            // Only IDP devices can set it true; for other devices a match can only clear it.
            if (SounderConfig.SounderSet.DeviceType == DeviceType.IDP)
            {
                if (version == (string)StringTable.GetString(0))
                {
                    _isSpecialVersion = true;
                }
                else if (version == (string)StringTable.GetString(18)
                    || version == (string)StringTable.GetString(36)
                    || version == (string)StringTable.GetString(54)
                    || version == (string)StringTable.GetString(72)
                    || version == (string)StringTable.GetString(90)
                    || version == (string)StringTable.GetString(108)
                    || version == (string)StringTable.GetString(126))
                {
                    _isSpecialVersion = false;
                }
            }
            else if (version == (string)StringTable.GetString(36)
                || version == (string)StringTable.GetString(54)
                || version == (string)StringTable.GetString(72)
                || version == (string)StringTable.GetString(90)
                || version == (string)StringTable.GetString(108)
                || version == (string)StringTable.GetString(126))
            {
                _isSpecialVersion = false;
            }
            //有效范围
            _machineDepthTrial = SounderConfig.SounderSet.ValidRange;

            // SingleFrequecny frames take gain, power and threshold settings from H_AutoControl,
            // and every other data type takes them from L_AutoControl.
            if (m.GatherDataType == GatherDataType.SingleFrequecny)
            {
                _gainOutput = SounderConfig.H_AutoControl.Gain;
                _isAutoGain = SounderConfig.H_AutoControl.IsAutoGain;
            }
            else
            {
                _gainOutput = SounderConfig.L_AutoControl.Gain;
                _isAutoGain = SounderConfig.L_AutoControl.IsAutoGain;
            }
            if (m.GatherDataType == GatherDataType.SingleFrequecny)
            {
                _powerOutput = SounderConfig.H_AutoControl.Power;
                _isAutoPower = SounderConfig.H_AutoControl.IsAutoPower;
            }
            else
            {
                _powerOutput = SounderConfig.L_AutoControl.Power;
                _isAutoPower = SounderConfig.L_AutoControl.IsAutoPower;
            }
            //标尺范围
            _sounderRulerRange = SounderConfig.SounderSet.RulerRange;
            // The ruler range is reloaded from config on every frame, so the automatic ruler step
            // starts from the configured range, not from the last frame's result.
            _isAutoRuler = SounderConfig.SounderSet.IsAutoRuler;
            //阈值
            _tempThre = m.GatherDataType == GatherDataType.SingleFrequecny ? SounderConfig.H_AutoControl.Threshold : SounderConfig.L_AutoControl.Threshold;
            _isAutoThre = m.GatherDataType == GatherDataType.SingleFrequecny ? SounderConfig.H_AutoControl.IsAutoThreshold : SounderConfig.L_AutoControl.IsAutoThreshold;
            //脉冲宽度
            _isNarrowP = (SounderConfig.SounderSet.PulseWidth == 0 ? true : false);
            //水中声速
            _velocity = SounderConfig.SounderSet.SounderVelocity;
            //吃水
            _waterDepth = SounderConfig.SounderSet.Draft;
            //升沉
            _headOffset = SounderConfig.SounderSet.Heave;
            //海底地形
            _nSounderTerrain = SounderConfig.SounderSet.BedTerrain;
        }

        #region 处理波形数据
        /// <summary>
        /// 处理计算波数据
        /// </summary>
        /// <param name="gatherData"></param>
        /// <returns></returns>
        public WaveData GetWaveData(GatherData gatherData)
        {
            // Settings must be reloaded first because every later step reads these fields.
            UpdateAutoControlParamER(gatherData);
            // _findGain is passed by ref into SelectDepthEcho and later handed to the calibrator,
            // so the calibrator receives whatever echo selection leaves in it.
            _findGain.OriginalData = gatherData;
            _sounderBottom.SetTerrainType(_nSounderTerrain);
            _sounderBottom.SetInputRange(_machineDepthTrial);
            // The new gate comes from the previous frame's model and gate, so it follows the
            // bottom from frame to frame rather than being reset.
            _fixedTimeGate = _sounderBottom.GetRange(_model, _fixedTimeGate);
            // Frames that are not SingleFrequecny skip echo selection, so _model and _memoryDepth
            // keep the last single-frequency result, and the output repeats that depth.
            if (gatherData.GatherDataType == GatherDataType.SingleFrequecny)
            {
                _echoSelector.SetWaterSpeed(_velocity);
                _model = _echoSelector.SelectDepthEcho(ref _findGain, ref _memoryDepth, _fixedTimeGate, _model.Depth);
            }
            //自动标尺
            if (_isAutoRuler)
            {
                _sounderRulerRange = _rulerParam.SelectRangeAtDepth(_model.Depth, _sounderRulerRange);
            }
            //根据自动阈值标志计算出阈值
            if (_isAutoThre && gatherData.GatherDataType == GatherDataType.SingleFrequecny)
            {
                _findThreshold.SetEcho(_memoryDepth);
                // This must run after echo selection because it reads the memory depth that
                // SelectDepthEcho has just updated.
                _tempThre = _findThreshold.FindEchoDepth(_tempThre);
            }
            if (_isNarrowP)
            {
                // The pulse width is computed from the upper ruler limit, so this step must follow
                // the ruler step. A Max of 30.7 is truncated to 30 before the call.
                _pulseOutput = _pulseCalculator.CalculatePulseWidth(0, (int)_sounderRulerRange.Max);
            }
            //计算功率和增益
            _autoCalibrator.ApplyAutoData(_findGain);
            _autoCalibrator.SetMemoryDepth(_memoryDepth);
            // Calibrate writes _powerOutput and _gainOutput through ref, starting from the config
            // values loaded for this frame and receiving the auto flags alongside them.
            _autoCalibrator.Calibrate(_isSpecialVersion, _isAutoPower, _isAutoGain, ref _powerOutput, ref _gainOutput);
            //处理结果并返回给主进程
            WaveData waveData = CalculateOutputParam(gatherData);
            return waveData;
        }

        /// <summary>
        /// 计算使用固定时变波门的波数据
        /// </summary>
        /// <param name="gatherData"></param>
        /// <param name="fixedTimeGate">设置固定时变波门</param>
        /// <returns></returns>
        public WaveData GetWaveData(GatherData gatherData, Range fixedTimeGate)
        {
            // Apart from the gate override, the steps and their order match the other overload.
            UpdateAutoControlParamER(gatherData);
            _findGain.OriginalData = gatherData;
            _sounderBottom.SetTerrainType(_nSounderTerrain);
            _sounderBottom.SetInputRange(_machineDepthTrial);
            _fixedTimeGate = _sounderBottom.GetRange(_model, _fixedTimeGate);
            // The tracked gate computed on the line above is overwritten here by the caller's
            // gate, so the caller's gate is the one used for echo selection and the output gate.
            // GetRange still runs first, so any state it keeps inside _sounderBottom is still
            // advanced.
            _fixedTimeGate = fixedTimeGate;
            // Because the field now holds the caller's gate, the next call to either overload
            // passes this gate to GetRange as its starting point.
            if (gatherData.GatherDataType == GatherDataType.SingleFrequecny)
            {
                _echoSelector.SetWaterSpeed(_velocity);
                // Echo selection here searches only within the caller's gate.
                _model = _echoSelector.SelectDepthEcho(ref _findGain, ref _memoryDepth, _fixedTimeGate, _model.Depth);
            }
            //自动标尺
            if (_isAutoRuler)
            {
                _sounderRulerRange = _rulerParam.SelectRangeAtDepth(_model.Depth, _sounderRulerRange);
            }
            //自动计算阈值
            if (_isAutoThre && gatherData.GatherDataType == GatherDataType.SingleFrequecny)
            {
                _findThreshold.SetEcho(_memoryDepth);
                _tempThre = _findThreshold.FindEchoDepth(_tempThre);
            }
            if (_isNarrowP)
            {
                _pulseOutput = _pulseCalculator.CalculatePulseWidth(0, (int)_sounderRulerRange.Max);
            }
            //计算功率和增益
            _autoCalibrator.ApplyAutoData(_findGain);
            _autoCalibrator.SetMemoryDepth(_memoryDepth);
            _autoCalibrator.Calibrate(_isSpecialVersion, _isAutoPower, _isAutoGain, ref _powerOutput, ref _gainOutput);
            //处理结果并返回给主进程
            WaveData waveData = CalculateOutputParam(gatherData);
            return waveData;
        }

        /// <summary>
        /// 具体计算波数据
        /// </summary>
        /// <param name="gatherData"></param>
        private WaveData CalculateOutputParam(GatherData gatherData)
        {
            WaveData output = new WaveData();
            // SingleFrequecny frames are reported as TypeA and every other type as TypeB.
            output.DataType = gatherData.GatherDataType == GatherDataType.SingleFrequecny ? WaveDataType.TypeA : WaveDataType.TypeB;
            // The gate is shifted by adding draft and subtracting heave. For example, a gate of 5
            // to 20 with draft 1.5 and heave 0.3 becomes 6.2 to 21.2.
            output.Gate = new Range(_fixedTimeGate.Min + _waterDepth - _headOffset, _fixedTimeGate.Max + _waterDepth - _headOffset);
            output.RulerRange = new Range(_sounderRulerRange.Min, _sounderRulerRange.Max);
            output.Threshold = _tempThre;
            output.Pulse = _pulseOutput;
            output.Power = _powerOutput;
            output.Gain = _gainOutput;
            // The depth is shifted the same way and then truncated toward zero by the int cast, so
            // 12.0 + 1.5 - 0.3 = 13.2 is reported as 13.
            output.DepthOutput = (int)(_model.Depth + _waterDepth - _headOffset);
            // On frames that skip echo selection, this flag and the depth both come from the last
            // model that was selected.
            output.DepthValid = _model.IsValid;
            return output;
        }
        #endregion
    }
}
