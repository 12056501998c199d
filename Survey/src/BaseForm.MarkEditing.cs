/*
 * Edits map marks (points, lines and areas) shown in this form's chart viewer. A mouse-down
 * records the click position in clickPos and either cancels the current edit or selects a mark
 * into editMark. Mouse-up dispatches to a per-shape handler. The edit helpers open a coordinate
 * dialog placed near the mark on screen. They convert the stored geographic values to local planar
 * coordinates for the dialog and convert the confirmed values back. Vertex edits and deletions
 * rely on clickPos from the last mouse-down, and changes become visible by setting NeedRedraw on a
 * layer and then invalidating the viewer.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ControlLib;
using HCollector.DataSturct;
using SurveyLib;
using Collector;
using Survey.Controls;

namespace Survey
{
    /// <summary>
    /// 所有非对话框窗口的基类
    /// </summary>
    public partial class BaseForm : DockContent
    {
        #region EditRangeMark 编辑圆域范围

        /// <summary>
        /// 编辑范围线或圆形域的圆心和半径
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditRangeMark()
        {
            // With nothing selected there is no mark to edit, so the dialog is never shown.
            if (editMark == null) return;

            //如果Mark形状为Line，只处理Range线型
            if (editMark is MarkLine)
            {
                MarkLine lineMark = (MarkLine)editMark;
                // Only circle-shaped lines store a center and a radius; other line shapes are left
                // untouched here.
                if (lineMark.MarkLineShape != MarkLineShape.Circle) return;

                // The dialog is anchored at the circle's center, taken from point 0 in geographic
                // form and mapped to viewer pixels, then to desktop coordinates.
                Point screenPos = chartLayersViewer.MapView.Convert2Screen(lineMark.GetPoint(0));
                PointXY center = new PointXY();
                // Point 0 holds the center as latitude/longitude in dNorth/dEast, and BLtoxy turns
                // it into local x/y so the user types planar coordinates.
                HiMaxSys.CurrentCoord.BLtoxy(lineMark.GetPoint(0).dNorth, lineMark.GetPoint(0).dEast, ref center.dNorth, ref center.dEast);
                // Point 1 is not a location: its dNorth field carries the radius, so a 50-unit
                // circle has point 1 stored as (50, 0).
                double radius = lineMark.GetPoint(1).dNorth;
                CircleCoordInputForm dlg = new CircleCoordInputForm(center, radius);
                dlg.SetPosition(chartLayersViewer.PointToScreen(screenPos));

                // On cancel the circle tool window is closed, which assumes markToolForm holds a
                // CircleToolForm when a circle is being edited.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    //关闭工具栏窗口
                    ((CircleToolForm)markToolForm).Close();
                    return;
                }

                PointXY pos2 = new PointXY();
                // The entered planar center is converted back to geographic form before storing,
                // because marks keep their points in that form.
                HiMaxSys.CurrentCoord.xytoBL(dlg.Psd.dNorth, dlg.Psd.dEast, ref pos2.dNorth, ref pos2.dEast);
                lineMark.SetPoint(0, pos2);
                lineMark.SetPoint(1, new PointXY(dlg.Radius, 0d));
                // The edit layer is flagged dirty before invalidation so the next paint rebuilds
                // it with the new geometry.
                markEditChartLayer.NeedRedraw = true;
                chartLayersViewer.Invalidate();
                return;
            }

            //如果Mark形状为Area，只处理Circle
            if (editMark is MarkArea)
            {
                MarkArea areaMark = (MarkArea)editMark;
                // Area marks follow the same center-plus-radius layout as circle lines, but only
                // when their shape is Circle.
                if (areaMark.MarkAreaShape != MarkAreaShape.Circle) return;

                Point screenPos = chartLayersViewer.MapView.Convert2Screen(areaMark.GetPoint(0));
                PointXY center = new PointXY();
                HiMaxSys.CurrentCoord.BLtoxy(areaMark.GetPoint(0).dNorth, areaMark.GetPoint(0).dEast, ref center.dNorth, ref center.dEast);
                // As with lines, the radius is read from point 1's dNorth.
                double radius = areaMark.GetPoint(1).dNorth;
                CircleCoordInputForm dlg = new CircleCoordInputForm(center, radius);
                dlg.SetPosition(chartLayersViewer.PointToScreen(screenPos));

                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    //关闭工具栏窗口
                    ((CircleToolForm)markToolForm).Close();
                    return;
                }

                PointXY pos2 = new PointXY();
                HiMaxSys.CurrentCoord.xytoBL(dlg.Psd.dNorth, dlg.Psd.dEast, ref pos2.dNorth, ref pos2.dEast);
                areaMark.SetPoint(0, pos2);
                // The radius is stored back as (radius, 0), keeping point 1 in the layout this
                // method reads.
                areaMark.SetPoint(1, new PointXY(dlg.Radius, 0d));
                markEditChartLayer.NeedRedraw = true;
                chartLayersViewer.Invalidate();
            }
        }

        #endregion

        #region EditPointMark 编辑Point图形的处理

        /// <summary>
        /// 编辑点状标志的坐标
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditPointMark()
        {
            if (editMark == null) return;
            // Only point marks are handled; other kinds return without opening a dialog.
            if (!(editMark is MarkPoint)) return;

            MarkPoint pointMark = (MarkPoint)editMark;
            Point screenPos = chartLayersViewer.MapView.Convert2Screen(pointMark.Position);
            //将地理坐标转换为本地直角坐标
            PointXY pointMarkPos = new PointXY();
            HiMaxSys.CurrentCoord.BLtoxy(pointMark.Position.dNorth, pointMark.Position.dEast, ref pointMarkPos.dNorth, ref pointMarkPos.dEast);
            CoordInputForm coordInputForm = new CoordInputForm(pointMarkPos);
            coordInputForm.SetPosition(chartLayersViewer.PointToScreen(screenPos));

            // Cancelling closes the point tool window, which assumes markToolForm is a
            // MarkPointToolForm here.
            if (coordInputForm.ShowDialog() != DialogResult.OK)
            {
                //关闭工具栏窗口
                ((MarkPointToolForm)markToolForm).Close();
                return;
            }

            PointXY modelPos = new PointXY();
            // The confirmed planar coordinate is turned back into latitude/longitude and replaces
            // the mark's Position.
            HiMaxSys.CurrentCoord.xytoBL(coordInputForm.Psd.dNorth, coordInputForm.Psd.dEast, ref modelPos.dNorth, ref modelPos.dEast);
            pointMark.Position = modelPos;
            markEditChartLayer.NeedRedraw = true;
            chartLayersViewer.Invalidate();
        }

        #endregion

        #region EditMarkVertex 编辑点击位置的节点

        /// <summary>
        /// 编辑线型或多边形图形中点击位置附近的节点坐标
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditMarkVertex()
        {
            // clickPos comes from the last mouse-down, so this method finds the vertex nearest
            // that earlier click.
            Point screenPos = chartLayersViewer.MapView.Convert2Screen(clickPos);
            // The hit box is 20×20 pixels centered on the click: a click at screen (100, 200)
            // searches the rectangle from (90, 190) to (110, 210).
            Rectangle hitRect = new Rectangle(screenPos.X - 10, screenPos.Y - 10, 20, 20);

            if (editMark is MarkPoint) return;

            if (editMark is MarkLine)
            {
                MarkLine lineMark = (MarkLine)editMark;
                // Circle lines have no editable vertices, because point 1 holds a radius, so they
                // are skipped.
                if (lineMark.MarkLineShape == MarkLineShape.Circle) return;

                int index = lineMark.FindPointIndex(hitRect, chartLayersViewer.MapView);
                // -1 means no vertex of the line falls inside the hit box.
                if (index == -1) return;

                PointXY vertex = lineMark.GetPoint(index);
                PointXY vertexPos = new PointXY();
                HiMaxSys.CurrentCoord.BLtoxy(vertex.dNorth, vertex.dEast, ref vertexPos.dNorth, ref vertexPos.dEast);
                CoordInputForm coordInputForm = new CoordInputForm(vertexPos);
                coordInputForm.SetPosition(chartLayersViewer.PointToScreen(screenPos));
                // Unlike the circle and point editors, cancelling here leaves the tool window
                // open.
                if (coordInputForm.ShowDialog() != DialogResult.OK) return;

                PointXY modelPos = new PointXY();
                HiMaxSys.CurrentCoord.xytoBL(coordInputForm.Psd.dNorth, coordInputForm.Psd.dEast, ref modelPos.dNorth, ref modelPos.dEast);
                lineMark.SetPoint(index, modelPos);
                markEditChartLayer.NeedRedraw = true;
                chartLayersViewer.Invalidate();
                return;
            }

            // Any mark that is neither a point nor a line reaches this cast and is treated as an
            // area.
            MarkArea areaMark = (MarkArea)editMark;
            // Only polygon areas have free vertices; circle areas are edited through
            // EditRangeMark.
            if (areaMark.MarkAreaShape != MarkAreaShape.Polygon) return;

            int areaIndex = areaMark.FindPointIndex(hitRect, chartLayersViewer.MapView);
            if (areaIndex == -1) return;

            PointXY areaVertex = areaMark.GetPoint(areaIndex);
            PointXY areaVertexPos = new PointXY();
            HiMaxSys.CurrentCoord.BLtoxy(areaVertex.dNorth, areaVertex.dEast, ref areaVertexPos.dNorth, ref areaVertexPos.dEast);
            CoordInputForm areaInputForm = new CoordInputForm(areaVertexPos);
            areaInputForm.SetPosition(chartLayersViewer.PointToScreen(screenPos));
            if (areaInputForm.ShowDialog() != DialogResult.OK) return;

            PointXY areaModelPos = new PointXY();
            HiMaxSys.CurrentCoord.xytoBL(areaInputForm.Psd.dNorth, areaInputForm.Psd.dEast, ref areaModelPos.dNorth, ref areaModelPos.dEast);
            areaMark.SetPoint(areaIndex, areaModelPos);
            markEditChartLayer.NeedRedraw = true;
            chartLayersViewer.Invalidate();
        }

        #endregion

        #region DeleteMarkVertex 删除点击位置的节点

        /// <summary>
        /// 删除线型或多边形图形中点击位置附近的节点，节点不足时删除整个标志
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteMarkVertex()
        {
            // The vertex is located the same way as in EditMarkVertex, using a 20-pixel box around
            // the last clicked position.
            Point screenPos = chartLayersViewer.MapView.Convert2Screen(clickPos);
            Rectangle hitRect = new Rectangle(screenPos.X - 10, screenPos.Y - 10, 20, 20);

            if (editMark is MarkLine)
            {
                MarkLine lineMark = (MarkLine)editMark;
                // Circle lines are excluded because removing point 0 or 1 would break the
                // center/radius layout.
                if (lineMark.MarkLineShape == MarkLineShape.Circle) return;

                int index = lineMark.FindPointIndex(hitRect, chartLayersViewer.MapView);
                if (index == -1) return;

                lineMark.RemovePoint(index);
                //线型节点少于2个则删除该标志
                if (lineMark.MarkLinePointsCount < 2)
                {
                    markLayer.MarkLayerData.DeleteMark(editMark);
                }
                return;
            }

            if (editMark is MarkArea)
            {
                MarkArea areaMark = (MarkArea)editMark;
                if (areaMark.MarkAreaShape != MarkAreaShape.Polygon) return;

                int index = areaMark.FindPointIndex(hitRect, chartLayersViewer.MapView);
                if (index == -1) return;

                areaMark.RemovePoint(index);
                //多边形节点少于3个则删除该标志
                if (areaMark.MarkAreaPointsCount < 3)
                {
                    markLayer.MarkLayerData.DeleteMark(editMark);
                }
            }
        }

        #endregion

        #region markEditLayer_MouseDown

        /// <summary>
        /// 编辑标志
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markEditLayer_MouseDown(PointXY pos)
        {
            //上次点击位置
            clickPos = pos;

            //如果已有标志在编辑，取消编辑
            if (editMark != null)
            {
                // A click while a mark is being edited only ends that edit; selecting another mark
                // takes a further click.
                CancelEdit();
                return;
            }

            //选择是否有图形被选中
            editMark = (Mark)markLayer.SelectMark(pos);

            //如果有被选中，进行编辑
            if (editMark != null)
            {
                // InEdit is set to true here on selection; the layers are redrawn so the
                // selection change shows at once.
                editMark.InEdit = true;
                markLayer.NeedRedraw = true;
                markEditChartLayer.NeedRedraw = true;
                chartLayersViewer.Invalidate();
                ShowMarkToolForm();
            }
        }

        #endregion

        #region markEditLayer_MouseMove

        /// <summary>
        /// 图标标记动态层值改变
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markEditLayer_MouseMove(PointXY pos)
        {
            // The cursor position is passed to the current chart layer through its Tag so the edit
            // layers can draw at the pointer during the redraw that follows.
            chartLayersViewer.CurChartLayer.Tag = pos;
            chartLayersViewer.RedrawEditChartLayers();
        }

        #endregion

        #region markEditLayer_MouseUp 各种形状的Mark的MouseUp处理

        /// <summary>
        /// 处理图标标记动态层的鼠标按钮抬起事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void markEditLayer_MouseUp(PointXY pos)
        {
            //如果编辑图标没有被选中
            if (editMark == null) return;

            //如果Mark为Point
            if (editMark.GetType().Equals(typeof(MarkPoint)))
            {
                MarkPoint pointMark = (MarkPoint)editMark;
                markEditLayer_MouseUp_Point(pos, pointMark);
            }
            //如果Mark形状为Line则进行线状图形操作
            else if (editMark.GetType().Equals(typeof(MarkLine)))
            {
                MarkLine lineMark = (MarkLine)editMark;
                markEditLayer_MouseUp_Line(pos, lineMark);
            }
            //否则进行域状图形操作
            else
            {
                MarkArea areaMark = (MarkArea)editMark;
                markEditLayer_MouseUp_Area(pos, areaMark);
            }

            //重画编辑图层，此图层应该处理编辑中的图标
            chartLayersViewer.CurChartLayer.Tag = null;
            chartLayersViewer.RedrawEditChartLayers();
            // Both the edit layers and the mark edit layer are refreshed, so the result of the
            // per-shape handler appears right away.
            markEditChartLayer.NeedRedraw = true;
            chartLayersViewer.Invalidate();
        }

        #endregion
    }
}
