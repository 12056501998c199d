/*
 * Renders the DXF entities and depth soundings held by a ProMapManager onto this chart layer's
 * device context, turning world coordinates into pixels through the shared CoordinateLayer.
 * Invalidate draws small drawings at once on the caller's thread. For 500 or more objects it first
 * reprojects the last finished picture, then hands the redraw to a background worker. The worker
 * draws into drawLayer and starts over whenever the invalidate flag is raised. It then copies the
 * result into this layer and into bufferLayer, together with the view it was drawn in. Each Draw
 * helper reports whether it drew anything, and a true result clears IsNull.
 */
using Collector;
using DXFReader;
using DXFReader.BLOCKS;
using DXFReader.DataStruct;
using SCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using WindowsAPI;

namespace SurveyLib
{
  public partial class ProMapLayer : ChartLayer
  {
    /// <summary>
    /// Source of every entity list, the block table, the depth points and the object count that
    /// picks the synchronous or threaded path.
    /// </summary>
    private ProMapManager proMapLayerData;
    /// <summary>
    /// View that every helper uses to convert world coordinates and lengths to screen pixels; its
    /// scale, origin and angle are copied into bufferLayer when a worker pass finishes.
    /// </summary>
    private CoordinateLayer coordinateLayer;
    /// <summary>The last finished picture and the view it was drawn in.</summary>
    private CoordinateLayer bufferLayer;
    /// <summary>The picture the worker thread draws on.</summary>
    private ChartLayer drawLayer;
    /// <summary>
    /// Becomes true once a worker pass has filled bufferLayer; until then Invalidate has no earlier
    /// picture to reproject.
    /// </summary>
    private volatile bool bufferReady;
    /// <summary>
    /// Raised by Invalidate while a worker runs; DrawDXF polls it between entities and abandons the
    /// pass, and the worker loop then redraws from the start.
    /// </summary>
    private volatile bool invalidate;
    /// <summary>
    /// Working from the moment Invalidate decides to start a thread until the worker's last step;
    /// read and written under processStatusLock so that only one worker draws at a time.
    /// </summary>
    private volatile ProcessStatus currentProcessStatus;
    /// <summary>
    /// Checked by the worker under each buffer's lock so that it stops touching buffers once
    /// Dispose has released them.
    /// </summary>
    private volatile bool disposed;
    /// <summary>
    /// Most recently started worker, kept so that Dispose can try to abort it.
    /// </summary>
    private Thread thread;

    /// <summary>
    /// Uses layer id 0.
    /// </summary>
    public ProMapLayer(IntPtr hdc, CoordinateLayer coordinateLayer, ProMapManager proMapLayerData)
      : this(hdc, coordinateLayer, proMapLayerData, 0)
    {
    }

    /// <summary>
    /// Status starts as Finished, so the first Invalidate on a large drawing starts a worker
    /// instead of only raising the flag.
    /// </summary>
    public ProMapLayer(IntPtr hdc, CoordinateLayer coordinateLayer, ProMapManager proMapLayerData, int idLayer)
      : base(hdc, coordinateLayer, idLayer)
    {
      this.coordinateLayer = coordinateLayer;
      this.proMapLayerData = proMapLayerData;
      bufferLayer = new CoordinateLayer();
      drawLayer = new ChartLayer();
      currentProcessStatus = ProcessStatus.Finished;
    }

    public override string LayerName
    {
      get
      {
        return (string) SurveyLib.Properties.Resources.rwdCqGU4um();
      }
    }

    public ProMapManager ProMapLayerData
    {
      get
      {
        return this.proMapLayerData;
      }
    }

    public ProcessStatus CurrentProcessStatus
    {
      get
      {
        return this.currentProcessStatus;
      }
    }

    /// <summary>
    /// Makes the check-then-start in Invalidate atomic with the worker's final status update and
    /// its read of the flag, so a request made as a pass ends either restarts the worker or starts
    /// a new one.
    /// </summary>
    private readonly object processStatusLock = new object();

    /// <summary>
    /// Any exception during the redraw request is swallowed, so a failed draw leaves the previous
    /// picture in place.
    /// </summary>
    public override void Invalidate()
    {
      try
      {
        // Drawings with fewer than 500 objects are drawn inline under the layer lock, with no
        // buffering or thread.
        if (proMapLayerData.ObjectCount < 500)
        {
          lock (LayerDCLock)
          {
            base.Invalidate();
            DrawDXF(this);
          }
          return;
        }
        lock (LayerDCLock)
        {
          base.Invalidate();
          // Gives the user an immediate approximation: the buffered picture, together with the
          // scale, origin and angle stored on bufferLayer, is converted into this layer for the
          // current view while the exact redraw is pending.
          if (bufferReady)
            CoordinateLayer.LayerCoordinateConvert(coordinateLayer, this, bufferLayer, bufferLayer);
        }
        lock (processStatusLock)
        {
        // A worker is already drawing, so raising the flag makes it drop the current pass and
        // redraw for the latest view instead of starting a second thread.
        if (currentProcessStatus != ProcessStatus.Finished)
        {
          invalidate = true;
        }
        else
        {
          thread = new Thread(new ThreadStart(DrawProMap));
          // Cleared before the thread starts, so only requests made after this point interrupt the
          // new pass.
          invalidate = false;
          // Copies the caller's cultures so that depth labels formatted on the worker use the same
          // number format as the UI thread.
          thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
          thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
          // A background thread does not keep the process alive at exit.
          thread.IsBackground = true;
          // Set before Start, under the lock, so another Invalidate arriving before the thread
          // runs sees Working and only raises the flag.
          currentProcessStatus = ProcessStatus.Working;
          thread.Start();
        }
        }
      }
      catch
      {
      }
    }

    public override void Dispose()
    {
      lock (LayerDCLock)
      {
        // Set first: the worker checks it under each buffer's own lock and ends its pass.
        disposed = true;
        bufferLayer.Dispose();
        drawLayer.Dispose();
      }
      // Abort is attempted after the buffers are released; any exception it raises is ignored.
      if (thread != null)
      {
        try
        {
          thread.Abort();
        }
        catch
        {
        }
      }
      base.Dispose();
    }

