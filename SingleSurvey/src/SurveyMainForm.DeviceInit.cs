/*
 * Connects the survey hardware when the form starts, or starts a simulation timer instead of
 * opening the GNSS receiver. InitDevices first hooks the form into the static GetNewData delegate
 * and resets run state. It then either starts the one-second simulation timer, or opens the
 * receiver (integrated or plain GNSS), the sounder, up to two heading or attitude devices and, for
 * single surveys, a dongle watcher thread. Last, it wires pulse-per-second timing. Each open
 * result is written to a flag on SurveyInfo for the rest of the form to read.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;
using System.Windows.Forms;
using DeviceDriver.GpsDriver;
using DeviceDriver.PPS;
using DeviceDriver.IntegratedDriver;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;
using DeviceDriver;
using SingleSurveyLib;
namespace SingleSurvey
{
	public partial class SurveyMainForm : Survey.BaseForm
	{
		/// <summary>
		/// Must run before any device data is expected, because every data handler is attached
		/// here. Calling it twice would attach every handler a second time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void InitDevices()
		{
			GpsDevice gpsDevice;
			// GetNewData is static, so each form instance that runs this adds its own
			// ForwardNewData to the shared multicast list.
			SurveyMainForm.GetNewData = (Action<List<GpsDataEx>, CompassInfo, HeadingInfo>)Delegate.Combine(SurveyMainForm.GetNewData, new Action<List<GpsDataEx>, CompassInfo, HeadingInfo>(this.ForwardNewData));
			this.runtimeFlag1 = false;
			ResetWaitHandle(this.waitHandle);
			// Simulation is chosen only when both tests hold: the port name equals the no-receiver
			// name and the link is serial. In this branch no sounder, compass or dongle thread is
			// set up, but the PPS block below still runs.
			if (this.currentTask.DeviceParasGNSS.PortName == GetNoReceiverPortName() && this.currentTask.DeviceParasGNSS.CommType == QuadatiaCommunication.CommSerialPort)
			{
				this.timer1.Interval = 1000;
				this.timer1.Tick += new EventHandler(this.SimulationTimerTick);
				this.timer1.Enabled = true;
			}
			else
			{
				// The integrated-device test reads HiMaxSys.ProjectTask, while the device it opens
				// comes from currentTask.
				if (HiMaxSys.ProjectTask.DeviceParasGNSS.CommType == QuadatiaCommunication.CommSerialPort && HiMaxSys.ProjectTask.IsIntegratedDeviece)
				{
					this.integratedDevice = (IntegratedDevice)OpenIntegrated(this.currentTask.DeviceIntegrated);
					this.integratedDevice.OnData += new ReceiveEx<IntegratedDriver, IntegratedProtocol>.DataDispatched(this.integratedDevice_OnData);
					this.SurveyInfo.IntegratedDeviceOpened = this.integratedDevice.CommDriver.IsOpen;
				}
				else if (HiMaxSys.ProjectTask.DeviceParasGNSS.CommType != QuadatiaCommunication.CommSerialPort || AreDifferent(HiMaxSys.ProjectTask.DeviceParasGNSS.PortName, YsQADVep6TfJ95nwuhs(400)))
				{
					// A plain receiver is opened when the link is not serial or its port differs
					// from YsQADVep6TfJ95nwuhs(400). If neither holds, gps is not assigned here.
					gpsDevice = this.currentTask.DeviceParasGNSS;
					this.gps = (QuadatiaGpsEx)OpenGpsDevice(gpsDevice, HiMaxSys.ProjectTask.DeviceParasGNSS.CommType);
					// Three subscriptions: raw decoded records, parsed positions, and azimuth
					// values handled by the base form.
					this.gps.OnData += new ReceiveEx<ProtocolGpsEx, GpsDataEx>.DataDispatched(this.MOnReceivedGpsDataBytes);
					this.gps.DataAnalyzer.Msg.Position.GetNewData += new RealTimeDataEx<GpsPoint>.GetNewDataHandler(this.Position_GetNewData);
					this.gps.DataAnalyzer.Msg.AziDegree.GetNewData += new RealTimeDataEx<double>.GetNewDataHandler(base.AziDegree_GetNewData);
					this.SurveyInfo.GpsOpened = this.gps.CommDriver.IsOpen;
				}
				this.sounder = (QuadatiaSounder)OpenSounderDevice(this.currentTask.DeviceSounder);
				this.sounder.OnData += new ReceiveEx<ProtocolSounder, DepthInfo>.DataDispatched(this.sounderDevice_OnData);
				((SingleSurveyInfo)(object)this.SurveyInfo).SounderOpened = this.sounder.CommDriver.IsOpen;
				// If the sounder did not open, the survey switches to track-record mode, which
				// records the track without depths.
				this.trackRecordMode = !((SingleSurveyInfo)(object)this.SurveyInfo).SounderOpened;
				// For the first heading device, the GPS family opens a heading receiver and
				// creates an unopened compass object so that both fields are filled. Any other
				// family except None opens a real compass and creates an unopened GPS object. With
				// None, both fields are left untouched.
				if (this.currentTask.DevicePRH.DeviceFamily == PRHDevice.AssistFamily.AssistFamilyGps)
				{
					this.headingGps = (QuadatiaGpsEx)OpenHeadingGpsDevice(this.currentTask.DeviceParasGNSS, this.currentTask.DevicePRH);
					this.headingGps.DataAnalyzer.Msg.Position.GetNewData += new RealTimeDataEx<GpsPoint>.GetNewDataHandler(this.HeadingPosition_GetNewData);
					this.compass = (QuadatiaCompass)CreateCompass(PRHMessageType.PRHMessageQuadatia);
					this.SurveyInfo.AssistDeviceOpened = this.headingGps.CommDriver.IsOpen;
				}
				else if (this.currentTask.DevicePRH.DeviceFamily != PRHDevice.AssistFamily.AssistFamilyNone)
				{
					this.compass = (QuadatiaCompass)OpenCompassDevice(this.currentTask.DevicePRH);
					this.compass.OnData += new ReceiveEx<ProtocolCompass, CompassInfo>.DataDispatched(this.compassDevice_OnData);
					this.headingGps = (QuadatiaGpsEx)CreateGps(GpsMessageType.GpsMessageQuadatia, QuadatiaCommunication.CommSerialPort);
					this.SurveyInfo.AssistDeviceOpened = this.compass.CommDriver.IsOpen;
				}
				// The second heading device follows the same rules and fills the *2 fields and
				// handlers.
				if (this.currentTask.DevicePRH2.DeviceFamily == PRHDevice.AssistFamily.AssistFamilyGps)
				{
					this.headingGps2 = (QuadatiaGpsEx)OpenHeadingGpsDevice(this.currentTask.DeviceParasGNSS, this.currentTask.DevicePRH2);
					this.headingGps2.DataAnalyzer.Msg.Position.GetNewData += new RealTimeDataEx<GpsPoint>.GetNewDataHandler(this.HeadingPosition2_GetNewData);
					this.compass2 = (QuadatiaCompass)CreateCompass(PRHMessageType.PRHMessageQuadatia);
					this.SurveyInfo.AssistDevice2Opened = this.headingGps2.CommDriver.IsOpen;
				}
				else if (this.currentTask.DevicePRH2.DeviceFamily != PRHDevice.AssistFamily.AssistFamilyNone)
				{
					this.compass2 = (QuadatiaCompass)OpenCompassDevice(this.currentTask.DevicePRH2);
					this.compass2.OnData += new ReceiveEx<ProtocolCompass, CompassInfo>.DataDispatched(this.compassDevice2_OnData);
					this.headingGps2 = (QuadatiaGpsEx)CreateGps(GpsMessageType.GpsMessageQuadatia, QuadatiaCommunication.CommSerialPort);
					this.SurveyInfo.AssistDevice2Opened = this.compass2.CommDriver.IsOpen;
				}
				// The dongle is checked once on this thread before the watcher starts. The watcher
				// copies this thread's cultures so its formatting matches the UI. It runs as a
				// low-priority background thread, so it does not keep the process alive on exit.
				if (this.IsSingleSurvey)
				{
					CheckRecordDongle();
					this.workerThread = new Thread(this.WatchDongle);
					this.workerThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
					this.workerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					this.workerThread.IsBackground = true;
					this.workerThread.Priority = ThreadPriority.BelowNormal;
					this.workerThread.Start();
				}
			}
			// Any exception while setting up PPS is handled the same way as a failed open: the
			// alarm sounds and the PPS flag is cleared.
			try
			{
				// When the ZDA time messages share the GNSS port, times are read from the
				// receiver's own parser, and no extra device is opened.
				if (AreDifferent(this.currentTask.DevicePPS.ZDAPort, YsQADVep6TfJ95nwuhs(400)) && this.currentTask.DevicePPS.ZDAPort == this.currentTask.DeviceParasGNSS.PortName)
				{
					this.gps.DataAnalyzer.Msg.PPS.GetNewData += new RealTimeDataEx<PPSInfo>.GetNewDataHandler(this.OnPpsTimeReceived);
					// With a pulse port set, pulse edges come from PinChanged on a separate
					// SerialPort. Otherwise they come from the GNSS port's underlying serial port.
					if (this.currentTask.DevicePPS.PPSPort != "")
					{
						this.PPSPulseDevcie = new SerialPort();
						this.PPSPulseDevcie.PinChanged += new SerialPinChangedEventHandler(this.OnPpsPinChanged);
						this.PPSPulseDevcie.PortName = this.currentTask.DevicePPS.PPSPort;
						this.PPSPulseDevcie.BaudRate = this.currentTask.DevicePPS.PPSBaudRate;
						this.PPSPulseDevcie.Open();
						if (this.PPSPulseDevcie.IsOpen)
						{
							// PPSOpened is written only when SurveyInfo's model check is false.
							// This holds in every branch below.
							if (!SurveyInfo.IsHD680)
							{
								SurveyInfo.PPSOpened = true;
							}
						}
						else
						{
							if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
							{
								PlayAlarmSound(GetDeviceErrorSound());
							}
							if (!SurveyInfo.IsHD680)
							{
								SurveyInfo.PPSOpened = false;
							}
						}
					}
					else
					{
						((SystemSerialPort)this.gps.CommDriver)._innerComm.PinChanged += new SerialPinChangedEventHandler(this.OnPpsPinChanged);
						// No separate open check is made here, because the pulse shares the
						// receiver's port.
						if (!SurveyInfo.IsHD680)
						{
							SurveyInfo.PPSOpened = true;
						}
					}
				}
				else if (AreDifferent(this.currentTask.DevicePPS.ZDAPort, YsQADVep6TfJ95nwuhs(400)))
				{
					// A separate ZDA port gets its own PPS device. Its setting string joins the
					// port, the YsQADVep6TfJ95nwuhs(410) separator and the baud rate, in that
					// order.
					this.PPSZDADevice = (PPSZDADevice)CreatePpsDevice(PPSType.PPS_1);
					SetPpsDeviceSetting(this.PPSZDADevice, ConcatThree(this.currentTask.DevicePPS.ZDAPort, YsQADVep6TfJ95nwuhs(410), this.currentTask.DevicePPS.ZDABaudRate.ToString()));
					SetPpsMessageMode(this.PPSZDADevice, false);
					// The time handler is attached only after the ZDA device opens. A failed open
					// skips pulse wiring, sounds the alarm and clears the flag.
					if (OpenPpsDevice(this.PPSZDADevice))
					{
						this.PPSZDADevice.DataAnalyzer.Msg.GetNewData += new PPSZDAProtocol.GetNewDataHandle(this.OnPpsTimeReceived);
						if (this.currentTask.DevicePPS.PPSPort != "")
						{
							this.PPSPulseDevcie = new SerialPort();
							this.PPSPulseDevcie.PinChanged += new SerialPinChangedEventHandler(this.OnPpsPinChanged);
							this.PPSPulseDevcie.PortName = this.currentTask.DevicePPS.PPSPort;
							this.PPSPulseDevcie.BaudRate = this.currentTask.DevicePPS.PPSBaudRate;
							this.PPSPulseDevcie.Open();
							if (this.PPSPulseDevcie.IsOpen)
							{
								if (!SurveyInfo.IsHD680)
								{
									SurveyInfo.PPSOpened = true;
								}
							}
							else
							{
								if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
								{
									PlayAlarmSound(GetDeviceErrorSound());
								}
								if (!SurveyInfo.IsHD680)
								{
									SurveyInfo.PPSOpened = false;
								}
							}
						}
						else
						{
							((SystemSerialPort)this.PPSZDADevice.CommDriver)._innerComm.PinChanged += new SerialPinChangedEventHandler(this.OnPpsPinChanged);
							// The pulse edges are read from the ZDA device's own serial port.
							if (!SurveyInfo.IsHD680)
							{
								SurveyInfo.PPSOpened = true;
							}
						}
					}
					else
					{
						if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
						{
							PlayAlarmSound(GetDeviceErrorSound());
						}
						if (!SurveyInfo.IsHD680)
						{
							SurveyInfo.PPSOpened = false;
						}
					}
				}
				else if (!SurveyInfo.IsHD680)
				{
					// No ZDA port is configured, so PPS is reported as not open.
					SurveyInfo.PPSOpened = false;
				}
			}
			catch
			{
				if (HiMaxSys.CurrentDisplayConfig.AlarmsParam.DeviceErrorAlarm)
				{
					PlayAlarmSound(GetDeviceErrorSound());
				}
				if (!SurveyInfo.IsHD680)
				{
					SurveyInfo.PPSOpened = false;
				}
			}
		}
		/// <summary>
		/// Adapts the static GetNewData signature to Position_GetNewData, passing all three
		/// arguments through unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ForwardNewData(List<GpsDataEx> data, CompassInfo compassInfo, HeadingInfo headingInfo)
		{
			this.Position_GetNewData(data, compassInfo, headingInfo);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void EmptyEventHandler(object sender, EventArgs e)
		{
		}
	}
}
