/*
 * Supports the survey form's status display, simulation and dongle-based record permission.
 * GetQualityText turns a GPS quality value into display text, UpdateSurveyStatusDisplay repaints
 * the ship layer and chart viewer, and DrawYawStatusBar paints an offset scale with a marker onto
 * a device context. SimulationTimerTick builds synthetic fixes and headings in lastPositionInfo
 * and pushes them into SurveyInfo. CheckRecordDongle and the two watch loops check the dongle
 * against the time of lastPositionInfo (or the clock when there is no fix yet) and switch
 * recording on or off. The watch loops end when waitHandle is signalled.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using HCollector.DataSturct;
using Survey;

namespace SingleSurvey
{
	public partial class SurveyMainForm : BaseForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateSurveyStatusDisplay(object sender, EventArgs e)
		{
			// Nothing is repainted while the survey status is hidden. The ship layer is
			// invalidated before the viewer map that shows it.
			if (HiMaxSys.CurrentDisplayConfig.ShowSurveyStatus)
			{
				InvalidateLayer(this.shipLayer);
				InvalidateViewerMap(this.chartLayersViewer);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetQualityText(GPSInfo.GPSQuality e)
		{
			// NeverLocated and any value outside the listed cases both get the unknown text.
			switch (e)
			{
			case GPSInfo.GPSQuality.NeverLocated:
				return GetQualityUnknownText();
			case GPSInfo.GPSQuality.SingleLocation:
				return GetQualitySingleText();
			case GPSInfo.GPSQuality.Differential:
				return GetQualityDifferentialText();
			case GPSInfo.GPSQuality.RTKlNT:
				return GetQualityRtkFixedText();
			case GPSInfo.GPSQuality.RTKFLOAT:
				return GetQualityRtkFloatText();
			case GPSInfo.GPSQuality.Estimated:
				return GetQualityEstimateText();
			case GPSInfo.GPSQuality.Manual:
				return GetQualityManualText();
			default:
				return GetQualityUnknownText();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void DrawYawStatusBar(IntPtr hdc, Rectangle rectDisplay, double MaxDistance, double MinDistance, double CurrentDistance)
		{
			// The bar is inset 20 px on each side and 15 px top and bottom. For example, an
			// 840×100 display gives an 800×70 bar, so each of the 80 tick steps is 10 px.
			Rectangle rectangle = new Rectangle(rectDisplay.X + 20, rectDisplay.Y + 15, rectDisplay.Width - 40, rectDisplay.Height - 30);
			Graphics graphics = System.Drawing.Graphics.FromHdc(hdc);
			double num = 0.0;
			try
			{
				// The left half is red and the right half green, split at the bar's centre where
				// the offset is zero.
				Brush brush = new SolidBrush(GetColorRed());
				try
				{
					graphics.FillRectangle(brush, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width / 2, rectangle.Height));
				}
				finally
				{
					if (brush != null)
					{
						brush.Dispose();
					}
				}
				Brush brush2 = new SolidBrush(GetColorGreen());
				try
				{
					graphics.FillRectangle(brush2, new Rectangle(rectangle.X + rectangle.Width / 2, rectangle.Y, rectangle.Width / 2, rectangle.Height));
				}
				finally
				{
					if (brush2 != null)
					{
						brush2.Dispose();
					}
				}
				graphics.DrawRectangle(GetPenBlack(), rectangle);
				double tickSpacing = (double)rectangle.Width / 80.0;
				Font font = new Font(YsQADVep6TfJ95nwuhs(500), 9f);
				try
				{
					// Ticks run bottom-up: minor ones reach a quarter of the bar's height and
					// every tenth reaches half. Labels sit only at ticks 0, 10, 20, 40, 60, 70 and
					// 80, so the outer eighths, the next eighths and the central half each cover a
					// tenfold range. With Max 1000 and Min -1000 the labels are -1000, -100, -10,
					// centre, 10, 100 and 1000.
					for (int i = 0; i <= 80; i++)
					{
						double tickRatio = 0.75;
						if (i % 10 == 0)
						{
							tickRatio = 0.5;
						}
						PointF pointF = new PointF((float)((double)rectangle.X + tickSpacing * (double)i), (float)((double)rectangle.Y + (double)rectangle.Height));
						PointF pointF2 = new PointF((float)((double)rectangle.X + tickSpacing * (double)i), (float)((double)rectangle.Y + (double)rectangle.Height * tickRatio));
						graphics.DrawLine(GetPenBlack(), pointF, pointF2);
						string str = "";
						if (i == 0)
						{
							str = MinDistance.ToString(YsQADVep6TfJ95nwuhs(558));
						}
						if (i == 10)
						{
							num = MinDistance / 10.0;
							str = num.ToString(YsQADVep6TfJ95nwuhs(558));
						}
						if (i == 20)
						{
							num = MinDistance / 100.0;
							str = num.ToString(YsQADVep6TfJ95nwuhs(558));
						}
						if (i == 40)
						{
							str = YsQADVep6TfJ95nwuhs(558);
						}
						if (i == 60)
						{
							num = MaxDistance / 100.0;
							str = num.ToString(YsQADVep6TfJ95nwuhs(558));
						}
						if (i == 70)
						{
							num = MaxDistance / 10.0;
							str = num.ToString(YsQADVep6TfJ95nwuhs(558));
						}
						if (i == 80)
						{
							str = MaxDistance.ToString(YsQADVep6TfJ95nwuhs(558));
						}
						// Each label starts below its tick and is shifted left by four times
						// GetTextLength, roughly centring it under the tick.
						graphics.DrawString(str, font, GetBrushBlack(), new PointF(pointF.X - (float)GetTextLength(str) * 4f, pointF.Y));
					}
				}
				finally
				{
					if (font != null)
					{
						font.Dispose();
					}
				}
				double markerX = 0.0;
				double distanceAbs = Math.Abs(CurrentDistance);
				// The marker follows the same piecewise scale as the labels. With width 800, Max
				// 1000 and Min -1000, an offset of 5 gives X+400+200/10·5 = X+500, and 55 gives
				// X+600+100/90·45 = X+650. An offset of -55 gives X+200+100/90·(-55+10) = X+150.
				// Offsets beyond Max are pinned to the bar's ends.
				if (distanceAbs >= 0.0 && distanceAbs <= MaxDistance / 100.0)
				{
					markerX = (double)rectangle.X + (double)rectangle.Width / 2.0 + (double)(rectangle.Width / 4) / (MaxDistance / 100.0) * CurrentDistance;
				}
				else if (distanceAbs > MaxDistance / 100.0 && distanceAbs <= MaxDistance / 10.0)
				{
					if (CurrentDistance > 0.0)
					{
						markerX = (double)rectangle.X + (double)(rectangle.Width * 3) / 4.0 + (double)(rectangle.Width / 8) / (MaxDistance / 10.0 - MaxDistance / 100.0) * (CurrentDistance - MaxDistance / 100.0);
					}
					else
					{
						markerX = (double)rectangle.X + (double)rectangle.Width / 4.0 + (double)(rectangle.Width / 8) / (MaxDistance / 10.0 - MaxDistance / 100.0) * (CurrentDistance - MinDistance / 100.0);
					}
				}
				else if (distanceAbs > MaxDistance / 10.0 && distanceAbs <= MaxDistance)
				{
					if (CurrentDistance > 0.0)
					{
						markerX = (double)rectangle.X + (double)(rectangle.Width * 7) / 8.0 + (double)(rectangle.Width / 8) / (MaxDistance - MaxDistance / 10.0) * (CurrentDistance - MaxDistance / 10.0);
					}
					else
					{
						markerX = (double)rectangle.X + (double)rectangle.Width / 8.0 + (double)(rectangle.Width / 8) / (MaxDistance - MaxDistance / 10.0) * (CurrentDistance - MinDistance / 10.0);
					}
				}
				else if (CurrentDistance > 0.0)
				{
					markerX = (double)(rectangle.X + rectangle.Width);
				}
				else
				{
					markerX = (double)rectangle.X;
				}
				// The pentagon's tip touches the bar's bottom edge at markerX. Its 20 px wide body
				// stands 10 px above the bar's top edge.
				PointF[] points = new PointF[]
				{
					new PointF((float)markerX, (float)(rectangle.Y + rectangle.Height)),
					new PointF((float)markerX - 10f, (float)rectangle.Y),
					new PointF((float)markerX - 10f, (float)(rectangle.Y - 10)),
					new PointF((float)markerX + 10f, (float)(rectangle.Y - 10)),
					new PointF((float)markerX + 10f, (float)rectangle.Y)
				};
				graphics.FillPolygon(GetBrushYellow(), points);
				graphics.DrawPolygon(GetPenBlack(), points);
				string text = string.Concat(GetYawCaption(), YsQADVep6TfJ95nwuhs(538));
				// Offsets whose magnitude exceeds 1000 are divided by 1000 and shown with a
				// different number format and suffix.
				if (Math.Abs(CurrentDistance) > 1000.0)
				{
					string text2 = text;
					num = CurrentDistance / 1000.0;
					text = string.Concat(text2, num.ToString(YsQADVep6TfJ95nwuhs(564)), YsQADVep6TfJ95nwuhs(576));
				}
				else
				{
					text = string.Concat(text, CurrentDistance.ToString(YsQADVep6TfJ95nwuhs(584)), YsQADVep6TfJ95nwuhs(544));
				}
				Font font2 = new Font(YsQADVep6TfJ95nwuhs(500), 14f, FontStyle.Bold);
				try
				{
					// The caption is centred above the bar at five times GetTextLength per unit,
					// and is placed 10 px above the display rectangle.
					graphics.DrawString(text, font2, GetBrushBlack(), new PointF((float)rectangle.X + (float)rectangle.Width / 2f - (float)GetTextLength(text) * 5f, (float)(rectDisplay.Y - 10)));
				}
				finally
				{
					if (font2 != null)
					{
						font2.Dispose();
					}
				}
			}
			finally
			{
				if (graphics != null)
				{
					graphics.Dispose();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SimulationTimerTick(object sender, EventArgs e)
		{
			Collector.PointXY pointXY = default(Collector.PointXY);
			// The fixed heading is π/4 (45°), so each tick adds equal north and east steps of
			// cos(π/4)·10/216000 ≈ 3.27e-5.
			double num = 0.7853981633974483;
			if (lastPositionInfo != null)
			{
				pointXY.dNorth = lastPositionInfo.Latitude + Math.Cos(num) * 10.0 / 216000.0;
				pointXY.dEast = lastPositionInfo.Longitude + Math.Sin(num) * 10.0 / 216000.0;
			}
			else
			{
				// On the first tick there is no previous fix, so the simulation starts from the
				// viewer's centre point converted to layer coordinates.
				lastPositionInfo = new GPSInfo();
				pointXY = ScreenToLayerCoord(GetViewerCoordinateLayer(this.chartLayersViewer), GetViewerCenterPoint(this.chartLayersViewer));
			}
			lastPositionInfo.StatusInfoType = YsQADVep6TfJ95nwuhs(240);
			lastPositionInfo.Latitude = pointXY.dNorth;
			lastPositionInfo.Longitude = pointXY.dEast;
			lastPositionInfo.Speed = 5.1;
			lastPositionInfo.Flag = GetEnvironmentTicks();
			lastPositionInfo.Heigh = 5.0;
			lastPositionInfo.PDOP = 1.0;
			lastPositionInfo.Quality = GPSInfo.GPSQuality.Differential;
			lastPositionInfo.StarNum = 8;
			lastPositionInfo.Time = DateTime.Now;
			HeadingInfo headingInfo = new HeadingInfo();
			headingInfo.Heading = 45.0;
			headingInfo.Quality = HeadingInfo.HeadingQuality.Single;
			headingInfo.Time = DateTime.Now;
			headingInfo.Flag = GetEnvironmentTicks();
			// The simulated heading is buffered and announced before the position changes, always
			// 45° with Single quality.
			AddHeadingToBuffer(this.SurveyInfo, headingInfo);
			RaiseHeadingChanged(this.SurveyInfo);
			// The track record converts the fix, and the clone carries the converted latitude,
			// longitude and height into SurveyInfo. lastPositionInfo keeps the unconverted values,
			// which the next tick steps from.
			TrackRecord trackRecord = (TrackRecord)GetTrackRecordOf(this.SurveyInfo, lastPositionInfo);
			GPSInfo gPSInfo = (GPSInfo)CloneFix(lastPositionInfo);
			gPSInfo.Latitude = trackRecord.SampleB;
			gPSInfo.Longitude = trackRecord.SampleL;
			gPSInfo.Heigh = trackRecord.Height;
			SetSurveyPosition(this.SurveyInfo, gPSInfo);
			if (planLineLayer != null && HiMaxSys.CurrentDisplayConfig.AutoCatchLine)
			{
				// Line catching searches within 1000.0 of the current survey position. If nothing
				// is caught, the stored line is cleared and the cleared value is passed on with
				// the layer.
				if (!planLineLayer.CatchLine(new Collector.PointXY(((GPSInfo)GetSurveyPosition(this.SurveyInfo)).Latitude, ((GPSInfo)GetSurveyPosition(this.SurveyInfo)).Longitude), 1000.0, ref CatchPlanLine))
				{
					CatchPlanLine = null;
					u1a7ApTE3aVK4nXyi0O(planLineLayer, this.CatchPlanLine);
				}
			}
			// The boat is drawn at the unconverted coordinates with the same 45° heading.
			UpdateBoatPos(pointXY, 45.0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WatchDongle()
		{
			while (fIAmkuqzI34CuQvaObL(this))
			{
				try
				{
					n state = new n();
					state.bm = this;
					// Checks happen at most once a minute. A signal on waitHandle ends the watcher
					// instead of waiting out the timeout.
					if (this.waitHandle.WaitOne(60000, false))
					{
						break;
					}
					// The inner loop repeats the check straight away after each prompt. It leaves
					// on a successful check, when the outer loop's condition turns false, or when
					// the prompt has set result to true by the time its call returns.
					while (true)
					{
						DateTime time = DateTime.Now;
						if (this.lastPositionInfo != null)
						{
							time = this.lastPositionInfo.Time;
						}
						state.message = "";
						if (HiMaxSys.CurrentDog.CheckDog(time, ref state.message))
						{
							if (fIAmkuqzI34CuQvaObL(this))
							{
								IcmNTOlXKlI8tPmS73o(this, new EventHandler(this.EnableRecord));
							}
							break;
						}
						if (!fIAmkuqzI34CuQvaObL(this))
						{
							break;
						}
						// A fresh prompt object is built per failure and holds the state with the
						// check's message for its handler.
						p prompt = new p();
						prompt.bn = state;
						prompt.result = false;
						IcmNTOlXKlI8tPmS73o(this, new EventHandler(prompt.bo));
						if (prompt.result)
						{
							break;
						}
					}
				}
				catch
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckRecordDongle()
		{
			string message = null;
			try
			{
				DateTime now = DateTime.Now;
				if (this.lastPositionInfo != null)
				{
					now = this.lastPositionInfo.Time;
				}
				message = "";
				// The check is timed by the last GPS fix, not the local clock, once a fix exists.
				if (HiMaxSys.CurrentDog.CheckDog(now, ref message))
				{
					this.dogHandler(true);
					jyMAS8qpniSYbUkHGwO(this.toolStripButtonRecord, true);
					if (this.shipLayer != null)
					{
						l9ova7Cc01yWHrvJ0ay(this.shipLayer, true);
					}
				}
				else
				{
					// On failure, recording is stopped and the record button is disabled before
					// the user is asked anything.
					this.SurveyInfo.Recording = false;
					jyMAS8qpniSYbUkHGwO(this.toolStripButtonRecord, false);
					mWdYN8eqMh8EHwi2DVT(this.toolStripButtonRecord, a0i6R1TRO1oxhIcZw55());
					IrRZIHeTsfQRQ75Dg38(this.toolStripButtonRecord, sqdClnTVOyIvVbTYNwB());
					if (this.shipLayer != null)
					{
						l9ova7Cc01yWHrvJ0ay(this.shipLayer, false);
					}
					// Answering Yes clears IsSave and calls Mk9Uw1CnFdnanE6c1Jy on the form.
					// Answering No reports the failure through dogHandler(false). Either way
					// runtimeFlag1 is then set.
					if (MessageBox.Show(this, string.Concat(message, YsQADVep6TfJ95nwuhs(410), zNFAGVCNmGyjgF0Xn67()), inCwgWTA0609YUuAQiw(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
					{
						IsSave = false;
						Mk9Uw1CnFdnanE6c1Jy(this);
					}
					else
					{
						this.dogHandler(false);
					}
					runtimeFlag1 = true;
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WatchRecordDongle()
		{
			while (fIAmkuqzI34CuQvaObL(this))
			{
				try
				{
					q state = new q();
					state.bp = this;
					// This watcher checks every second and has no retry loop of its own. A failed
					// check is simply seen again on the next pass.
					if (this.waitHandle.WaitOne(1000, false))
					{
						break;
					}
					DateTime time = DateTime.Now;
					if (this.lastPositionInfo != null)
					{
						time = this.lastPositionInfo.Time;
					}
					state.message = "";
					if (HiMaxSys.CurrentDog.CheckDog(time, ref state.message))
					{
						this.dogHandler(true);
						// The record button and the ship layer are set on the form's thread: under Mono, a tool
						// bar invalidated from this thread changes the GDI+ region of its back buffer while the
						// form's thread paints or frees it (heap corruption). It is posted, not invoked: while
						// the form still loads, Mono's Invoke runs the handler on the calling thread.
						if (fIAmkuqzI34CuQvaObL(this))
						{
							this.BeginInvoke(new EventHandler(this.EnableRecord), this, EventArgs.Empty);
						}
					}
					else
					{
						// Recording is cleared on this worker thread. The remaining failure
						// handling is passed to the form through state.bq.
						this.SurveyInfo.Recording = false;
						if (fIAmkuqzI34CuQvaObL(this))
						{
							IcmNTOlXKlI8tPmS73o(this, new EventHandler(state.bq));
						}
					}
				}
				catch
				{
				}
			}
		}
	}
}