    /// <summary>
    /// Worker body. Each loop iteration is one full pass over the entities; it repeats until a pass
    /// finishes with no new request. The result is then published in three locked steps: to the
    /// visible layer, to the reprojection buffer, and to the screen.
    /// </summary>
    private void DrawProMap()
    {
      currentProcessStatus = ProcessStatus.Working;
      do
      {
        // Reset before drawing, so any Invalidate during this pass makes DrawDXF return early and
        // the while condition run the loop again.
        invalidate = false;
        lock (drawLayer.LayerDCLock)
        {
          if (disposed)
            return;
          drawLayer.TransparentColor = TransparentColor;
          // Resize is used only when the layer size changed; otherwise the existing bitmap is
          // cleared, so every pass starts from an empty picture.
          if (drawLayer.LayerSize != LayerSize)
            drawLayer.Resize(LayerSize);
          else
            drawLayer.Clear();
          DrawDXF(drawLayer);
        }
      }
      while (invalidate);

      // Copies the finished picture to the visible layer under the same lock that Invalidate and
      // Dispose take.
      lock (LayerDCLock)
      {
        if (disposed)
          return;
        drawLayer.CopyTo(LayerDC, new Point(), false);
        if (!drawLayer.IsNull)
          IsNull = false;
      }

      // Stores the picture together with the scale, origin and angle it was drawn for; later
      // Invalidate calls need both to map it into a moved or zoomed view.
      lock (bufferLayer.LayerDCLock)
      {
        if (disposed)
          return;
        if (bufferLayer.LayerSize != LayerSize)
          bufferLayer.Resize(LayerSize);
        drawLayer.CopyTo(bufferLayer.LayerDC, new Point(), false);
        if (!drawLayer.IsNull)
          bufferLayer.IsNull = false;
        bufferLayer.CurrentScale = coordinateLayer.CurrentScale;
        bufferLayer.CurrentOrgPt = coordinateLayer.CurrentOrgPt;
        bufferLayer.CurrentAngle = coordinateLayer.CurrentAngle;
        bufferReady = true;
      }

      // Shows the new picture before the status flips to Finished.
      UpdateToScreen();
      bool restart;
      lock (processStatusLock)
      {
        currentProcessStatus = ProcessStatus.Finished;
        // A request that arrived after the loop ended is served by a new pass.
        restart = invalidate;
      }
      // The re-entry runs on this worker thread; because the status is now Finished, a large
      // drawing gets a fresh thread.
      if (restart)
        Invalidate();
    }

    /// <summary>
    /// Planar Euclidean distance in north/east units; for example, points 3 north and 4 east apart
    /// give 5.
    /// </summary>
    private double Distance(PointXY po1, PointXY po2)
    {
      double north = po1.dNorth - po2.dNorth;
      double east = po1.dEast - po2.dEast;
      return Math.Sqrt((north * north) + east * east);
    }

    /// <summary>
    /// Draws every entity kind in a fixed order onto the given layer: lines, lightweight polylines,
    /// polylines, arcs, circles, ellipses, splines, texts, points, dimensions, attributes, block
    /// contents, and finally depth points. Later kinds paint over earlier ones. Any helper
    /// returning true marks the layer as holding content.
    /// </summary>
    private void DrawDXF(ChartLayer layer)
    {
      IntPtr hDC = layer.LayerDC;
      // Clip rectangle in pixels covering the whole layer, shared by every helper.
      Rectangle rectangle = new Rectangle(new Point(), LayerSize);
      if (hDC != IntPtr.Zero)
      {
        foreach (DXFLine line in proMapLayerData.DxfLines)
        {
          // Polled before every entity so that a new request ends a long pass quickly; the partly
          // drawn layer is discarded by the next pass, which clears it first.
          if (invalidate)
            return;
          if (DrawLine(hDC, line, rectangle))
            layer.IsNull = false;
        }
        foreach (DXFLWPolyline lwPolyline in proMapLayerData.DxfLwPolylines)
        {
          if (invalidate)
            return;
          if (DrawLwPolyline(hDC, lwPolyline, rectangle))
            layer.IsNull = false;
        }
        foreach (DXFPolyline polyline in proMapLayerData.DxfPolylines)
        {
          if (invalidate)
            return;
          if (DrawPolyline(hDC, polyline, rectangle))
            layer.IsNull = false;
        }
        foreach (DXFArc arc in proMapLayerData.DxfArcs)
        {
          if (invalidate)
            return;
          if (DrawArc(hDC, arc, rectangle))
            layer.IsNull = false;
        }
        foreach (DXFCircle circle in proMapLayerData.DxfCircles)
        {
          if (invalidate)
            return;
          if (DrawCircle(hDC, circle, rectangle))
            layer.IsNull = false;
        }
        foreach (DXFEllipse ellipse in proMapLayerData.DxfEllipses)
        {
          if (invalidate)
            return;
          if (DrawEllipse(hDC, ellipse, rectangle))
            layer.IsNull = false;
        }
        // Splines are drawn with GDI+, so one Graphics is opened over the same DC for all of them
        // and released before the remaining GDI calls.
        using (Graphics graphics = Graphics.FromHdc(hDC))
        {
          foreach (DXFSpline spline in proMapLayerData.DxfSpline)
          {
            if (invalidate)
              return;
            if (DrawSpline(graphics, spline, rectangle))
              layer.IsNull = false;
          }
        }
        foreach (DXFText text in proMapLayerData.DxfTexts)
        {
          if (invalidate)
            return;
          if (DrawDxfText(hDC, text, rectangle))
            layer.IsNull = false;
        }
        foreach (DXFPoint point in proMapLayerData.DxfPoint)
        {
          if (invalidate)
            return;
          if (DrawPoint(hDC, point, rectangle))
            layer.IsNull = false;
        }
        foreach (DXFDimension dimension in proMapLayerData.DxfDimension)
        {
          if (invalidate)
            return;
          if (DrawDimension(hDC, dimension, rectangle))
            layer.IsNull = false;
        }
        foreach (DXFAttrib attrib in proMapLayerData.DXFAttrib)
        {
          if (invalidate)
            return;
          if (DrawAttrib(hDC, attrib, rectangle))
            layer.IsNull = false;
        }
        // Block definitions are drawn straight from their stored element coordinates, without an
        // insert position. Only lines, lightweight polylines, arcs and dimensions are drawn here,
        // and this loop does not poll the invalidate flag.
        if (proMapLayerData.Blocks.Blocks != null)
        {
          foreach (DXFBlockElement block in proMapLayerData.Blocks.Blocks.Values)
          {
            foreach (DXFLayer element in block.BlockData)
            {
              if (element is DXFLine && DrawLine(hDC, (DXFLine) element, rectangle))
                layer.IsNull = false;
              if (element is DXFLWPolyline && DrawLwPolyline(hDC, (DXFLWPolyline) element, rectangle))
                layer.IsNull = false;
              if (element is DXFArc && DrawArc(hDC, (DXFArc) element, rectangle))
                layer.IsNull = false;
              if (element is DXFDimension && DrawDimension(hDC, (DXFDimension) element, rectangle))
                layer.IsNull = false;
            }
          }
        }
      }
      // The first depth point is compared with pixel (0,0), so a first point within that distance
      // of the top-left corner is skipped.
      Point lastPoint = new Point();
      foreach (HCollector.FunctionClass.PointNED depthPoint in proMapLayerData.DepthPoint)
      {
        if (invalidate)
          return;
        // Size 4 gives a 12-pixel label font (the minimum) and a small triangle marker.
        if (DrawDepthPoint(hDC, ref lastPoint, depthPoint, 4, rectangle))
          layer.IsNull = false;
      }
    }

