using System.Drawing;
using Collector;

namespace SingleSurveyLib
{
    /// <summary>The view the grid is drawn in and where the grid's origin lies on screen.</summary>
    public partial class GridLayerEx
    {
        /// <summary>The coordinate layer of the view.</summary>
        private CoordinateLayer BB1npqJRI
        {
            get { return layerCoordinate; }
        }

        /// <summary>Screen x of the grid origin: the lines keep their place on the map as it is panned.</summary>
        private int XOffSet
        {
            get { return GridOrigin().X; }
        }

        /// <summary>Screen y of the grid origin.</summary>
        private int YOffSet
        {
            get { return GridOrigin().Y; }
        }

        private Point GridOrigin()
        {
            return layerCoordinate.GridToScreen(new PointXY());
        }
    }
}
