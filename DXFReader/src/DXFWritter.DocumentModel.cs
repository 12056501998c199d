namespace DXFReader
{
    /// <summary>
    /// DXF写文件类
    /// </summary>
    public partial class DXFWritter
    {

        #region 公共方法


        /// <summary>
        /// 写DXF文件函数
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool WriteDxf(DocumentData data, string filename)
        {
            // The array is a snapshot of the layer list, so entities added to the list while the
            // file is written are not included.
            DXFLayer[] Layers = data.m_Layers.ToArray();

            // The file is overwritten, not appended to, and is encoded with the system's default
            // ANSI code page, so layer names and text outside that code page may not survive.
            System.Globalization.CultureInfo previousCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
            using (System.IO.TextWriter w = 
                new System.IO.StreamWriter(filename, false, System.Text.Encoding.Default))
            {
                // Group code 999 marks a comment line, which readers skip; it must come before the
                // first section.
                w.WriteLine("999");
                w.WriteLine("Generate By Example Studio");

                w.WriteLine("0");
                w.WriteLine("SECTION");

                // Only an ENTITIES section is written, with no HEADER or TABLES, so layer names
                // and the STANDARD style are referenced without being defined.
                w.WriteLine("2");
                w.WriteLine("ENTITIES");

                for (int i = 0; i < Layers.Length; i++)
                {

                    DXFLayer IterLayer = Layers[i];

                    // These are separate if tests, not else-if, so an object that matches two
                    // types, for example through inheritance, is written once for each match; an
                    // unmatched layer type is silently skipped.
                    if (IterLayer is DXFPoint)
                    {
                        GetDXFPointString(w, (DXFPoint)IterLayer);
                    }
                    if (IterLayer is DXFText)
                    {
                        GetDXFTextString(w, (DXFText)IterLayer);
                    }

                    if (IterLayer is DXFLine)
                    {
                        GetDXFLineString(w, (DXFLine)IterLayer);
                    }

                    if (IterLayer is DXFArc)
                    {
                        GetDXFArcString(w, (DXFArc)IterLayer);
                    }

                    if (IterLayer is DXFEllipse)
                    {
                        GetDXFEllipseString(w, (DXFEllipse)IterLayer);
                    }

                    if (IterLayer is DXFLWPolyline)
                    {
                        GetDXFLWPolylineString(w, (DXFLWPolyline)IterLayer);
                    }

                    if (IterLayer is DXFPolyline)
                    {
                        GetDXFPolylineString(w, (DXFPolyline)IterLayer);
                    }

                    if (IterLayer is DXFSpline)
                    {
                        GetDXFSplineString(w, (DXFSpline)IterLayer);
                    }
                }

                // Every section must be closed with ENDSEC, and EOF must be the last group, or
                // readers reject the file.
                w.WriteLine("0");
                w.WriteLine("ENDSEC");
                w.WriteLine("0");
                w.WriteLine("EOF");
                // The using block already disposes the writer, so this explicit close makes
                // disposal run twice, which StreamWriter tolerates.
                w.Close();
            }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = previousCulture;
            }
            // Failures surface as exceptions, so the method only ever returns true.
            return true;
        }


        #endregion


        #region 私有方法


        /// <summary>
        /// A DXF group is always a code line followed by a value line; every write below must stay
        /// paired, or the reader falls out of step for the rest of the file.
        /// </summary>
        private static void GetDXFPointString(System.IO.TextWriter w, DXFPoint inpoint)
        { 
            //POINT
            w.WriteLine("0");
            w.Write("POINT");
            w.WriteLine();

            //Code 8  Layer Name of layer
            w.WriteLine("8");
            w.WriteLine(inpoint.LayerName);

            //Point in WCS	100 (required for all entities)	AcDbEntity	Subclass marker	(text)	 
            w.WriteLine("100");
            w.WriteLine("AcDbEntity");

            //Point in WCS	100 (required for all entities)	AcDbPoint	Subclass marker	(text)	 
            w.WriteLine("100");
            w.WriteLine("AcDbPoint");

            //Point in WCS	10	 	X value	Real	10
            w.WriteLine("10");
            // Data is read at indexes 0 to 2, so a point with fewer than three values throws here,
            // after the file has been partly written.
            w.WriteLine(inpoint.Data[0]);

            //Point in WCS	20	 	X value	Real	20
            w.WriteLine("20");
            w.WriteLine(inpoint.Data[1]);

            //Point in WCS	30	 	X value	Real	30
            w.WriteLine("30");
            w.WriteLine(inpoint.Data[2]);

            // Code 60 is visibility and code 62 is colour number; both are written as given, with
            // no range check.
            w.WriteLine("60");
            w.WriteLine(inpoint.Line);

            w.WriteLine("62");
            w.WriteLine(inpoint.Color);

            //Extrusion direction	210 (optional)	 	X value	Real	210
            w.WriteLine("210");
            w.WriteLine("0");

            //Extrusion direction	220 (optional)	 	X value	Real	20
            w.WriteLine("220");
            w.WriteLine("0");

            //Extrusion direction	230 (optional)	 	X value	Real	30
            w.WriteLine("230");
            w.WriteLine("1.0");
        }

        private static void GetDXFTextString(System.IO.TextWriter w,DXFText intext)
        {
            //TEXT
            w.WriteLine("0");
            w.Write("TEXT");
            w.WriteLine();

            //Code 8  Layer Name of layer
            w.WriteLine("8");
            w.WriteLine(intext.LayerName);

            //Angle	500	 	Angle	Real	50
            w.WriteLine("50");
            // Numbers are written with the current culture, which WriteDxf sets to the invariant
            // culture while writing, so every real value in the file uses a decimal point.
            w.WriteLine(intext.Angle);

            //文本内容
            w.WriteLine("1");
            w.WriteLine(intext.Text);

            //Insertion point	10	 	X value	Real	10
            w.WriteLine("10");
            w.WriteLine(intext.Position.X);

            //Insertion point	20	 	X value	Real	20
            w.WriteLine("20");
            w.WriteLine(intext.Position.Y);

            //Insertion point	30	 	X value	Real	30
            w.WriteLine("30");
            w.WriteLine(intext.Position.Z);

            //Text height	40	 	Height	Real	40
            w.WriteLine("40");
            w.WriteLine(intext.TextHeight);

            //Relative X scale factor—width	41	 	Scale factor	Real	41 
            w.WriteLine("41");
            w.WriteLine(intext.TextScale);

            //Text style name (determines font)	7	 	Style name	String	7 
            w.WriteLine("7");
            w.WriteLine("STANDARD");

            //Text alignment	72	 	Horizontal	Integer	72 
            w.WriteLine("72");
            w.WriteLine("1");

            //第二个点
            if (!(intext.KeyAlignment.X == 0 && intext.KeyAlignment.Y == 0 && intext.KeyAlignment.Z == 0))
            {
                w.WriteLine("11");
                w.WriteLine(intext.KeyAlignment.X);

                w.WriteLine("21");
                w.WriteLine(intext.KeyAlignment.Y);

                w.WriteLine("31");
                w.WriteLine(intext.KeyAlignment.Z);
            }

            //Subclass marker	100	AcDbText	(text) 
            w.WriteLine("100");
            w.WriteLine("AcDbText");
        }

        private static void GetDXFLineString(System.IO.TextWriter w, DXFLine intext)
        {
            //Line
            w.WriteLine("0");
            w.Write("LINE");
            w.WriteLine();

            //Code 8  Layer Name of layer
            w.WriteLine("8");
            w.WriteLine(intext.LayerName);

            //First point	10	 	X value	Real	 	10
            w.WriteLine("10");
            w.WriteLine(intext.StartPoint.X);

            //First point	20	 	X value	Real	20
            w.WriteLine("20");
            w.WriteLine(intext.StartPoint.Y);

            //First point	30	 	X value	Real	30
            w.WriteLine("30");
            w.WriteLine(intext.StartPoint.Z);

            //Second point	11	 	X value	Real	11 
            w.WriteLine("11");
            w.WriteLine(intext.EndPoint.X);

            //Second point	21	 	X value	Real	21
            w.WriteLine("21");
            w.WriteLine(intext.EndPoint.Y);

            //Second point	31	 	X value	Real	31
            w.WriteLine("31");
            w.WriteLine(intext.EndPoint.Z);
        }

        private static void GetDXFArcString(System.IO.TextWriter w, DXFArc intext)
        {
            //Arc
            w.WriteLine("0");
            w.Write("ARC");
            w.WriteLine();

            //Code 8  Layer Name of layer
            w.WriteLine("8");
            w.WriteLine(intext.LayerName);

            //Center point	10	 			X value	Real	10
            w.WriteLine("10");
            w.WriteLine(intext.Center.X);

            //Center point	20	 			X value	Real	20
            w.WriteLine("20");
            w.WriteLine(intext.Center.Y);

            //Center point	30	 			X value	Real	30
            w.WriteLine("30");
            w.WriteLine(intext.Center.Z);

            //Radius	40	 	Real	40
            w.WriteLine("40");
            w.WriteLine(intext.Radius);

            //Start angle	50
            w.WriteLine("50");
            w.WriteLine(intext.StartAngle);

            //End angle	51	 	Angle	Real	50/51 
            w.WriteLine("51");
            w.WriteLine(intext.EndAngle);
        }

        private static void GetDXFEllipseString(System.IO.TextWriter w, DXFEllipse intext)
        {
            //Ellipse 
            w.WriteLine("0");
            w.Write("ELLIPSE");
            w.WriteLine();

            //Code 8  Layer Name of layer
            w.WriteLine("8");
            w.WriteLine(intext.LayerName);

            //Center point	10	 	X value	Real	10
            w.WriteLine("10");
            w.WriteLine(intext.Center.X);

            //Center point	20	 	X value	Real	20
            w.WriteLine("20");
            w.WriteLine(intext.Center.Y);

            //Center point	30	 	X value	Real	30
            w.WriteLine("30");
            w.WriteLine(intext.Center.Z);

            //Endpoint of major axis	11
            w.WriteLine("11");
            w.WriteLine(intext.MajorAxis.X);

            //Endpoint of major axis	21
            w.WriteLine("21");
            w.WriteLine(intext.MajorAxis.Y);

            //Endpoint of major axis	31
            w.WriteLine("31");
            w.WriteLine(intext.MajorAxis.Z);

            //Ratio of minor axis to major axis	40
            w.WriteLine("40");
            // Despite its name, this property is written as the minor-to-major axis ratio, which
            // should lie between 0 and 1.
            w.WriteLine(intext.Truthfulness);

            //Start angle	41
            w.WriteLine("41");
            // For an ellipse, codes 41 and 42 are parameters in radians, not degrees as for ARC
            // codes 50 and 51.
            w.WriteLine(intext.StartAngle);

            //End angle	42
            w.WriteLine("42");
            w.WriteLine(intext.EndAngle);
        }

        private static void GetDXFLWPolylineString(System.IO.TextWriter w, DXFLWPolyline intext)
        {
            //LWPolyline 
            w.WriteLine("0");
            w.Write("LWPOLYLINE");
            w.WriteLine();

            //Code 8  Layer Name of layer
            w.WriteLine("8");
            w.WriteLine(intext.LayerName);

            // An LWPOLYLINE stores its vertices inline as repeated coordinate groups, after a
            // count under code 90.
            w.WriteLine("90");
            w.WriteLine(intext.Points.Length);

            //Location of vertex 
            for (int i = 0; i < intext.Points.Length; i++)
            {
                //x
                w.WriteLine("10");
                w.WriteLine(intext.Points[i].X);
                //y
                w.WriteLine("20");
                w.WriteLine(intext.Points[i].Y);
                //z
                w.WriteLine("30");
                w.WriteLine(intext.Points[i].Z);
            }
          
        }

        private static void GetDXFPolylineString(System.IO.TextWriter w, DXFPolyline intext)
        {
            //Polyline 
            w.WriteLine("0");
            w.Write("POLYLINE");
            w.WriteLine();

            //Code 8  Layer Name of layer
            w.WriteLine("8");
            w.WriteLine(intext.LayerName);

            //Location of vertex 
            for (int i = 0; i < intext.Vertexs.Length; i++)
            {
                w.WriteLine("0");
                w.Write("VERTEX");
                w.WriteLine();

                //x
                w.WriteLine("10");
                w.WriteLine(intext.Vertexs[i].Position.X);
                //y
                w.WriteLine("20");
                w.WriteLine(intext.Vertexs[i].Position.Y);
                //z
                w.WriteLine("30");
                w.WriteLine(intext.Vertexs[i].Position.Z);
            }

            w.WriteLine("0");
            w.Write("SEQEND");
            w.WriteLine();
        }

        private static void GetDXFSplineString(System.IO.TextWriter w, DXFSpline intext)
        {
            //Spline 
            w.WriteLine("0");
            w.Write("SPLINE");
            w.WriteLine();

            //Code 8  Layer Name of layer
            w.WriteLine("8");
            w.WriteLine(intext.LayerName);

            // Code 70 holds the spline flags and code 71 the degree; the counts under codes 72 to
            // 74 are written as stored and are not checked against the points.
            w.WriteLine("70");
            w.WriteLine(intext.Flag);

            //Degree of the spline curve	71	Integer
            w.WriteLine("71");
            w.WriteLine(intext.Level);

            //Number of knots	72	Integer
            w.WriteLine("72");
            w.WriteLine(intext.NumberofKnots);

            //Number of control points	73	Integer
            w.WriteLine("73");
            w.WriteLine(intext.NumerofControlPoints);

            //Number of fit points	74	Integer
            w.WriteLine("74");
            w.WriteLine(intext.NumberofFitPoints);


            //Control points and fit points	 	 
            //x
            for (int i = 0; i < intext.Points.Length; i++)
            {
                w.WriteLine("10");
                w.WriteLine(intext.Points[i].X);
                //y
                w.WriteLine("20");
                w.WriteLine(intext.Points[i].Y);
                //z
                w.WriteLine("30");
                w.WriteLine(intext.Points[i].Z);
            }    
        }


        #endregion

    }
}
