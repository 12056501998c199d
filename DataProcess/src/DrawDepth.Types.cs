/*
 * Nested types for the DrawDepth picture box: a two-value wave frame direction, a serializable
 * depth point holding original and edited positions, a private marker record, and a redraw
 * callback that receives a device context handle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using WindowsAPI;
using Collector;
using QUADATIA.TalsaTec.SounderCollection;

namespace DataProcess
{
    public partial class DrawDepth : PictureBox
    {
        public enum WaveFrameDirection
        {
            ToLeft = 0,
            ToRight = 1
        }

        [Serializable]
        public class DepthPoint
        {
            public Point[] OrgionalPos;
            public Point[] EditPos;
            public bool IsMark;
            public bool IsSampling;
            public bool MarkManual;
            /// <summary>
            /// Both position arrays start with two slots, so indexes 0 and 1 can be read and
            /// written without null checks.
            /// </summary>
            public DepthPoint()
            {
                OrgionalPos = new Point[2];
                EditPos = new Point[2];
            }
        }
        private struct DepthMarker
        {
            public MarkKind Marker;
            public int Index;
            public double Depth;
        }
        public delegate void ChartRedrawEventHandler(IntPtr hdc);

    }
}
