/*
 * Holds a pair of quality flags, validity flags, raw depths and edited depths for one point.
 */
using System;

namespace DataProcess
{
    [Serializable]
    public class EditDepth
    {
        public int[] Quality;
        public int[] Valid;
        public double[] Depth;
        public double[] Depth_Edit;

        public EditDepth()
        {
            Quality = new int[2];
            Valid = new int[2];
            Depth = new double[2];
            Depth_Edit = new double[2];
        }
    }
}
