/*
 * Holds paired quality flags, validity flags, original depths and edited depths, each array sized
 * to two elements by the constructor.
 */
using System;

namespace IntelligentProcess.DataStruct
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
