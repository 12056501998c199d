/*
 * Keeps a list of Vertex items and tracks the smallest and largest X, Y and V seen so far, so the
 * bounds can be read without rescanning. Only AddItem updates these bounds; the inherited List
 * methods leave them unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ResultView.FunctionClass
{
    public class VertexCollcetion : List<Vertex>
    {
        //x,y,值的范围
        //通过对这些字段的管理，故意将他们设置为私有成员
        private Range xRange;
		private Range yRange;
		private Range valRange;
        //属性
        public Range XRange{ get { return xRange; } }
        public Range YRange { get { return yRange; } }
        /// <summary>
        /// Gives the bounds of the V values.
        /// </summary>
        public Range ZRange { get { return valRange; } }
        //各项的重载
        public void AddItem(Vertex vt)
        { 
            // V is the value whose bounds are exposed through ZRange.
            double xValue=vt.X,yValue=vt.Y,val=vt.V;
            //更新范围
            if (Count==0)
            {
                //是空集合，则开始加载
                xRange=new Range(xValue,xValue);
                // On an empty list each range shrinks to a single point, so a first vertex (2, 5,
                // 7) gives X 2..2, Y 5..5 and V 7..7.
                yRange=new Range(yValue,yValue);
                valRange=new Range(val,val);
            }
            else
            {
                //更新范围
                if (xRange.Max<xValue)
                    xRange.Max=xValue;
                // Max and min are checked separately, so adding x values 1, 5 and then 3 gives X
                // 1..5.
                if (xRange.Min>xValue)
                    xRange.Min=xValue;
                if (yRange.Max<yValue)
                    yRange.Max=yValue;
                if (yRange.Min>yValue)
                    yRange.Min=yValue;
                if (valRange.Max < val)
                    valRange.Max = val;
                if (valRange.Min > val)
                    valRange.Min = val;
            }
            //加入表中
            Add(vt);
        }
    }
}