    /// <summary>
    /// Picks a color from the current record display settings using the absolute depth, so −12.5
    /// and 12.5 get the same color; blue is returned when the chosen mode has no usable data. The
    /// cast throws if the current display config is not a SingleDisplayConfig.
    /// </summary>
    private Color GetDepthColor(HCollector.FunctionClass.PointNED point)
    {
      RecordDisplay recordParam = ((SingleDisplayConfig) HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig).RecordParam;
      double depth = Math.Abs(point.Depth);
      Color color = Color.Blue;
      switch (recordParam.ColorMode)
      {
        case RecordColorMode.Single:
          // An empty template leaves the default blue.
          if (recordParam.ColorsTemplate.Length != 0)
            color = recordParam.ColorsTemplate[0];
          break;
        case RecordColorMode.Threshold:
          // Needs two colors: for example, with a threshold of 10, depth −12.5 (absolute 12.5)
          // takes the second color, while 10 itself takes the first.
          if (recordParam.ColorsTemplate.Length >= 2)
          {
            if (depth <= recordParam.DepthThreshold)
              color = recordParam.ColorsTemplate[0];
            else if (depth > recordParam.DepthThreshold)
              color = recordParam.ColorsTemplate[1];
          }
          break;
        case RecordColorMode.ColorTable:
          if (recordParam.ColorTable != null)
          {
            // The first entry whose half-open range [Min, Max) holds the depth wins. A depth equal
            // to one entry's Max falls to the next entry; a depth outside every range stays blue.
            foreach (ColorTable entry in recordParam.ColorTable)
            {
              if (depth >= entry.Min && depth < entry.Max)
              {
                color = entry.Color;
                break;
              }
            }
          }
          break;
        case RecordColorMode.Gradient:
          // Gradient mode maps the depth between the configured minimum and maximum through the
          // shared conversion tool.
          color = HCollector.FunctionClass.ConvertTools.GetDepthColor(depth, recordParam.MinDepth, recordParam.MaxDepth);
          break;
      }
      return color;
    }

    /// <summary>
    /// Draws a depth label and a triangle marker at the sounding's screen position. It returns true
    /// only when the point lies inside the layer rectangle.
    /// </summary>
    private bool DrawDepthPoint(IntPtr hDC, ref Point lastPoint, HCollector.FunctionClass.PointNED point, int size, Rectangle rectangle)
    {
      Point position = coordinateLayer.CoordToScreen(new PointXY(point.North, point.East));
      // Thins dense soundings: with size 4, a point less than 2 pixels from the previous one in
      // both X and Y is skipped. lastPoint is not updated in that case, so the comparison stays
      // anchored to the last point that was kept.
      if (Math.Abs(position.X - lastPoint.X) < size / 2 && Math.Abs(position.Y - lastPoint.Y) < size / 2)
        return false;
      Color color = Color.Red;
      // The Lite edition always uses red; the other editions color by depth.
      if (HCollector.DataSturct.HiMaxSys.SoftwareType != HCollector.DataSturct.HiMaxType.Lite)
        color = GetDepthColor(point);
      bool drawn = false;
      if (rectangle.Contains(position))
      {
        int rgb = GDI.RGB(color.R, color.G, color.B);
        int pen = GDI.CreatePen(0, 1, rgb);
        int oldPen = GDI.SelectObject(hDC, pen);
        int oldBkMode = GDI.SetBkMode(hDC, 1);
        int oldTextColor = GDI.SetTextColor(hDC, rgb);
        // The label font is clamped to the range 12 to 48; size 4 therefore gives 12.
        int fontSize = size;
        if (fontSize < 12)
          fontSize = 12;
        else if (fontSize > 48)
          fontSize = 48;
        int font = GDI.CreateFont(fontSize, 0, GetString(0));
        int oldFont = GDI.SelectObject(hDC, font);
        // The label box is size pixels wide and tall, sitting just above and to the right of the
        // point.
        RECT textRect = new RECT();
        textRect.Left = position.X;
        textRect.Right = position.X + size;
        textRect.Top = position.Y - size;
        textRect.Bottom = position.Y;
        string depthText = point.Depth.ToString(GetString(308));
        // The length passed is the byte count of the text, not its character count.
        GDI.DrawText(hDC, depthText, StringStream.GetByteCount(depthText), ref textRect, 296);
        GDI.SelectObject(hDC, oldFont);
        GDI.DeleteObject(font);
        int brush = GDI.CreateSolidBrush(rgb);
        int oldBrush = GDI.SelectObject(hDC, brush);
        // Triangle with its tip at the point, opening to the left. With size 4, the other corners
        // are (x−2, y−2) and (x−2, y+2), because 4*3/5 is 2 in integer math; the tip is repeated
        // to close the outline.
        Point[] triangle = new Point[]
        {
          position,
          new Point(position.X - size * 3 / 5, position.Y - size / 2),
          new Point(position.X - size * 3 / 5, position.Y + size / 2),
          position
        };
        GDI.Polygon(hDC, triangle, triangle.Length);
        // GDI objects are deselected before they are deleted, and the DC's background mode and
        // text color are restored so the next helper starts from the same state.
        GDI.SelectObject(hDC, oldBrush);
        GDI.DeleteObject(brush);
        GDI.SelectObject(hDC, oldPen);
        GDI.DeleteObject(pen);
        GDI.SetBkMode(hDC, oldBkMode);
        GDI.SetTextColor(hDC, oldTextColor);
        drawn = true;
      }
      // Off-screen points still update lastPoint, so thinning follows the sounding sequence even
      // outside the view.
      lastPoint = position;
      return drawn;
    }

