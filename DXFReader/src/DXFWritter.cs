/*
 * Collects drawing entities in one list per type and writes them out as DXF text, one value per
 * line. Callers fill the lists through the array properties and then call DXFSaveR12 or
 * DXFSave2004. Each save switches the thread to the invariant culture, writes a header, then one
 * group per entity list in a fixed order, then closing sections, and finally restores the caller's
 * culture. The two save methods pass different subsets of the lists to the writers. Group codes
 * and fixed text come from StringTable.BoxingHelper by index, and entity values are written in
 * between.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Collector;



namespace DXFReader
{
  public partial class DXFWritter
  {

    #region ***** Property *****

    /// <summary>
    /// Every list property follows the same pattern. The getter copies the backing list into a new
    /// array, so editing that array does not change what gets saved. The setter appends instead of
    /// replacing, so assigning twice keeps both batches, and assigning null makes AddRange throw
    /// ArgumentNullException.
    /// </summary>
    public DXFLayer[] pro_LayerList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.layers.ToArray(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.layers.AddRange((IEnumerable<DXFLayer>) value); }
    }
    public DXFPoint[] pro_PointList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.points.ToArray(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.points.AddRange((IEnumerable<DXFPoint>) value); }
    }
    public DXFText[] pro_TextList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.texts.ToArray(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.texts.AddRange((IEnumerable<DXFText>) value); }
    }
    public DXFLine[] pro_LineList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.lines.ToArray(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.lines.AddRange((IEnumerable<DXFLine>) value); }
    }
    public DXFArc[] pro_ArcList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.arcs.ToArray(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.arcs.AddRange((IEnumerable<DXFArc>) value); }
    }
    public DXFEllipse[] pro_EllipseList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.ellipses.ToArray(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.ellipses.AddRange((IEnumerable<DXFEllipse>) value); }
    }
    public DXFLWPolyline[] pro_LwpolylineList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.lwPolylines.ToArray(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.lwPolylines.AddRange((IEnumerable<DXFLWPolyline>) value); }
    }
    public DXFPolyline[] pro_PolylineList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.polylines.ToArray(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.polylines.AddRange((IEnumerable<DXFPolyline>) value); }
    }
    public DXFSpline[] pro_SplineList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return this.splines.ToArray(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { this.splines.AddRange((IEnumerable<DXFSpline>) value); }
    }

    #endregion

    #region ***** Field *****

    #region ***** Drawing Data List *****

    /// <summary>
    /// These are the backing stores for the properties. The constructor creates them empty and the
    /// setters append to them, so they are not null once the instance exists.
    /// </summary>
    private List<DXFLayer> layers;
    private List<DXFPoint> points;
    private List<DXFText> texts;
    private List<DXFLine> lines;
    private List<DXFArc> arcs;
    private List<DXFEllipse> ellipses;
    private List<DXFLWPolyline> lwPolylines;
    private List<DXFPolyline> polylines;
    private List<DXFSpline> splines;

    #endregion

    #region ***** Other  *****

    /// <summary>
    /// This handle counter is passed by reference to the 2004 entity writers. Because it lives on
    /// the instance, any value they advance it to is kept, so a later DXFSave2004 call on the same
    /// object starts from there, not from the constructor's value.
    /// </summary>
    private long handleSeed;
    #endregion

    #endregion

    #region ***** Constructor *****

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DXFWritter()
    {
      this.layers = new List<DXFLayer>();
      this.points = new List<DXFPoint>();
      this.texts = new List<DXFText>();
      this.lines = new List<DXFLine>();
      this.arcs = new List<DXFArc>();
      this.ellipses = new List<DXFEllipse>();
      this.lwPolylines = new List<DXFLWPolyline>();
      this.polylines = new List<DXFPolyline>();
      this.splines = new List<DXFSpline>();
      // This is the counter's starting value on every new instance.
      this.handleSeed = 97924;
    }

    #endregion

    #region ***** Function *****

    /// <summary>
    /// Writes the header, light polylines, polylines, texts and arcs in that order, then the
    /// closing section, passing 0 as the handle to each entity writer. It returns true on success
    /// and false if any write step throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool DXFSaveR12(string pathOut)
    {
      bool flag = true;
      StreamWriter writer = null;
      // The file is opened outside the try block, so an exception from opening reaches the caller
      // instead of producing false. It also happens before the culture is switched, so the culture
      // is left untouched in that case.
      writer = new StreamWriter(pathOut, false, Encoding.Default);
      // Reals are written with a decimal point whatever the user's culture, as DXF readers expect.
      System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
      System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
      try
      {
        WriteHeader(writer);
        this.WriteLwPolylines(writer, this.lwPolylines, 0);
        this.WritePolylines(writer, this.polylines, 0);
        this.WriteTexts(writer, this.texts, 0);
        this.WriteArcs(writer, this.arcs, 0);
        WriteClosingSection(writer);
        // Close flushes buffered output. If a write step threw before this line, the file may be
        // left partly written even though the method returns false.
        writer.Close();
      }
      catch (Exception)
      {
        flag = false;
      }
      finally
      {
        // Dispose runs even after a failed write, so the file handle is released. After a
        // successful Close it has no further effect. The culture is restored after that.
        if (writer != null)
          writer.Dispose();
        System.Threading.Thread.CurrentThread.CurrentCulture = culture;
      }
      return flag;
    }

    /// <summary>
    /// Writes the header, then points, texts, lines, light polylines, polylines and arcs, then the
    /// remaining sections. It shares one handle counter across all of these writers and returns
    /// false if opening or writing throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool DXFSave2004(string pathOut)
    {
      bool flag = true;
      // Reals are written with a decimal point whatever the user's culture, as DXF readers expect.
      System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
      System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
      try
      {
        // Unlike the R12 path, the file is opened inside the outer try, so a failure to open also
        // returns false and the culture is still restored.
        StreamWriter writer = new StreamWriter(pathOut, false, Encoding.Default);
        try
        {
          WriteHeader2004(writer);
          // handleSeed is passed by ref so each writer can continue numbering where the previous
          // one stopped.
          WritePoints(writer, this.points, ref this.handleSeed);
          WriteTexts(writer, this.texts, ref this.handleSeed);
          WriteLines(writer, this.lines, ref this.handleSeed);
          WriteLwPolylines(writer, this.lwPolylines, ref this.handleSeed);
          WritePolylines(writer, this.polylines, ref this.handleSeed);
          WriteArcs(writer, this.arcs, ref this.handleSeed);
          WriteDxfSections(writer);
          writer.Close();
        }
        finally
        {
          if (writer != null)
            writer.Dispose();
        }
      }
      catch (Exception)
      {
        flag = false;
      }
      finally
      {
        System.Threading.Thread.CurrentThread.CurrentCulture = culture;
      }
      return flag;
    }

    /// <summary>
    /// Writes nothing for an empty list. Otherwise it writes a fixed lead-in once for the whole
    /// block, then one record per arc.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void WriteArcs(StreamWriter writer, List<DXFArc> arcList, int handle)
    {
      if (arcList.Count <= 0)
        return;
      writer.WriteLine(StringTable.BoxingHelper.GetString(938));
      writer.WriteLine(StringTable.BoxingHelper.GetString(258));
      writer.WriteLine(StringTable.BoxingHelper.GetString(188));
      writer.WriteLine(StringTable.BoxingHelper.GetString(948));
      writer.WriteLine(StringTable.BoxingHelper.GetString(904));
      writer.WriteLine(StringTable.BoxingHelper.GetString(914));
      writer.WriteLine(StringTable.BoxingHelper.GetString(972));
      // The layer name is taken from arcList[0] and written once, before the loop. A blank or
      // whitespace-only name is replaced by a fixed string. A null LayerName throws here, and the
      // save methods turn that into false.
      if (arcList[0].LayerName.Trim() == "")
        writer.WriteLine(StringTable.BoxingHelper.GetString(174));
      else
        writer.WriteLine(arcList[0].LayerName);
      writer.WriteLine(StringTable.BoxingHelper.GetString(982));
      writer.WriteLine(StringTable.BoxingHelper.GetString(948));
      writer.WriteLine(StringTable.BoxingHelper.GetString(904));
      writer.WriteLine(StringTable.BoxingHelper.GetString(700));
      for (int i = 0; i < arcList.Count; ++i)
      {
        writer.WriteLine(StringTable.BoxingHelper.GetString(992));
        // Center X and Y go through WriteLine(double) with default formatting, which depends on
        // the current culture. The save methods' invariant-culture switch is what keeps the
        // decimal separator a point here.
        writer.WriteLine(arcList[i].Center.X);
        writer.WriteLine(StringTable.BoxingHelper.GetString(1002));
        writer.WriteLine(arcList[i].Center.Y);
        writer.WriteLine(StringTable.BoxingHelper.GetString(1012));
        // A fixed string is written between Y and the radius group instead of an entity value.
        writer.WriteLine(StringTable.BoxingHelper.GetString(174));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1022));
        // Radius and both angles use the same format string as point coordinates in the other
        // writers.
        writer.WriteLine(arcList[i].Radiu.ToString(StringTable.BoxingHelper.GetString(1032)));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1040));
        writer.WriteLine(arcList[i].StartAngle.ToString(StringTable.BoxingHelper.GetString(1032)));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1050));
        writer.WriteLine(arcList[i].EndAngle.ToString(StringTable.BoxingHelper.GetString(1032)));
      }
    }

    /// <summary>
    /// There is no early return. An empty list simply writes nothing, and each point carries its
    /// own layer name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void WritePoints(StreamWriter writer, List<DXFPoint> pointList, int handle)
    {
      for (int i = 0; i < pointList.Count; ++i)
      {
        writer.WriteLine(StringTable.BoxingHelper.GetString(1060));
        writer.WriteLine(StringTable.BoxingHelper.GetString(430));
        writer.WriteLine(StringTable.BoxingHelper.GetString(972));
        // A blank or whitespace-only layer name is written as the fixed default string.
        if (pointList[i].LayerName.Trim() == "")
          writer.WriteLine(StringTable.BoxingHelper.GetString(174));
        else
          writer.WriteLine(pointList[i].LayerName);
        writer.WriteLine(StringTable.BoxingHelper.GetString(992));
        // X, Y and Z are each preceded by their own group-code line and formatted with the shared
        // coordinate format.
        writer.WriteLine(pointList[i].Point.X.ToString(StringTable.BoxingHelper.GetString(1032)));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1002));
        writer.WriteLine(pointList[i].Point.Y.ToString(StringTable.BoxingHelper.GetString(1032)));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1012));
        writer.WriteLine(pointList[i].Point.Z.ToString(StringTable.BoxingHelper.GetString(1032)));
      }
    }

    /// <summary>
    /// Each text is a self-contained record with its own layer, position, height, scale, angle and
    /// string. An empty list writes nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void WriteTexts(StreamWriter writer, List<DXFText> textList, int handle)
    {
      for (int i = 0; i < textList.Count; ++i)
      {
        writer.WriteLine(StringTable.BoxingHelper.GetString(1060));
        writer.WriteLine(StringTable.BoxingHelper.GetString(234));
        writer.WriteLine(StringTable.BoxingHelper.GetString(188));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1068));
        writer.WriteLine(StringTable.BoxingHelper.GetString(904));
        writer.WriteLine(StringTable.BoxingHelper.GetString(914));
        writer.WriteLine(StringTable.BoxingHelper.GetString(972));
        if (textList[i].LayerName.Trim() == "")
          writer.WriteLine(StringTable.BoxingHelper.GetString(174));
        else
          writer.WriteLine(textList[i].LayerName);
        writer.WriteLine(StringTable.BoxingHelper.GetString(904));
        writer.WriteLine(StringTable.BoxingHelper.GetString(650));
        writer.WriteLine(StringTable.BoxingHelper.GetString(992));
        writer.WriteLine(textList[i].Position.X.ToString(StringTable.BoxingHelper.GetString(1032)));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1002));
        writer.WriteLine(textList[i].Position.Y.ToString(StringTable.BoxingHelper.GetString(1032)));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1012));
        writer.WriteLine(textList[i].Position.Z.ToString(StringTable.BoxingHelper.GetString(1032)));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1022));
        // The height is formatted with a format string and parsed back, so num holds the rounded
        // value that would appear in the file. A height of 0 or below fails the test and gets a
        // fixed fallback string instead.
        double num = double.Parse(textList[i].TextHeight.ToString(StringTable.BoxingHelper.GetString(1092)));
        if (num > 0.0)
          writer.WriteLine(num.ToString(StringTable.BoxingHelper.GetString(1092)));
        else
          writer.WriteLine(StringTable.BoxingHelper.GetString(1100));
        writer.WriteLine(StringTable.BoxingHelper.GetString(474));
        // Scale and angle use the same format as the height, not the coordinate format used for
        // the position.
        writer.WriteLine(textList[i].TextXScale.ToString(StringTable.BoxingHelper.GetString(1092)));
        writer.WriteLine(StringTable.BoxingHelper.GetString(498));
        writer.WriteLine(textList[i].Angle.ToString(StringTable.BoxingHelper.GetString(1092)));
        writer.WriteLine(StringTable.BoxingHelper.GetString(518));
        // The text value is written as is, with no escaping. A string containing a line break
        // would therefore split across lines in the output.
        writer.WriteLine(textList[i].Text);
        writer.WriteLine(StringTable.BoxingHelper.GetString(904));
        writer.WriteLine(StringTable.BoxingHelper.GetString(650));
      }
    }

    /// <summary>
    /// Each polyline is written as a header, one record per node and a closing record. An empty
    /// list returns before anything is written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void WriteLwPolylines(StreamWriter writer, List<DXFLWPolyline> lwPolylineList, int handle)
    {
      if (lwPolylineList.Count == 0)
        return;
      for (int i = 0; i < lwPolylineList.Count; ++i)
      {
        writer.WriteLine(StringTable.BoxingHelper.GetString(1110));
        // Only a blank or whitespace-only LayerName changes the output here. Any other name writes
        // the same fixed string, not the name itself.
        if (lwPolylineList[i].LayerName.Trim() == "")
          writer.WriteLine(StringTable.BoxingHelper.GetString(174));
        else
          writer.WriteLine(StringTable.BoxingHelper.GetString(1142));
        // Write, not WriteLine, is used, so this text has no line break and runs into the first
        // line written next.
        writer.Write(StringTable.BoxingHelper.GetString(1172));
        // Each node gets its own record with the layer choice repeated, its X and Y in the
        // coordinate format, and a literal 0 as the last value. With an empty NodePoint array,
        // only the header and closing record are written.
        for (int j = 0; j < lwPolylineList[i].NodePoint.Length; ++j)
        {
          writer.WriteLine(StringTable.BoxingHelper.GetString(174));
          writer.WriteLine(StringTable.BoxingHelper.GetString(848));
          writer.WriteLine(StringTable.BoxingHelper.GetString(444));
          if (lwPolylineList[i].LayerName.Trim() == "")
            writer.WriteLine(StringTable.BoxingHelper.GetString(174));
          else
            writer.WriteLine(StringTable.BoxingHelper.GetString(1142));
          writer.WriteLine(StringTable.BoxingHelper.GetString(188));
          writer.WriteLine(StringTable.BoxingHelper.GetString(1068));
          writer.WriteLine(StringTable.BoxingHelper.GetString(450));
          writer.WriteLine(lwPolylineList[i].NodePoint[j].X.ToString(StringTable.BoxingHelper.GetString(1032)));
          writer.WriteLine(StringTable.BoxingHelper.GetString(458));
          writer.WriteLine(lwPolylineList[i].NodePoint[j].Y.ToString(StringTable.BoxingHelper.GetString(1032)));
          writer.WriteLine(StringTable.BoxingHelper.GetString(466));
          // The int overload writes the digit 0 as a full line.
          writer.WriteLine(0);
        }
        // The closing record follows the last node and ends with the same fixed pair that closes
        // each node record.
        writer.WriteLine(StringTable.BoxingHelper.GetString(174));
        writer.WriteLine(StringTable.BoxingHelper.GetString(864));
        writer.WriteLine(StringTable.BoxingHelper.GetString(444));
        writer.WriteLine(0);
        writer.WriteLine(StringTable.BoxingHelper.GetString(188));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1068));
      }
    }

    /// <summary>
    /// The layout is the same as the light-polyline writer, but vertices come from Vertexs. An
    /// empty list returns before anything is written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void WritePolylines(StreamWriter writer, List<DXFPolyline> polylineList, int handle)
    {
      if (polylineList.Count <= 0)
        return;
      for (int i = 0; i < polylineList.Count; ++i)
      {
        writer.WriteLine(StringTable.BoxingHelper.GetString(1110));
        if (polylineList[i].LayerName.Trim() == "")
          writer.WriteLine(StringTable.BoxingHelper.GetString(174));
        else
          writer.WriteLine(StringTable.BoxingHelper.GetString(1142));
        writer.Write(StringTable.BoxingHelper.GetString(1172));
        for (int j = 0; j < polylineList[i].Vertexs.Length; ++j)
        {
          writer.WriteLine(StringTable.BoxingHelper.GetString(174));
          writer.WriteLine(StringTable.BoxingHelper.GetString(848));
          writer.WriteLine(StringTable.BoxingHelper.GetString(444));
          // Here each vertex record always writes the fixed layer string, whatever the polyline's
          // LayerName holds. Only the header line checks for a blank name.
          writer.WriteLine(StringTable.BoxingHelper.GetString(1142));
          writer.WriteLine(StringTable.BoxingHelper.GetString(188));
          writer.WriteLine(StringTable.BoxingHelper.GetString(1068));
          writer.WriteLine(StringTable.BoxingHelper.GetString(450));
          writer.WriteLine(polylineList[i].Vertexs[j].X.ToString(StringTable.BoxingHelper.GetString(1032)));
          writer.WriteLine(StringTable.BoxingHelper.GetString(458));
          writer.WriteLine(polylineList[i].Vertexs[j].Y.ToString(StringTable.BoxingHelper.GetString(1032)));
          writer.WriteLine(StringTable.BoxingHelper.GetString(466));
          // As in the node loop above, each vertex record ends with a literal 0 line.
          writer.WriteLine(0);
        }
        // A polyline with no vertices still gets its header and this closing record.
        writer.WriteLine(StringTable.BoxingHelper.GetString(174));
        writer.WriteLine(StringTable.BoxingHelper.GetString(864));
        writer.WriteLine(StringTable.BoxingHelper.GetString(444));
        writer.WriteLine(0);
        writer.WriteLine(StringTable.BoxingHelper.GetString(188));
        writer.WriteLine(StringTable.BoxingHelper.GetString(1068));
      }
    }
    #endregion

  }
}
