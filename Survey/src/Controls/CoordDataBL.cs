/*
 * Holds two double values, B and L, each behind a property that stores and returns the value
 * unchanged.
 */
using System.Windows.Forms;


namespace Survey.Controls
{
    public class CoordDataBL
    {
        /// <summary>
        /// This field starts at 0.0, and the setter accepts any double without checks.
        /// </summary>
        private double pB ;
        public double B
        {
            get
            {
                return pB;
            }
            set
            {
                pB = value;
            }
        }
        private double pL;
        public double L
        {
            get
            {
                return pL;
            }
            set
            {
                pL = value;
            }
        }
    }
}
