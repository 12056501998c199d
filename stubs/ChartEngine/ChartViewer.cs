using System;
using System.Collections.Generic;
using System.Drawing;
using Collector;

namespace EncViewer
{
    /// <summary>
    /// Part of the chart engine stand-in (see Mariner/MapManager.cs): the chart layer. It takes the charts
    /// and display settings and answers which charts cover a point, but draws nothing (a chart renderer
    /// is not rebuilt): the layer stays clear, so the layers below show through.
    /// </summary>
    public class ChartViewer : ChartLayer
    {
        /// <summary>The presentation look-up table the reader builds a cell's display data with.</summary>
        public static readonly LookupTable lookupTable = new LookupTable();
        /// <summary>The object catalogue: names of feature and attribute codes.</summary>
        public static readonly DataDictionary dataDictionary = new DataDictionary();

        MapInfo[] currentMaps = new MapInfo[0];

        public ChartViewer(IntPtr handle, CoordinateLayer coordinateLayer)
            : base(handle, coordinateLayer, 0)
        {
        }

        /// <summary>The charts the layer shows (those with IsShow).</summary>
        public MapInfo[] CurrentMaps
        {
            get { return currentMaps; }
            set
            {
                currentMaps = value ?? new MapInfo[0];
                NeedRedraw = true;
            }
        }

        public void LoadChart(MapInfo[] maps)
        {
            CurrentMaps = maps;
        }

        /// <summary>The charts shown whose extent holds the screen point (the stand-in reads no features, so each comes with none).</summary>
        public MapQue[] GetChartByPoint(Point pos)
        {
            PointXY at = layerCoordinate.ScreenToCoord(pos);
            List<MapQue> result = new List<MapQue>();
            foreach (MapInfo map in currentMaps)
            {
                AreaRect rect = map.ShowRect;
                if (map.IsShow && at.dNorth >= rect.ToSouth && at.dNorth <= rect.ToNorth && at.dEast >= rect.ToWest && at.dEast <= rect.ToEast)
                {
                    MapQue que = new MapQue();
                    que.mapName = map.MapName;
                    result.Add(que);
                }
            }
            return result.ToArray();
        }

        // Display settings the renderer would use.
        public bool TempEnable { get; set; }
        public Color WaterColor { get; set; }
        /// <summary>The chart's rotation (radians).</summary>
        public double NorthOffset { get; set; }
        public Language LanguageMode { get; set; }
        public float Deep_Contour { get; set; }
        public bool Two_shades { get; set; }
        public float SafeDepth { get; set; }
        public bool Lights_viewer { get; set; }
        public bool Shallow_pattern { get; set; }
        public bool ShownPrimitive { get; set; }
        public ChartGroup Chartgroup { get; set; }
        public SymbolShowStyle ChartShowSyle { get; set; }
        public ShowStandard ChartShowStandard { get; set; }
        public ColorMode ColorDisplayMode { get; set; }
        public TextDisplay TextDisplayParam { get; set; }
        public bool showDeepWaterWay { get; set; }
        public bool ShowWorldMap { get; set; }
    }

    /// <summary>A chart's answer to GetChartByPoint.</summary>
    public class MapQue
    {
        public string mapName;
        public FeatureQue[] features = new FeatureQue[0];
    }

    /// <summary>A feature found at a point: its object class code, geometry, attributes and vertices.</summary>
    public class FeatureQue
    {
        public int Code;
        public FeatureType Type;
        public FeatureAttribute[] attr = new FeatureAttribute[0];
        /// <summary>Vector2DPoint[] (point, line), Vector3DPoint[] (soundings) or Vector2DPoint[][] (area rings).</summary>
        public object vectorPoints;
    }

    public class FeatureAttribute
    {
        public int Code;
        public string Value;
    }

    /// <summary>An object class of the catalogue.</summary>
    public class FeatureObject
    {
        public string Name;
        public string ChineseName;
    }

    /// <summary>An attribute of the catalogue.</summary>
    public class AttributeObject
    {
        public string Name;
        public string Acronym;
    }

    /// <summary>
    /// The object catalogue. The stand-in reads no feature records, so it knows no object classes or
    /// attributes: every look-up finds nothing.
    /// </summary>
    public class DataDictionary
    {
        public FeatureObject FindFeatureObject(int code)
        {
            return null;
        }

        public AttributeObject FindAttributeObject(int code)
        {
            return null;
        }
    }

    /// <summary>The presentation look-up table. The stand-in draws nothing, so it holds no rules.</summary>
    public class LookupTable
    {
    }
}
