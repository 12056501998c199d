using System;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// The heave measured at the motion sensor carried to another point of the ship: the sensor's heave plus
    /// the rise that the ship's pitch and roll give the lever arm from the sensor to that point.
    /// </summary>
    public class HeaveCorrect
    {
        public double Heave;
        /// <summary>Pitch in radians, bow up positive.</summary>
        public double Pitch;
        /// <summary>Roll in radians, starboard down positive.</summary>
        public double Roll;

        /// <summary>The heave at the point x forward, y starboard and h up from the sensor (metres).</summary>
        public double Correct(double x, double y, double h)
        {
            double up = x * Math.Sin(Pitch) - y * Math.Cos(Pitch) * Math.Sin(Roll) + h * Math.Cos(Pitch) * Math.Cos(Roll);
            return Heave + up - h;
        }
    }
}
