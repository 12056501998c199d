/*
 * Turns DXF group-code pairs into polyline and dimension objects and appends them to the reader's
 * Polylines and Dimensions collections. Each method walks pairs where item[0] is the group code
 * and item[1] its value, stopping at a pair that marks a later entity. Polyline vertices are
 * gathered from 10/20 pairs alongside a bulge list kept the same length, and a closed polyline
 * repeats its first vertex at the end. A dimension is emitted each time a 50 pair is read, so one
 * call can add several. Colour comes from ResolveColor using the layer name alone unless an
 * explicit 62 code was read.
 */
using Collector;
using DXFReader.DataStruct;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DXFReader
{
    /// <summary>
    /// DXF 数据解析
    /// </summary>
    public partial class DXFDataReader
    {
        /// <summary>
        /// 解析Polyline原始数据，并转换成 DXFLWPolyline 对象
        /// </summary>
        /// <param name="lines">Polyline原始数据</param>
        private void ParsePolyline(List<string[]> lines)
        {
            //定义一个 DXFLWPolyline 对象
            DXFLWPolyline objLWPolyline = new DXFLWPolyline();
            // Set only by code 43 (constant width); when true, the per-vertex 40/41 width lists
            // are dropped at the end.
            bool hasConvexity = false;
            //定义节点集
            List<PointD> vtxs = new List<PointD>();
            // The vertex is committed only on its 20 pair, so each 10 must come before its
            // matching 20.
            PointD node = new PointD();
            List<double> lstStartWidth = new List<double>();
            List<double> lstEndWidth = new List<double>();
            // Receives a 0 for every committed vertex, and code 42 replaces the last entry, so
            // this list matches the vertex list in length.
            List<double> lstConvexity = new List<double>();
            // "2" means no explicit colour has been read yet; code 62 switches it to "5".
            string tempEstateFlag = "2";
            //遍历得到的Polyline结构数据
            foreach (string[] item in lines)
            {
                //如果到了下一个要素，则直接退出
                if (item[0] == "0" && item[1] == "INSERT") break;
                // The pair list can run past this polyline, so parsing stops at the start of any
                // of these entity types.
                if (item[0] == "0" && item[1] == "CIRCLE") break;
                if (item[0] == "0" && item[1] == "TEXT") break;
                if (item[0] == "0" && item[1] == "POLYLINE") break;
                if(item[0] == "0" && item[1] == "AcadProxyEntity") break;

                switch (item[0])
                {
                    case "6":
                        //图层分类
                        objLWPolyline.LayerLineType = item[1];
                        break;
                    case "8":
                        //图层名称
                        objLWPolyline.LayerName = item[1];
                        break;
                    case "370"://宽度
                        // Example: a value of 50 gives 50 / 1000 * 28 = 1.4; zero or negative
                        // values become 0.1.
                        float width = float.Parse(item[1]);
                        if (width > 0)
                        {
                            objLWPolyline.LayerLineWidth = width / 1000 * 28;
                        }
                        else
                        {
                            objLWPolyline.LayerLineWidth = 0.1f;
                        }
                        break;
                    case "62":
                        // Once an explicit colour is read, the layer-based lookup after the switch
                        // stops overwriting it.
                        tempEstateFlag = "5";
                        //线色
                        objLWPolyline.LayerColor = ResolveColor(item[1], objLWPolyline.LayerName);
                        break;
                    case "90":
                        //顶点个数
                        objLWPolyline.NodeCount = int.Parse(item[1]);
                        break;
                    case "70":
                        //封闭标志
                        objLWPolyline.Flag = int.Parse(item[1]);
                        break;
                    case "43"://定宽
                        objLWPolyline.FixWidth = double.Parse(item[1], CultureInfo.InvariantCulture);
                        hasConvexity = true;
                        break;
                    case "10":
                        node.X = double.Parse(item[1], CultureInfo.InvariantCulture);
                        break;
                    case "20":
                        node.Y = double.Parse(item[1], CultureInfo.InvariantCulture);
                        vtxs.Add(node);
                        node = new PointD();
                        lstConvexity.Add(0);
                        break;
                    case "40":
                        lstStartWidth.Add(double.Parse(item[1], CultureInfo.InvariantCulture));
                        break;
                    case "41":
                        lstEndWidth.Add(double.Parse(item[1], CultureInfo.InvariantCulture));
                        break;
                    case "42"://凸度
                        double.Parse(item[1], CultureInfo.InvariantCulture);
                        // A 42 pair must follow its vertex's 20 pair; with no vertex yet, the list
                        // is empty and RemoveAt(-1) throws.
                        lstConvexity.RemoveAt(lstConvexity.Count - 1);
                        lstConvexity.Add(double.Parse(item[1], CultureInfo.InvariantCulture));
                        break;
                }
                //Layer名称获取图层颜色
                //只有确认使用通用颜色时才调用
                if (tempEstateFlag == "2")
                {
                    // Runs after every pair until a 62 is read, so the colour follows the most
                    // recent layer name.
                    objLWPolyline.LayerColor = ResolveColor(string.Empty, objLWPolyline.LayerName);
                }
            }

            // Flags 1 and 129 are treated as closed; example: four vertices become five, the last
            // equal to the first.
            if (objLWPolyline.Flag == 1 || objLWPolyline.Flag == 129)
            {
                // A closing point is added only when there are at least two vertices.
                if (vtxs.Count > 1)
                {
                    vtxs.Add(vtxs[0]);
                }
                if (lstConvexity.Count > 1)
                {
                    // The first bulge is repeated so the bulge list stays the same length as the
                    // vertex list.
                    lstConvexity.Add(lstConvexity[0]);
                }
            }

            objLWPolyline.NodePoint = vtxs.ToArray();
            objLWPolyline.Converxity = lstConvexity.ToArray();
            // With a constant width, StartWidth and EndWidth are left unassigned.
            if (!hasConvexity)
            {
                objLWPolyline.StartWidth = lstStartWidth.ToArray();
                objLWPolyline.EndWidth = lstEndWidth.ToArray();
            }

            //添加到对象集中
            Polylines.Add(objLWPolyline);
        }

        /// <summary>
        /// 解析文字原始数据，并转换成 DXFDimension 对象数
        /// </summary>
        /// <param name="lines">文字原始数据</param>
        private void ParseDimension(List<string[]> lines)
        {
            //定义一个 DXFDimension 对象
            DXFDimension objDimension = new DXFDimension();
            string tempEstateFlag = "2";
            foreach (string[] item in lines)
            {
                // These stop checks look only at the value, whatever the group code.
                if (item[1] == "ATTRIB") break;
                if (item[1] == "POLYLINE") break;
                switch (item[0])
                {
                    case "8":
                        //图层名称
                        objDimension.LayerName = item[1];
                        break;
                    case "62":
                        //线色
                        tempEstateFlag = "5";
                        // The explicit colour blocks the layer-based lookup when the record is
                        // emitted.
                        objDimension.LayerColor = ResolveColor(item[1], objDimension.LayerName);
                        break;

                    case "10":
                        objDimension.SizePosition.X = double.Parse(item[1], CultureInfo.InvariantCulture);
                        break;
                    case "20":
                        objDimension.SizePosition.Y = double.Parse(item[1], CultureInfo.InvariantCulture);
                        break;
                    case "11":
                        objDimension.TextCenterPoint.X = double.Parse(item[1], CultureInfo.InvariantCulture);
                        break;
                    case "21":
                        objDimension.TextCenterPoint.Y = double.Parse(item[1], CultureInfo.InvariantCulture);
                        break;
                    case "13":
                        objDimension.StartPoint.X = double.Parse(item[1], CultureInfo.InvariantCulture);
                        break;
                    case "23":
                        objDimension.StartPoint.Y = double.Parse(item[1], CultureInfo.InvariantCulture);
                        break;
                    case "14":
                        objDimension.EndPoint.X = double.Parse(item[1], CultureInfo.InvariantCulture);
                        break;
                    case "24":
                        objDimension.EndPoint.Y = double.Parse(item[1], CultureInfo.InvariantCulture);
                        break;
                    // Code 50 ends a dimension record; if no 50 pair arrives, nothing is added,
                    // and any pairs after it go into the next object.
                    case "50":
                        objDimension.Angle = double.Parse(item[1], CultureInfo.InvariantCulture);
                        //Layer名称获取图层颜色
                        //只有确认使用通用颜色时才调用
                        if (tempEstateFlag == "2")
                        {
                            // Colour is resolved from the layer only when no 62 code was read
                            // before this point.
                            objDimension.LayerColor = ResolveColor(string.Empty, objDimension.LayerName);
                        }
                        //添加到对象集中
                        Dimensions.Add(objDimension);
                        //重新实例对象
                        objDimension = new DXFDimension();
                        // The fresh object keeps the last layer name and colour flag, not reset,
                        // for the following record.
                        break;                        
                }                
            }
        }
    }
}
