/*
 * Collects scattered points, keeps running min and max ranges for all three of their values, and
 * builds a Delaunay-style triangle mesh over X and Y by incremental insertion. The third value,
 * held as V, is carried along but plays no part in the mesh. Callers add points with AddARecord
 * and then call Triangulate. Any later accepted point clears IsTriangled, and Clear empties
 * points, triangles and ranges. Triangulate starts from one large enclosing triangle and inserts
 * each stored vertex in list order, carving out triangles whose circumcircle holds it and
 * refilling the hole. Last, it drops every triangle that touches a corner of the enclosing
 * triangle.
 */
namespace ResultView.FunctionClass
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class Triangulation
    {
        private Range xRg;
        public Range XRange
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get
            {
                return this.xRg;
            }
        }

        private Range yRg;
        public Range YRange
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get
            {
                return this.yRg;
            }
        }

        private Range zRg;
        public Range ZRange
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get
            {
                return this.zRg;
            }
        }

        /// <summary>
        /// Rebuilt only by a Triangulate call that has at least three vertices; otherwise it keeps
        /// its previous contents.
        /// </summary>
        private List<Triangle> tgls;
        public Triangle[] Triangles
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get
            {
                // ToArray hands out a new array, so adding to or removing from it leaves the
                // stored list unchanged.
                return this.tgls.ToArray();
            }
        }

        private List<Vertex> vtxs;
        public Vertex[] Vertexs
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get
            {
                return this.vtxs.ToArray();
            }
        }

        /// <summary>
        /// Set only at the end of a Triangulate that actually ran; cleared by Clear and by every
        /// accepted new point.
        /// </summary>
        private bool isTgled;
        public bool IsTriangled
        {
            [MethodImpl(MethodImplOptions.NoInlining)] 
            get
            {
                return this.isTgled;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Triangulation()
        {
            this.xRg = new Range();
            this.yRg = new Range();
            this.zRg = new Range();
            this.tgls = new List<Triangle>();
            this.vtxs = new List<Vertex>();
            this.isTgled = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddARecord(double x, double y, double z)
        {
            // The first point seeds each range as a zero-width interval at its own value;
            // afterwards each bound only widens. Example: points (1, 5, 0) then (3, 2, 0) give an
            // X range of 1 to 3 and a Y range of 2 to 5.
            if (this.vtxs.Count == 0)
            {
                this.xRg = new Range(x, x);
                this.yRg = new Range(y, y);
                this.zRg = new Range(z, z);
            }
            else
            {
                if (this.xRg.Min > x)
                {
                    this.xRg.Min = x;
                }
                if (this.xRg.Max < x)
                {
                    this.xRg.Max = x;
                }
                if (this.yRg.Min > y)
                {
                    this.yRg.Min = y;
                }
                if (this.yRg.Max < y)
                {
                    this.yRg.Max = y;
                }
                if (this.zRg.Min > z)
                {
                    this.zRg.Min = z;
                }
                if (this.zRg.Max < z)
                {
                    this.zRg.Max = z;
                }
            }

            Vertex tv = new Vertex(x, y, z);
            // Exact duplicates, with all three values equal, are dropped after the ranges were
            // updated, which cannot change them because an equal point was already counted. Points
            // that share X and Y but differ in V are both kept.
            if (this.vtxs.Exists(vt => vt.X == tv.X && vt.Y == tv.Y && vt.V == tv.V)) return;
            this.vtxs.Add(new Vertex(x, y, z));
            // A new point invalidates any earlier mesh, though the triangle list itself stays as
            // it was until the next Triangulate.
            this.isTgled = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddARecord(Vertex vf)
        {
            double x = vf.X;
            double y = vf.Y;
            double z = vf.V;

            // The values are copied, so the stored vertex is a new object and later changes to vf
            // do not reach it.
            this.AddARecord(x, y, z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            this.xRg.Reset();
            this.yRg.Reset();
            this.zRg.Reset();
            this.vtxs.Clear();
            this.tgls.Clear();
            this.isTgled = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Triangulate()
        {
            // With fewer than three points nothing is built: IsTriangled keeps its value and the
            // old triangle list stays.
            if (this.vtxs.Count < 3) return;

            // 在三角网格中加入一个尽可能大（包含所有顶点）的三角形。
            this.tgls = new List<Triangle>();
            Triangle tgFirst = this.CreateSuperTriangle(this.vtxs);
            this.tgls.Add(tgFirst);

            // 添加顶点。
            for (int idx = 0; idx < this.vtxs.Count; idx++)
            {
                // Holds every edge of the triangles this vertex invalidates; an edge shared by two
                // such triangles appears twice.
                List<Edge> edges = new List<Edge>();

                // 移除外接圆包含该顶点的三角形，并保留其各条边。
                for (int idx2 = this.tgls.Count - 1; idx2 >= 0; idx2--)
                {
                    Triangle tgTmp = this.tgls[idx2];
                    // A positive result is taken as the vertex lying inside the circumcircle, and
                    // zero or negative keeps the triangle. The backward walk lets RemoveAt run
                    // without skipping the next entry.
                    if (tgTmp.ContainsInCircumcircle(this.vtxs[idx]) > 0.0)
                    {
                        edges.Add(new Edge(tgTmp.Vertex1, tgTmp.Vertex2));
                        edges.Add(new Edge(tgTmp.Vertex2, tgTmp.Vertex3));
                        edges.Add(new Edge(tgTmp.Vertex3, tgTmp.Vertex1));
                        this.tgls.RemoveAt(idx2);
                    }
                }

                // 删除成对出现的重复边，只保留边界上的边。
                for (int idx2 = edges.Count - 2; idx2 >= 0; idx2--)
                {
                    // Compares each edge with every later one through Edge's != operator. On a
                    // match both copies are removed, the later index first, so that removal does
                    // not shift idx2.
                    for (int idx3 = edges.Count - 1; idx3 >= idx2 + 1; idx3--)
                    {
                        if (edges[idx2] != edges[idx3])
                        {
                            continue;
                        }
                        edges.RemoveAt(idx3);
                        edges.RemoveAt(idx2);
                        idx3--;
                    }
                }

                // 用每条边界边的端点和该顶点创建新的三角形，并将其加入到三角形列表中。
                for (int idx2 = 0; idx2 < edges.Count; idx2++)
                {
                    // Each remaining boundary edge plus the new vertex forms one new triangle, so
                    // the triangles fan out from the vertex to fill the cavity.
                    this.tgls.Add(
                        new Triangle(
                            edges[idx2].StartPoint, 
                            edges[idx2].EndPoint, 
                            this.vtxs[idx]
                            )
                        );
                }
            }

            // 遍历所有的三角形。
            int tgIdx = this.tgls.Count - 1;
            // Walks backward so RemoveAt leaves unvisited indices intact. Triangles touching a
            // corner of the enclosing triangle lie partly outside the real point set and are
            // discarded, along with tgFirst itself if it was never split.
            while (tgIdx >= 0) 
            {
                // 如果三角形与最初加入的大三角形共用任何一个顶点，
                // 则应该从列表中移除。
                if (this.tgls[tgIdx].SharesVertexWith(tgFirst))
                {
                    this.tgls.RemoveAt(tgIdx);
                }
                tgIdx--;
            }
            // Releases the spare list capacity left by the insertions and removals.
            this.tgls.TrimExcess();
            this.isTgled = true;
        }// endSub

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Triangle CreateSuperTriangle(List<Vertex> e)
        {
            // m is the largest absolute X or Y. The corners are (4m, 0), (0, 4m) and (-4m, -4m),
            // all with V of 0. For points within |x|, |y| ≤ 5, m = 5 and the corners are (20, 0),
            // (0, 20) and (-20, -20).
            double vfMst = 0d;
            // Only X and Y shape the enclosing triangle; V has no effect on the planar mesh.
            for (int idx = 0; idx < e.Count; idx++)
            {
                double tvf = Math.Abs(e[idx].X);
                double tvf2 = Math.Abs(e[idx].Y);
                if (tvf > vfMst) vfMst = tvf;
                if (tvf2 > vfMst) vfMst = tvf2;
            }
            // The float cast rounds each corner coordinate to single precision before it is stored
            // as a double.
            Vertex ov1 = new Vertex((double)((float)(4.0 * vfMst)), 0d, 0d);
            Vertex ov2 = new Vertex(0d, (double)((float)(4.0 * vfMst)), 0d);
            Vertex ov3 = new Vertex((double)((float)(-4.0 * vfMst)), (double)((float)(-4.0 * vfMst)), 0d);
            return new Triangle(ov1, ov2, ov3);
        }// endFunc

    }// endClass
}// endNamespace
