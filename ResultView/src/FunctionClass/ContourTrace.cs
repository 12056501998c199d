/*
 * Builds contour lines from a triangulation. The constructor rebuilds the triangles with shared
 * edge objects and collects the boundary edges. TraceContourLine then builds a list of values from
 * the Z range and traces each value separately. For each value, the triangles crossed by it are
 * gathered into lstTmp. The trace walks from edge to edge through neighbouring triangles and
 * removes each visited triangle from lstTmp. Open curves start and end on boundary edges; what
 * remains is traced as closed curves. Results are read through the array properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Survey;
using DXFReader;

namespace ResultView.FunctionClass
{
    /// <summary>
    /// 立体网图追踪器
    /// </summary>
    public class ContourTrace
    {
        #region 字段和属性

        /// <summary>
        /// z值范围
        /// </summary>
        private Range rZRange;

        /// <summary>
        /// Each property returns a new array copied from its list, so later tracing does not change
        /// an array already returned.
        /// </summary>
        public ContourObj[] ContourLines
        {
            get
            {
                return this.lstContours.ToArray();
            }
        }

        public Double[] Values
        {
            get
            {
                return this.lstValues.ToArray();
            }
        }

        /// <summary>
        /// These are the triangles rebuilt in CorrectLines with shared edges, not the input
        /// triangles.
        /// </summary>
        public Triangle[] Triangles
        {
            get
            {
                return this.lstTriangles.ToArray();
            }
        }

        /// <summary>
        /// 三角网
        /// </summary>
        private Triangle[] arrTriangle;

        /// <summary>
        /// 顶点集
        /// </summary>
        private Vertex[] arrVertex;

        private List<Triangle> lstTriangles;//三角形集合
        private List<Edge> lstEdge;//边集合
        /// <summary>
        /// Edges referenced by only one triangle. Open contours may start only from these edges.
        /// </summary>
        private List<Edge> lstLines;//轮廓边集合
        private List<double> lstValues;//轮廓值集合

        /// <summary>
        /// GetNextTriangle removes each triangle from this list once the trace reaches it, so no
        /// triangle is entered twice for the same value.
        /// </summary>
        private List<Triangle> lstTmp;//轮廓值集合临时记录

        private List<ContourObj> lstContours;//等值线集合
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="trianglate"></param>
        public ContourTrace(Triangulation trianglate)
        {
            //集合初始化
            this.lstTriangles = new List<Triangle>();
            this.lstEdge = new List<Edge>();
            this.lstLines = new List<Edge>();
            this.lstValues = new List<Double>();
            this.lstTmp = new List<Triangle>();
            this.lstContours = new List<ContourObj>();

            // CorrectLines reads arrTriangle, so these assignments must come before it is called.
            this.rZRange = trianglate.ZRange;
            //三角网对象
            this.arrTriangle = trianglate.Triangles;
            //顶点集合
            this.arrVertex = trianglate.Vertexs;

            // 整理三角形轮廓线
            CorrectLines();
        }

        #endregion

        /// <summary>
        /// 得到等值线
        /// </summary>
        /// <param name="step">采样步长</param>
        public void TraceContourLine(Double step)
        {
            this.lstValues.Clear();
            this.lstTmp.Clear();
            this.lstContours.Clear();

            // A zero or negative step would make the value loop below never end, so steps under
            // 0.01 leave all results empty.
            if (step < 0.01)
                return;
            //计算抬点特征值
            double dbltmp = Math.Floor(this.rZRange.Min);

            this.lstValues = new List<Double>();
            // Values start at the floor of the minimum. For example, min 2.3, max 5.1 and step 1
            // give 2, 3, 4 and 5; the line after the loop then appends 6.
            while (dbltmp <= this.rZRange.Max)
            {
                this.lstValues.Add(dbltmp);
                dbltmp += step;
            }
            // Appends one value a step above the maximum, because the loop exits only after
            // passing it.
            this.lstValues.Add(dbltmp);
            // 精确数据
            adjustValue(step, ref this.lstValues);

            //拟合平面曲线
            for (int i = 0; i < lstValues.Count; i++)
            {
                // Each call refills lstTmp and appends its curves to lstContours, so the curves of
                // earlier values are kept.
                TraceValue(lstValues[i]);
            }
        }

        #region 预处理

        /// <summary>
        /// 矫正每个三角形的轮廓边属性
        /// </summary>
        private void CorrectLines()
        {
            // With fewer than two triangles, lstTriangles and lstLines stay empty and TraceValue
            // finds nothing.
            if (this.arrTriangle.Length < 2)
                return;
            for (int i = 0; i < this.arrTriangle.Length; i++)
            {
                Triangle triangle = this.arrTriangle[i];
                // 对三角形创建三条边

                // 边1
                Edge edge1 = new Edge(triangle.Vertex1, triangle.Vertex2);
                // Reusing an existing matching edge object lets two neighbouring triangles share
                // one Edge. That shared edge is what the trace crosses to reach the next triangle.
                int iTmp = IndexOfEdge(edge1);
                if (iTmp != -1)
                {
                    edge1 = this.lstEdge[iTmp];
                }
                else
                {
                    this.lstEdge.Add(edge1);
                }

                // 边2
                Edge edge2 = new Edge(triangle.Vertex2, triangle.Vertex3);
                iTmp = IndexOfEdge(edge2);
                if (iTmp != -1)
                {
                    edge2 = this.lstEdge[iTmp];
                }
                else
                {
                    this.lstEdge.Add(edge2);
                }

                // 边3
                Edge edge3 = new Edge(triangle.Vertex3, triangle.Vertex1);
                iTmp = IndexOfEdge(edge3);
                if (iTmp != -1)
                {
                    edge3 = this.lstEdge[iTmp];
                }
                else
                {
                    this.lstEdge.Add(edge3);
                }

                // The new triangle keeps the input vertices but points to the shared edges.
                Triangle newTriangle = new Triangle(triangle.Vertex1, triangle.Vertex2, triangle.Vertex3);
                newTriangle.Edges[0] = edge1;
                newTriangle.Edges[1] = edge2;
                newTriangle.Edges[2] = edge3;

                //存储生成后的三角形
                this.lstTriangles.Add(newTriangle);

                // Registering the triangle on its edges lets GetNextTriangle move from an edge to
                // the triangles beside it. An interior edge ends with a count of 2.
                edge1.AddTrianglesRelated(newTriangle);
                edge2.AddTrianglesRelated(newTriangle);
                edge3.AddTrianglesRelated(newTriangle);

                //关联数量
                edge1.INum_TriRef = edge1.INum_TriRef + 1;
                edge2.INum_TriRef = edge2.INum_TriRef + 1;
                edge3.INum_TriRef = edge3.INum_TriRef + 1;
            }

            // 整理轮廓线
            foreach (Edge item in this.lstEdge)
            {
                // Edges with a count of two or more lie inside the mesh; the rest form the
                // outline.
                if (item.INum_TriRef >= 2)// 等于1表示不共边
                {
                    continue;
                }
                else
                {
                    //放入轮廓线集合
                    this.lstLines.Add(item);
                }
            }
        }

        /// <summary>
        /// 根据边返回边引用下标
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private int IndexOfEdge(Edge e)
        {
            // Linear scan, so building the edges costs time proportional to edges times triangles.
            for (int i = 0; i < lstEdge.Count; i++)
            {
                if (lstEdge[i].SameTo(e))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 调整value，使它尽量不等于三角形三个顶点的值
        /// </summary>
        /// <param name="dblStep"></param>
        /// <param name="lstValue"></param>
        private void adjustValue(Double dblStep, ref List<Double> lstValue)
        {
            #region 算法说明
            ///算法说明：
            ///1.比较各个顶点值与各轮廓值是否接近
            ///2.如果接近则将该顶点值增加dblStep*0.001
            #endregion

            // 基准值
            Double dbltmp = 0.000001f;
            // 当前顶点值
            Vertex vertex;

            // With step 1, a vertex is raised by 0.001.
            Double dblChange = 0.001 * dblStep;

            //循环所有记录
            for (int i = 0; i < this.arrVertex.Length; i++)
            {
                vertex = this.arrVertex[i];
                foreach (Double item in lstValue)
                {
                    // A vertex within about 1e-6 of a contour value is raised by the small offset.
                    // This keeps the value off the vertex, where the <= 0 sign tests would match
                    // two edges at once. The break means a vertex is moved only once.
                    if (Math.Abs(vertex.V - item) < dbltmp)
                    {
                        vertex.V += dblChange;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 追踪指定值的等值线
        /// </summary>
        /// <param name="dbl"></param>
        private void TraceValue(double dbl)
        {
            Triangle tri = null;
            Edge tmpEdge = null;
            Edge nextEdge = null;
            Vertex tmpVertex = null;
            Curve cure = null;

            // 1.获取当前值穿过的三角形
            CollectTriangles(dbl);
            // Fewer than two crossed triangles produce no curve for this value.
            if (lstTmp.Count < 2)
                return;

            // 2.从轮廓边开始追踪不闭合的曲线
            for (int i = 0; i < lstLines.Count; i++)
            {
                tmpEdge = lstLines[i];
                //初始化曲线
                cure = new Curve();
                // Boundary edges that this value does not cross are skipped.
                tmpVertex = GetContourPoint(dbl, tmpEdge);
                if (tmpVertex == null)
                    continue;
                cure.AddVertex(tmpVertex);

                while (lstTmp.Count > 0)
                {
                    //得到下一个三角形
                    tri = GetNextTriangle(tmpEdge);
                    // No pending neighbour across this edge ends the walk from this boundary edge.
                    if (tri == null)
                        break;

                    //追踪下一个边
                    nextEdge = GetNextEdge(dbl, tri, tmpEdge);
                    // tmpEdge is kept, so the next pass tries the edge's other pending triangle;
                    // the one just visited has already been removed.
                    if (nextEdge == null)
                        continue;

                    tmpEdge = nextEdge;
                    tmpVertex = GetContourPoint(dbl, tmpEdge);
                    if (tmpVertex != null)
                        cure.AddVertex(tmpVertex);

                    // The curve goes on while the reached edge is shared. Reaching an edge with
                    // one triangle means the curve has hit the outline.
                    if (tmpEdge.INum_TriRef >= 2)
                        continue;

                    //到达轮廓边，此时曲线不闭合
                    lstContours.Add(new ContourObj(cure, dbl, ContourType.Opened));
                    cure = new Curve();
                    break;
                }

                // Once every crossed triangle has been used, the remaining boundary edges cannot
                // start a curve.
                if (lstTmp.Count < 1)
                    break;
            }

            // 3.追踪剩余三角形中的闭合曲线
            if (lstTmp.Count <= 2)
                return;

            // Remaining triangles are not connected to any open curve, so each group is traced as
            // a loop from its first triangle.
            tmpEdge = null;
            while (lstTmp.Count > 0)
            {
                Triangle first = lstTmp[0];
                lstTmp.RemoveAt(0);
                cure = new Curve();

                Edge[] edges = first.Edges;
                // The first edge of the seed triangle that the value crosses becomes the edge the
                // walk leaves through.
                for (int j = 0; j < edges.Length; j++)
                {
                    tmpVertex = GetContourPoint(dbl, edges[j]);
                    if (tmpVertex != null)
                    {
                        cure.AddVertex(tmpVertex);
                        tmpEdge = edges[j];
                        break;
                    }
                }

                while (lstTmp.Count > 0)
                {
                    tri = GetNextTriangle(tmpEdge);
                    // No unvisited neighbour remains, so the loop is ended and stored as Closed.
                    if (tri == null)
                    {
                        //此时曲线闭合
                        lstContours.Add(new ContourObj(cure, dbl, ContourType.Closed));
                        cure = new Curve();
                        break;
                    }

                    nextEdge = GetNextEdge(dbl, tri, tmpEdge);
                    if (nextEdge != null)
                    {
                        tmpEdge = nextEdge;
                        tmpVertex = GetContourPoint(dbl, tmpEdge);
                        if (tmpVertex != null)
                            cure.AddVertex(tmpVertex);
                    }

                    // When the last pending triangle has just been used, the curve is stored as
                    // Closed. The outer loop then also stops.
                    if (lstTmp.Count == 0)
                    {
                        //此时曲线闭合
                        lstContours.Add(new ContourObj(cure, dbl, ContourType.Closed));
                        cure = new Curve();
                    }
                }
            }
        }

        /// <summary>
        /// 获取指定值穿过的三角形
        /// </summary>
        /// <param name="dbl"></param>
        private void CollectTriangles(double dbl)
        {
            lstTmp.Clear();
            foreach (Triangle item in lstTriangles)
            {
                // A triangle is kept when any edge has endpoints on opposite sides of the value or
                // touching it. For example, V = 1, 4, 2 with value 3 gives (1-3)(4-3) = -2, so the
                // triangle is kept.
                if ((item.Vertex1.V - dbl) * (item.Vertex2.V - dbl) <= 0 || (item.Vertex2.V - dbl) * (item.Vertex3.V - dbl) <= 0 || (item.Vertex3.V - dbl) * (item.Vertex1.V - dbl) <= 0)
                {
                    //将该元素放入到轮廓值集合中
                    lstTmp.Add(item);
                }
            }
        }

        /// <summary>
        /// 计算等值线与边的交点
        /// </summary>
        /// <param name="dblValue">值</param>
        /// <param name="tmpEdge">边</param>
        /// <returns></returns>
        private Vertex GetContourPoint(Double dblValue, Edge tmpEdge)
        {
            Vertex Vertex1 = tmpEdge.StartPoint;
            Vertex Vertex2 = tmpEdge.EndPoint;
            Vertex nowVertex = new Vertex();
            Double dblrelate1Z = Vertex1.V - dblValue;
            Double dblrelate2Z = Vertex2.V - dblValue;
            // Both ends on the same side means the value does not cross this edge.
            if (dblrelate1Z * dblrelate2Z > 0)
                return null;
            nowVertex.V = dblValue;
            // Linear interpolation along the edge. For example, V1 = 2, V2 = 6 and value 3 give
            // weight 0.25, so X = X1 + 0.25(X2 - X1). If both ends equal the value, the weight is
            // 0/0, which is NaN.
            Double weight = (dblValue - (Double)Vertex1.V) / ((Double)Vertex2.V - (Double)Vertex1.V);
            nowVertex.X = Vertex1.X + weight * (Vertex2.X - Vertex1.X);
            nowVertex.Y = Vertex1.Y + weight * (Vertex2.Y - Vertex1.Y);
            // The point is recorded on the edge on every call, including repeated calls for the
            // same edge.
            tmpEdge.AddContourPoint(nowVertex);

            return nowVertex;
        }

        /// <summary>
        /// 获取边相关的下一个待处理三角形
        /// </summary>
        /// <param name="e"></param>
        private Triangle GetNextTriangle(Edge e)
        {
            Triangle[] arres = e.TrianglesRelated;
            Triangle res = null;
            for (int i = 0; i < arres.Length; i++)
            {
                res = arres[i];
                // List.Contains is a linear search. Removing the triangle here is what marks it as
                // visited.
                if (lstTmp.Contains(res))
                {
                    lstTmp.Remove(res);
                    return res;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取下一个边
        /// </summary>
        /// <param name="dblValue"></param>
        /// <param name="tri"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private Edge GetNextEdge(Double dblValue, Triangle tri, Edge e)
        {
            Edge tmpEdge = null;
            Vertex vertex1 = null;
            Vertex relatedvertax = null;
            for (int i = 0; i < tri.Edges.Length; i++)
            {
                tmpEdge = tri.Edges[i];
                vertex1 = tmpEdge.StartPoint;
                relatedvertax = tmpEdge.EndPoint;
                // Same crossing test as CollectTriangles, so an edge touching the value at a
                // vertex also qualifies.
                if ((vertex1.V - dblValue) * (relatedvertax.V - dblValue) <= 0)
                {
                    // The edge the walk came in through is skipped. The first other crossed edge
                    // in Edges order is returned.
                    if (tmpEdge.SameTo(e))
                        continue;
                    else
                        return tmpEdge;
                }
            }
            return null;
        }


        #endregion
    }
}
