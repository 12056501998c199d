/*
 * Builds plan lines as arrays of points for three kinds of layout, each a subclass of PlanLineCls
 * that reads the inherited planStartLine points in ComulateLine and reports its kind through
 * LineType. SectorLine draws radial segments around every start point between an inner and an
 * outer radius at a fixed angle step. SemiPlineCls takes four points as two side lines, 0 to 2 and
 * 1 to 3, and adds evenly spaced cross lines between them. CommonLine hands back the start points
 * unchanged as one polyline.
 */
using Collector;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Runtime;

namespace PlanLine.FunctionClass
{
    public class SectorLine:PlanLineCls
    {
        double sectorStartAngle ;
        public double SectorStartAngle
        {
            set
            {
                if (value >= 0 && value <= 360)
                {
                    sectorStartAngle = value;
                }
                else
                {
                    // Wraps an out-of-range angle by keeping the fractional number of turns; for
                    // example 450 gives 1.25 - 1 = 0.25 turns, so 90. The int cast truncates
                    // toward zero, so -90 gives -0.25 turns, -90, and the next step lifts it to
                    // 270.
                    double angle = (value / 360 - (int)(value / 360)) * 360;
                    if (angle < 0)
                        angle += 360;
                    sectorStartAngle = angle;
                }
            }
            get
            {
                return sectorStartAngle;
            }
        }
        double sectorEndAngle ;
        public double SectorEndAngle
        {
            set
            {
                // End angle keeps 0 to 360 as given, so 360 stays a full turn; other values are wrapped below.
                if (value >= 0 && value <= 360)
                {
                    sectorEndAngle = value;
                }
                else
                {
                    double angle = (value / 360 - (int)(value / 360)) * 360;
                    if (angle < 0)
                        angle += 360;
                    sectorEndAngle = angle;
                }
            }
            get
            {
                return sectorEndAngle;
            }
        }

        double sectorInterval ;
        public double SectorInterval
        {
            set
            {
                // Values below 1 are ignored and the old value kept, so an interval that was never
                // set stays 0 and ComulateLine then yields no segments.
                if (value >= 1)
                    sectorInterval = value;
            }
            get
            {
                return sectorInterval;
            }
        }
        double sectorInnerR ;
        public double SectorInnerR
        {
            set
            {
                if (value >= 0)
                    sectorInnerR = value;
            }

            get
            {
                return sectorInnerR;
            }
        }
        double sectorOutR;
        public double SectorOutR
        {
            set
            {
                // Accepted only if larger than the current inner radius, so set SectorInnerR
                // first; otherwise the outer radius may be silently rejected.
                if (value > sectorInnerR)
                    sectorOutR = value;
            }

            get
            {
                return sectorOutR;
            }
        }
        
