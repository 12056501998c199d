using Collector;
using SurveyLib;

namespace PlanLine
{
    /// <summary>Whether plan lines lie in a region (a ring of latitude/longitude points, first point repeated last).</summary>
    internal static class PLChecker
    {
        /// <summary>Whether a point of any of the lines lies in the region.</summary>
        public static bool XY_inPlLine(Line[] lines, PointXY[] region)
        {
            foreach (Line line in lines)
            {
                if (AnyPointInside(line.LinePoints, region))
                    return true;
            }
            return false;
        }

        /// <summary>Whether any of the points lies inside the ring (even-odd rule).</summary>
        public static bool AnyPointInside(PointXY[] points, PointXY[] ring)
        {
            foreach (PointXY p in points)
            {
                bool inside = false;
                for (int i = 0, j = ring.Length - 1; i < ring.Length; j = i++)
                {
                    if ((ring[i].dNorth > p.dNorth) != (ring[j].dNorth > p.dNorth)
                        && p.dEast < (ring[j].dEast - ring[i].dEast) * (p.dNorth - ring[i].dNorth) / (ring[j].dNorth - ring[i].dNorth) + ring[i].dEast)
                        inside = !inside;
                }
                if (inside)
                    return true;
            }
            return false;
        }
    }
}
