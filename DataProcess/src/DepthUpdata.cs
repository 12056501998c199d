/*
 * A serializable record pairing a timestamp with a depth value.
 */
using System;
using System.Windows.Forms;
using SurveyLib;


namespace DataProcess
{
    [Serializable]
    public class DepthUpdata
    {
        public DateTime m_Time;
        private double m_depth;
        /// <summary>
        /// The setter rounds to two decimals, so assigning 12.3456 stores 12.35.
        /// </summary>
        public double m_Depth { get => m_depth; set => m_depth = System.Math.Round(value,2); }
    }   //eof    
}
