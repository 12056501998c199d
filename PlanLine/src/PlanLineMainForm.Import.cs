/*
 * Imports plan lines from a DXF, shapefile or MIF file the user picks, replacing everything the
 * plan-line layer held. For DXF, it reads lines, lightweight polylines, polylines and arcs, turns
 * each into a CommonBaseLine holding one Line, and converts every drawing x/y point through the
 * current coordinate system's xytoBL. Shapefile and MIF input goes through the map library helper,
 * which returns a ready BaseLine array or null. Every successful path ends with the same clear,
 * add, save and refresh sequence, and every path that reaches an outcome reports it through
 * ShowMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SurveyLib;
using Survey;

namespace PlanLine
{
    public partial class PlanLineMainForm : BaseForm
    {
        private void mi_OpenFile_Click(object sender, EventArgs e)
        {
            // Stays empty when the software type matches none of the three checked values, so the
            // title and filter then carry no type label.
            string typename = "";
            OpenFileDialog of = new OpenFileDialog();
            if (HCollector.DataSturct.HiMaxSys.SoftwareTypeDsg ==
                HCollector.DataSturct.HiMaxSysDsg.dsgHD)
            {
                typename = "航道";
            }
            else if (HCollector.DataSturct.HiMaxSys.SoftwareTypeDsg ==
                HCollector.DataSturct.HiMaxSysDsg.dsgLine)
            {
                typename = "铁路";
            }
            else if (HCollector.DataSturct.HiMaxSys.SoftwareTypeDsg ==
                HCollector.DataSturct.HiMaxSysDsg.dsgRoad)
            {
                typename = "道路";
            }
            of.Title = "Import " + typename + " Dxf Data";
            // The filter has three entries and FilterIndex counts from 1, so 1 is DXF, 2 is
            // shapefile and anything else is MIF; the branch follows the chosen filter, not the
            // file's extension.
            of.Filter = "AutoCad DXF" + typename + "(*.dxf)|*.dxf|ArcGis" + typename + "(*.Shp)|*.shp|Mif (*.mif)|*.mif";

            // Cancelling returns before anything is read, leaving the layer unchanged.
            if (of.ShowDialog() != DialogResult.OK)
                return;
            if (of.FilterIndex == 1)
            {
                DXFReader.DXFDataReader z = new DXFReader.DXFDataReader((string)of.FileName);
                // Ellipses, splines and text are switched off, so only the four entity kinds
                // handled below ever reach the layer.
                z.m_IsReadEllipse = false;
                z.m_IsReadSpline = false;
                z.m_IsReadText = false;
                // If the file cannot be opened, the failure message is shown and the layer is left
                // untouched.
                if (!z.DXFOpen())
                {
                    ShowMessage(GetImportFailedMessage());
                    return;
                }
                // tempL and tempB are shared output slots for every xytoBL call; each result is
                // read straight after its call, before the next one overwrites it.
                double tempL = 0, tempB = 0;
                // Entities are collected here first and the layer is cleared only after all
                // conversions finish, so an exception during conversion never reaches the Clear
                // below.
                List<SurveyLib.CommonBaseLine> baseLines = new List<SurveyLib.CommonBaseLine>();
                #region 读取line
                DXFReader.DXFLine[] lines = z.pro_LineList;
                for (int i = 0; i < lines.Length; i++)
                {
                    DXFReader.DXFLine line = lines[i];
                    // Every DXF entity becomes its own CommonBaseLine with lineType 1, holding one
                    // Line numbered 1; the other branches build the same shape.
                    SurveyLib.CommonBaseLine commonbaseline = new SurveyLib.CommonBaseLine();
                    commonbaseline.lineType = 1;
                    SurveyLib.Line thisLine = new SurveyLib.Line();
                    thisLine.LineNumber = 1;
                    // xytoBL takes the drawing Y before X and returns two values in L, B order,
                    // which become the point's two coordinates.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(line.StartPoint.Y,
                        line.StartPoint.X, ref tempL, ref tempB);
                    thisLine.Add(new Collector.PointXY(tempL, tempB));
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(line.EndPoint.Y,
                        line.EndPoint.X, ref tempL, ref tempB);
                    thisLine.Add(new Collector.PointXY(tempL, tempB));
                    commonbaseline.AddLine(thisLine);
                    baseLines.Add(commonbaseline);
                }
                #endregion
                #region 读取lwpolyline
                DXFReader.DXFLWPolyline[] LWPolyline = z.pro_LwpolylineList;
                for (int i = 0; i < LWPolyline.Length; i++)
                {
                    DXFReader.DXFLWPolyline lwline = LWPolyline[i];
                    List<DXFReader.PointD> newListPoint = new List<DXFReader.PointD>();
                    DXFReader.PointD[] points = lwline.NodePoint;
                    // bulges[j - 1] describes the segment from vertex j - 1 to vertex j, so there
                    // is one bulge per segment start.
                    double[] bulges = lwline.Converxity;
                    //坐标转换
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(points[0].Y, points[0].X, ref tempL, ref tempB);
                    newListPoint.Add(new DXFReader.PointD(tempL, tempB, 0));
                    // The first vertex is added above, and each later vertex adds either itself or
                    // a run of sampled arc points ending near it.
                    for (int j = 1; j < points.Length; j++)
                    {
                        //判断突度值
                        if (Math.Abs(bulges[j - 1]) != 0)
                        {
                            // Arc geometry is worked out on raw drawing coordinates; only the
                            // sampled points are passed through xytoBL.
                            Collector.PointXY pointSP = new Collector.PointXY(points[j - 1].X, points[j - 1].Y);
                            Collector.PointXY pointEP = new Collector.PointXY(points[j].X, points[j].Y);
                            Collector.PointXY center = default(Collector.PointXY);
                            double radius = 0, startAngle = 0, sweepAngle = 0;
                            double thisAngle = 0;
                            // The end point goes in before the start point, and the outputs are
                            // the centre, radius, start angle and sweep, which the code treats as
                            // degrees.
                            HCollector.FunctionClass.ConvertTools.LWPolylineToArc(
                                pointEP, pointSP, bulges[j - 1], ref center, ref radius, ref startAngle, ref sweepAngle);
                            // A sweep under one degree in either direction is treated as straight,
                            // adding only the end vertex.
                            if (Math.Abs(sweepAngle) < 1)
                            {
                                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(points[j].Y, points[j].X, ref tempL, ref tempB);
                                newListPoint.Add(new DXFReader.PointD(tempL, tempB, 0));
                            }
                            else
                            {
                                // Because step is post-incremented, the first sample is startAngle
                                // + 1; for a sweep of 3 the test passes for 0, 1, 2 and 3, giving
                                // offsets 1, 2, 3 and 4.
                                double step = 0;
                                if (sweepAngle > 0)
                                {
                                    while (step++ <= sweepAngle)
                                    {
                                        thisAngle = startAngle + step;
                                        // Converts degrees to radians, since the constant is
                                        // π/180.
                                        thisAngle *= 0.017453292519943295;
                                        // Sine goes to the east coordinate and cosine to the
                                        // north, so the angle here is measured from north toward
                                        // east.
                                        HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(center.dEast + radius * Math.Sin(thisAngle),
                                            center.dNorth + radius * Math.Cos(thisAngle), ref tempL, ref tempB);
                                        newListPoint.Add(new DXFReader.PointD(tempL, tempB, 0));
                                    }
                                }
                                else
                                {
                                    // A negative sweep counts down the same way; a sweep of -3
                                    // gives offsets -1 through -4, and angles below zero are
                                    // wrapped up by 360.
                                    while (step-- >= sweepAngle)
                                    {
                                        thisAngle = startAngle + step;
                                        if (thisAngle < 0)
                                        {
                                            thisAngle += 360;
                                        }
                                        thisAngle *= 0.017453292519943295;
                                        HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(center.dEast + radius * Math.Sin(thisAngle),
                                            center.dNorth + radius * Math.Cos(thisAngle), ref tempL, ref tempB);
                                        newListPoint.Add(new DXFReader.PointD(tempL, tempB, 0));
                                    }
                                }
                            }
                        }
                        else
                        {
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(points[j].Y, points[j].X, ref tempL, ref tempB);
                            newListPoint.Add(new DXFReader.PointD(tempL, tempB, 0));
                        }
                    }

                    var commonbaseline = new SurveyLib.CommonBaseLine();
                    commonbaseline.lineType = 1;
                    var thisLine = new SurveyLib.Line();
                    thisLine.LineNumber = 1;
                    for (int j = 0; j < newListPoint.Count; j++)
                    {
                        thisLine.Add(new Collector.PointXY(newListPoint[j].X, newListPoint[j].Y));
                    }
                    if (thisLine.Count > 0)
                    {
                        // Flag 1 is the DXF closed bit, and 129 is that bit plus 128; only these
                        // two exact values close the shape.
                        if (lwline.Flag == 1 ||
                            lwline.Flag == 129)
                        {
                            // Closing appends a copy of the first point, so the first and last
                            // points match.
                            thisLine.Add(thisLine[0]);
                        }
                        commonbaseline.AddLine(thisLine);
                        baseLines.Add(commonbaseline);
                    }
                }
                #endregion
                #region 读取polyline
                DXFReader.DXFPolyline[] Polylines = z.pro_PolylineList;
                for (int i = 0; i < Polylines.Length; i++)
                {
                    DXFReader.DXFPolyline polyline = Polylines[i];
                    SurveyLib.CommonBaseLine commonbaseline = new SurveyLib.CommonBaseLine();
                    commonbaseline.lineType = 1;
                    SurveyLib.Line thisLine = new SurveyLib.Line();
                    thisLine.LineNumber = 1;
                    // Only vertices whose VertexType equals 8 are kept; all others are skipped.
                    DXFReader.DXFVertex[] Vertices = polyline.Vertexs;
                    for (int k = 0; k < Vertices.Length; k++)
                    {
                        if (Vertices[k].VertexType == 8)
                        {
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(Vertices[k].Y, Vertices[k].X, ref tempL, ref tempB);
                            thisLine.Add(new Collector.PointXY(tempL, tempB));
                        }
                    }
                    // A polyline with no kept vertices is dropped, not added as an empty line.
                    if (thisLine.Count > 0)
                    {
                        // Adds 9, the closed bit plus 8, to the values that close a polyline.
                        if (polyline.Flag == 1 ||
                            polyline.Flag == 129 ||
                            polyline.Flag == 9)
                        {
                            thisLine.Add(thisLine[0]);
                        }
                        commonbaseline.AddLine(thisLine);
                        baseLines.Add(commonbaseline);
                    }
                }
                #endregion
                #region 读取arc
                DXFReader.DXFArc[] arcs = z.pro_ArcList;
                for (int i = 0; i < arcs.Length; i++)
                {
                    DXFReader.DXFArc arc = arcs[i];
                    List<double> lonList = new List<double>();
                    List<double> latList = new List<double>();
                    // The centre and radius are narrowed to float before sampling, so the sampled
                    // points carry float precision.
                    PointF center = new System.Drawing.PointF(
                        (float)(arc.Center.X), (float)(arc.Center.Y));
                    float radius = (float)arc.Radiu;
                    float startAngle = (float)arc.StartAngle;
                    float endAngle = (float)arc.EndAngle;
                    // An end angle of 0 is read as 360; start 90 and end 0 then sweep 270 degrees,
                    // and start 0 and end 0 sample a full circle of 361 points.
                    if (endAngle == 0)
                    {
                        endAngle = 360;
                    }
                    double angleF = 0;
                    float a = 0;
                    // The offsets count from 0 up to the counter-clockwise sweep from startAngle
                    // to endAngle. For example, start 30 and end 90 give sampled angles 30
                    // through 90, and start 350 and end 10 give 350 through 370.
                    float sweep = endAngle - startAngle;
                    if (sweep <= 0)
                    {
                        sweep += 360;
                    }
                    // After the replacement above, the else branch runs only when the end angle is
                    // negative.
                    if (endAngle > 0)
                    {
                        for (a = 0; a <= sweep; a++)
                        {
                            angleF = startAngle + a;
                            angleF *= Math.PI / 180;
                            // Here Y plus sine comes first and X plus cosine second, which matches
                            // the Y-first order of the line branch with the angle measured from
                            // the X axis.
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(center.Y + radius * Math.Sin(angleF),
                                center.X + radius * Math.Cos(angleF), ref tempL, ref tempB);
                            lonList.Add(tempL);
                            latList.Add(tempB);
                        }
                    }
                    else
                    {
                        // With a starting at 0, the loop steps startAngle - 1, startAngle - 2 and
                        // so on while the previous offset is still at or above endAngle, wrapping
                        // negative angles by 360.
                        while (a-- >= endAngle)
                        {
                            angleF = startAngle + a;
                            if (angleF < 0)
                            {
                                angleF += 360;
                            }
                            angleF *= Math.PI / 180;
                            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(center.Y + radius * Math.Sin(angleF),
                                center.X + radius * Math.Cos(angleF), ref tempL, ref tempB);
                            lonList.Add(tempL);
                            latList.Add(tempB);
                        }
                    }
                    SurveyLib.CommonBaseLine commonbaseline = new SurveyLib.CommonBaseLine();
                    commonbaseline.lineType = 1;
                    SurveyLib.Line thisLine = new SurveyLib.Line();
                    thisLine.LineNumber = 1;
                    // lonList and latList are filled in the same step, so index k pairs the two
                    // values of one sampled point.
                    for (int k = 0; k < lonList.Count; k++)
                    {
                        thisLine.Add(new Collector.PointXY(lonList[k], latList[k]));
                    }
                    commonbaseline.AddLine(thisLine);
                    baseLines.Add(commonbaseline);
                }
                #endregion
                #region 设置坐标点
                // Clearing before AddRange makes the import replace the plan lines instead of
                // appending to them; Save stores the result before both views are redrawn.
                planLineLayer.PlanManager.Clear();
                planLineLayer.PlanManager.AddRange(baseLines.ToArray());
                planLineLayer.PlanManager.Save();
                planLineLayer.Refresh();
                chartLayersViewer.Refresh();//刷新图层列表
                ShowMessage(GetImportSucceededMessage());
                #endregion
            }
            else if (of.FilterIndex == 2)
            {
                // The helper's result is cast to a BaseLine array, and a null result means the
                // import failed and the layer keeps its old lines.
                BaseLine[] bL = (BaseLine[])Crom.Controls.MapLib.MapLibHelper.ImportShpLines((string)of.FileName);
                if (bL != null)
                {
                    planLineLayer.PlanManager.Clear();
                    planLineLayer.PlanManager.AddRange(bL);
                    planLineLayer.PlanManager.Save();
                    planLineLayer.Refresh();
                    chartLayersViewer.Refresh();//刷新图层列表
                    ShowMessage(GetImportSucceededMessage());
                }
                else
                {
                    ShowMessage(GetImportFailedMessage());
                }
            }
            else
            {
                // The MIF path mirrors the shapefile path; false is passed through to the helper
                // as the second argument.
                SurveyLib.BaseLine[] bl = (SurveyLib.BaseLine[])Crom.Controls.MapLib.MapLibHelper.ImportMifLines((string)of.FileName, false);
                if (bl != null)
                {
                    planLineLayer.PlanManager.Clear();
                    planLineLayer.PlanManager.AddRange(bl);
                    planLineLayer.PlanManager.Save();
                    planLineLayer.Refresh();
                    chartLayersViewer.Refresh();//刷新图层列表
                    ShowMessage(GetImportSucceededMessage());
                }
                else
                {
                    ShowMessage(GetImportFailedMessage());
                }
            }
        }
    }
}
