/*
 * Loads a DXF drawing from a path into per-kind lists of layers, points, texts, lines, arcs,
 * circles, ellipses, both polyline kinds, splines, hatches, inserts, attributes and dimensions,
 * plus a header and a block assembly. A constructor stores the path, creates the empty lists and
 * sets the read flags. DXFOpen then opens the file, picks a text encoding, hands control to
 * ReadSections to fill the lists, and closes the streams. It returns false on a missing file or on
 * any exception. ReadCodeValuePair supplies the group-code and value line pairs, and callers read
 * the results through properties that return array copies of the lists.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.CompilerServices;
using DXFReader.DataStruct;

namespace DXFReader
{
    // prop DXF实体对象存储类
    public partial class DXFDataReader
    {
        /// <summary>
        /// Both streams are created inside DXFOpen and closed by it on success and on failure, so
        /// they are only open while ReadSections runs.
        /// </summary>
        FileStream fileStream;
        StreamReader dxfReader;


        /// <summary>
        /// Each list is created once in the constructors and reused across calls to DXFOpen;
        /// outside code sees them only through the array properties below.
        /// </summary>
        List<DXFLayer> layers;
        List<DXFPoint> points;
        List<DXFText> texts;
        List<DXFLine> Lines;
        List<DXFArc> arcs;
        List<DXFCircle> Circles;
        List<DXFEllipse> Ellipses;
        /// <summary>
        /// Polylines and polylines differ only by case: this one holds DXFLWPolyline entries, the
        /// next holds DXFPolyline entries.
        /// </summary>
        List<DXFLWPolyline> Polylines;
        List<DXFPolyline> polylines;
        List<DXFSpline> splines;
        List<DXFReader.DataStruct.DXFHatch> hatches;
        List<DXFReader.DataStruct.DXFInsert> inserts;
        List<DXFReader.DataStruct.DXFAttrib> attribs;
        List<DXFReader.DataStruct.DXFDimension> Dimensions;
        /// <summary>
        /// Both constructors allocate these two-element arrays before any reading takes place.
        /// </summary>
        string[] currentPair;
        string[] codeValuePair;
        /// <summary>
        /// Holds the same dictionary object as DXFColorValueReader.ACIandColor, not a copy, so any
        /// change to it is seen through both.
        /// </summary>
        Dictionary<String, System.Drawing.Color> colorTable;
        


        /// <summary>
        /// Set by the constructor and checked with File.Exists by DXFOpen before any stream is
        /// opened.
        /// </summary>
        string filePath;//'DXF文件路径
        //'----------------DXF实体，需要就读取否则不读----------------
        public bool m_IsReadText;//'文本
        public bool m_IsReadLine;//'线
        public bool m_IsReadArc;//'圆弧
        public bool m_IsReadCircle;//'圆
        public bool m_IsReadEllipse;//'椭圆
        public bool m_IsReadLwopolyline;//'多义线
        public bool m_IsReadDimension;//'标注 
        public bool m_IsReadSpline;//'样条曲线
        /// <summary>
        /// Both constructors set m_IsReadPoint to true. The other flags stay false unless the
        /// path-only constructor, or a matching true argument, turns them on.
        /// </summary>
        public bool m_IsReadPoint;//'点


        /// <summary>
        /// Created empty in the constructors; it is public, so callers read header values straight
        /// from this field.
        /// </summary>
        public DXFReader.DataStruct.DXFHeader DxfHeader;

        // Content readed from file
        List<string[]> codeValuePairs;

        /// <summary>
        /// Its LayerList is pointed at the same list object as layers, so blocks and this reader
        /// share one layer collection.
        /// </summary>
        DXFReader.BLOCKS.DXFBlockAssemble blocks;

        /// <summary>
        /// The getter returns a new array on each call, so changing that array leaves the list
        /// untouched. The setter appends with AddRange rather than replacing: setting two layers
        /// and then three more leaves five.
        /// </summary>
        public DXFLayer[] pro_LayerList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return layers.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                layers.AddRange(value);
            }
        }
        public DXFPoint[] pro_PointList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return points.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { points.AddRange(value); }
        }
        public DXFText[] pro_TextList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return texts.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { texts.AddRange(value); }
        }

        public DXFLine[] pro_LineList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Lines.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Lines.AddRange(value); }
        }

        public DXFArc[] pro_ArcList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return arcs.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { arcs.AddRange(value); }
        }

        public DXFCircle[] pro_CircleList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Circles.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ Circles.AddRange(value);}
        }

        public DXFEllipse[] pro_EllipseList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Ellipses.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ Ellipses.AddRange(value);}
        }

        public DXFLWPolyline[] pro_LwpolylineList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Polylines.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ Polylines.AddRange(value);}
        }

        public DXFPolyline[] pro_PolylineList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return polylines.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ polylines.AddRange(value);}
        }

        public DXFSpline[] pro_SplineList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return splines.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ splines.AddRange(value);}
        }

        public DXFReader.DataStruct.DXFHatch[] pro_HatchList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return hatches.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set{ hatches.AddRange(value);}
        }

        /// <summary>
        /// Read-only: inserts can be filled only by reading a file, not through this property.
        /// </summary>
        public DXFReader.DataStruct.DXFInsert[] InsertArray
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return inserts.ToArray(); }
        }

        public DXFReader.DataStruct.DXFAttrib[] AttribArray
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return attribs.ToArray(); }
        }

        /// <summary>
        /// Like the other setters, this one appends the given dimensions to those already held.
        /// </summary>
        public DXFReader.DataStruct.DXFDimension[] pro_Dimension
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Dimensions.ToArray(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Dimensions.AddRange(value);
            }
        }

        // Construtora do reader DXF
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DXFDataReader(string Path, Boolean IsReadText, Boolean IsReadLine, Boolean IsReadArc, Boolean IsReadCircle, Boolean IsReadEllipse, Boolean IsReadLwopolyline, Boolean IsReadSpline, Boolean IsReadDimension)
        {

            // Array de pontos
            points = new List<DXFPoint>();
            // Array de linhas
            Lines = new List<DXFLine>();
            // Array de arcos
            arcs = new List<DXFArc>();
            // Array de Circulos
            Circles = new List<DXFCircle>();
            // Array de elipses
            Ellipses = new List<DXFEllipse>();
            // Array de Polylines com pesos
            Polylines = new List<DXFLWPolyline>();
            // Array de Polylines
            polylines = new List<DXFPolyline>();
            // Array de linhas spline
            splines = new List<DXFSpline>();
            // Arary de areas fechadas Hatches
            hatches = new List<DXFReader.DataStruct.DXFHatch>();

            // No argument controls points, so point reading is on for every reader built this way.
            m_IsReadPoint = true;

            // Each flag is only ever switched on here; a false argument leaves the field at its
            // default of false.
            if (IsReadText)
            {
                m_IsReadText = true;
            }
            if (IsReadLine)
            {
                m_IsReadLine = true;
            }
            if (IsReadArc)
            {
                m_IsReadArc = true;
            }
            if (IsReadCircle)
            {
                m_IsReadCircle = true;
            }

            if (IsReadEllipse)
            {
                m_IsReadEllipse = true;
            }
            if (IsReadLwopolyline)
            {
                m_IsReadLwopolyline = true;
            }
            if (IsReadDimension)
            {
                m_IsReadDimension = true;
            }

            if (IsReadSpline)
            {
                m_IsReadSpline = true;
            }

            // Novos itens
            attribs = new List<DXFReader.DataStruct.DXFAttrib>();


            codeValuePair = new string[2];
            currentPair = new string[2];
            Dimensions = new List<DXFReader.DataStruct.DXFDimension>();

            codeValuePairs = new List<string[]>();

            filePath = String.Empty;

            // Only the reference is taken here, and the shared table is not copied.
            colorTable = DXFColorValueReader.ACIandColor;


            //'Array de layers
            layers = new List<DXFLayer>();
            inserts = new List<DXFReader.DataStruct.DXFInsert>();
            texts = new List<DXFText>();

            // classes estruturadas de leitura
            DxfHeader = new DXFReader.DataStruct.DXFHeader();

            // The assembly must exist before its LayerList is set. After that, layers.Clear in
            // DXFOpen also empties the list the blocks see, because both point at the same object.
            blocks = new DXFReader.BLOCKS.DXFBlockAssemble();
            filePath = Path;
            blocks.LayerList = layers;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public DXFDataReader(string Path)
        {
            //'Array de pontos
            points = new List<DXFPoint>();
            //'Array de linhas
            Lines = new List<DXFLine>();
            //'Array de arcos
            arcs = new List<DXFArc>();
            //'Array de circulos
            Circles = new List<DXFCircle>();
            // Array de elipses
            Ellipses = new List<DXFEllipse>();
            //'Array de Polylines com pesos
            Polylines = new List<DXFLWPolyline>();
            //'Array de Polylines
            polylines = new List<DXFPolyline>();
            // Array de linhas spline
            splines = new List<DXFSpline>();
            //'Arary de areas fechadas Hatches
            hatches = new List<DXFReader.DataStruct.DXFHatch>();

            //'Novos itens
            attribs = new List<DXFReader.DataStruct.DXFAttrib>();
            codeValuePair = new string[2];
            currentPair = new string[2];
            Dimensions = new List<DXFReader.DataStruct.DXFDimension>();


            codeValuePairs = new List<string[]>();

            filePath = String.Empty;

            colorTable = DXFColorValueReader.ACIandColor;


            //'Array de layers
            layers = new List<DXFLayer>();
            inserts = new List<DXFReader.DataStruct.DXFInsert>();
            texts = new List<DXFText>();

            //inicializacao dos valores do cabecalho
            DxfHeader = new DXFReader.DataStruct.DXFHeader();
            blocks = new DXFReader.BLOCKS.DXFBlockAssemble();
            // As in the other constructor, blocks take their colours by layer from this reader's layers.
            blocks.LayerList = layers;
            filePath = Path;


            // Faz as marcações para ler todos os tipos de DXF
            m_IsReadPoint = true;
            // Unlike the flag-taking constructor, this one switches on every entity kind.
            m_IsReadText = true;
            m_IsReadLine = true;
            m_IsReadArc = true;
            m_IsReadCircle = true;
            m_IsReadEllipse = true;
            m_IsReadLwopolyline = true;
            m_IsReadDimension = true;
            m_IsReadSpline = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DXFOpen()
        {
            try
            {
                // Clearing first means a second DXFOpen on the same reader does not add its
                // entities on top of those from the first.
                texts.Clear();
                layers.Clear();
                Lines.Clear();
                arcs.Clear();
                Circles.Clear();
                Ellipses.Clear();
                Polylines.Clear();
                polylines.Clear();
                splines.Clear();
                inserts.Clear();
                attribs.Clear();
                Dimensions.Clear();

                // A missing file returns false before any stream exists, but the lists above have
                // already been emptied.
                if (File.Exists(filePath))
                {
                    fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                }
                else
                {
                    return false;
                }

                // The encoding is detected from the opened stream, and the result picks the
                // decoding for the reader built below.
                Encoding encoding = DetectEncoding(fileStream);

                // A match with the encoding named by LookupString(0) is read with Encoding.Default
                // rather than with that encoding itself.
                if (encoding == Encoding.GetEncoding(LookupString(0)))
                {
                    dxfReader = new StreamReader(fileStream, Encoding.Default);
                }
                else if (encoding == Encoding.UTF8)
                {
                    dxfReader = new StreamReader(fileStream, Encoding.UTF8);
                }
                else if (encoding == Encoding.Unicode)
                {
                    dxfReader = new StreamReader(fileStream, Encoding.Unicode);
                }
                else if (encoding == Encoding.BigEndianUnicode)
                {
                    dxfReader = new StreamReader(fileStream, Encoding.BigEndianUnicode);
                }
                else
                {
                    // Any encoding not matched above is also decoded with Encoding.Default.
                    dxfReader = new StreamReader(fileStream, Encoding.Default);
                }

                // Parsing reads everything through dxfReader and fills the lists and header; it
                // must run before either stream is closed.
                ReadSections();

                // Closing the StreamReader also closes the FileStream it wraps, and a second Close
                // on the FileStream has no further effect.
                dxfReader.Close();
                fileStream.Close();

            }
            catch
            {
                // This catch covers failures in opening, encoding detection and parsing. The null
                // checks skip streams that were never created, and lists keep whatever was added
                // before the failure.
                if (dxfReader != null) dxfReader.Close();
                if (fileStream != null) fileStream.Close();
                return false;
            }
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] ReadCodeValuePair()
        {
            // Each call consumes exactly two lines, the group code and then its value, with
            // surrounding spaces removed. For example, "  0" and "SECTION" become {"0",
            // "SECTION"}. At end of stream ReadLine returns null, and Trim then throws a
            // NullReferenceException.
            string code = dxfReader.ReadLine().Trim();
            string value = dxfReader.ReadLine().Trim();
            return new string[] { code, value };
        }



        /// <summary>
        /// Setting a new assembly replaces the one whose LayerList the constructor linked to
        /// layers; this setter does not make that link for the new one.
        /// </summary>
        public DXFReader.BLOCKS.DXFBlockAssemble Blocks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return blocks; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { blocks = value; }
        }
    }

}
