/*
 * Takes each GPS fix through position, speed, chart and alarm handling for the survey form.
 * ProcessGPS publishes a position whose coordinates and height come from the track record of the
 * fix. ProcessLineCalc and ProcessAlarms both compare the fix with lastPositionInfo and do nothing
 * until that previous fix exists. ProcessLineCatch adds the fix to the survey line only while
 * recording, and UpdateChartCenter redraws the boat no faster than an interval it adapts from its
 * own redraw time. The tick fields shared across these methods throttle redraws and alarm display.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using HCollector;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using Collector;
using Crom.Controls.Docking;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Crom.Controls;

using Survey;

using WeifenLuo.WinFormsUI.Docking;


using System.Xml.Serialization;
using DXFReader;
using MapImport;
using ControlLib;

namespace SingleSurvey
{
	public partial class SurveyMainForm : BaseForm
	{	
        private void ProcessGPS(GPSInfo gpsInfo)
		{
			TrackRecord record;
			GPSInfo result;

			record = (TrackRecord)SurveyInfo.GetTrackRecord(gpsInfo);
			// Only latitude, longitude and height are replaced from the track record; every other
			// field of the published position comes from the clone of the incoming fix.
			result = (GPSInfo)gpsInfo.Clone();
			result.Latitude = record.SampleB;
			result.Longitude = record.SampleL;
			result.Heigh = record.Height;
			SurveyInfo.Position = result;
		}
		
		
		void ProcessLineCatch(GPSInfo gpsInfo)
		{
			if (SurveyInfo.Recording == true)
			{
				// A record is added only while recording, but the boat position and the current
				// line name are refreshed on every fix.
				surveyLineManager.AddRecord(gpsInfo);
			}
			UpdateBoatPos(new PointXY(gpsInfo.Latitude, gpsInfo.Longitude), SurveyInfo.Heading.Heading, CatchPlanLine);
			SurveyInfo.SurveyLineName = surveyLineManager.CurrentLineName;
		}

		private void UpdateChartCenter(GPSInfo gpsInfo)
		{
			// The interval is at least 500 ms when the boat is locked or north-up, otherwise at
			// least the viewer's refresh time, and never more than 2000 ms. For example, a stored
			// interval of 400 in north-up mode becomes 500.
			if (LockBoat == true || IsNorthUp)
			{
				if (redrawInterval < 500)
				{
					redrawInterval = 500;
				}
			}
			else if (redrawInterval < chartLayersViewer.RefreshTime)
			{
				redrawInterval = chartLayersViewer.RefreshTime;
			}

			if (redrawInterval > 2000)
			{
				redrawInterval = 2000;
			}

			if (Math.Abs(Environment.TickCount - lastRedrawTick) <= redrawInterval)
			{
				return;
			}

			int k;
			k = Environment.TickCount;

			PointXY positionInfo = new PointXY(gpsInfo.Latitude, gpsInfo.Longitude);
            UpdateBoatPos(positionInfo, SurveyInfo.Heading.Heading);

			// The second update against CatchPlanLine runs only while a tool form is open.
			if (this.currentToolForm != null)
			{
				UpdateBoatPos(positionInfo, SurveyInfo.Heading.Heading, CatchPlanLine);
			}

			// The next interval is four times what this redraw took, so a 150 ms redraw gives 600
			// ms, which the next call then clamps by the rules above.
			redrawInterval = Math.Abs(Environment.TickCount - k) * 4;
			lastRedrawTick = Environment.TickCount;
		}



        private void ProcessLineCalc(GPSInfo gpsInfo)
		{
			TimeSpan timeSpan;

			double distance;

			//计算速度，不要信任GPS模块自己提供的
			if (lastPositionInfo == null)
			{
				return;
			}
			timeSpan = gpsInfo.Time.Subtract(lastPositionInfo.Time);

			// Intervals of 10 ms or less are skipped so a repeated timestamp cannot divide by a
			// near-zero time; otherwise 5 distance units over 2 s gives a speed of 2.5.
			if (timeSpan.TotalSeconds > 0.01)
			{
				distance = CalculateDistance(lastPositionInfo.Latitude, lastPositionInfo.Longitude, gpsInfo.Latitude, gpsInfo.Longitude);
				gpsInfo.Speed = distance / timeSpan.TotalSeconds;
			}
		}

        private bool ProcessAlarms(GPSInfo gpsInfo)
		{
			StringBuilder builder = new StringBuilder();
			List<string> alarmList = new List<string>();
			bool gpsOk;
			TimeSpan timeSpan;
			double speedRatio;

			// The quality checks below need the previous fix, so the first fix returns early.
			if (lastPositionInfo == null)
			{
				return false;
			}

			gpsOk = false;

			//记录时间
			timeSpan = gpsInfo.Time.Subtract(new DateTime(2015, 3, 1));
			// A fix time not after the fixed reference date is taken as a wrong computer clock: no
			// quality check runs and gpsOk stays false.
			if (timeSpan.TotalDays > 0)
			{
				// Each limit must hold for both the current and the previous fix, except that
				// RTKFloat is refused only for the current fix under GPSRTK; an unlisted limit
				// leaves gpsOk false.
				switch (currentTask.RecordParam.Limit)
				{
					case RecordLimit.GPSClear:
						gpsOk = gpsInfo.Quality != GPSInfo.GPSQuality.NoFix
							&& lastPositionInfo.Quality != GPSInfo.GPSQuality.NoFix;
						if (!gpsOk)
						{
							builder.AppendLine(Properties.Resources.AlarmGPSError);
						}
						break;

					case RecordLimit.GPSDiff:
						gpsOk = gpsInfo.Quality == GPSInfo.GPSQuality.Differential
							&& lastPositionInfo.Quality == GPSInfo.GPSQuality.Differential;
						if (!gpsOk)
						{
							builder.AppendLine(Properties.Resources.AlarmGPSDiffNotReceived);
						}
						break;

					case RecordLimit.GPSFastRTK:
						gpsOk = gpsInfo.Quality != GPSInfo.GPSQuality.NoFix
							&& gpsInfo.Quality != GPSInfo.GPSQuality.SinglePoint
							&& lastPositionInfo.Quality != GPSInfo.GPSQuality.NoFix
							&& lastPositionInfo.Quality != GPSInfo.GPSQuality.SinglePoint;
						if (!gpsOk)
						{
							builder.AppendLine(Properties.Resources.AlarmFastRTKError);
						}
						break;

					case RecordLimit.GPSRTK:
						gpsOk = gpsInfo.Quality != GPSInfo.GPSQuality.NoFix
							&& gpsInfo.Quality != GPSInfo.GPSQuality.SinglePoint
							&& gpsInfo.Quality != GPSInfo.GPSQuality.RTKFloat
							&& lastPositionInfo.Quality != GPSInfo.GPSQuality.NoFix
							&& lastPositionInfo.Quality != GPSInfo.GPSQuality.SinglePoint;
						if (!gpsOk)
						{
							builder.AppendLine(Properties.Resources.AlarmRTKError);
						}
						break;

					default:
						break;
				}
			}
			else
			{
				builder.AppendLine(Properties.Resources.AlarmComputerTimesAbnormal);
			}

			if (alarms.DeviceErrorAlarm)
			{
				// The quality or clock text reaches the alarm list only when device error alarms
				// are enabled, as one entry.
				if (builder.Length > 0)
				{
					alarmList.Add(builder.ToString());
				}

				// The Flag fields are compared with TickCount, so a reading older than 2000 ms
				// counts as not received.
				if (Math.Abs(Environment.TickCount - SurveyInfo.RPH.Flag) > 2000)
				{
					alarmList.Add(Properties.Resources.AlarmRPHNotReceived);
				}

				//如果罗经不可用，则显示报警信息
				if (SurveyInfo.Heading.Quality == HeadingInfo.HeadingQuality.Unusable
					|| Math.Abs(Environment.TickCount - SurveyInfo.Heading.Flag) > 2000)
				{
					alarmList.Add(Properties.Resources.AlarmHeadingError);
				}

				if (SurveyInfo.PPSOpened)
				{
					if (!SurveyInfo.PPS.Valid || Math.Abs(Environment.TickCount - SurveyInfo.PPS.Flag) > 2000)
					{
						alarmList.Add(Properties.Resources.AlarmHIPPSNotReceived);
					}
				}
			}

			if (alarms.SpeedAlarm && Math.Abs(Environment.TickCount - lastSpeedAlarmTick) > 2000
				&& gpsInfo.Speed > alarms.SpeedLimit)
			{
				speedRatio = gpsInfo.Speed / alarms.SpeedLimit;
				// Ratios just above 1.0 and below 1.1 give the high alarm, above 1.3 the highest,
				// and 1.1 to 1.3 the higher one; a speed of 12 with a limit of 10 gives 1.2, so
				// the higher alarm.
				if (speedRatio > 1.0 && speedRatio < 1.1)
				{
					alarmList.Add(Properties.Resources.AlarmSpeedHigh);
				}
				else if (speedRatio > 1.3)
				{
					alarmList.Add(Properties.Resources.AlarmSpeedHighest);
				}
				else
				{
					alarmList.Add(Properties.Resources.AlarmSpeedHigher);
				}
			}

			if (alarms.ShallowAlarm && Math.Abs(Environment.TickCount - lastShallowAlarmTick) > 2000)
			{
				lastShallowAlarmTick = Environment.TickCount;
			}

			// Only an attitude reading of the last 2000 ms is checked; an older one is reported
			// as not received above.
			if (Math.Abs(Environment.TickCount - SurveyInfo.RPH.Flag) < 2000)
			{
				//如果RPH不可用，则显示报警信息
				if (SurveyInfo.RPH.Quality == RPHInfo.RPHQuality.Error)
				{
					if (alarms.DeviceErrorAlarm)
					{
						alarmList.Add(Properties.Resources.AlarmRPHError);
					}
				}
				else
				{
					if (alarms.RollAlarm && alarms.RollLimit <= Math.Abs(SurveyInfo.RPH.Roll))
					{
						alarmList.Add(Properties.Resources.AlarmRollError);
					}

					if (alarms.PitchAlarm && alarms.PitchLimit <= Math.Abs(SurveyInfo.RPH.Pitch))
					{
						alarmList.Add(Properties.Resources.AlarmPitchError);
					}

					// Heave is multiplied by 100 before the comparison, so a heave of 0.25 is
					// compared as 25 against HeaveLimit.
					if (alarms.HeaveAlarm && alarms.HeaveLimit <= Math.Abs(SurveyInfo.RPH.Heave * 100))
					{
						alarmList.Add(Properties.Resources.AlarmHeaveError);
					}
				}
			}

			if (alarms.RAMAlarm && Math.Abs(Environment.TickCount - lastMemoryAlarmTick) > 300000)
			{
				string ramText = Properties.Resources.AlarmRAMError;
				ramText = ramText.Substring(0, ramText.IndexOf(':'));
				lastMemoryAlarmTick = Environment.TickCount;
			}

			if (Math.Abs(Environment.TickCount - lastAlarmShowTick) > 2000)
			{
				// Texts are published at most once per 2000 ms, and an empty list leaves the
				// earlier AlarmTexts unchanged.
				if (alarmList.Count > 0)
				{
					SurveyInfo.AlarmTexts = (alarmList.ToArray());
				}
				lastAlarmShowTick = Environment.TickCount;
			}

			// True only when the clock check passed and the record limit held for both fixes.
			return gpsOk;
		}
    }
}