    /// <summary>
    /// A point becomes one pixel in its own layer color, with no theme substitution.
    /// </summary>
    private bool DrawPoint(IntPtr hDC, DXFPoint point, Rectangle rectangle)
    {
      Point position = coordinateLayer.CoordToScreen(new PointXY(point.Point.X, point.Point.Y));
      if (!rectangle.Contains(position))
        return false;
      GDI.SetPixel(hDC, position.X, position.Y, ToRgb(point.LayerColor));
      return true;
    }

    /// <summary>
    /// Only the insert position is tested against the view. The result is true even when the block
    /// name is not in the block table and nothing is drawn.
    /// </summary>
    private bool DrawInsert(IntPtr hDC, DXFInsert insert, Rectangle rectangle)
    {
      Point position = coordinateLayer.CoordToScreen(new PointXY(insert.InsertPosition.X, insert.InsertPosition.Y));
      if (!rectangle.Contains(position))
        return false;
      DXFBlockElement block = null;
      if (proMapLayerData.Blocks.Blocks.ContainsKey(insert.BlockName))
        block = proMapLayerData.Blocks.Blocks[insert.BlockName];
      if (block != null)
        DrawBlock(hDC, insert, block, rectangle);
      return true;
    }

    /// <summary>
    /// Draws an attribute's value as rotated text at its position. When the scaled height drops
    /// below 4 pixels, it falls back to a single pixel.
    /// </summary>
    private bool DrawAttrib(IntPtr hDC, DXFAttrib attrib, Rectangle rectangle)
    {
      Point position = coordinateLayer.CoordToScreen(new PointXY(attrib.Position.X, attrib.Position.Y));
      if (!rectangle.Contains(position))
        return false;
      // Escapement is in tenths of a degree: the attribute angle in degrees plus the view rotation
      // converted from radians. For example, 30° plus π/6 gives (30+30)*10 = 600.
      int escapement = (int) ((attrib.Angle + coordinateLayer.CurrentAngle * 180.0 / Math.PI) * 10.0);
      string text = attrib.AttribValue;
      if (text == "")
        text = GetString(320);
      // The value compared with TextType comes from a resource string whose default-code-page
      // bytes are reinterpreted as UTF-8.
      string specialType = Encoding.UTF8.GetString(Encoding.Default.GetBytes((string) SurveyLib.Properties.Resources.wEHCkXWWKm()));
      int height;
      // Pixel height is TextHeight/0.4 scaled by 2000, or by 1900 for that text type, then divided
      // by the view scale. For example, height 2 at scale 1000 gives 2/0.4*2000/1000 = 10 pixels.
      if (attrib.TextType == specialType)
        height = (int) (attrib.TextHeight / 0.4 * 1900.0 / coordinateLayer.CurrentScale);
      else
        height = (int) (attrib.TextHeight / 0.4 * 2000.0 / coordinateLayer.CurrentScale);
      if (height < 4)
      {
        GDI.SetPixel(hDC, position.X, position.Y, ToRgb(ThemeColor(attrib.LayerColor)));
        return true;
      }
      // The substring replacement is applied to the original value, so it also overrides the
      // substitute used for an empty value.
      if (attrib.AttribValue.Contains(GetString(326)))
        text = attrib.AttribValue.Replace(GetString(326), GetString(334));
      int font;
      if (attrib.TextType == specialType && !text.Contains(GetString(340)))
        font = GDI.CreateFont(height, 0, escapement, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, GetString(346));
      else
        font = GDI.CreateFont(height, 0, escapement, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, GetString(0));
      int oldFont = GDI.SelectObject(hDC, font);
      // The previous alignment, background mode, text color and font are saved here and restored
      // in reverse order after TextOut.
      int oldAlign = GDI.SetTextAlign(hDC, 24);
      int oldBkMode = GDI.SetBkMode(hDC, 1);
      int oldTextColor = GDI.SetTextColor(hDC, ToRgb(ThemeColor(attrib.LayerColor)));
      GDI.TextOut(hDC, position.X, position.Y, text, Encoding.Default.GetByteCount(text));
      GDI.SetTextColor(hDC, oldTextColor);
      GDI.SetBkMode(hDC, oldBkMode);
      GDI.SetTextAlign(hDC, oldAlign);
      GDI.SelectObject(hDC, oldFont);
      GDI.DeleteObject(font);
      return true;
    }

