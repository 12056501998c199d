/*
 * Holds four double values, B, L, N and E, each in its own private field behind a property that
 * stores and returns the value unchanged.
 */
using System.Windows.Forms;


namespace Survey.Controls
{
    public class CoordData
    {
        /// <summary>
        /// Each field reads 0.0 until its setter runs, and every setter takes any double, including
        /// NaN or infinity, with no range check.
        /// </summary>
        private double pB;
        public  double B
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
