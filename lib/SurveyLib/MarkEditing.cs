using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Collector;

namespace SurveyLib
{
    // The names the map window (Survey BaseForm, MarkForm) reaches the marks by: the pieces of BaseForm name one
    // member in several ways; each name here stands for the mark's own member.

    public abstract partial class Mark
    {
        /// <summary>Changed since the edit began.</summary>
        public bool Modified { get; set; }

        /// <summary>Kept from drawing while its points are rewritten.</summary>
        public bool NoDraw { get; set; }

        /// <summary>Being edited.</summary>
        public bool InEdit { get; set; }

        /// <summary>The mark is moved by the way the edit layer moved: from origin to location.</summary>
        public void UpdateLocation(PointXY location, PointXY origin)
        {
            double dn = location.dNorth - origin.dNorth;
            double de = location.dEast - origin.dEast;
            if (this is MarkPoint)
            {
                MarkPoint point = (MarkPoint)this;
                point.Position = new PointXY(point.Position.dNorth + dn, point.Position.dEast + de);
                return;
            }
            List<PointXY> nodes = this is MarkLine ? ((MarkLine)this).Nodes : ((MarkArea)this).Nodes;
            // A circle line keeps its radius in the second point: only its centre moves.
            int count = this is MarkLine && ((MarkLine)this).ShapeType == MarkLineShape.Circle ? 1 : nodes.Count;
            for (int i = 0; i < count; i++)
                nodes[i] = new PointXY(nodes[i].dNorth + dn, nodes[i].dEast + de);
        }
    }

    public partial class MarkPoint
    {
        public PointXY Coor
        {
            get { return Position; }
            set { Position = value; }
        }

        public PointXY Pos
        {
            get { return Position; }
            set { Position = value; }
        }

        /// <summary>How much larger than the default symbol the point is drawn (its scale, 1 when unset).</summary>
        public double SymbolHwRatio
        {
            get { return Scale > 0 ? Scale : 1.0; }
        }
    }

    public partial class MarkLine
    {
        /// <summary>The line's nodes (the list itself: adding to it adds a node).</summary>
        public List<PointXY> Nodes
        {
            get { return m_pointList; }
        }

        public MarkLineShape Shape
        {
            get { return ShapeType; }
            set { ShapeType = value; }
        }

        public MarkLineShape LineShape
        {
            get { return ShapeType; }
            set { ShapeType = value; }
        }

        public MarkLineShape MarkLineShape
        {
            get { return ShapeType; }
            set { ShapeType = value; }
        }

        public int Count { get { return PointsCount; } }
        public int PointCount { get { return PointsCount; } }
        public int MarkLinePointsCount { get { return PointsCount; } }

        public PointXY GetPoint(int index) { return this[index]; }
        public PointXY GetPosToCalc(int index) { return this[index]; }
        public void SetPoint(int index, PointXY pos) { this[index] = pos; }
        public void SetCoor(int index, PointXY pos) { this[index] = pos; }
        public void RemoveAt(int index) { RemovePoint(index); }

        public int FindPointIndex(Rectangle rect, CoordinateLayer coord) { return FindPointInRect(rect, coord); }
        public int GetCoorIndex(Rectangle rect, CoordinateLayer coord) { return FindPointInRect(rect, coord); }
        public int NearestLinePoint(Rectangle rect, CoordinateLayer coord) { return FindPointInRect(rect, coord); }
    }

    public partial class MarkArea
    {
        /// <summary>The area's nodes (the list itself: adding to it adds a node).</summary>
        public List<PointXY> Nodes
        {
            get { return arrPoint; }
        }

        public MarkAreaShape Shape
        {
            get { return ShapeType; }
            set { ShapeType = value; }
        }

        public MarkAreaShape AreaShape
        {
            get { return ShapeType; }
            set { ShapeType = value; }
        }

        public MarkAreaShape MarkAreaShape
        {
            get { return ShapeType; }
            set { ShapeType = value; }
        }

        public int DataLength { get { return PointsCount; } }
        public int MarkAreaPointsCount { get { return PointsCount; } }

        public PointXY GetPoint(int index) { return this[index]; }
        public PointXY GetPosToCalc(int index) { return this[index]; }
        public void SetPoint(int index, PointXY pos) { this[index] = pos; }
        public void SetCoor(int index, PointXY pos) { this[index] = pos; }
        public void ClearCoors() { RemoveAllPoints(); }
        public void AddCoors(PointXY[] pts) { AddNewPoints(pts); }

        public int FindPointIndex(Rectangle rect, CoordinateLayer coord) { return FindPointInRect(rect, coord); }
        public int GetCoorIndex(Rectangle rect, CoordinateLayer coord) { return FindPointInRect(rect, coord); }
        public int NearestRect(Rectangle rect, CoordinateLayer coord) { return FindPointInRect(rect, coord); }
    }
}

namespace SurveyLib
{
    public partial class MarkManager
    {
        /// <summary>Writes the marks to a file of the user's choice (the project's own file is Save's).</summary>
        public bool SaveTo(string path)
        {
            return SaveFile(path, Marks);
        }
    }

    public partial class MarkLayer
    {
        /// <summary>Writes the layer's marks to a file.</summary>
        public bool Save(string path)
        {
            return MarkLayerData.SaveTo(path);
        }

        /// <summary>Only the given marks are selected.</summary>
        public void SetHighLight(Mark[] marks)
        {
            foreach (Mark mark in MarkLayerData.Marks)
                mark.IsSeleted = false;
            foreach (Mark mark in marks)
                mark.IsSeleted = true;
        }

        public void SelectAll()
        {
            foreach (Mark mark in MarkLayerData.Marks)
                mark.IsSeleted = true;
        }

        /// <summary>Deletes the selected marks and saves the rest with the project.</summary>
        public void DeleteSelected()
        {
            List<Mark> selected = new List<Mark>();
            foreach (Mark mark in MarkLayerData.Marks)
            {
                if (mark.IsSeleted)
                    selected.Add(mark);
            }
            if (selected.Count == 0)
                return;
            MarkLayerData.DeleteMarks(selected.ToArray());
            MarkLayerData.Save();
        }
    }
}
