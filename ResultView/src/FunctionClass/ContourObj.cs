/*
 * Wraps one Curve with the contour value it belongs to and a ContourType. The curve and the value
 * are fixed at construction, while the type can be reassigned later.
 */
using System;

using Collector;

namespace ResultView.FunctionClass
{
    /// <summary>
    /// 等值线对象，包含有等值线类型信息
    /// </summary>
	public class ContourObj
	{
        //等值线子曲线集合
		Curve innerCurve;

        //线的属性
        public Curve InnerCurve { get { return innerCurve; } }

        //等值线数值
        double value;

        //等值线数值属性
        public double ContourValue {get{ return value;}}

        //线类型
        ContourType lineType;

        //线类型
        public ContourType Type { get { return lineType; } set { lineType = value; } }

        public ContourObj(Curve curveItem,double v,ContourType type)
		{
			innerCurve=curveItem;
			value=v;
            // The type is the only member with a setter, so it can be changed after construction.
            lineType = type;
		}
	}
}
