using System.Drawing;

namespace HCollector.Controls
{
    /// <summary>One named, coloured curve a DrawViewer draws: its points in data units.</summary>
    public struct DisplayDataStruct
    {
        public string Name;
        public PointF[] Data;
        public Color DataColor;

        public DisplayDataStruct(string name, PointF[] data, Color color)
        {
            Name = name;
            Data = data;
            DataColor = color;
        }
    }

    /// <summary>Whether a viewer shows one curve or several.</summary>
    public enum DisplayModeType
    {
        Single,
        Multiple,
    }

    /// <summary>What the mouse does on a viewer: nothing, drag a zoom window, or follow with a cross.</summary>
    public enum OperationModeType
    {
        None,
        Select,
        FMouse,
    }

    /// <summary>Normal: Y grows downward (depths); XYReverse: Y grows upward (heights).</summary>
    public enum CoordModeType
    {
        Normal,
        XYReverse,
    }
}
