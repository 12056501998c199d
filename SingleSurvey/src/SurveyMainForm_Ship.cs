/*
 * Handles the ship-side device events of the main survey form: heading changes, echo sounder data,
 * yaw and CPU-board packets, compass attitude data, MCU parameter resets, the alarm bus and CMS
 * status packets. Sounder and compass data are packed into 24-byte records and pushed, together
 * with their raw bytes, into SounderLineDataBuffer. The yaw and CPU-board handlers write attitude,
 * tide and source-status bytes into a SurveyLineExtInfo, filter its bytes and, while recording,
 * save them and forward them to a socket or a service event. dHead is set from the alarm bus and
 * shared by the MCU reset, the compass alarm check and the heading correction. CMS packets turn
 * status bits into entries that are shown or hidden on the status monitor.
 */
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleSurveyLib;
using SingleSurvey.DataStruct;
using SingleSurvey.General;
using SSDecoderLib;
using SounderCollection;
using SurveyLib.DataStruct;
using System;
using Survey.Controls;
using Survey.DataStruct;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using SCollector.FunctionClass;
using HCollector.Track;
using SCollector.Collector;
using SCollector.FunctionClass.DataSturct;
using HCollector.Collector;
using SCollector.Controls;
using HCollector.Controls;
using System.Collections.Concurrent;
using SCollector.FunctionClass.RecordInfo;
using SCollector.FunctionClass.DataBuffer;
using SingleSurveyLib.DataBuffer;
using System.Linq;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        /// <summary>
        /// 航向改变事件
        /// </summary>
        /// <param name="value"></param>
        /// <param name="rangeHeading"></param>
        private void shipLayer_OnHeadingChanged(double value, int rangeHeading)
        {
            // The layer's heading is rounded to one decimal before it is stored, so 123.46 becomes
            // 123.5.
            this.m_naviRender.m_naviInfo.heading = Math.Round(this.shipLayer.Heading, 1);
            this.m_naviRender.m_naviInfo.rangeHeading = rangeHeading;
            // The render redraw runs only while m_naviPanel is hidden. An exception from it is
            // logged and not rethrown, so the heading event itself completes.
            if (!m_naviPanel.Visible)
            {
                try
                {
                    m_naviRender.DrawNavigationInfo(this.m_naviInfo);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }


        /// <summary>
        /// 回波数据
        /// </summary>
        /// <param name="sourceData"></param>
        /// <param name="batimetry"></param>
        /// <param name="soundSounderBaseDataed"></param>
        /// <param name="error"></param>
        private void sounderCollector_EchoSount(byte[] sourceData, double batimetry, SounderBaseData soundSounderBaseDataed, string error)
        {
            //接收到数据错误
            if (error != null)
            {
                // On a receive error the collector is stopped and topo reception is marked off.
                // PortSpanTime counts consecutive errors, and the tip appears on every tenth one
                // (10, 20, 30 and so on), because each success resets the count to zero below.
                Log.Info(error + ":" + portName);
                this.shipLayer.IsReceiveTopo = false;
                this.sounderCollector.Stop();

                PortSpanTime++;
                if (PortSpanTime % 10 == 0)
                    MessageTip.ShowTip("海底地形仪 与 软件 通信异常或设备异常关机：[" + error + "]", true);
                return;
            }
            this.PortSpanTime = 0;

            //接收数据成功
            if (this.IsResetSounderDevice)
            {
                // The reset block runs on the first good echo after IsResetSounderDevice is set
                // and rebuilds the collector's parameters from the stored sounder settings. For
                // Acsii_60 it first turns the stored temperature and velocity into an equipment
                // delay.
                if (this.sounderCollectorType == SCollectorType.Acsii_60)
                {
                    double temperature = this._sounderParams.Ac60.Temperature;
                    double velocity = this._sounderParams.Ac60.Velocity;
                    // Temperature maps to a score: above 30 gives 100; 15 to 30 is linear from 50
                    // to 100; 15 or below gives 50.
                    if (temperature > 30)
                    {
                        temperature = 100;
                    }
                    else if (temperature <= 30 && temperature > 15)
                    {
                        // Example: 21 gives 10/3*21 = 70.
                        temperature = 10.0 / 3 * temperature;
                    }
                    else
                    {
                        temperature = 50;
                    }

                    // Velocity maps to a score: above 1500 gives 100; 1475 to 1500 is linear from
                    // 50 to 100; 1475 or below gives 50.
                    if (velocity > 1500)
                    {
                        velocity = 100;
                    }
                    else if (velocity <= 1500 && velocity > 1475)
                    {
                        // Example: 1490 gives 2*1490-2900 = 80.
                        velocity = 2 * velocity - 2900;
                    }
                    else
                    {
                        velocity = 50;
                    }
                    // Example: temperature 21 scores 70, velocity 1490 scores 80, and an offset of
                    // 10 adds 3. That gives 24.5 + 28 + 3 = 55.5, which is truncated to 55.
                    SoftShipCtrlInfo.EquipmentDelay = (int)(temperature * 0.35 + velocity * 0.35 + this.batimetryOffsetLength * 0.3);
                }

                // The dictionary is new on each call and each key appears once per case, because
                // Add throws on a duplicate key.
                IDictionary<SensorParams, double> param = new Dictionary<SensorParams, double>();
                // Only Acsii_60 and the two 30 types fill the dictionary; any other type leaves it
                // empty.
                switch (sounderCollectorType)
                {
                    case SCollectorType.Acsii_60:
                        param.Add(SensorParams.Temperature, _sounderParams.Ac60.Temperature);
                        param.Add(SensorParams.GMTCorrPam, _sounderParams.Ac60.GMTCorrPam);
                        param.Add(SensorParams.Decim, _sounderParams.Ac60.Decim);
                        param.Add(SensorParams.FishDepth, _sounderParams.Ac60.FishDepth);
                        param.Add(SensorParams.SerialBuad, _sounderParams.Ac60.SerialBuad);
                        param.Add(SensorParams.DataOutMode60, _sounderParams.Ac60.DataOutMode);
                        param.Add(SensorParams.Pulsewidth, _sounderParams.Ac60.Pulsewidth);
                        param.Add(SensorParams.PingRate, _sounderParams.Ac60.PingRate);
                        param.Add(SensorParams.Velocity, _sounderParams.Ac60.Velocity);
                        param.Add(SensorParams.Gain, _sounderParams.Ac60.Gain);
                        param.Add(SensorParams.SndFrequency, _sounderParams.Ac60.SndFrequency);
                        param.Add(SensorParams.FilterNum, _sounderParams.Ac60.FilterNum);
                        param.Add(SensorParams.TransSignalTime, _sounderParams.Ac60.TransSignalTime);
                        param.Add(SensorParams.MeasureRange, _sounderParams.Ac60.MeasureRange);
                        param.Add(SensorParams.DelayRange, _sounderParams.Ac60.DelayRange);
                        param.Add(SensorParams.GateDepthMin, _sounderParams.Ac60.GateDepth1);
                        param.Add(SensorParams.GateDepthMax, _sounderParams.Ac60.GateDepth2);

                        param.Add(SensorParams.Index, _sounderParams.Ac60.Index);
                        param.Add(SensorParams.TideMode, _sounderParams.Ac60.TideMode);
                        param.Add(SensorParams.TVGFlag, _sounderParams.Ac60.TVGFlag);
                        param.Add(SensorParams.DepthGate, _sounderParams.Ac60.DepthGate);
                        param.Add(SensorParams.VolumeTide, _sounderParams.Ac60.VolumeTide);
                        param.Add(SensorParams.AutoAdjust, _sounderParams.Ac60.AutoAdjust);
                        break;
                    case SCollectorType.Acsii_30:
                    case SCollectorType.Hex_30:
                        param.Add(SensorParams.Temperature, _sounderParams.Ac30.Temperature);
                        param.Add(SensorParams.AlarmDepth, _sounderParams.Ac30.AlarmDepth);
                        param.Add(SensorParams.SampleDepth, _sounderParams.Ac30.SampleDepth);
                        param.Add(SensorParams.Velocity, _sounderParams.Ac30.Velocity);
                        param.Add(SensorParams.AcquisitionMode, _sounderParams.Ac30.AcquisitionMode);
                        param.Add(SensorParams.AlarmMode, _sounderParams.Ac30.AlarmMode);

                        param.Add(SensorParams.TransmitPower, _sounderParams.Ac30.TransmitPower);
                        param.Add(SensorParams.TransmitFrequency, _sounderParams.Ac30.TransmitFrequency);
                        param.Add(SensorParams.Decim, _sounderParams.Ac30.Decim);
                        param.Add(SensorParams.Gain, _sounderParams.Ac30.Gain);
                        param.Add(SensorParams.FilterNum, _sounderParams.Ac30.FilterNum);
                        param.Add(SensorParams.GMTCorrPam, _sounderParams.Ac30.GMTCorrPam);

                        param.Add(SensorParams.Index, _sounderParams.Ac30.Index);
                        param.Add(SensorParams.TideMode, _sounderParams.Ac30.TideMode);
                        param.Add(SensorParams.VolumeTide, _sounderParams.Ac30.VolumeTide);
                        break;
                }
                // The collector first gets the base parameters. It is assigned again once TimeDiff
                // and SpeedCalibrate have been added in the second switch.
                this.sounderCollector.SensorParams = param;

                IDictionary<SensorParams, double> sensors = new Dictionary<SensorParams, double>();
                
                switch (sounderCollectorType)
                {
                    case SCollectorType.Acsii_60:
                        // While the sonar is in RecStartState, the port is the replay playback COM
                        // with a fixed baud of 115200. Otherwise the configured echo sounder port
                        // and its setting are used.
                        if (this.sonarDevice.DeviceState == DeviceDriver.DeviceState.RecStartState)
                        {
                            sensors = SounderDataCoordHelper.SetParams(new SettingParams(
                                _informationCenter.Replay.PlayBackCOM,
                                115200,
                                _sounderParams.Ac60.Temperature,
                                _sounderParams.Ac60.Velocity,
                                _sounderParams.Ac60.GMTCorrPam,
                                0, 0,
                                _sounderParams.Ac60.BatimetryFromMode)); ;
                        }
                        else
                        {
                            sensors = SounderDataCoordHelper.SetParams(new SettingParams(
                                this.Setting.CommSetting.echosername,
                                this.Setting.CommSetting.echosersequence,
                                _sounderParams.Ac60.Temperature,
                                _sounderParams.Ac60.Velocity,
                                _sounderParams.Ac60.GMTCorrPam,
                                0, 0,
                                _sounderParams.Ac60.BatimetryFromMode));
                        }
                        // SetParams' result must contain a TimeDiff entry. Without it the indexer
                        // throws KeyNotFoundException, the rest of the reset is skipped, and
                        // IsResetSounderDevice stays set.
                        param.Add(SensorParams.TimeDiff, (double)sensors[SensorParams.TimeDiff]); //根据测深仪电高级设置参数，设置能改数据来源标志位   
                        param.Add(SensorParams.SpeedCalibrate, SounderDataCoordHelper.SpeedCalibrate); //船速校准常数    

                        this.sounderCollector.SensorParams = param;

                        // The analysis record is built only when a Sounder20G_Analysis entry
                        // exists and the collector's parameters include MeasureRange.
                        if (spRecDataSave.ContainsKey("Sounder20G_Analysis") && this.sounderCollector.SensorParams.ContainsKey(SensorParams.MeasureRange))
                        {
                            SurveyLib.DataStruct.RecAutoInfoXes xes = new SurveyLib.DataStruct.RecAutoInfoXes();
                            // MeasureRange is scaled by ten into a byte, so 12.5 becomes 125.
                            byte distance = (byte)(this.sounderCollector.SensorParams[SensorParams.MeasureRange] * 10);
                            // The code below reads fixed indexes from 2 to 20, so the entry must
                            // hold exactly 21 items. Any other count removes it from
                            // _spRecDataSave.
                            if (spRecDataSave["Sounder20G_Analysis"].SpRecInfo.Count == 21)
                            {
                                xes.SoundMode.ModeCorse = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[9].TranNewValue;
                                xes.SoundMode.ModeFine = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[10].TranNewValue;

                                xes.Transducer.Temperature = _sounderParams.Ac60.Temperature;
                                // Some stored values are offset or scaled here: index 2 gets 300
                                // added (1200 gives 1500), and indexes 4 and 16 are multiplied by
                                // ten.
                                xes.Transducer.WaterSpeed = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[2].TranNewValue + 300;
                                xes.Transducer.Fanking = distance;
                                xes.Transducer.BeaterDepth = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[16].TranNewValue * 10;

                                xes.DepthSet.DepthRange = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[4].TranNewValue * 10;
                                xes.DepthSet.TVGControl = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[7].TranNewValue;
                                xes.DepthSet.TVGControl = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[8].TranNewValue;

                                xes.DepthSet.BEDelate = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[19].TranNewValue;

                                xes.ParameterI.FilterParameter = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[13].TranNewValue;
                                xes.ParameterI.TransmittedPulse = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[15].TranNewValue;
                                xes.ParameterI.TransmittedPower = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[15].TranNewValue;


                                xes.ParameterII.FilterParameter = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[14].TranNewValue;

                                // The pressure sensor is marked in use only when index 20 holds
                                // exactly 255.
                                xes.PressureSensorParameter.IsUsePressureSensor = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[20].TranNewValue == 255 ? true : false;

                                xes.FishSetting.Model = "SEA-BAT";
                                xes.FishSetting.HeaveDelay = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[17].TranNewValue / 1000;
                                xes.FishSetting.OutOfShip = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[18].TranNewValue;

                                // The finished record is wrapped in a one-element array for
                                // GetThresholdA, and the result is stored back on the same record.
                                xes.OccupiedAreaBar = GetThresholdA(axes: new SurveyLib.DataStruct.RecAutoInfoXes[] { xes });

                            }
                            else
                            {
                                _spRecDataSave.Remove("Sounder20G_Analysis");
                            }
                        }
                        break;
                    case SCollectorType.Acsii_30:
                    case SCollectorType.Hex_30:
                        // The port choice matches the 60 case, but the playback baud here is 9600.
                        if (this.sonarDevice.DeviceState == DeviceDriver.DeviceState.RecStartState)
                        {
                            sensors = SounderDataCoordHelper.SetParams(new SettingParams(
                                _informationCenter.Replay.PlayBackCOM,
                                9600,
                                _sounderParams.Ac30.Temperature,
                                _sounderParams.Ac30.Velocity,
                                _sounderParams.Ac30.GMTCorrPam,
                                0, 0,
                                _sounderParams.Ac30.BatimetryFromMode)); ;
                        }
                        else
                        {
                            sensors = SounderDataCoordHelper.SetParams(new SettingParams(
                                this.Setting.CommSetting.echosername,
                                this.Setting.CommSetting.echosersequence,
                                _sounderParams.Ac30.Temperature,
                                _sounderParams.Ac30.Velocity,
                                _sounderParams.Ac30.GMTCorrPam,
                                0, 0,
                                _sounderParams.Ac30.BatimetryFromMode));
                        }

                        param.Add(SensorParams.TimeDiff, (double)sensors[SensorParams.TimeDiff]); //根据测深仪电高级设置参数，设置能改数据来源标志位   
                        param.Add(SensorParams.SpeedCalibrate, SounderDataCoordHelper.SpeedCalibrate); //船速校准常数    

                        this.sounderCollector.SensorParams = param; 
                        // effectManager may be null; it receives the same speed calibration
                        // constant only when it exists.
                        if (effectManager != null)
                        {
                            effectManager.SpeedCalibrate = SounderDataCoordHelper.SpeedCalibrate;
                        }

                        // For the 30 types the gate is AlarmDepth instead of MeasureRange, and
                        // AlarmDepth times ten feeds the Fanking byte. The rest matches the 60
                        // case, except that the model name comes from SounderDataCoordHelper.
                        if (spRecDataSave.ContainsKey("Sounder20G_Analysis") && this.sounderCollector.SensorParams.ContainsKey(SensorParams.AlarmDepth))
                        {
                            SurveyLib.DataStruct.RecAutoInfoXes xes = new SurveyLib.DataStruct.RecAutoInfoXes();
                            byte distance = (byte)(this.sounderCollector.SensorParams[SensorParams.AlarmDepth] * 10);
                            if (spRecDataSave["Sounder20G_Analysis"].SpRecInfo.Count == 21)
                            {
                                xes.SoundMode.ModeCorse = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[9].TranNewValue;
                                xes.SoundMode.ModeFine = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[10].TranNewValue;

                                xes.Transducer.Temperature = _sounderParams.Ac30.Temperature;
                                xes.Transducer.WaterSpeed = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[2].TranNewValue + 300;
                                xes.Transducer.Fanking = distance;
                                xes.Transducer.BeaterDepth = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[16].TranNewValue * 10;

                                xes.DepthSet.DepthRange = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[4].TranNewValue * 10;
                                xes.DepthSet.TVGControl = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[7].TranNewValue;
                                xes.DepthSet.TVGControl = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[8].TranNewValue;

                                xes.DepthSet.BEDelate = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[19].TranNewValue;

                                xes.ParameterI.FilterParameter = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[13].TranNewValue;
                                xes.ParameterI.TransmittedPulse = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[15].TranNewValue;
                                xes.ParameterI.TransmittedPower = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[15].TranNewValue;

                                xes.ParameterII.FilterParameter = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[14].TranNewValue;

                                xes.PressureSensorParameter.IsUsePressureSensor = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[20].TranNewValue == 255 ? true : false;

                                xes.FishSetting.Model = SounderDataCoordHelper.Model;
                                xes.FishSetting.HeaveDelay = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[17].TranNewValue / 1000;
                                xes.FishSetting.OutOfShip = spRecDataSave["Sounder20G_Analysis"].SpRecInfo[18].TranNewValue;

                                xes.OccupiedAreaBar = GetThresholdA(axes: new SurveyLib.DataStruct.RecAutoInfoXes[] { xes });
                            }
                            else
                            {
                                _spRecDataSave.Remove("Sounder20G_Analysis");
                            }
                        }

                        break;
                }

                // Clearing the flag limits the reconfiguration to the first good echo after each
                // reset request.
                this.IsResetSounderDevice = false;
            }

            //将数据转成字节

            byte[] batimetryLineData = new byte[24];
            // Record layout: bytes 0-7 hold the time, 8-11 the heading, 12-15 roll, 16-19 pitch
            // and 20-23 depth. Each copy takes the leading 8 or 4 bytes of the converted value.
            Buffer.BlockCopy(BitConverter.GetBytes(PLManager.GetTime(batimetryLineData)), 0, batimetryLineData, 0, 8);
            Buffer.BlockCopy(BitConverter.GetBytes(shipLayer.Heading), 0, batimetryLineData, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(shipLayer.RolingAngle), 0, batimetryLineData, 12, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(shipLayer.PitchAngle), 0, batimetryLineData, 16, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(batimetry), 0, batimetryLineData, 20, 4);
            //报警类消息
            SoftShipCtrlInfo.AlarmMessage.HarmlessAlarm();

            // The alarm checks run in a fixed order. The state is first cleared to harmless, then
            // come point confirmation, the depth limit check with fixed arguments 2.000 and 0.050,
            // and confirmation against the current survey line.
            SoftShipCtrlInfo.AlarmMessage.CheckPointConfirm2(soundSounderBaseDataed, m_naviInfo.SurveyLine);
            SoftShipCtrlInfo.AlarmMessage.ViolateShellLimit(batimetry, false, 2.000, 0.050);
            SoftShipCtrlInfo.AlarmMessage.CheckConfirm(soundSounderBaseDataed, m_naviInfo.SurveyLine);

            //完成测深仪数据
            SounderState = SonarState.SonarACTIVE;
            // The raw bytes and the 24-byte record go to separate caches. The buffer is flushed
            // right away only when no temporary file name is set.
            SounderLineDataBuffer.Instance.AddData(sourceData, SounderBufferCache);
            SounderLineDataBuffer.Instance.AddData(batimetryLineData, SounderLineBufferCache);
            if (_tempFileName == null)
                SounderLineDataBuffer.Instance.FlushBuffer();
            // The depth chart is redrawn only while IsNeedRefreshChartData is set.
            if (this.IsNeedRefreshChartData)
            {

                this.chartLayer.RedrawBatimetryChart(soundSounderBaseDataed);
            }
        }


        /// <summary>
        /// 偏航
        /// </summary>
        /// <param name="surveyLineExtInfo"></param>
        /// <param name="shipInfo"></param>
        private void yawDeflectionDevice_OnData(SurveyLib.DataStruct.SurveyLineExtInfo surveyLineExtInfo, SurveyLib.DataStruct.ShipInfo shipInfo)
        {
            // With an external device the line info arrives ready-made. Otherwise the ship info's
            // softInfo becomes sInfoContent, and a SurveyLineExtInfo is created if none was
            // passed. A null from whichever source is in use ends the handler.
            if (this.yawDeflectionDevice.Setting.UseExtDevice)
            {
                if (surveyLineExtInfo == null)
                {
                    return;
                }

                // ModifyCodeState comes from the length of the content, not from its bytes.
                if (surveyLineExtInfo.sInfoContent != null)
                    this.ModifyCodeState = ModifyCode.State(surveyLineExtInfo.sInfoContent.Length);
            }
            else
            {
                if (shipInfo == null)
                {
                    return;
                }

                if (shipInfo.softInfo != null)
                    this.ModifyCodeState = ModifyCode.State(shipInfo.softInfo.Length);

                if (surveyLineExtInfo == null)
                    surveyLineExtInfo = new SurveyLineExtInfo();
                surveyLineExtInfo.sInfoContent = shipInfo.softInfo;
            }

            surveyLineExtInfo.surveyLineBIT = SurveyLineBIT;

            // Multi-byte values are written low byte first. For example, Tide1 = 0x1234 puts 0x34
            // in byte 11 and 0x12 in byte 12.
            if (selectDevice.Setting.UseMCU)
            {
                surveyLineExtInfo.dInfoContent[11] = (byte)(SSDecoder.GetSoftShipCtrlInfoQ.Tide1 & 0xff);
                surveyLineExtInfo.dInfoContent[12] = (byte)((SSDecoder.GetSoftShipCtrlInfoQ.Tide1 >> 8) & 0xff);
                surveyLineExtInfo.dInfoContent[13] = (byte)(SSDecoder.GetSoftShipCtrlInfoQ.Tide2 & 0xff);
                surveyLineExtInfo.dInfoContent[14] = (byte)((SSDecoder.GetSoftShipCtrlInfoQ.Tide2 >> 8) & 0xff);
            }

            //添加ZXY信息
            if (SSDecoder.GetSSAttitude.AnyNew)
            {
                // Attitude bytes 18-23 come from the decoder when it has new attitude data.
                // Otherwise they come from the ship layer, but only while DepthX is non-zero; if
                // it is zero they keep their incoming values.
                surveyLineExtInfo.dInfoContent[18] = (byte)(SSDecoder.GetSoftShipCtrlInfoQ.Rolling & 0xff);
                surveyLineExtInfo.dInfoContent[19] = (byte)((SSDecoder.GetSoftShipCtrlInfoQ.Rolling >> 8) & 0xff);
                surveyLineExtInfo.dInfoContent[20] = (byte)(SSDecoder.GetSoftShipCtrlInfoQ.Pitch & 0xff);
                surveyLineExtInfo.dInfoContent[21] = (byte)((SSDecoder.GetSoftShipCtrlInfoQ.Pitch >> 8) & 0xff);
                surveyLineExtInfo.dInfoContent[22] = (byte)(SSDecoder.GetSoftShipCtrlInfoQ.Heave & 0xff);
                surveyLineExtInfo.dInfoContent[23] = (byte)((SSDecoder.GetSoftShipCtrlInfoQ.Heave >> 8) & 0xff);
            }
            else
            {
                if (this.shipLayer.DepthX != 0)
                {
                    // Angles are truncated to int before they are split, so a roll of -3.7 becomes
                    // -3 and is written as 0xFD, 0xFF in two's complement.
                    surveyLineExtInfo.dInfoContent[18] = (byte)((int)this.shipLayer.RolingAngle & 0xff);
                    surveyLineExtInfo.dInfoContent[19] = (byte)(((int)this.shipLayer.RolingAngle >> 8) & 0xff);
                    surveyLineExtInfo.dInfoContent[20] = (byte)((int)this.shipLayer.PitchAngle & 0xff);
                    surveyLineExtInfo.dInfoContent[21] = (byte)(((int)this.shipLayer.PitchAngle >> 8) & 0xff);
                    surveyLineExtInfo.dInfoContent[22] = (byte)(this.shipLayer.DepthX & 0xff);
                    surveyLineExtInfo.dInfoContent[23] = (byte)((this.shipLayer.DepthX >> 8) & 0xff);
                }
            }

            // 速度来源选择
            byte dataSourceStatus = 0;
            // The source status is 0x02 when auto net towing speed is on, recording is active and
            // there is new ship control data. It is 0x01 when auto speed is on and GPS is being
            // received, and 0x00 otherwise.
            if (IsAutoNetTowingSpeed && isRecord && GetSoftShipCtrlInfoQ.AnyNew)
                dataSourceStatus = 0x02;
            else if (this.Setting.AutoSpeed && shipLayer.IsReceiveGps)  //GPS
            {
                dataSourceStatus = 0x01;
            }
            else //人工
                dataSourceStatus = 0x00;
            // OR with 0x88 sets bits 7 and 3, so the GPS case stores 0x89.
            surveyLineExtInfo.dInfoContent[25] = (byte)(dataSourceStatus | 0x88);
            surveyLineExtInfo.dInfoContent[26] = this.ArtificiallyReduceBearing;

            // 时间/航向更新途径------------
            if (!IsAutoHeading)//人工
            {
                // Manual heading clears the Status2 flag and bit 7, so 0x89 becomes 0x09. In
                // automatic mode, GPZDA output masks with 0x8F, keeping bit 7 and the low four
                // bits, and BDU output forces bit 7 on.
                surveyLineExtInfo.hasNewData_Status2 = false;
                surveyLineExtInfo.dInfoContent[25] = (byte)(surveyLineExtInfo.dInfoContent[25] & 0x7F);
            }
            else//自动
            {
                if (isOutputGPZDA)//程序
                    surveyLineExtInfo.dInfoContent[25] = (byte)(surveyLineExtInfo.dInfoContent[25] & 0x8F);
                else if (isOutputBDU)//外部
                    surveyLineExtInfo.dInfoContent[25] = (byte)(surveyLineExtInfo.dInfoContent[25] | 0x80);
            }
            // ------航向更新途径

            byte[] bOut = filtered.Process(surveyLineExtInfo.ToBytes());

            // The filtered bytes, not the raw ToBytes result, are what gets saved and sent.
            // Nothing happens unless recording is on, and during replay the data is saved but not
            // forwarded. The socket takes priority; the encoded service event fires only when
            // there is no socket and both handlers are set.
            if (isRecord)// 判断是否正在录制
            {
                RawDataSave(bOut, false);
                if (!_informationCenter.Replay.IsReplaying)
                {
                    if (SrvSocket != null)
                    {
                        SrvSocket.SendData(bOut);
                    }
                    else if (onServiceChanged != null && onServiceReceiveData != null)
                    {
                        CommandEventArgs arg = new CommandEventArgs();
                        arg.Navi = EncodeHelper.EncodeDiffNavi(bOut, 0);
                        this.onServiceChanged(arg);
                    }

                }
            }
        }

        /// <summary>
        /// CPU板数据
        /// </summary>
        /// <param name="softShipCtrlInfo"></param>
        private void selectDevice_OnMCUData(SSDecoder.SoftShipCtrlInfo softShipCtrlInfo)
        {
            // Parameters are resent only when the packet asks for a reset and the select device is
            // in StartState. The non-short-circuit & evaluates both operands.
            if (softShipCtrlInfo.isResetParams & this.selectDevice.DeviceState == DeviceDriver.DeviceState.StartState)
            {
                byte[] data = null;
                // Tide model bytes are built only in auto tide or TCM mode with Type2IsPomit set.
                // Otherwise data stays null when it is passed to ModifyPolylineParams_V1.
                if (this.IsAutoMeasureTide || this.TCMMode)
                {
                    //潮位
                    if (Setting.SoftwareMode.Type2IsPomit)
                        data = TideHelper.TransTideModel(softShipCtrlInfo.model, Setting.SoftwareMode.SpecialType2, Setting.SoftwareMode.Type2IsPomit, Setting.SoftwareMode.Type3PomitCoorDinates);
                }

                // dHead is sent in tenths, so 123 becomes 1230. Each reset sends five commands in
                // order: polyline parameters, cable length, yaw line, reference system and return
                // speed.
                data = CreateInstruction.ModifyPolylineParams_V1(Setting.SoftwareMode.TypeOfSoftware, this.TCMMode ? true : false,this.IsAutoMeasureTide, (int)(dHead * 10.0), shipLayer.HzError, shipLayer.VtError, data, shipLayer.HZ, this.isRecord, IntelligentControl.ALARM);
                // The equipment delay set next is truncated to int, so a walkDelayLength of 7
                // gives 3. It replaces any delay set by the sounder path.
                this.selectDevice.Send(data);

                //设置设备延时
                SoftShipCtrlInfo.EquipmentDelay = (int)(this.walkDelayLength * 0.5);

                //线缆长度
                data = CreateInstruction.SetLogger(0x05, (ushort)(cableLength * 100));
                // The cable length above is sent in hundredths as a ushort, so 12.34 gives 1234.
                this.selectDevice.Send(data);

                //更改拖曳角偏移量
                data = CreateInstruction.SetYawLine((int)(this.towingDeflection * 10), yawLineMinWorkSpeed, yawLineMaxWorkSpeed, yawLineMinWaitSpeed);
                // The towing deflection above is sent in tenths, so 2.5 gives 25.
                this.selectDevice.Send(data);

                //参考系类型
                data = CreateInstruction.SetReferenceCoord((byte)surveyReferenceCoord);
                this.selectDevice.Send(data);

                //设置往返速度
                data = new byte[] { 0x33, 0x20 };
                // The return speed is added to the second byte, so a goBackSpeed of 3 gives 0x23.
                data[1] = (byte)(data[1] + goBackSpeed);
                this.selectDevice.Send(data);
            }
        }


        /// <summary>
        /// 报警总线
        /// </summary>
        /// <param name="navigationMessage"></param>
        /// <param name="heading"></param>
        private void Message_OnMessageData(SSDecoder.NavigationMessage navigationMessage, int heading)
        {
            // A bus value is in tenths, so 1234 gives 123. A heading of -1 means there is no bus
            // value. The layer heading is then wrapped by subtracting the nearest multiple of 360:
            // 190 gives -170 and 370 gives 10.
            if (heading != -1)
                dHead = Math.Round(heading / 10.0);
            else
                dHead = Math.Round((shipLayer.Heading) - Math.Round(shipLayer.Heading / 360) * 360);
            // ShipLineHeading is set before the zero check, so a zero heading reaches it as 0
            // while dHead is stored as 360.
            this.shipLayer.ShipLineHeading = (int)dHead;
            if (dHead == 0.0)
                dHead = 360.0;
        }

        /// <summary>
        /// 四维信息
        /// </summary>
        /// <param name="surveyLineExtInfo"></param>
        private void seaBatCPU_OnData(SurveyLib.DataStruct.SurveyLineExtInfo surveyLineExtInfo)
        {
            // This packs the same way as the yaw handler but without tide, speed-source or heading
            // bytes. The attitude bytes come only from the ship layer, and only while DepthX is
            // non-zero.
            if (surveyLineExtInfo.sInfoContent != null)
                this.ModifyCodeState = ModifyCode.State(surveyLineExtInfo.sInfoContent.Length);
            surveyLineExtInfo.surveyLineBIT = SurveyLineBIT;

            if (this.shipLayer.DepthX != 0)
            {
                surveyLineExtInfo.dInfoContent[18] = (byte)((int)this.shipLayer.RolingAngle & 0xff);
                surveyLineExtInfo.dInfoContent[19] = (byte)(((int)this.shipLayer.RolingAngle >> 8) & 0xff);
                surveyLineExtInfo.dInfoContent[20] = (byte)((int)this.shipLayer.PitchAngle & 0xff);
                surveyLineExtInfo.dInfoContent[21] = (byte)(((int)this.shipLayer.PitchAngle >> 8) & 0xff);
                surveyLineExtInfo.dInfoContent[22] = (byte)(this.shipLayer.DepthX & 0xff);
                surveyLineExtInfo.dInfoContent[23] = (byte)((this.shipLayer.DepthX >> 8) & 0xff);
            }

            byte[] bOut = filtered.Process(surveyLineExtInfo.ToBytes());

            if (isRecord)// 判断是否正在录制
            {
                RawDataSave(bOut, false);
                if (!_informationCenter.Replay.IsReplaying)
                {
                    if (SrvSocket != null)
                    {
                        SrvSocket.SendData(bOut);
                    }
                    else if (onServiceChanged != null && onServiceReceiveData != null)
                    {
                        CommandEventArgs arg = new CommandEventArgs();
                        arg.Navi = EncodeHelper.EncodeDiffNavi(bOut, 0);
                        this.onServiceChanged(arg);
                    }
                }
            }
        }

        /// <summary>
        /// 硬导倾斜仪、姿态仪
        /// </summary>
        /// <param name="compassInfo"></param>
        /// <param name="data"></param>
        private void compassDevice_OnData(CompassInfo compassInfo, byte[] data)
        {
            //处理姿态数据
            if (compassInfo.Roll != 0 || compassInfo.Pitch != 0 || compassInfo.Heave != 0 || compassInfo.isGetHeave)
            {
                // This path runs when any attitude value is non-zero or heave was received.
                // Packets with id 0xF6 get a record of -1 markers and no timestamp. Other packets
                // carry the time, -1 in the heading slot, then roll, pitch and heave. Unlike the
                // sounder path, no flush follows.
                if (compassInfo.m_id == 0xF6)
                {
                    byte[] batimetryLineData = new byte[24];                  
                    Buffer.BlockCopy(BitConverter.GetBytes(-1.0), 0, batimetryLineData, 0, 8); //唯一ID
                    Buffer.BlockCopy(BitConverter.GetBytes(-1.0), 0, batimetryLineData, 8, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(-1.0), 0, batimetryLineData, 16, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(-1.0), 0, batimetryLineData, 20, 4);
                    SounderLineDataBuffer.Instance.AddData(data, SounderBufferCache);
                    SounderLineDataBuffer.Instance.AddData(batimetryLineData, SounderLineBufferCache);
                }
                else
                {
                    byte[] batimetryLineData = new byte[24];
                    Buffer.BlockCopy(BitConverter.GetBytes(PLManager.GetTime(batimetryLineData)), 0, batimetryLineData, 0, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(-1.0), 0, batimetryLineData, 8, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(compassInfo.Roll), 0, batimetryLineData, 12, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(compassInfo.Pitch), 0, batimetryLineData, 16, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(compassInfo.Heave), 0, batimetryLineData, 20, 4);
                    SounderLineDataBuffer.Instance.AddData(data, SounderBufferCache);
                    SounderLineDataBuffer.Instance.AddData(batimetryLineData, SounderLineBufferCache);
                }
            }
            
            // The previous TCM flag is saved before TCMMode overwrites it. The heading correction
            // at the end runs only when that previous value was false.
            bool Tcm = IntelligentControl.TCM;
            IntelligentControl.TCM = TCMMode;
            //处理数据中的报警数据
            if (compassInfo.IsNewData)
            {
                // With an MCU, the heading comes from the ship control info in tenths while the
                // device runs and has new data. Otherwise it comes from the compass, but only
                // outside replay and in manual heading mode.
                if (selectDevice.Setting.UseMCU)
                {
                    double dataHead;
                    if (selectDevice.DeviceState == DeviceDriver.DeviceState.StartState && GetSoftShipCtrlInfoQ.AnyNew)
                    {
                        dataHead = GetSoftShipCtrlInfoQ.Heading / 10.0;

                        // A layer heading of zero counts as unset, so both Heading and
                        // ShipLineHeading take the raw value. Otherwise the value is wrapped and
                        // rounded to two decimals: 3655 tenths gives 365.5 - 360 = 5.5.
                        if (this.shipLayer.Heading == 0)
                            this.shipLayer.Heading = this.shipLayer.ShipLineHeading = dataHead;
                        else
                            this.shipLayer.Heading = Math.Round(dataHead - Math.Round(dataHead / 360) * 360, 2);
                    }
                    else
                    {
                        if (!_informationCenter.Replay.IsReplaying)
                        {
                            dataHead = compassInfo.Heading;
                            if (IsAutoHeading == false)
                            {
                                if (this.shipLayer.Heading == 0)
                                    this.shipLayer.Heading = this.shipLayer.ShipLineHeading = dataHead;
                                else
                                    this.shipLayer.Heading = Math.Round(dataHead - Math.Round(dataHead / 360) * 360, 2);
                            }
                        }
                    }
                }

                if (IntelligentControl.Start && IntelligentControl.JCL)
                {
                    // 判断是否存在补拖时用于比对的当前点
                    if (IntelligentControl.CurrentPoint != null)
                    {
                        if (dHead == 0.0)
                            dHead = 360.0;
                        // Example: relativeHeading 90, dHead 100 and PC 20 give |10 - 10| = 0,
                        // which triggers the alarm for any PLT of 0 or more.
                        double tol = Math.Abs(Math.Abs(IntelligentControl.CurrentPoint.relativeHeading - dHead) - IntelligentControl.PC / 2);
                        if (tol >= 0 && tol <= IntelligentControl.PLT)
                        {
                            // _laserAlarmEndTime allows at most one alarm every two seconds.
                            if (_laserAlarmEndTime.CompareTo(DateTime.Now) <= 0)
                            {
                                _laserAlarmEndTime = System.DateTime.Now.AddSeconds(2);
                                compassInfo.Alarm = true;
                            }
                        }
                    }
                }

                // Notification numbers map to warning image ids, and 0 resets the state to
                // harmless. 6, 7 and any other number leave the alarm state as it is.
                switch (compassInfo.NotifyNumber)
                {
                    case 0:
                        {
                            SoftShipCtrlInfo.AlarmMessage.HarmlessAlarm();
                        }
                        break;
                    case 1:
                        {
                            SoftShipCtrlInfo.AlarmMessage.DirectionParticipantAbnormalAlarm(imageWarning: "1");
                        }
                        break;
                    case 2:
                        {
                            //船载电罗经输出的航向值或航向及导航数据无效
                            SoftShipCtrlInfo.AlarmMessage.DirectionParticipantAbnormalAlarm(imageWarning: "1");
                        }
                        break;
                    case 3:
                        {
                            //倾角仪超出工作范围
                            SoftShipCtrlInfo.AlarmMessage.DirectionParticipantAbnormalAlarm(imageWarning: "3");
                        }
                        break;
                    case 4:
                        {
                            //倾角仪锁定
                            SoftShipCtrlInfo.AlarmMessage.DirectionParticipantAbnormalAlarm(imageWarning: "5");
                        }
                        break;
                    case 5:
                        {
                            //倾角仪初始化
                            SoftShipCtrlInfo.AlarmMessage.DirectionParticipantAbnormalAlarm(imageWarning: "7");
                        }
                        break;
                    case 8:
                        {
                            //倾角仪出厂模式
                            SoftShipCtrlInfo.AlarmMessage.DirectionParticipantAbnormalAlarm(imageWarning: "2");
                        }
                        break;
                    case 9:
                        {
                            //倾角仪计算模式
                            SoftShipCtrlInfo.AlarmMessage.DirectionParticipantAbnormalAlarm(imageWarning: "4");
                        }
                        break;
                    default:
                        break;
                }

                // Both counters receive every notification number, including those the switch
                // ignores.
                SoutDataError.UnpackPolryline(compassInfo.NotifyNumber);
                errorCodeCount.UnpackPolryline(compassInfo.NotifyNumber);

            }
            if (!Tcm)
                compassDevice_OnHeadingCorrect();

        }

        /// <summary>
        /// Subtracts the heading and depth adjustment for the current point from the batimetry
        /// field. This happens only while JCL and Start are both on and a current point exists;
        /// errors are logged.
        /// </summary>
        private void compassDevice_OnHeadingCorrect()
        {
            try
            {
                if (IntelligentControl.JCL && IntelligentControl.Start)
                {
                    if (IntelligentControl.CurrentPoint != null)
                        this.batimetry = batimetry - DeviceHelper.AdjustHeadingAndDepth(dHead, IntelligentControl.CurrentPoint.relativeHeading, distanceDeviation);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 船体传感器（用于ZPACPU）
        /// </summary>
        /// <param name="softShipCtrlInfo"></param>
        private void SeaBatCPU1_OnData(SSDecoder.SoftShipCtrlInfo softShipCtrlInfo)
        {
        }

        /// <summary>
        /// 监测和测控板数据
        /// </summary>
        /// <param name="sourceData"></param>
        /// <param name="sounderBaseData"></param>
        private void cmsInfo_OnData(byte[] sourceData, SCollector.FunctionClass.SounderBaseData sounderBaseData)
        {
            // The first source byte selects the packet kind: 0xf1 carries status bits and 0x6e an
            // error code. Any other value leaves this method's state unchanged.
            CMSInfo cmsInfo = new CMSInfo(sourceData);
            int posinfo = 0;

            //状态1
            if (cmsInfo.SourceData[0] == 0xf1)
            {

                // posinfo is 25 unless SendStartReceive is set, and it is passed to every SetCms
                // call. Each bit field shows or hides the status entry with the same WarnType
                // name, so a cleared bit removes an alarm raised by an earlier packet.
                if (!CreateInstruction.SendStartReceive)
                    posinfo = 25;

                //char01
                SetCms(cmsInfo.CHAR01.RI_EXT, WarnType.RI_EXT, posinfo);
                SetCms(cmsInfo.CHAR01.RI_DEP, WarnType.RI_DEP, posinfo);
                SetCms(cmsInfo.CHAR01.RO_HOR, WarnType.RO_HOR, posinfo);
                SetCms(cmsInfo.CHAR01.RI_HOR, WarnType.RI_HOR, posinfo);
                SetCms(cmsInfo.CHAR01.RO_TIDE, WarnType.RO_TIDE, posinfo);
                SetCms(cmsInfo.CHAR01.RI_TIDE, WarnType.RI_TIDE, posinfo);
                SetCms(cmsInfo.CHAR01.RO_SPEED, WarnType.RO_SPEED, posinfo);
                SetCms(cmsInfo.CHAR01.RI_SPEED, WarnType.RI_SPEED, posinfo);

                //char02
                SetCms(cmsInfo.CHAR02.RO_ST, WarnType.RO_ST, posinfo);
                SetCms(cmsInfo.CHAR02.RI_ST, WarnType.RI_ST, posinfo);
                SetCms(cmsInfo.CHAR02.MORE_ST, WarnType.MORE_ST, posinfo);
                SetCms(cmsInfo.CHAR02.MORE_2BD, WarnType.MORE_2BD, posinfo);
                SetCms(cmsInfo.CHAR02.MORE_3BD, WarnType.MORE_3BD, posinfo);
                SetCms(cmsInfo.CHAR02.RO_HZ, WarnType.RO_HZ, posinfo);
                SetCms(cmsInfo.CHAR02.RI_HZ, WarnType.RI_HZ, posinfo);

                //char03
                SetCms(cmsInfo.CHAR03.HALF_KEY, WarnType.HALF_KEY, posinfo);
                SetCms(cmsInfo.CHAR03.RO_KEY, WarnType.RO_KEY, posinfo);
                SetCms(cmsInfo.CHAR03.RI_KEY, WarnType.RI_KEY, posinfo);
                SetCms(cmsInfo.CHAR03.RO_TINE, WarnType.RO_TINE, posinfo);
                SetCms(cmsInfo.CHAR03.RI_TINE, WarnType.RI_TINE, posinfo);
                SetCms(cmsInfo.CHAR03.RO_AREA, WarnType.RO_AREA, posinfo);
                SetCms(cmsInfo.CHAR03.RI_AREA, WarnType.RI_AREA, posinfo);
                SetCms(cmsInfo.CHAR03.RE_AREA, WarnType.RE_AREA, posinfo);

                //char04
                SetCms(cmsInfo.CHAR04.ENZYME_POS, WarnType.ENZYME_POS, posinfo);
                SetCms(cmsInfo.CHAR04.ENZYME_EX, WarnType.ENZYME_EX, posinfo);
                SetCms(cmsInfo.CHAR04.ENZYME_IN, WarnType.ENZYME_IN, posinfo);
                SetCms(cmsInfo.CHAR04.ENZYME_E, WarnType.ENZYME_E, posinfo);
                SetCms(cmsInfo.CHAR04.ENZYME_G, WarnType.ENZYME_G, posinfo);
                SetCms(cmsInfo.CHAR04.ENZYME_DEB, WarnType.ENZYME_DEB, posinfo);
                SetCms(cmsInfo.CHAR04.ENZYME_AND, WarnType.ENZYME_AND, posinfo);
                SetCms(cmsInfo.CHAR04.CHECK_SPAND, WarnType.CHECK_SPAND, posinfo);


                //char05
                SetCms(cmsInfo.CHAR05.BSM1, WarnType.BSM1, posinfo);

                //char06
                SetCms(cmsInfo.CHAR06.BSM2, WarnType.BSM2, posinfo);

                //char07
                SetCms(cmsInfo.CHAR07.BSM3, WarnType.BSM3, posinfo);
            }
            //状态2
            else if (cmsInfo.SourceData[0] == 0x6e)
            {
                // Codes 4, 6 and 13 set SoutDataError.Pack to 61, 62 and 57. Any other code hides
                // the listed device and range entries.
                this.RecordErrors = cmsInfo.CHARA;
                switch (cmsInfo.CHARA)
                {
                    case 4:
                        SoutDataError.Pack = 61;
                        break;
                    case 6:
                        SoutDataError.Pack = 62;
                        break;
                    case 13:
                        SoutDataError.Pack = 57;
                        break;
                    default:
                        _informationCenter.StatusMonitoring.HideType("DSP");
                        _informationCenter.StatusMonitoring.HideType("CPU");
                        _informationCenter.StatusMonitoring.HideType("MOD");
                        _informationCenter.StatusMonitoring.HideType("FPGA");
                        _informationCenter.StatusMonitoring.HideType("PER");

                        _informationCenter.StatusMonitoring.HideType("MOR");
                        _informationCenter.StatusMonitoring.HideType("N2BD");
                        _informationCenter.StatusMonitoring.HideType("N3BD");

                        _informationCenter.StatusMonitoring.HideType("CMS1");
                        _informationCenter.StatusMonitoring.HideType("RO");
                        _informationCenter.StatusMonitoring.HideType("RI");
                        break;
                }
            }

        }

        /// <summary>
        /// 设置监测和测控的报警平台
        /// </summary>
        /// <param name="cmsInfo"></param>
        /// <param name="warnType"></param>
        /// <param name="posinfo"></param>
        private void SetCms(int cmsInfo, WarnType warnType, int posinfo)
        {
            // The entry is looked up by the enum member's name, so WarnType names must match the
            // monitor's type keys. A value of zero hides the entry; any other value raises its
            // alarm.
            if (cmsInfo == 0)
            {
                _informationCenter.StatusMonitoring.HideType(Enum.GetName(typeof(WarnType), warnType));
            }
            else
            {
                _informationCenter.StatusMonitoring.AlarmType(Enum.GetName(typeof(WarnType), warnType));
            }
        }


    }
}
