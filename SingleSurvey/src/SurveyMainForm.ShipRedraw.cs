/*
 * Redraws the ship layer's overlays each time the ship layer raises its redraw event. It draws the
 * recorded track segment since the previous position and pushes cross-track and yaw figures for
 * the caught plan line to yawHandler. It writes a status text block and marks navigation library
 * points that fall in view. Every overlay is drawn straight onto the layer's device context
 * through a short-lived Graphics. lastShipPosition is the only state carried between calls.
 */
using Crom.Controls;
using SCollector.FunctionClass;
using SingleSurvey;
using SingleSurvey.DataStruct;
using SingleSurveyLib;
using Survey;
using Survey.Controls;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System.Resources;
using Collector;
using ControlLib;
using SurveyLib;
using PlanLine;
using SCollector;
using System.Timers;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        public void shipLayer_RedrawEvent(object sender, EventArgs e)
		{
			PointXY shipPostion = new PointXY(SurveyInfo.Position.Latitude, SurveyInfo.Position.Longitude);
			// A track segment is drawn only while recording and once lastShipPosition no longer
			// equals default(PointXY), so the first redraw never draws a line from the default
			// point.
			if (HiMaxSys.CurrentDisplayConfig.IsShowLine && SurveyInfo.Recording && !lastShipPosition.Equals(default(PointXY)))
			{
				RecordDisplay recordParam = ((SingleDisplayConfig)HiMaxSys.CurrentDisplayConfig).RecordParam;
				Color borderColor = Color.Black;
				// The first template colour colours the track; with a null or empty template the
				// segment stays black.
				if (recordParam.ColorsTemplate != null && recordParam.ColorsTemplate.Length != 0)
				{
					borderColor = recordParam.ColorsTemplate[0];
				}
				// Both ends are projected with the viewer's current mapping, so each segment is
				// placed by the view as it is at the time it is drawn.
				var lastScreenPoint = chartLayersViewer.LatLon2Screen(lastShipPosition);
				var shipScreenPoint = chartLayersViewer.LatLon2Screen(shipPostion);
				Graphics graphics = Graphics.FromHdc(shipLayer.LayerDC);
				try
				{
					graphics.SmoothingMode = SmoothingMode.AntiAlias;
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					graphics.CompositingQuality = CompositingQuality.HighQuality;
					Pen pen = new Pen(borderColor);
					try
					{
						graphics.DrawLine(pen, lastScreenPoint, shipScreenPoint);
					}
					finally
					{
						if (pen != null)
						{
							((IDisposable)pen).Dispose();
						}
					}
				}
				finally
				{
					if (graphics != null)
					{
						((IDisposable)graphics).Dispose();
					}
				}
			}
			// The position is stored on every call, recording or not, so the next segment starts
			// at the last redraw's position even when recording has just begun.
			lastShipPosition = shipPostion;
			if (HiMaxSys.CurrentDisplayConfig.ShowYawInfo && CatchPlanLine != null)
			{
				try
				{
					double lineHeading = 0.0;
					double currentDist = 0.0;
					double angleOffset = 0.0;
					// Yaw data is published only when GetOffsetInfo reports success; any exception
					// thrown while building it is swallowed, so yawHandler is simply not called
					// for that redraw.
					if (base.GetOffsetInfo(CatchPlanLine, shipPostion, shipLayer.Heading, ref lineHeading, ref currentDist, ref angleOffset))
					{
						bool dir = angleOffset >= 0.0;
						yawData.PLineHeading = lineHeading.ToDigital(0x10);
						// The distance takes the sign of angleOffset: currentDist 5 with
						// angleOffset -3.2 is stored as -5, and with angleOffset 0 it stays +5.
						yawData.CurrentDistance = dir ? currentDist : -currentDist;
						yawData.AngleOffset = angleOffset.ToDigital(0x10);
						// The converter is built from the ship's own longitude and reused for the
						// ship and both line ends, so all three points share one plane projection.
						CoordConvert convert2 = new CoordConvert(shipPostion.dEast);
						PointXY shipXY = convert2.ConvertToXY(shipPostion.dNorth, shipPostion.dEast);
						// Only the first and last points of CatchPlanLine are used, so
						// intermediate vertices do not affect the start and end distances.
						PointXY lineStartXY = convert2.ConvertToXY(CatchPlanLine[0].dNorth, CatchPlanLine[0].dEast);
						PointXY lineEndXY = convert2.ConvertToXY(CatchPlanLine[CatchPlanLine.Count - 1].dNorth, CatchPlanLine[CatchPlanLine.Count - 1].dEast);
						// Plain Euclidean distance in the projected plane: ship at (0,0) and line
						// end at (3,4) gives 5.
						double endDistance = Math.Sqrt(((lineEndXY.dEast - shipXY.dEast) * (lineEndXY.dEast - shipXY.dEast)) + ((lineEndXY.dNorth - shipXY.dNorth) * (lineEndXY.dNorth - shipXY.dNorth)));
						double startDistance = Math.Sqrt(((lineStartXY.dEast - shipXY.dEast) * (lineStartXY.dEast - shipXY.dEast)) + ((lineStartXY.dNorth - shipXY.dNorth) * (lineStartXY.dNorth - shipXY.dNorth)));
						yawData.StartDistance = startDistance;
						yawData.EndDistance = endDistance;
						yawData.BoatHeading = shipLayer.Heading.ToDigital(0x10);
						if (yawHandler != null) yawHandler(yawData);
					}
				}
				catch
				{
				}
			}
			// Two mutually exclusive status layouts are chosen by SoftwareType: this one draws
			// three lines, and the SCT_IR branch below draws four.
			if (HiMaxSys.CurrentDisplayConfig.ShowSurveyStatus && HiMaxSys.SoftwareType != HiMaxType.SCT_IR)
			{
				Graphics graphics = Graphics.FromHdc(shipLayer.LayerDC);
				try
				{
					graphics.SmoothingMode = SmoothingMode.AntiAlias;
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					graphics.CompositingQuality = CompositingQuality.HighQuality;
					Brush brush;
					// The text brush contrasts with the theme: white on the Black theme, black on
					// White and on any other theme.
					switch (HiMaxSys.themestyle.Type)
					{
						case ThemeStyle.ThemeStyleMode.Black:
							brush = new SolidBrush(Color.White);
							break;

						case ThemeStyle.ThemeStyleMode.White:
							brush = new SolidBrush(Color.Black);
							break;

						default:
							brush = new SolidBrush(Color.Black);
							break;
					}
					Font font = new Font("黑体", 18f, FontStyle.Bold);
					int x = 80;
					Point location = new Point(x, 10);
					SingleSurveyInfo data = (SingleSurveyInfo)(object)SurveyInfo;
					string text = "";
					string str4 = "";
					string str5 = "";
					// Only the first depth value is checked. A DualFreq reading counts as invalid
					// at 1 or below, the other types at 0 or below. A sounder type outside these
					// cases leaves the depth line empty.
					switch (data.SingleSounder.Type)
					{
						case SounderInfo.SounderDataType.HighFreq:
							if (data.SingleSounder.Depth[0] <= 0)
							{
								str5 = DCLanguage.OutputWords("船舷无效");
							}
							else
							{
								str5 = DCLanguage.OutputWords("船舷：") + data.SingleSounder.Depth[0].ToString() + "m";
							}
							break;

						case SounderInfo.SounderDataType.DualFreq:
							if (data.SingleSounder.Depth[0] <= 1)
							{
								str5 = DCLanguage.OutputWords("无效");
							}
							else
							{
								// Both frequencies appear on one line, for example depths 12.3 and
								// 12.5 give the words followed by "12.3/12.5m".
								str5 = DCLanguage.OutputWords("深度：") + data.SingleSounder.Depth[0].ToString() + "/" + data.SingleSounder.Depth[1].ToString() + "m";
							}
							break;

						case SounderInfo.SounderDataType.LowFreq:
							if (data.SingleSounder.Depth[0] <= 0)
							{
								str5 = DCLanguage.OutputWords("船尾无效");
							}
							else
							{
								str5 = DCLanguage.OutputWords("船尾：") + data.SingleSounder.Depth[0].ToString() + "m";
							}
							break;
					}
					// The quality byte is compared as a character: '4' gives the "1_" prefix, '1'
					// gives "2_", and any other value gives the unknown-quality text.
					text = ((((char)data.Position.Quality) == '4') ? ("1_" + DCLanguage.OutputWords("自制RTK")) : ((((char)data.Position.Quality) == '1') ? ("2_" + DCLanguage.OutputWords("自制RTK")) : DCLanguage.OutputWords("差分质量未知")));
					str4 = DCLanguage.OutputWords("航速：") + Units.ToFormatSpeed(data.Position.Speed, HiMaxSys.CurrentDisplayConfig.DisplayUnits.SpeedUnit);
					// Lines are stacked 30 pixels apart from y = 10 at a fixed left margin.
					Point point = new Point(x, 40);
					Point point2 = new Point(x, 70);
					DrawTextHelper.DrawTextWithMask(graphics, text, font, brush, location);
					DrawTextHelper.DrawTextWithMask(graphics, str4, font, brush, point);
					DrawTextHelper.DrawTextWithMask(graphics, str5, font, brush, point2);
					font.Dispose();
					brush.Dispose();
				}
				finally
				{
					if (graphics != null)
					{
						((IDisposable)graphics).Dispose();
					}
				}
			}
			if (HiMaxSys.CurrentDisplayConfig.ShowSurveyStatus && HiMaxSys.SoftwareType == HiMaxType.SCT_IR)
			{
				Graphics graphics = Graphics.FromHdc(shipLayer.LayerDC);
				try
				{
					graphics.SmoothingMode = SmoothingMode.AntiAlias;
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					graphics.CompositingQuality = CompositingQuality.HighQuality;
					Brush brush;
					switch (HiMaxSys.themestyle.Type)
					{
						case ThemeStyle.ThemeStyleMode.Black:
							brush = new SolidBrush(Color.White);
							break;

						case ThemeStyle.ThemeStyleMode.White:
							brush = new SolidBrush(Color.Black);
							break;

						default:
							brush = new SolidBrush(Color.Black);
							break;
					}
					Font font = new Font("黑体", 18f, FontStyle.Bold);
					// This layout sits further left and adds a fourth row so side and stern depths
					// get separate lines.
					int x = 60;
					Point location = new Point(x, 10);
					SingleSurveyInfo data = (SingleSurveyInfo)(object)SurveyInfo;
					string text = "";
					string str4 = "";
					string str5 = "";
					string str6 = "";
					switch (data.SingleSounder.Type)
					{
						case SounderInfo.SounderDataType.DualFreq:
							// For DualFreq the first depth is shown as the side reading and the
							// second as the stern reading. Both are judged invalid together when
							// the first is 1 or below.
							if (data.SingleSounder.Depth[0] <= 1)
							{
								str5 = DCLanguage.OutputWords("船舷无效");
								str6 = DCLanguage.OutputWords("船尾无效");
							}
							else
							{
								str5 = DCLanguage.OutputWords("船舷：") + data.SingleSounder.Depth[0].ToString() + "m";
								str6 = DCLanguage.OutputWords("船尾：") + data.SingleSounder.Depth[1].ToString() + "m";
							}
							break;

						// LowFreq fills only the stern row and HighFreq only the side row; the
						// other row is drawn as an empty string.
						case SounderInfo.SounderDataType.LowFreq:
							if (data.SingleSounder.Depth[0] <= 0)
							{
								str6 = DCLanguage.OutputWords("船尾无效");
							}
							else
							{
								str6 = DCLanguage.OutputWords("船尾：") + data.SingleSounder.Depth[0].ToString() + "m";
							}
							break;

						case SounderInfo.SounderDataType.HighFreq:
							if (data.SingleSounder.Depth[0] <= 0)
							{
								str5 = DCLanguage.OutputWords("船舷无效");
							}
							else
							{
								str5 = DCLanguage.OutputWords("船舷：") + data.SingleSounder.Depth[0].ToString() + "m";
							}
							break;
					}
					text = ((((char)data.Position.Quality) == '4') ? ("1_" + DCLanguage.OutputWords("自制RTK")) : ((((char)data.Position.Quality) == '1') ? ("2_" + DCLanguage.OutputWords("自制RTK")) : DCLanguage.OutputWords("差分质量未知")));
					str4 = DCLanguage.OutputWords("航速：") + Units.ToFormatSpeed(data.Position.Speed, HiMaxSys.CurrentDisplayConfig.DisplayUnits.SpeedUnit);
					Point point = new Point(x, 40);
					Point point2 = new Point(x, 70);
					// The fourth row continues the 30-pixel spacing at y = 100.
					Point point3 = new Point(x, 100);
					DrawTextHelper.DrawTextWithMask(graphics, text, font, brush, location);
					DrawTextHelper.DrawTextWithMask(graphics, str4, font, brush, point);
					DrawTextHelper.DrawTextWithMask(graphics, str5, font, brush, point2);
					DrawTextHelper.DrawTextWithMask(graphics, str6, font, brush, point3);
					font.Dispose();
					brush.Dispose();
				}
				finally
				{
					if (graphics != null)
					{
						((IDisposable)graphics).Dispose();
					}
				}
			}
			if (HiMaxSys.CurrentDisplayConfig.AutoCatchNaviCoordLib)
			{
				Graphics graphics = Graphics.FromHdc(shipLayer.LayerDC);
				try
				{
					// Each entry in userEventArgsList is handled on its own.
					Survey.Controls.UserEventArgs[] LabelLists = userEventArgsList;
					for (int i = 0; i < LabelLists.Length; i++)
					{
						Survey.Controls.UserEventArgs userEventArgs = LabelLists[i];
						// A fresh NaviInfo per entry keeps values from one label out of the next.
						SingleSurvey.DataStruct.NaviInfo naviInfo = default(SingleSurvey.DataStruct.NaviInfo);
						naviInfo.shipPostion = this.chartLayersViewer.LatLon2Screen(shipPostion);
						PointXY quankuoZB = new PointXY(userEventArgs.NavigationCoord.B, userEventArgs.NavigationCoord.L);
						naviInfo.naviPostion = this.chartLayersViewer.LatLon2Screen(quankuoZB);
						// Points whose projected position lies outside the chart render view are
						// skipped before any distance or azimuth work.
						if (!this.isInChartLayerRenderView(naviInfo.naviPostion))
						{
							continue;
						}
						// Distance takes the target first and the ship second, while azimuth runs
						// from ship to target. The travel time is derived from that distance.
						naviInfo.distance = this.GetDistance(userEventArgs.NavigationCoord.B, userEventArgs.NavigationCoord.L, shipPostion.dNorth, shipPostion.dEast);
						naviInfo.angle = this.GetAzimuth(shipPostion.dNorth, shipPostion.dEast, userEventArgs.NavigationCoord.B, userEventArgs.NavigationCoord.L);
						naviInfo.time = this.GetSecond(naviInfo.distance);
						// The entry's radius is converted to a screen radius at the target's
						// coordinates so the area circle scales with the current view.
						naviInfo.screenR = this.chartLayersViewer.ScreenR(new Collector.PointXY(userEventArgs.NavigationCoord.B, userEventArgs.NavigationCoord.L), userEventArgs.Radius);
						naviInfo.naviName = userEventArgs.NavigationCoord.Name;
						naviRender.DrawNavigationLibArea(graphics, naviInfo, this.chartLayersViewer.ClientRectangle);
					}
				}
				finally
				{
					if (graphics != null)
					{
						((IDisposable)graphics).Dispose();
					}
				}
			}
		}
	}
}
