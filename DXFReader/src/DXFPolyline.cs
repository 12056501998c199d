/*
 * Holds a polyline entity as a layer object: an integer flag, a smoothing type and an ordered list
 * of vertices that goes in and out as arrays, which the writer emits as VERTEX records closed by
 * SEQEND.
 */
using System.Collections.Generic;

namespace DXFReader
{
    /// <summary>
    /// DXFPolyline
    /// </summary>
    public class DXFPolyline : DXFLayer
    {
        #region 类成员变量定义
        
        /// <summary>
        /// 多义线标记
        /// </summary>
        int _Flag = 0;
        /// <summary>
        /// 多义线顶点
        /// </summary>
        System.Collections.Generic.List<DXFVertex> _Vertexs;
              
        /// <summary>
        /// 多义线类型
        /// </summary>
        int _SmoothType = 0;

        #endregion

        #region 公共成员集
        public int Flag
        {
            get { return _Flag; }
            set { _Flag = value; }
        }

        public DXFVertex[] Vertexs
        {
            // Each read builds a new array copy of the list. The list exists only after the setter
            // has run, so Vertexs must be assigned before it is read.
            get { return _Vertexs.ToArray(); }
            set
            {
                // The setter replaces the list instead of appending to it, so later edits to the
                // passed array do not reach the polyline.
                _Vertexs = new System.Collections.Generic.List<DXFVertex>();
                _Vertexs.AddRange(value);
            }
        }
        /// <summary>
        /// 顶点所占通常为0
        /// </summary>
        public int SmoothType
        {
            get { return _SmoothType; }
            set { _SmoothType = value; }
        }


        #endregion
    }
}
