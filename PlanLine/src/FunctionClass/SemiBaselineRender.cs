/*
 * Renders a semi-baseline object on the map layer. It draws the object's component lines and, when
 * the object is selected, marks its center point with a small square. The constructor stores the
 * line both in its own typed field and in the base renderer's line field, so the base drawing and
 * these overrides use the same object. Auxiliary baseline drawing is left empty.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using SurveyLib;

namespace PlanLine.FunctionClass
{/// <summary>
    /// 线的显示类
    /// </summary>
    public class SemiBaselineRender : SurveyLib.LineRender
    {//四点和二点的半站位
        SemiParBaseLine myline;
        public SemiBaselineRender(SemiParBaseLine line)
        {
            myline = line;
            this.line = line;
        }
        /// <summary>
        /// 绘制中心点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        public override bool DrawOperationCoord(IntPtr hdc, Collector.CoordinateLayer coord)
        {
            // The center marker and the base operation drawing run only for a selected line;
            // otherwise false is returned at once.
            if (!myline.Selected) 
                return false;
            Rectangle rectOper = new Rectangle(new Point(), coord.LayerSize);
            Collector.PointXY pos=default(Collector.PointXY);
            // The center's north/east values are passed through the current coordinate system's
            // xytoBL into pos before being mapped to screen pixels.
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(myline.CenterCoord.dNorth, myline.CenterCoord.dEast, ref pos.dNorth, ref  pos.dEast);
             Point pOperScreen = coord.CoordToScreen(pos);
            if (rectOper.Contains(pOperScreen))
            {
                Graphics g = Graphics.FromHdc(hdc);
                try
                {
                    // The square is 8x8 and centred on the point, e.g. a point at (100,50) gives a
                    // square from (96,46) to (104,54).
                    g.FillRectangle(Brushes.Pink, new Rectangle(pOperScreen.X - 4, pOperScreen.Y - 4, 8, 8));
                    g.DrawRectangle(Pens.Red, new Rectangle(pOperScreen.X - 4, pOperScreen.Y - 4, 8, 8));
                }
                finally
                {
                    if (g != null)
                        g.Dispose();
                }
            }
            // The base drawing still runs after the marker, even when the center lies off the
            // layer.
            return base.DrawOperationCoord(hdc, coord);
        }
        /// <summary>
        /// 绘制线
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        public override bool DrawLineObject(IntPtr hdc, Collector.CoordinateLayer coord, int lineWidth, int lineColor)
        {
            SurveyLib.Line[] lines = myline.Lines;
            for (int j = 0; j < lines.Length; j++)
            {
                SurveyLib.Line line = lines[j];
                // Each sub-line is drawn with the object's own width and color, not the lineWidth
                // and lineColor arguments.
                line.DrawLine(hdc, coord, myline.Selected, (int)myline.LineWidth, myline.LineColor);
                // IsOnScreen is only ever set to true here, never reset, so one visible sub-line
                // is enough.
                if (line.IsOnScreen)
                    myline.IsOnScreen = true;
            }
            
           
            return true;
        }

        /// <summary>
        /// 绘制辅助线
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        public override bool DrawBaseLine(IntPtr hdc, Collector.CoordinateLayer coord)
        {
            // Nothing is drawn; true is returned unconditionally.
            return true;
        }
    }
}