    /// <summary>
    /// Draws a block's elements relative to an insert. Points are offset from the insert position
    /// by their screen lengths, with no rotation or scale. Polylines and hatch boundaries go
    /// through TransformBlockPoint. Lines use their own absolute coordinates and color, and are the
    /// only elements clipped to the view.
    /// </summary>
    private void DrawBlock(IntPtr hDC, DXFInsert insert, DXFBlockElement block, Rectangle rectangle)
    {
      Point origin = coordinateLayer.CoordToScreen(new PointXY(insert.InsertPosition.X, insert.InsertPosition.Y));
      foreach (DXFLayer element in block.BlockData)
      {
        if (element is DXFPoint)
        {
          DXFPoint point = (DXFPoint) element;
          Point position = origin;
          position.X += (int) coordinateLayer.GetScreenLength(point.Point.X);
          // Screen Y grows downward, so a positive world Y offset is subtracted.
          position.Y -= (int) coordinateLayer.GetScreenLength(point.Point.Y);
          GDI.SetPixel(hDC, position.X, position.Y, ToRgb(insert.LayerColor));
        }
        if (element is DXFLine)
        {
          DXFLine line = (DXFLine) element;
          Point start = coordinateLayer.CoordToScreen(new PointXY(line.StartPoint.X, line.StartPoint.Y));
          Point end = coordinateLayer.CoordToScreen(new PointXY(line.EndPoint.X, line.EndPoint.Y));
          // A single segment clips to at most one piece, so only the first part is drawn.
          Point[][] clipped = AreaClip.ClipPolyline(new Point[] { start, end }, rectangle);
          if (clipped.Length != 0 && clipped[0].Length > 1)
          {
            int pen = GDI.CreatePen(0, (int) line.LayerLineWidth, ToRgb(line.LayerColor));
            int oldPen = GDI.SelectObject(hDC, pen);
            GDI.MoveTo(hDC, clipped[0][0].X, clipped[0][0].Y);
            GDI.LineTo(hDC, clipped[0][1].X, clipped[0][1].Y);
            GDI.SelectObject(hDC, oldPen);
            GDI.DeleteObject(pen);
          }
        }
        if (element is DXFLWPolyline)
        {
          DXFLWPolyline lwPolyline = (DXFLWPolyline) element;
          List<Point> pointList = new List<Point>();
          foreach (PointD node in lwPolyline.NodePoint)
            pointList.Add(TransformBlockPoint(origin, insert, node.X, node.Y));
          // The pen width comes from the polyline's fixed width converted to pixels, and its color
          // from the insert rather than from the element.
          int pen = GDI.CreatePen(0, (int) coordinateLayer.GetScreenLength(lwPolyline.FixWidth), ToRgb(insert.LayerColor));
          int oldPen = GDI.SelectObject(hDC, pen);
          GDI.Polyline(hDC, pointList.ToArray(), pointList.ToArray().Length);
          GDI.SelectObject(hDC, oldPen);
          GDI.DeleteObject(pen);
        }
        if (element is DXFPolyline)
        {
          DXFPolyline polyline = (DXFPolyline) element;
          List<Point> pointList = new List<Point>();
          foreach (DXFVertex vertex in polyline.Vertexs)
            pointList.Add(TransformBlockPoint(origin, insert, vertex.X, vertex.Y));
          int pen = GDI.CreatePen(0, (int) coordinateLayer.GetScreenLength(polyline.LayerLineWidth), ToRgb(insert.LayerColor));
          int oldPen = GDI.SelectObject(hDC, pen);
          GDI.Polyline(hDC, pointList.ToArray(), pointList.ToArray().Length);
          GDI.SelectObject(hDC, oldPen);
          GDI.DeleteObject(pen);
        }
        if (element is DXFHatch)
        {
          foreach (DXFLWPolyline boundary in ((DXFHatch) element).BoundaryArray)
          {
            List<Point> pointList = new List<Point>();
            foreach (PointD node in boundary.NodePoint)
              pointList.Add(TransformBlockPoint(origin, insert, node.X, node.Y));
            // Each boundary is filled and then outlined through GDI+ in the insert's color; a
            // Graphics object is opened per boundary over the same DC.
            using (Graphics graphics = Graphics.FromHdc(hDC))
            {
              using (Brush brush = new SolidBrush(insert.LayerColor))
                graphics.FillPolygon(brush, pointList.ToArray());
              using (Pen pen = new Pen(insert.LayerColor))
                graphics.DrawPolygon(pen, pointList.ToArray());
            }
          }
        }
      }
    }

    /// <summary>
    /// Maps a block-local offset to screen space. It converts the offset to pixels, rotates it by
    /// the insert's rotation, scales it by the insert's X and Y factors, and adds it to origin. For
    /// example, a 20-pixel offset along +X with Rotate 90 gives angle −π/2 (sin −1, cos 0): X gains
    /// 0 and Y loses 20, so the point lands 20 pixels above origin.
    /// </summary>
    private Point TransformBlockPoint(Point origin, DXFInsert insert, double x, double y)
    {
      double screenX = coordinateLayer.GetScreenLength(x);
      double screenY = coordinateLayer.GetScreenLength(y);
      double length = Math.Sqrt(Math.Pow(screenX, 2.0) + Math.Pow(screenY, 2.0));
      Point position = origin;
      // A zero offset returns origin unchanged, which also keeps the division by length from
      // dividing by zero.
      if (length > 0.0)
      {
        double angle = -insert.Rotate / 180.0 * Math.PI;
        double unitX = screenX / length;
        double unitY = screenY / length;
        double sin = Math.Sin(angle);
        double cos = Math.Cos(angle);
        position.X += (int) (length * (unitX * cos + unitY * sin) * insert.Scale.X);
        position.Y -= (int) (length * (unitY * cos - unitX * sin) * insert.Scale.Y);
      }
      return position;
    }

