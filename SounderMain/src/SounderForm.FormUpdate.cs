/*
 * Completes each incoming wave with settings and mark data, builds the depth and mark text, queues
 * display updates, and sends sounder commands on a timer. SetOtherParamsFromData builds the echo
 * element list from gathered data, while SetOtherParamsFromDataDF expects the elements and data
 * type to be present already. Both then stamp draft, heave, sound velocity, position and time from
 * SounderConfig and TrackInfo. A pending mark, held in hasPendingMark and currentMark, is applied
 * to one wave and then cleared. While recording, finished waves are queued in pendingWaves under
 * eventLock, and the UpdateForm overloads do nothing in auto mode or before the window handle
 * exists.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using SounderGraph;
using SounderGraph._1.WaveImage;
using QUADATIA.TalsaTec.SounderCollection;
using static SounderMain.DFSounderForm;

namespace SounderMain
{
    /// <summary>
    /// 带有图形显示功能的测深窗口。
    /// </summary>
    public partial class SounderForm : SkinForm
    {
        #region 方法

        #region 数据处理方法
        #region 数据设置
        #region 为数据设置其它属性
        /// <summary>
        /// 为数据设置其它属性。
        /// </summary>
        /// <param name="data">采集数据。</param>
        /// <param name="waveData">波形数据。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetOtherParamsFromData(GatherData data, ref WaveData waveData)
        {
            List<WaveDataElement> elements = new List<WaveDataElement>();

            // The cast assumes GetGatherData returns a GatherDataElement array; any other runtime
            // type throws InvalidCastException here.
            var synParams = (GatherDataElement[])GetGatherData(data);
            for (var i = 0; i < synParams.Length; i++)
            {
                var item = synParams[i];
                WaveDataElement element = new WaveDataElement();
                // The cast to int drops the fractional part of the depth, so 12.9 becomes 12.
                element.Depth = (int)(item.Depth);
                element.Hardness = item.Hardness;
                elements.Add(element);
            }
            // Elements keep the order of the gathered array, so index i in the wave matches index
            // i in the source data.
            SetWaveElementList(waveData, ToWaveDataArray(elements));

            // The gather type is cast straight onto WaveDataType, so the two enums must share
            // numeric values. This type later decides which present depth is updated.
            SetWaveDataType(waveData, (WaveDataType)data.GatherDataType);
            SetWaveDraft(waveData, (int)GetDraft(SounderConfig.SounderSet));
            SetWaveHeave(waveData, (int)GetHeave(SounderConfig.SounderSet));
            SetSoundVelocity(waveData, GetSounderVelocity(SounderConfig.SounderSet));
            // This is the default stamping: position and time come from the current track fix, and
            // the wave starts unmarked with no event text. A pending mark may override these
            // below.
            SetWavePositionBlh(waveData, new PointBLH(TrackInfo.SampleB, TrackInfo.SampleL, TrackInfo.Height));
            SetWaveTime(waveData, TrackInfo.Time);
            SetWaveIsMarkPoint(waveData, false);
            SetEventMark(waveData, null);

            // Both conditions are checked, so a set flag with no mark object is ignored and the
            // mark keeps waiting.
            if (hasPendingMark && currentMark != null)
            {
                SetWaveMarkNumber(waveData, currentMark.Number);
                // The mark's own time replaces the track time set above, so the mark text and echo
                // displays show the mark's time.
                SetWaveTime(waveData, ParseDateTime(currentMark.Time));
                SetWaveIsMarkPoint(waveData, true);
                // The text is built after the number and time are set because it reads them back
                // from the wave. Parts are joined by resource string 748, and the depth is divided
                // by 100 before formatting with resource string 42, so 1534 becomes 15.34 under a
                // two-decimal format.
                SetEventMark(waveData, GetWaveMarkNumber(waveData).ToString() + GetResourceString(748) + GetTime(waveData).ToLongTimeString() + GetResourceString(748) + (ConvertToDouble(GetDepthOutput(waveData)) / 100.0).ToString((string)GetResourceString(42)));
                // Both echo displays receive the same mark.
                AddEchoMark(echoDisplay, waveData);
                AddEchoMark(bottomEchoDisplay, waveData);
                // Clearing here consumes the mark so it lands on one wave only, and the next wave
                // keeps the plain track time.
                hasPendingMark = false;
                currentMark = null;
            }

            // Only High updates the high present depth; every other type updates the low one, not
            // just Low.
            if (GetWaveDataType(waveData) == WaveDataType.High)
            {
                SetPresentDepthHigh(SounderConfig.SounderSet, GetDepthOutput(waveData));
            }
            else
            {
                SetPresentDepthLow(SounderConfig.SounderSet, GetDepthOutput(waveData));
            }

            if (isRecording)
            {
                // The lock serializes additions with any other code that takes eventLock around
                // pendingWaves.
                lock (eventLock)
                {
                    pendingWaves.Add(waveData);
                }
            }
        }
        #endregion

        #region 为数据设置其它属性DF
        /// <summary>
        /// 为数据设置其它属性DF。
        /// </summary>
        /// <param name="waveData">波形数据。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetOtherParamsFromDataDF(ref WaveData waveData)
        {
            // This repeats the stamping in SetOtherParamsFromData but does not build elements or
            // set the data type, so the wave must already carry its type for the branch below.
            SetWaveDraft(waveData, (int)GetDraft(SounderConfig.SounderSet));
            SetWaveHeave(waveData, (int)GetHeave(SounderConfig.SounderSet));
            SetSoundVelocity(waveData, GetSounderVelocity(SounderConfig.SounderSet));
            SetWavePositionBlh(waveData, new PointBLH(TrackInfo.SampleB, TrackInfo.SampleL, TrackInfo.Height));
            SetWaveTime(waveData, TrackInfo.Time);
            SetWaveIsMarkPoint(waveData, false);
            SetEventMark(waveData, null);

            // 测次和测时
            if (hasPendingMark && currentMark != null)
            {
                SetWaveMarkNumber(waveData, currentMark.Number);
                SetWaveTime(waveData, ParseDateTime(currentMark.Time));
                SetWaveIsMarkPoint(waveData, true);
                SetEventMark(waveData, GetWaveMarkNumber(waveData).ToString() + GetResourceString(748) + GetTime(waveData).ToLongTimeString() + GetResourceString(748) + (ConvertToDouble(GetDepthOutput(waveData)) / 100.0).ToString((string)GetResourceString(42)));
                AddEchoMark(echoDisplay, waveData);
                AddEchoMark(bottomEchoDisplay, waveData);
                hasPendingMark = false;
                currentMark = null;
            }

            if (GetWaveDataType(waveData) == WaveDataType.High)
            {
                SetPresentDepthHigh(SounderConfig.SounderSet, GetDepthOutput(waveData));
            }
            else
            {
                SetPresentDepthLow(SounderConfig.SounderSet, GetDepthOutput(waveData));
            }

            if (isRecording)
            {
                lock (eventLock)
                {
                    pendingWaves.Add(waveData);
                }
            }
        }
        #endregion
        #endregion

        #region 界面及标记数据更新
        #region 刷新标记
        /// <summary>
        /// 刷新标记。
        /// </summary>
        /// <param name="data">数据。</param>
        /// <returns>标记数据。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected String GetMarkString(WaveData data)
        {
            // Returns null when marks are off. This differs from the empty string returned when
            // marks are on but every part is hidden.
            if (!GetIsShowMark(SounderConfig.MarkSet))
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            if (GetIsShowMarkHead(SounderConfig.MarkSet))
            {
                sb.Append(String.Concat(GetMarkHeadText(SounderConfig.MarkSet), GetResourceString(748)));
            }
            if (GetIsShowMarkCode(SounderConfig.MarkSet))
            {
                // A wave mark number of 0 means no pending mark was applied to this wave, so the
                // form's running MarkNumber is shown instead.
                if (GetWaveMarkNumber(data) == 0)
                {
                    sb.Append(MarkNumber.ToString() + GetResourceString(748));
                }
                else
                {
                    sb.Append(GetWaveMarkNumber(data).ToString() + GetResourceString(748));
                }
            }
            if (GetIsShowMarkTime(SounderConfig.MarkSet))
            {
                sb.Append(GetTime(data).ToLongTimeString() + GetResourceString(748));
            }
            if (GetIsShowMarkCoordinate(SounderConfig.MarkSet))
            {
                // Latitude comes before longitude, and each is formatted with resource string
                // 2000.
                sb.Append(GetPositionBlh(data).Lat.ToString((string)GetResourceString(2000)) + GetResourceString(748) + GetPositionBlh(data).Lon.ToString((string)GetResourceString(2000)) + GetResourceString(748));
            }
            if (GetIsShowMarkDepth(SounderConfig.MarkSet))
            {
                // Every appended part ends with the separator, so a non-empty result always ends
                // with resource string 748.
                sb.Append((GetDepthOutput(data) / 100.0).ToString((string)GetResourceString(42)) + GetResourceString(748));
            }
            return sb.ToString();
        }
        #endregion

        #region 刷新窗口
        /// <summary>
        /// 刷新窗口。
        /// </summary>
        /// <param name="highData">高频数据。</param>
        /// <param name="lowData">低频数据。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateForm(WaveData highData, WaveData lowData)
        {
            // The controller carries both waves to OnTick. It is created before the guard, so an
            // early return simply discards it.
            RulerController controller = new RulerController();
            controller.Owner = this;
            controller.highData = highData;
            controller.lowData = lowData;
            // Auto mode suppresses redraws, and the handle check keeps the invoke off a window
            // that does not exist yet.
            if (isAutoMode || !IsControlHandleCreated(this))
            {
                return;
            }
            BeginInvokeDelegate(this, new EventHandler(controller.OnTick));
        }

        /// <summary>
        /// 刷新窗口。
        /// </summary>
        /// <param name="data">高频数据。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateForm(WaveData data)
        {
            // Follows the same pattern as the two-wave overload, with HandleUpdate doing the work
            // for a single wave.
            SounderUpdateContext context = new SounderUpdateContext();
            context.OwnerForm = this;
            context.data = data;
            if (isAutoMode || !IsControlHandleCreated(this))
            {
                return;
            }
            BeginInvokeDelegate(this, new EventHandler(context.HandleUpdate));
        }
        #endregion



        #region 刷新深度文本信息
        /// <summary>
        /// 刷新深度文本信息。
        /// </summary>
        /// <param name="data">数据。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateDepthText(WaveData data)
        {
            StringBuilder dMsg = new StringBuilder();
            dMsg.Append(GetDepthPrefix());

            if (GetSounderRulerUnit(SounderConfig.SounderSet) == Unit.Meter)
            {
                dMsg.Append((GetDepthOutput(data) / 100.0).ToString((string)GetResourceString(42)));
                dMsg.Append(GetMeterSuffix());
            }
            else
            {
                // Feet use a factor of 3.281, so an output of 1000 gives 10 metres or 32.81 feet
                // before formatting.
                dMsg.Append((GetDepthOutput(data) * 3.281 / 100.0).ToString((string)GetResourceString(42)));
                dMsg.Append(GetFootSuffix());
            }

            // An invalid depth is still shown, with resource string 2022 appended after the unit.
            if (!IsDepthValid(data))
            {
                dMsg.Append(GetResourceString(2022));
            }

            string text = dMsg.ToString();
            // High waves go to depthLabel; every other type goes to bottomDepthLabel.
            if (GetWaveDataType(data) != WaveDataType.High)
            {
                SetControlText(bottomDepthLabel, text);
            }
            else
            {
                SetControlText(depthLabel, text);
            }

        }
        #endregion
        #endregion

        #region 发送参数
        /// <summary>
        /// 定时按测深仪型号发送参数。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void timerSendParams_Tick(object sender, EventArgs e)
        {
            // HSX uses SendCmdToSounder and the five SX models share SendDFCmdToSounder. Any other
            // model sends nothing on this tick.
            switch (GetSounderModel(SounderConfig.SounderSet))
            {
                case SounderModle.HSX:
                    SendCmdToSounder();
                    break;
                case SounderModle.SX200:
                    SendDFCmdToSounder();
                    break;
                case SounderModle.SX81DL:
                    SendDFCmdToSounder();
                    break;
                case SounderModle.SX81GE:
                    SendDFCmdToSounder();
                    break;
                case SounderModle.SX81HS:
                    SendDFCmdToSounder();
                    break;
                case SounderModle.SX81SH:
                    SendDFCmdToSounder();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