        public override DrawLineOperation LineType
        {
            get
            {
                return DrawLineOperation.DoSectorLine;
            }
        }
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            try
            {
                // Replaces the caller's list, so earlier content is dropped.
                result = new List<PointXY[]>();
                double angle;
                PointXY[] line;
                for (int i = 0; i < planStartLine.Count; i++)
                { 
                    try
                    {
                        if (sectorStartAngle > 360)
                            sectorStartAngle -= 360;
                        if (sectorEndAngle > 360)
                            sectorEndAngle -= 360;
                        if (sectorStartAngle < 0 || sectorEndAngle < 0)
                            continue;
                        if (sectorInterval <= 0)
                            continue;
                        // Lets the sweep cross north, for example start 300 and end 30 become 300
                        // to 390, giving 300, 330, 360 and 390 at a step of 30. This writes the
                        // field itself, so SectorEndAngle can read above 360 after the call.
                        if (sectorEndAngle < sectorStartAngle)
                            sectorEndAngle += 360;
                        for (angle = sectorStartAngle; angle <= sectorEndAngle; angle += sectorInterval)
                        {
                            // Angle is measured from north toward east: cosine feeds dNorth and
                            // sine feeds dEast, with each segment running from the inner to the
                            // outer radius.
                            double radA = angle * Math.PI / 180;
                            line = new PointXY[2];
                            line[0].dNorth = planStartLine[i].dNorth + sectorInnerR * Math.Cos(radA);
                            line[1].dNorth = planStartLine[i].dNorth + sectorOutR * Math.Cos(radA);
                            line[0].dEast = planStartLine[i].dEast + sectorInnerR * Math.Sin(radA);
                            line[1].dEast = planStartLine[i].dEast + sectorOutR * Math.Sin(radA);
                            result.Add(line);
                        }
                    }
                    catch { }
                    
                }

                return true;
            }
            catch
            {
                return false;
            }

        }
    }
    public class SemiPlineCls:PlanLineCls
    {

        public int numsLinesBetween;
        public override bool ComulateLine(ref List<PointXY[]> result)
        {

            // Needs exactly four points: 0 and 1 form the first cross line, 2 and 3 the last.
            if (planStartLine.Count != 4)
                return false;
            try
            {

                // Unlike the other classes, this appends to the list passed in; a null list makes
                // Add throw, which the catch turns into false.
                int d = 0;
                double sum1 = PlanLineCls.Distance(planStartLine[0], planStartLine[2]);
                double sum2 = PlanLineCls.Distance(planStartLine[1], planStartLine[3]);
                PointXY[] dst1 = new PointXY[] { planStartLine[0], planStartLine[2] };
                PointXY[] dst = new PointXY[] { planStartLine[1], planStartLine[3] };
                result.Add(new PointXY[] { planStartLine[0], planStartLine[1] });
                for (int k = 0; k < numsLinesBetween; k++)
                {
                    // Places the k-th line at an even fraction of each side's length; with
                    // numsLinesBetween 2 and a side of 30 the points fall at 10 and 20.
                    PointXY s1 = ComputeStartCoord(sum1 * (k + 1) / (numsLinesBetween + 1), dst1, ref d);
                    PointXY s2 = ComputeStartCoord(sum2 * (k + 1) / (numsLinesBetween + 1), dst, ref d);
                    result.Add(new PointXY[] { s1, s2 });
                }
                result.Add(new PointXY[] { planStartLine[2], planStartLine[3] });

            }
            catch
            {
                return false;
            }


            return true;
        }
        public override DrawLineOperation LineType
        {
            get
            {
                return DrawLineOperation.DoSemiLine;
            }
        }
        /// <summary>
        /// Walks the polyline adding segment lengths until the running total passes startLength,
        /// then interpolates inside that segment and writes its start index to index. If
        /// startLength reaches or exceeds the total length, no segment qualifies and a new
        /// PointXY() is returned with index unchanged.
        /// </summary>
        public PointXY ComputeStartCoord(double startLength, PointXY[] var, ref int index)
        {
            PointXY r = new PointXY();

            double sum = 0;
            int j = 0;
            double e1, s;
            while (j < var.Length - 1)
            {
                s = Math.Sqrt(Math.Pow(var[j].dNorth - var[j + 1].dNorth, 2) + Math.Pow(var[j].dEast - var[j + 1].dEast, 2));
                sum += s;
                if (sum <= startLength)
                {
                    j++;
                    continue;
                }
                // Distance into the current segment: startLength minus the length before it; for a
                // segment from (0,0) to (0,30) and startLength 10, rate1 is 1/3 and the point is
                // (0,10).
                e1 = startLength - sum + s;
                double rate1 = e1 / Math.Sqrt(Math.Pow(var[j].dNorth - var[j + 1].dNorth, 2) + Math.Pow(var[j].dEast - var[j + 1].dEast, 2));
                r.dNorth = var[j].dNorth + (var[j + 1].dNorth - var[j].dNorth) * rate1;
                r.dEast = var[j].dEast + (var[j + 1].dEast - var[j].dEast) * rate1;
                index = j;
                break;

            }
            return r;
        }
    }
    public class CommonLine : PlanLineCls
    {

        public override DrawLineOperation LineType
        {
            get
            {
                return DrawLineOperation.DoPlanLine;
            }
        }
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            // Fewer than two points cannot form a line, so the result is left as is and false
            // returned.
            if(planStartLine.Count>1)
            {
                result = new List<PointXY[]>();
                result.Add(planStartLine.ToArray());
                return true;
            }

            return false;
        }
    }
}
