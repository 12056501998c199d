/*
 * Holds two double values, N and E, each behind a property that stores and returns the value
 * unchanged.
 */
using System.Windows.Forms;

namespace Survey.Controls
{
    public class CoordDataXY
    {
        /// <summary>
        /// A new instance reports 0.0 for both values until they are assigned.
        /// </summary>
        private double pN;
        public double N
        {
            get
            {
                return pN;
            }
            set
            {
                pN = value;
            }
        }

        private double pE;
        public double E
        {
            get
            {
                return pE;
            }
            set
            {
                pE = value;
            }
        }
    }
}
