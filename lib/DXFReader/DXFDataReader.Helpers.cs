using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Drawing;
using Collector;
using DXFReader.DataStruct;

namespace DXFReader
{
    /// <summary>
    /// The small helpers the entity readers call: the hidden string table, string and number parsing, and the
    /// accessors of the entity objects (each takes the entity as object and casts it, like those in
    /// DXFDataReader.Header.cs).
    /// </summary>
    public partial class DXFDataReader
    {
        #region << String table and parsing >>
        /// <summary>
        /// The reader's hidden string table; it returns no text (see StringTable.BoxingHelper).
        /// </summary>
        private string LookupString(int index)
        {
            return StringTable.BoxingHelper.GetString(index);
        }
        private bool StringEquals(string a, string b)
        {
            return string.Equals(a, b);
        }
        private bool StringNotEquals(string a, string b)
        {
            return !string.Equals(a, b);
        }
        private object ConcatStrings(string a, string b)
        {
            return string.Concat(a, b);
        }
        /// <summary>
        /// DXF numbers always use a point as decimal separator.
        /// </summary>
        private double ParseDouble(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }
        private float ParseFloat(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// The hash the compiler uses for a switch on strings (32-bit FNV-1a over the characters); the case
        /// constants of the entity readers are its values.
        /// </summary>
        private static uint ComputeHash(string s)
        {
            uint hash = 0;
            if (s != null)
            {
                hash = 2166136261u;
                for (int i = 0; i < s.Length; i++)
                    hash = (s[i] ^ hash) * 16777619u;
            }
            return hash;
        }
        private int PeekChar(object o)
        {
            return ((StreamReader)o).Peek();
        }
        private int GetPairCount(object o)
        {
            return ((List<string[]>)o).Count;
        }
        private void SetHeaderRect(object o, AreaRect rect)
        {
            ((DXFHeader)o).DXFRect = rect;
        }
        #endregion

        #region << Layer accessors >>
        private void SetLayerName(object o, string value)
        {
            ((DXFLayer)o).LayerName = value;
        }
        private object GetLayerName(object o)
        {
            return ((DXFLayer)o).LayerName;
        }
        private void SetLayerColor(object o, Color value)
        {
            ((DXFLayer)o).LayerColor = value;
        }
        private void SetLayerLineType(object o, string value)
        {
            ((DXFLayer)o).LayerLineType = value;
        }
        private void SetLayerLineWidth(object o, float value)
        {
            ((DXFLayer)o).LayerLineWidth = value;
        }
        #endregion

        #region << Entity accessors >>
        private object GetPointPosition(object o)
        {
            return ((DXFPoint)o).Point;
        }
        private object GetLineStartPoint(object o)
        {
            return ((DXFLine)o).StartPoint;
        }
        private object GetLineEndPoint(object o)
        {
            return ((DXFLine)o).EndPoint;
        }
        private object GetCircleCenter(object o)
        {
            return ((DXFCircle)o).Center;
        }
        private void SetCircleRadius(object o, double value)
        {
            ((DXFCircle)o).Radiu = value;
        }
        private object GetTextPosition(object o)
        {
            return ((DXFText)o).Position;
        }
        private object GetTextAlignment(object o)
        {
            return ((DXFText)o).TextAlignment;
        }
        private void SetTextContent(object o, string value)
        {
            ((DXFText)o).Text = value;
        }
        private void SetTextAngle(object o, double value)
        {
            ((DXFText)o).Angle = value;
        }
        private void SetTextXScale(object o, double value)
        {
            ((DXFText)o).TextXScale = value;
        }
        private void SetTextHeight(object o, double value)
        {
            ((DXFText)o).TextHeight = value;
        }
        private void SetTextJustify(object o, TextJustifyType value)
        {
            ((DXFText)o).Justify = value;
        }
        private object GetInsertPosition(object o)
        {
            return ((DXFInsert)o).InsertPosition;
        }
        private object GetInsertScale(object o)
        {
            return ((DXFInsert)o).Scale;
        }
        private void SetInsertBlockName(object o, string value)
        {
            ((DXFInsert)o).BlockName = value;
        }
        private void SetInsertBlockContent(object o, string value)
        {
            ((DXFInsert)o).BlockContent = value;
        }
        private void SetInsertRotate(object o, double value)
        {
            ((DXFInsert)o).Rotate = value;
        }
        private object GetAttribPosition(object o)
        {
            return ((DXFAttrib)o).Position;
        }
        private object GetAttribTextAlignment(object o)
        {
            return ((DXFAttrib)o).TextAlignment;
        }
        private double GetAttribTextHeight(object o)
        {
            return ((DXFAttrib)o).TextHeight;
        }
        private void SetAttribTextHeight(object o, double value)
        {
            ((DXFAttrib)o).TextHeight = value;
        }
        private void SetAttribTextScale(object o, double value)
        {
            ((DXFAttrib)o).TextScale = value;
        }
        private void SetAttribAngle(object o, double value)
        {
            ((DXFAttrib)o).Angle = value;
        }
        private void SetAttribTextType(object o, string value)
        {
            ((DXFAttrib)o).TextType = value;
        }
        private void SetAttribValue(object o, string value)
        {
            ((DXFAttrib)o).AttribValue = value;
        }
        private void SetAttribJustify(object o, TextJustifyType value)
        {
            ((DXFAttrib)o).Justify = value;
        }
        #endregion
    }
}