    /// <summary>
    /// Only boundary nodes that fall inside the layer are kept, and a boundary is filled only when
    /// more than 3 such nodes remain. The result is always true.
    /// </summary>
    private bool DrawHatch(IntPtr hDC, DXFInsert insert, DXFHatch hatch)
    {
      foreach (DXFLWPolyline boundary in hatch.BoundaryArray)
      {
        List<Point> pointList = new List<Point>();
        foreach (PointD node in boundary.NodePoint)
        {
          Point position = coordinateLayer.CoordToScreen(new PointXY(node.X, node.Y));
          Rectangle layerRect = new Rectangle(new Point(), coordinateLayer.LayerSize);
          if (layerRect.Contains(position))
            pointList.Add(position);
        }
        if (pointList.Count > 3)
        {
          using (Graphics graphics = Graphics.FromHdc(hDC))
          {
            using (Brush brush = new SolidBrush(boundary.LayerColor))
              graphics.FillPolygon(brush, pointList.ToArray());
            using (Pen pen = new Pen(boundary.LayerColor))
              graphics.DrawPolygon(pen, pointList.ToArray());
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Draws a DXF text entity. Visibility is judged at Position. A text shorter than 4 pixels
    /// becomes a pixel at the TextAlignment point instead.
    /// </summary>
    private bool DrawDxfText(IntPtr hDC, DXFText dxfText, Rectangle rectangle)
    {
      Point position = coordinateLayer.CoordToScreen(new PointXY(dxfText.Position.X, dxfText.Position.Y));
      if (!rectangle.Contains(position))
        return false;
      Point alignment = coordinateLayer.CoordToScreen(new PointXY(dxfText.TextAlignment.X, dxfText.TextAlignment.Y));
      // Pixel height is TextHeight/0.3*2000 divided by the view scale. For example, height 1.5 at
      // scale 1000 gives 1.5/0.3*2000/1000 = 10 pixels.
      int height = (int) (dxfText.TextHeight / 0.3 * 2000.0 / coordinateLayer.CurrentScale);
      if (height < 4)
      {
        GDI.SetPixel(hDC, alignment.X, alignment.Y, ToRgb(ThemeColor(dxfText.LayerColor)));
        return true;
      }
      int escapement = (int) ((dxfText.Angle + coordinateLayer.CurrentAngle * 180.0 / Math.PI) * 10.0);
      // Only the part after the last occurrence of the separator string is shown. When the
      // separator is absent, LastIndexOf returns −1 and the whole text is kept.
      int separator = dxfText.Text.LastIndexOf(GetString(374));
      string text = dxfText.Text.Substring(separator + 1, dxfText.Text.Length - (separator + 1));
      int font = GDI.CreateFont(height, 0, escapement, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, GetString(0));
      int oldFont = GDI.SelectObject(hDC, font);
      int oldAlign = GDI.SetTextAlign(hDC, 24);
      int oldBkMode = GDI.SetBkMode(hDC, 1);
      int oldTextColor = GDI.SetTextColor(hDC, ToRgb(ThemeColor(dxfText.LayerColor)));
      GDI.TextOut(hDC, position.X, position.Y, text, Encoding.Default.GetByteCount(text));
      GDI.SetTextColor(hDC, oldTextColor);
      GDI.SetBkMode(hDC, oldBkMode);
      GDI.SetTextAlign(hDC, oldAlign);
      GDI.SelectObject(hDC, oldFont);
      GDI.DeleteObject(font);
      return true;
    }

    private bool DrawEllipse(IntPtr hDC, DXFEllipse ellipse, Rectangle rectangle)
    {
      return false;
    }

    /// <summary>
    /// Treats the projected StartPoint and EndPoint as opposite corners of the arc's bounding box,
    /// takes its middle as the center, and draws with AngleArc from the start angle through the
    /// sweep.
    /// </summary>
    private bool DrawArc(IntPtr hDC, DXFArc arc, Rectangle rectangle)
    {
      Point start = coordinateLayer.CoordToScreen(new PointXY(arc.StartPoint.X, arc.StartPoint.Y));
      Point end = coordinateLayer.CoordToScreen(new PointXY(arc.EndPoint.X, arc.EndPoint.Y));
      Rectangle rect = new Rectangle(start.X, start.Y, end.X - start.X, end.Y - start.Y);
      if (!rect.IntersectsWith(rectangle))
        return false;
      Point center = new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2);
      int width = rect.Right - rect.Left;
      int height = rect.Bottom - rect.Top;
      // For a square box, the diagonal divided by √2 is the side, so halving it gives the radius.
      // For example, a 40×40 box gives 56.57/1.414/2 = 20.
      int radius = (int) (Math.Sqrt(width * width + height * height) / Math.Sqrt(2.0) / 2.0);
      float sweep = (float) (arc.EndAngle - arc.StartAngle);
      // The start angle in degrees is turned into radians and the view rotation is added, so arcs
      // turn with the map.
      double radians = arc.StartAngle / 180.0 * Math.PI + coordinateLayer.CurrentAngle;
      Point startPoint = new Point(center.X + (int) (radius * Math.Cos(radians)), (int) (center.Y - radius * Math.Sin(radians)));
      // A non-positive sweep wraps around the circle. For example, start 300 and end 30 give −270,
      // which becomes 90.
      if (sweep <= 0f)
        sweep += 360f;
      int pen = GDI.CreatePen(0, (int) arc.LayerLineWidth, ToRgb(ThemeColor(arc.LayerColor)));
      int oldPen = GDI.SelectObject(hDC, pen);
      // AngleArc draws a line from the current position to the arc's start, so moving there first
      // keeps that connecting line at zero length.
      GDI.MoveTo(hDC, startPoint.X, startPoint.Y);
      GDI.AngleArc(hDC, center.X, center.Y, radius, (float) (radians * 180.0 / Math.PI), sweep);
      GDI.SelectObject(hDC, oldPen);
      GDI.DeleteObject(pen);
      return true;
    }

    /// <summary>
    /// Takes the radius as half the projected horizontal extent of the circle's bounding square,
    /// then draws the circle with GDI Ellipse in a square around the projected center.
    /// </summary>
    private bool DrawCircle(IntPtr hDC, DXFCircle circle, Rectangle rectangle)
    {
      Point center = coordinateLayer.CoordToScreen(new PointXY(circle.Center.X, circle.Center.Y));
      Point lower = coordinateLayer.CoordToScreen(new PointXY(circle.Center.X - circle.Radiu, circle.Center.Y - circle.Radiu));
      Point upper = coordinateLayer.CoordToScreen(new PointXY(circle.Center.X + circle.Radiu, circle.Center.Y + circle.Radiu));
      int radius = (upper.X - lower.X) / 2;
      Point topLeft = new Point(center.X - radius, center.Y - radius);
      Point bottomRight = new Point(center.X + radius, center.Y + radius);
      Rectangle rect = new Rectangle(topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
      if (!rect.IntersectsWith(rectangle))
        return false;
      // A circle that fully covers the view is skipped, because none of its outline would be
      // visible.
      double farX = Math.Max(Math.Abs((double) rectangle.Left - center.X), Math.Abs((double) rectangle.Right - center.X));
      double farY = Math.Max(Math.Abs((double) rectangle.Top - center.Y), Math.Abs((double) rectangle.Bottom - center.Y));
      if (farX * farX + farY * farY < (double) radius * radius)
        return false;
      int pen = GDI.CreatePen(0, (int) circle.LayerLineWidth, ToRgb(ThemeColor(circle.LayerColor)));
      int oldPen = GDI.SelectObject(hDC, pen);
      GDI.SelectObject(hDC, GDI.GetStockObject(5));
      GDI.Ellipse(hDC, rect.X, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);
      GDI.SelectObject(hDC, oldPen);
      GDI.DeleteObject(pen);
      return true;
    }

    /// <summary>
    /// Projects both ends, clips the segment to the view, and draws only when at least two clipped
    /// points remain; a false result means nothing was drawn.
    /// </summary>
    private bool DrawLine(IntPtr hDC, DXFLine line, Rectangle rectangle)
    {
      Point start = coordinateLayer.CoordToScreen(new PointXY(line.StartPoint.X, line.StartPoint.Y));
      Point end = coordinateLayer.CoordToScreen(new PointXY(line.EndPoint.X, line.EndPoint.Y));
      Point[][] clipped = AreaClip.ClipPolyline(new Point[] { start, end }, rectangle);
      if (clipped.Length == 0 || clipped[0].Length <= 1)
        return false;
      int pen = GDI.CreatePen(0, (int) line.LayerLineWidth, ToRgb(ThemeColor(line.LayerColor)));
      int oldPen = GDI.SelectObject(hDC, pen);
      GDI.MoveTo(hDC, clipped[0][0].X, clipped[0][0].Y);
      GDI.LineTo(hDC, clipped[0][1].X, clipped[0][1].Y);
      GDI.SelectObject(hDC, oldPen);
      GDI.DeleteObject(pen);
      return true;
    }

    /// <summary>
    /// Each node is projected and then used as the origin for TransformBlockPoint with its own
    /// coordinates as the offset. A boundary is drawn as soon as it has any points.
    /// </summary>
    private bool DrawBlockHatch(IntPtr hDC, DXFInsert insert, DXFHatch hatch, Rectangle rectangle)
    {
      foreach (DXFLWPolyline boundary in hatch.BoundaryArray)
      {
        List<Point> pointList = new List<Point>();
        foreach (PointD node in boundary.NodePoint)
        {
          Point position = coordinateLayer.CoordToScreen(new PointXY(node.X, node.Y));
          pointList.Add(TransformBlockPoint(position, insert, node.X, node.Y));
        }
        if (pointList.Count > 0)
        {
          using (Graphics graphics = Graphics.FromHdc(hDC))
          {
            using (Brush brush = new SolidBrush(hatch.LayerColor))
              graphics.FillPolygon(brush, pointList.ToArray());
            using (Pen pen = new Pen(hatch.LayerColor))
              graphics.DrawPolygon(pen, pointList.ToArray());
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Draws the dimension's measure line, clipped to the view, and then its text through
    /// DrawDxfText via a temporary DXFText at the text center. The result is true even when neither
    /// part is visible.
    /// </summary>
    private bool DrawDimension(IntPtr hDC, DXFDimension dimension, Rectangle rectangle)
    {
      DXFText dxfText = new DXFText();
      dxfText.Position = new PointD(dimension.TextCenterPoint.X, dimension.TextCenterPoint.Y, 0.0);
      dxfText.Text = dimension.Text;
      dxfText.LayerColor = dimension.LayerColor;
      dxfText.Angle = dimension.Angle;
      Point start = coordinateLayer.CoordToScreen(new PointXY(dimension.MarkStart.X, dimension.MarkStart.Y));
      Point end = coordinateLayer.CoordToScreen(new PointXY(dimension.MarkEnd.X, dimension.MarkEnd.Y));
      Point[][] clipped = AreaClip.ClipPolyline(new Point[] { start, end }, rectangle);
      if (clipped.Length != 0 && clipped[0].Length > 1)
      {
        int pen = GDI.CreatePen(0, (int) dimension.LayerLineWidth, ToRgb(ThemeColor(dimension.LayerColor)));
        int oldPen = GDI.SelectObject(hDC, pen);
        GDI.MoveTo(hDC, clipped[0][0].X, clipped[0][0].Y);
        GDI.LineTo(hDC, clipped[0][1].X, clipped[0][1].Y);
        GDI.SelectObject(hDC, oldPen);
        GDI.DeleteObject(pen);
      }
      DrawDxfText(hDC, dxfText, rectangle);
      return true;
    }

    /// <summary>
    /// Projects the nodes and drops any that land on the same pixel as the previous one, then
    /// closes the ring when requested. The clipped result may split into several visible pieces,
    /// and each one is drawn separately.
    /// </summary>
    private bool DrawLwPolyline(IntPtr hDC, DXFLWPolyline lwPolyline, Rectangle rectangle)
    {
      PointD[] nodes = lwPolyline.NodePoint;
      if (nodes.Length < 2)
        return false;
      List<Point> pointList = new List<Point>();
      foreach (PointD node in nodes)
      {
        Point position = coordinateLayer.CoordToScreen(new PointXY(node.X, node.Y));
        if (pointList.Count == 0 || !position.Equals(pointList[pointList.Count - 1]))
          pointList.Add(position);
      }
      if (pointList.Count == 0)
        return false;
      // Flag values 1 and 129 both carry the DXF closed bit; repeating the first point draws the
      // closing edge.
      if (lwPolyline.Flag == 1 || lwPolyline.Flag == 129)
        pointList.Add(pointList[0]);
      bool drawn = false;
      // Pieces with fewer than two points are skipped; the result is true if any piece was drawn.
      foreach (Point[] part in AreaClip.ClipPolyline(pointList.ToArray(), rectangle))
      {
        if (part.Length <= 1)
          continue;
        int pen = GDI.CreatePen(0, (int) lwPolyline.LayerLineWidth, ToRgb(ThemeColor(lwPolyline.LayerColor)));
        int oldPen = GDI.SelectObject(hDC, pen);
        GDI.Polyline(hDC, part, part.Length);
        GDI.SelectObject(hDC, oldPen);
        GDI.DeleteObject(pen);
        drawn = true;
      }
      return drawn;
    }

    /// <summary>
    /// Projects the fitting points, drops consecutive duplicates and tracks their pixel bounding
    /// box. The curve goes through GDI+ DrawCurve in the spline's own color, with no theme
    /// substitution.
    /// </summary>
    private bool DrawSpline(Graphics graphics, DXFSpline spline, Rectangle rectangle)
    {
      RECT bounds = new RECT();
      List<Point> pointList = new List<Point>();
      PointD[] fittingPoints = spline.FittingPoints;
      for (int index = 0; index < fittingPoints.Length; ++index)
      {
        Point position = coordinateLayer.CoordToScreen(new PointXY(fittingPoints[index].X, fittingPoints[index].Y));
        if (index == 0)
        {
          bounds.Left = bounds.Right = position.X;
          bounds.Top = bounds.Bottom = position.Y;
          pointList.Add(position);
        }
        else if (!position.Equals(pointList[pointList.Count - 1]))
        {
          if (position.X < bounds.Left)
            bounds.Left = position.X;
          else if (position.X > bounds.Right)
            bounds.Right = position.X;
          if (position.Y < bounds.Top)
            bounds.Top = position.Y;
          else if (position.Y > bounds.Bottom)
            bounds.Bottom = position.Y;
          pointList.Add(position);
        }
      }
      Rectangle rect = new Rectangle(bounds.Left, bounds.Top, bounds.Right - bounds.Left, bounds.Bottom - bounds.Top);
      if (!rect.IntersectsWith(rectangle))
        return false;
      // More than 3 distinct points are needed; shorter splines are not drawn.
      if (pointList.Count <= 3)
        return false;
      using (Pen pen = new Pen(spline.LayerColor, spline.LayerLineWidth))
      {
        graphics.DrawCurve(pen, pointList.ToArray());
      }
      return true;
    }

    /// <summary>
    /// Uses only vertices whose VertexType is 8, drops consecutive duplicates, and draws the
    /// clipped pieces. A null vertex array draws nothing.
    /// </summary>
    private bool DrawPolyline(IntPtr hDC, DXFPolyline polyline, Rectangle rectangle)
    {
      DXFVertex[] vertexs = polyline.Vertexs;
      if (vertexs == null)
        return false;
      List<Point> pointList = new List<Point>();
      double width = 0.0;
      foreach (DXFVertex vertex in vertexs)
      {
        if (vertex.VertexType != 8)
          continue;
        Point position = coordinateLayer.CoordToScreen(new PointXY(vertex.X, vertex.Y));
        // Overwritten for each kept vertex, so the pen width for the whole polyline comes from the
        // last such vertex's start width in pixels.
        width = coordinateLayer.GetScreenLength(vertex.StartWidth);
        if (pointList.Count == 0 || !position.Equals(pointList[pointList.Count - 1]))
          pointList.Add(position);
      }
      if (pointList.Count < 2)
        return false;
      // Flag values 1, 129 and 9 close the ring by repeating the first point.
      if (polyline.Flag == 1 || polyline.Flag == 129 || polyline.Flag == 9)
        pointList.Add(pointList[0]);
      bool drawn = false;
      foreach (Point[] part in AreaClip.ClipPolyline(pointList.ToArray(), rectangle))
      {
        if (part.Length <= 1)
          continue;
        int pen = GDI.CreatePen(0, (int) width, ToRgb(polyline.LayerColor));
        int oldPen = GDI.SelectObject(hDC, pen);
        GDI.Polyline(hDC, part, part.Length);
        GDI.SelectObject(hDC, oldPen);
        GDI.DeleteObject(pen);
        drawn = true;
      }
      return drawn;
    }

    /// <summary>
    /// In the light theme, every entity drawn through this helper becomes blue; in other themes it
    /// keeps its own color.
    /// </summary>
    private static Color ThemeColor(Color color)
    {
      if (HCollector.DataSturct.HiMaxSys.themestyle.Type == HCollector.Controls.ThemeStyle.ThemeStyleMode.Light)
        return Color.Blue;
      return color;
    }

    /// <summary>
    /// Packs the color as a GDI RGB value; the alpha channel is dropped.
    /// </summary>
    private static int ToRgb(Color color)
    {
      return GDI.RGB(color.R, color.G, color.B);
    }

    /// <summary>
    /// Looks up an entry in the ProMapStrings table by its numeric id.
    /// </summary>
    private static string GetString(int id)
    {
      return (string) ProMapStrings.Get(id);
    }
  }
}
