/*
 * Bridges object-typed references to the concrete survey, mark, layer, form and GDI+ types: most
 * helpers cast their arguments, perform one member read, call, property write or event
 * subscription, and return any result, often again as object. No state is kept here; all state
 * lives in the objects passed in, so callers must hand back exactly the type each helper casts to,
 * or an InvalidCastException is thrown. NoInlining keeps every helper as its own call frame at
 * runtime. Helpers are built to combine: list-to-array helpers feed the manager and area methods,
 * and getter/setter pairs cover mark styling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HCollector;
using HCollector.Controls;
using SurveyLib;
using Collector;
using ControlLib;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// Subscribes to the map search form's result-selected event; the handler must already be a
        /// QueResultSelectedHandle instance, because delegate types never convert to one another
        /// even when their signatures match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddQueResultSelectedHandler(object form, object handler) {
            ((Survey.Controls.MapSearchForm)form).QueResultSelectedEvent += (Survey.Controls.MapSearchForm.QueResultSelectedHandle)handler;
        }
        /// <summary>
        /// Maps a point from the control's client coordinates to screen coordinates; for a control
        /// whose client origin sits at screen (100, 200), the point (10, 20) comes back as (110,
        /// 220).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ControlPointToScreen(object control, Point point) {
            return ((Control)control).PointToScreen(point);
        }
        /// <summary>
        /// Only writes the balloon's AnchorPoint; nothing is displayed until ShowBalloonAt is
        /// called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBalloonAnchorPoint(object balloon, Point point) {
            ((BalloonWindow)balloon).AnchorPoint = point;
        }
        /// <summary>
        /// Passes point and flag unchanged to BalloonWindow.ShowBalloon, so their meaning is
        /// whatever that method defines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowBalloonAt(object balloon, Point point, bool flag) {
            ((BalloonWindow)balloon).ShowBalloon(point, flag);
        }
        /// <summary>
        /// This and the next five helpers subscribe to MarkForm events; each handler must already
        /// be an instance of the matching nested MarkForm delegate type, so a lambda has to be
        /// converted to that type before it is passed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkTypeChangedHandler(object form, object handler) {
            ((Survey.Controls.MarkForm)form).MarkTypeChanged += (Survey.Controls.MarkForm.MarkTypeChangedHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkOperationChangedHandler(object form, object handler) {
            ((Survey.Controls.MarkForm)form).MarkOperationChanged += (Survey.Controls.MarkForm.MarkOperationHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkPointStatusChangedHandler(object form, object handler) {
            ((Survey.Controls.MarkForm)form).MarkPointStatusChanged += (Survey.Controls.MarkForm.MarkPointStatusChangedHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkLineStatusChangedHandler(object form, object handler) {
            ((Survey.Controls.MarkForm)form).MarkLineStatusChanged += (Survey.Controls.MarkForm.MarkLineStatusChangedHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkAreaStatusChangedHandler(object form, object handler) {
            ((Survey.Controls.MarkForm)form).MarkAreaStatusChanged += (Survey.Controls.MarkForm.MarkAreaStatusChangedHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkLinePointCatchStatusChangedHandler(object form, object handler) {
            ((Survey.Controls.MarkForm)form).MarkLinePointCatchStatusChanged += (Survey.Controls.MarkForm.MarkLinePointCatchStatusChangedHandler)handler;
        }
        /// <summary>
        /// Returns the viewer's chart layer list typed as object; callers cast it back to the list
        /// type LayerViewer exposes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChartLayerList(object viewer) {
            return ((LayerViewer)viewer).MyChartLayerList;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLayerId(object layer) {
            return ((Collector.ChartLayer)layer).IdLayer;
        }
        /// <summary>
        /// Mark.Clone's result comes back as object whatever its declared type, so it must be cast
        /// to Mark before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneMark(object mark) {
            return ((SurveyLib.Mark)mark).Clone();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCursorLayer(object viewer) {
            return ((LayerViewer)viewer).CursorLayer;
        }
        /// <summary>
        /// The argument must be a List&lt;Mark&gt;; an array, such as MarkListToArray returns,
        /// fails the cast. An empty list gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarkListCount(object list) {
            return ((List<SurveyLib.Mark>)list).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SurveyLib.MarkLineShape GetMarkLineShape(object line) {
            return ((SurveyLib.MarkLine)line).ShapeType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMarkLayerData(object layer) {
            return ((SurveyLib.MarkLayer)layer).MarkLayerData;
        }
        /// <summary>
        /// List.ToArray copies into a new array, so later changes to the list do not reach it; an
        /// empty list gives a zero-length array. This is the Mark[] shape that ManagerAddNewMarks
        /// and ManagerDeleteMarks cast to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MarkListToArray(object list) {
            return ((List<SurveyLib.Mark>)list).ToArray();
        }
        /// <summary>
        /// Forwards an array to AddNewMarks and returns its bool; a List&lt;Mark&gt; fails the
        /// cast, so convert it with MarkListToArray first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ManagerAddNewMarks(object manager, object marks) {
            return ((SurveyLib.MarkManager)manager).AddNewMarks((SurveyLib.Mark[])marks);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ManagerSave(object manager) {
            ((SurveyLib.MarkManager)manager).Save();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearChartLayer(object layer) {
            ((Collector.ChartLayer)layer).Clear();
        }
        /// <summary>
        /// Draws the mark into the given device context; the layer argument is cast to
        /// CoordinateLayer, not ChartLayer as in ClearChartLayer, so the object passed must be a
        /// CoordinateLayer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawMarkOnLayer(object mark, IntPtr hdc, object layer) {
            ((SurveyLib.Mark)mark).Draw(hdc, (Collector.CoordinateLayer)layer);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ViewerUpdateCursorLayerToScreen(object viewer) {
            ((LayerViewer)viewer).UpdateCursorLayerToScreen();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkPointPosition(object markPoint, Collector.PointXY position) {
            ((SurveyLib.MarkPoint)markPoint).Position = position;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SurveyLib.MarkAreaShape GetMarkAreaShape(object area) {
            return ((SurveyLib.MarkArea)area).ShapeType;
        }
        /// <summary>
        /// Returns MarkLine.PointsCount, which loops over vertices with GetMarkLinePoint can use as
        /// their bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarkLinePointsCount(object line) {
            return ((SurveyLib.MarkLine)line).PointsCount;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkLinePoint(object line, Collector.PointXY point) {
            ((SurveyLib.MarkLine)line).AddNewPoint(point);
        }
        /// <summary>
        /// Reads one vertex through the MarkLine indexer; the index is passed through unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.PointXY GetMarkLinePoint(object line, int index) {
            return ((SurveyLib.MarkLine)line)[index];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkAreaPoint(object area, Collector.PointXY point) {
            ((SurveyLib.MarkArea)area).AddNewPoint(point);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarkAreaPointsCount(object area) {
            return ((SurveyLib.MarkArea)area).PointsCount;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.PointXY GetMarkAreaPoint(object area, int index) {
            return ((SurveyLib.MarkArea)area)[index];
        }
        /// <summary>
        /// Graphics.FromHdc wraps an existing device context without taking ownership of it; the
        /// returned Graphics still has to be disposed, for example through DisposeObject, while the
        /// hdc stays with whoever supplied it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GraphicsFromHdc(IntPtr hdc) {
            return Graphics.FromHdc(hdc);
        }
        /// <summary>
        /// Mark colors are stored as int (MarkColor, LineColor, ColorArea, ColorLine); this turns
        /// such a value into a Color through HCollector's ConvertTools.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ConvertRgbToColor(int rgb) {
            return HCollector.FunctionClass.ConvertTools.RgbToColor(rgb);
        }
        /// <summary>
        /// The pen must be one the caller owns; a system pen such as the one GetBluePen returns
        /// throws ArgumentException when its DashStyle is changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPenDashStyle(object pen, System.Drawing.Drawing2D.DashStyle style) {
            ((Pen)pen).DashStyle = style;
        }
        /// <summary>
        /// Pens.Blue is a shared, cached system pen, so callers must neither modify nor dispose it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBluePen() {
            return Pens.Blue;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GraphicsDrawRectangle(object graphics, object pen, Rectangle rect) {
            ((Graphics)graphics).DrawRectangle((Pen)pen, rect);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size GetLayerSize(object layer) {
            return ((Collector.ChartLayer)layer).LayerSize;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GraphicsDrawLine(object graphics, object pen, Point start, Point end) {
            ((Graphics)graphics).DrawLine((Pen)pen, start, end);
        }
        /// <summary>
        /// Math.Sqrt: 9 gives 3 and a negative input gives NaN; for a distance with dx 3 and dy 4,
        /// the input 25 gives 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double SquareRoot(double value) {
            return Math.Sqrt(value);
        }
        /// <summary>
        /// GDI+ draws the ellipse inside the box x, y, width, height; a circle centered at (50, 50)
        /// with radius 10 needs x 40, y 40, width 20 and height 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GraphicsDrawEllipse(object graphics, object pen, float x, float y, float width, float height) {
            ((Graphics)graphics).DrawEllipse((Pen)pen, x, y, width, height);
        }
        /// <summary>
        /// The target must implement IDisposable or the cast throws; it suits objects created here
        /// such as the Graphics from GraphicsFromHdc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object target) {
            ((IDisposable)target).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetPenColor(object pen) {
            return ((Pen)pen).Color;
        }
        /// <summary>
        /// The brush argument must be a Brush and the graphics a Graphics, checked by the casts in
        /// that order of use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GraphicsFillRectangle(object graphics, object brush, Rectangle rect) {
            ((Graphics)graphics).FillRectangle((Brush)brush, rect);
        }
        /// <summary>
        /// Same drawing as GraphicsDrawRectangle, but the bounds come as four ints instead of a
        /// Rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GraphicsDrawRectangleBounds(object graphics, object pen, int x, int y, int width, int height) {
            ((Graphics)graphics).DrawRectangle((Pen)pen, x, y, width, height);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkDisplay(object mark, bool value) {
            ((SurveyLib.Mark)mark).IsDisplay = value;
        }
        /// <summary>
        /// Writes the mark's IsSeleted property, under that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkSelected(object mark, bool value) {
            ((SurveyLib.Mark)mark).IsSeleted = value;
        }
        /// <summary>
        /// For a form shown through ShowDialog, Close hides it rather than disposing it, so such a
        /// form still needs DisposeObject afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form) {
            ((Form)form).Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndMarkFormEdit(object form) {
            ((Survey.Controls.MarkForm)form).EndEdit();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMarkLinePoint(object line, int index) {
            ((SurveyLib.MarkLine)line).RemovePoint(index);
        }
        /// <summary>
        /// Returns the viewer's Collector.Operation, a different type from the
        /// MarkToolForm.Operation returned by GetMarkToolOperation, so the two values cannot be
        /// compared directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.Operation GetViewerOperation(object viewer) {
            return ((LayerViewer)viewer).CurrentOperation;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Survey.Controls.MarkToolForm.Operation GetMarkToolOperation(object form) {
            return ((Survey.Controls.MarkToolForm)form).CurrentOperation;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(object control, object cursor) {
            ((Control)control).Cursor = (Cursor)cursor;
        }
        /// <summary>
        /// Calls a generated accessor on Properties.Resources and returns its value as object; the
        /// caller casts it to the type it needs. LoadResource2, LoadResource3 and LoadResource4
        /// work the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadResource1() {
            return Properties.Resources.lTL3vuAAkg();
        }
        /// <summary>
        /// A non-string text fails the cast; null passes it and is assigned as the item's Text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object item, object text) {
            ((ToolStripItem)item).Text = (string)text;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadResource2() {
            return Properties.Resources.SKm0nyAA2H();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadResource3() {
            return Properties.Resources.HQkyACx9FK();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object control) {
            return ((Control)control).Width;
        }
        /// <summary>
        /// The handler must be a plain EventHandler instance, the delegate type
        /// MarkToolForm.OperationChanged is cast to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddOperationChangedHandler(object form, object handler) {
            ((Survey.Controls.MarkToolForm)form).OperationChanged += (EventHandler)handler;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ManagerDeleteMark(object manager, object mark) {
            return ((SurveyLib.MarkManager)manager).DeleteMark((SurveyLib.Mark)mark);
        }
        /// <summary>
        /// ShowDialog blocks until the form closes; values from input forms, such as Pos and Radius
        /// from the helpers below, are read after it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form) {
            return ((Form)form).ShowDialog();
        }
        /// <summary>
        /// Reads Pos from a CircleCoordInputForm; a plain CoordInputForm needs
        /// GetCoordInputPosition instead, because the casts differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.PointXY GetCircleInputPosition(object form) {
            return ((Survey.Controls.CircleCoordInputForm)form).Pos;
        }
        /// <summary>
        /// Overwrites one vertex through the MarkLine indexer setter; the vertex count stays the
        /// same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkLinePoint(object line, int index, Collector.PointXY point) {
            ((SurveyLib.MarkLine)line)[index] = point;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetCircleInputRadius(object form) {
            return ((Survey.Controls.CircleCoordInputForm)form).Radius;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetMarkToolForm(object form) {
            ((Survey.Controls.MarkToolForm)form).Reset();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkAreaPoint(object area, int index, Collector.PointXY point) {
            ((SurveyLib.MarkArea)area)[index] = point;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.PointXY GetMarkPointPosition(object markPoint) {
            return ((SurveyLib.MarkPoint)markPoint).Position;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.PointXY GetCoordInputPosition(object form) {
            return ((Survey.Controls.CoordInputForm)form).Pos;
        }
        /// <summary>
        /// Returns MarkLine.FindPointInRect's int unchanged; the layer argument must be a
        /// CoordinateLayer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindMarkLinePointInRect(object line, Rectangle rect, object layer) {
            return ((SurveyLib.MarkLine)line).FindPointInRect(rect, (Collector.CoordinateLayer)layer);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindMarkAreaPointInRect(object area, Rectangle rect, object layer) {
            return ((SurveyLib.MarkArea)area).FindPointInRect(rect, (Collector.CoordinateLayer)layer);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMarkAreaPoint(object area, int index) {
            ((SurveyLib.MarkArea)area).RemovePoint(index);
        }
        /// <summary>
        /// Returns MarkLayer.SelectMark's result at a map coordinate, typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectMarkAt(object layer, Collector.PointXY point) {
            return ((SurveyLib.MarkLayer)layer).SelectMark(point);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMarkPointScale(object markPoint) {
            return ((SurveyLib.MarkPoint)markPoint).Scale;
        }
        /// <summary>
        /// MinOf and MaxOf can normalize two drag corners into a rectangle: corners at x 50 and 20
        /// give left MinOf(50, 20) = 20 and width MaxOf(50, 20) - 20 = 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MinOf(int first, int second) {
            return Math.Min(first, second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MaxOf(int first, int second) {
            return Math.Max(first, second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveAllMarkAreaPoints(object area) {
            ((SurveyLib.MarkArea)area).RemoveAllPoints();
        }
        /// <summary>
        /// The points argument must be a PointXY array; a List&lt;PointXY&gt; fails the cast, so
        /// convert it with PointListToArray first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMarkAreaPoints(object area, object points) {
            ((SurveyLib.MarkArea)area).AddNewPoints((Collector.PointXY[])points);
        }
        /// <summary>
        /// Converts a screen Point to a map coordinate through the CoordinateLayer; results from
        /// here feed helpers such as SelectMarkAt, CatchMarkAt and CatchMarksInRange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Collector.PointXY LayerScreenToCoord(object layer, System.Drawing.Point point) {
            return ((Collector.CoordinateLayer)layer).ScreenToCoord(point);
        }
        /// <summary>
        /// List.ToArray copies the points into a new array, the shape AddMarkAreaPoints casts to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PointListToArray(object list) {
            return ((List<Collector.PointXY>)list).ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CatchMarkAt(object layer, Collector.PointXY point) {
            return ((SurveyLib.MarkLayer)layer).CatchMark(point);
        }
        /// <summary>
        /// Passes both corner coordinates unchanged to MarkLayer.CatchMarks and returns its result
        /// as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CatchMarksInRange(object layer, Collector.PointXY start, Collector.PointXY end) {
            return ((SurveyLib.MarkLayer)layer).CatchMarks(start, end);
        }
        /// <summary>
        /// Like ManagerAddNewMarks, this takes a Mark[] and rejects a List&lt;Mark&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ManagerDeleteMarks(object manager, object marks) {
            return ((SurveyLib.MarkManager)manager).DeleteMarks((SurveyLib.Mark[])marks);
        }
        /// <summary>
        /// From here on, getters and setters come in pairs that each read or write one mark
        /// property; the colors are plain ints that ConvertRgbToColor turns into a Color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarkPointColor(object markPoint) {
            return ((SurveyLib.MarkPoint)markPoint).MarkColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkPointColor(object markPoint, int color) {
            ((SurveyLib.MarkPoint)markPoint).MarkColor = color;
        }
        /// <summary>
        /// MarkPoint.MarkType is a uint, unlike the int colors next to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetMarkPointType(object markPoint) {
            return ((SurveyLib.MarkPoint)markPoint).MarkType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkPointType(object markPoint, uint type) {
            ((SurveyLib.MarkPoint)markPoint).MarkType = type;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMarkPointMessage(object markPoint) {
            return ((SurveyLib.MarkPoint)markPoint).Message;
        }
        /// <summary>
        /// A non-string message fails the cast; null passes it and is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkPointMessage(object markPoint, object message) {
            ((SurveyLib.MarkPoint)markPoint).Message = (string)message;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkPointScale(object markPoint, double scale) {
            ((SurveyLib.MarkPoint)markPoint).Scale = scale;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkLineShape(object line, SurveyLib.MarkLineShape shape) {
            ((SurveyLib.MarkLine)line).ShapeType = shape;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarkLineColor(object line) {
            return ((SurveyLib.MarkLine)line).LineColor;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkLineColor(object line, int color) {
            ((SurveyLib.MarkLine)line).LineColor = color;
        }
        /// <summary>
        /// Line styles use GDI+ DashStyle directly, so the value can go straight to SetPenDashStyle
        /// on a pen the caller owns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Drawing2D.DashStyle GetMarkLineStyle(object line) {
            return ((SurveyLib.MarkLine)line).LineStyle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkLineStyle(object line, System.Drawing.Drawing2D.DashStyle style) {
            ((SurveyLib.MarkLine)line).LineStyle = style;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMarkLineWidth(object line) {
            return ((SurveyLib.MarkLine)line).LineWidth;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkLineWidth(object line, double width) {
            ((SurveyLib.MarkLine)line).LineWidth = width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkAreaShape(object area, SurveyLib.MarkAreaShape shape) {
            ((SurveyLib.MarkArea)area).ShapeType = shape;
        }
        /// <summary>
        /// Area style uses SurveyLib's MarkAreaStyle, while the area's outline style below uses
        /// DashStyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SurveyLib.MarkAreaStyle GetMarkAreaStyle(object area) {
            return ((SurveyLib.MarkArea)area).AreaStyle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkAreaStyle(object area, SurveyLib.MarkAreaStyle style) {
            ((SurveyLib.MarkArea)area).AreaStyle = style;
        }
        /// <summary>
        /// ColorArea holds the area's fill color and ColorLine its outline color; each has its own
        /// getter and setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarkAreaFillColor(object area) {
            return ((SurveyLib.MarkArea)area).ColorArea;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkAreaFillColor(object area, int color) {
            ((SurveyLib.MarkArea)area).ColorArea = color;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarkAreaLineColor(object area) {
            return ((SurveyLib.MarkArea)area).ColorLine;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkAreaLineColor(object area, int color) {
            ((SurveyLib.MarkArea)area).ColorLine = color;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Drawing2D.DashStyle GetMarkAreaLineStyle(object area) {
            return ((SurveyLib.MarkArea)area).LineStyle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkAreaLineStyle(object area, System.Drawing.Drawing2D.DashStyle style) {
            ((SurveyLib.MarkArea)area).LineStyle = style;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMarkAreaLineWidth(object area) {
            return ((SurveyLib.MarkArea)area).LineWidth;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkAreaLineWidth(object area, double width) {
            ((SurveyLib.MarkArea)area).LineWidth = width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadResource4() {
            return Properties.Resources.h5l0AZuRNA();
        }
    }
}
