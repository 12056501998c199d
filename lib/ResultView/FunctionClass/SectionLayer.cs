using System;
using System.Collections.Generic;
using Collector;

namespace ResultView.FunctionClass
{
    /// <summary>
    /// The layer of the result window that draws the sections of its SectionManager, the section line being
    /// drawn (CurrLine, latitude/longitude) and the grid the section heights are taken from.
    /// </summary>
    public partial class SectionLayer
    {
        /// <summary>The view the layer draws in.</summary>
        private CoordinateLayer coordinateLayer;

        /// <summary>The sections drawn.</summary>
        public SectionManager Sections;

        /// <summary>The points of the vertical section line being drawn.</summary>
        public List<PointXY> CurrLine = new List<PointXY>();

        public SectionLayer(IntPtr handle, CoordinateLayer coordinateLayer)
            : base(handle, coordinateLayer, 0)
        {
            this.coordinateLayer = coordinateLayer;
        }
    }
}
