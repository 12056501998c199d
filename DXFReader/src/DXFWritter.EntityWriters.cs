/*
 * Writes drawing data to a StreamWriter as DXF text, with each group code on one line and its
 * value on the next. WriteHeader and WriteClosingSection emit fixed runs of lines, mostly drawn
 * from ResolveToken. Each entity writer walks its list and emits one entity block per item,
 * carrying the item's layer, colour index and coordinates. The entity writers share one handle
 * counter through the ref parameter lastNo: each entity takes the counter's current value in
 * uppercase hex as its handle and then advances it by one, so passing the same variable to every
 * writer keeps handles distinct across entity types. Colours become indexes through ColorIndex,
 * which searches the table held by DXFColorValueReader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
namespace DXFReader
{
    /// <summary>
    /// DXF文件输出类
    /// </summary>
    public partial class DXFWritter
    {
        /// <summary>
        /// DXF文件头数据区写入字符串
        /// </summary>
        /// <param name="o"></param>
        void WriteHeader(StreamWriter o)
        {
            // Emits a fixed sequence of tokens and constant coordinates, so the header is the same
            // whatever drawing is written.
            WriteLineText(o, ResolveToken(1220));
            WriteLineText(o, ResolveToken(1314));
            WriteLineText(o, ResolveToken(102));
            // The pairs written here use the DXF group codes 10, 20 and 30, which carry X, Y and Z
            // values.
            WriteLineText(o, "10");
            WriteLineNumber(o, 0d);
            WriteLineText(o, "20");
            WriteLineNumber(o, 0d);
            WriteLineText(o, "30");
            WriteLineText(o, "0");
            WriteLineText(o, ResolveToken(1314));
            WriteLineText(o, ResolveToken(120));
            WriteLineText(o, "10");
            WriteLineNumber(o, 6312.424494129642);
            WriteLineText(o, "20");
            WriteLineNumber(o, 1620.102583137866);
            WriteLineText(o, "30");
            WriteLineText(o, ResolveToken(1330));
            WriteLineText(o, ResolveToken(1314));
            WriteLineText(o, ResolveToken(1346));
            WriteLineText(o, "10");
            WriteLineNumber(o, 0d);
            WriteLineText(o, "20");
            WriteLineNumber(o, 0d);
            WriteLineText(o, ResolveToken(1314));
            WriteLineText(o, ResolveToken(1364));
            WriteLineText(o, "10");
            WriteLineNumber(o, 6312.424494129642);
            WriteLineText(o, "20");
            WriteNumber(o, 1620.102583137866);
            WriteText(o, ResolveToken(1382));
            WriteLineText(o, "0");
            WriteLineText(o, ResolveToken(16));
            WriteLineText(o, ResolveToken(154));
            WriteLineText(o, ResolveToken(82));
        }

        /// <summary>
        /// DXF结束数据区写入字符串
        /// </summary>
        /// <param name="o"></param>
        void WriteClosingSection(StreamWriter o)
        {
            // Each pair starts with group code 0, which in DXF introduces a new item; the item
            // names come from ResolveToken.
            WriteLineText(o, "0");
            WriteLineText(o, ResolveToken(138));
            WriteLineText(o, "0");
            WriteLineText(o, ResolveToken(2226));
        }

        /// <summary>
        /// The index (1 to 255) whose colour in DXFColorValueReader's table is nearest to the given
        /// one, by the largest difference of its red, green and blue; the first of equally near
        /// ones, so red gives 1 and black the dark grey 250. Index 0 stands for "by block".
        /// </summary>
        static string ColorIndex(Color color)
        {
            // index stays null if the table holds no key other than "0"; StreamWriter.WriteLine
            // then writes that null as an empty line after group code 62.
            string index = null;
            int best = int.MaxValue;
            foreach (KeyValuePair<string, Color> aci in DXFColorValueReader.ACIandColor)
            {
                // Distance is the largest single channel difference, not a sum: a target of
                // (200,10,10) against a table colour of (255,0,0) gives max(55,10,10) = 55.
                int d = Math.Max(Math.Abs(aci.Value.R - color.R), Math.Max(Math.Abs(aci.Value.G - color.G), Math.Abs(aci.Value.B - color.B)));
                // Key "0" is never chosen, and the strict < keeps the earliest of equally near
                // entries in the table's enumeration order.
                if (aci.Key != "0" && d < best)
                {
                    index = aci.Key;
                    best = d;
                }
            }
            return index;
        }

        /// <summary>
        /// DXF点写入函数
        /// </summary>
        /// <param name="o"></param>
        void WritePoints(StreamWriter o,List<DXFPoint> s, ref long lastNo)
        {
            // An empty list writes nothing and leaves lastNo unchanged.
            int i = 0;
            string no = "";
            for (i = 0; i < s.Count; i++)
            {
                // Each point is a fixed run of pairs: entity type, handle, two token lines,
                // AcDbEntity marker, layer, colour, AcDbPoint marker, then X, Y and Z.
                o.WriteLine("0");
                o.WriteLine("POINT");
                o.WriteLine("5");
                // Handle example: lastNo 255 gives "ff", upper-cased to "FF", and lastNo becomes
                // 256 for the next entity of any type.
                no = System.Convert.ToString(lastNo, 16);
                no = no.ToUpper();
                lastNo = lastNo + 1;
                o.WriteLine(no);
                o.WriteLine(ResolveToken(2246));
                o.WriteLine(ResolveToken(2256));
                o.WriteLine("100");
                o.WriteLine("AcDbEntity");
                o.WriteLine("8");
                // A blank or whitespace-only layer name is written as layer "0"; Trim is called on
                // LayerName, so a null name throws here.
                if (s[i].LayerName.Trim() == "")
                {
                    o.WriteLine("0");
                }
                else
                {
                    o.WriteLine(s[i].LayerName);
                }
                o.WriteLine("62");
                // Group code 62 takes a colour index, the one whose colour in the reader's table
                // is nearest.
                o.WriteLine(ColorIndex(s[i].LayerColor));
                o.WriteLine("100");
                o.WriteLine("AcDbPoint");
                o.WriteLine("10");
                // Coordinates are written with six decimals through ToString, which uses the
                // current culture's decimal separator.
                o.WriteLine(s[i].Point.X.ToString("0.000000"));
                o.WriteLine("20");
                o.WriteLine(s[i].Point.Y.ToString("0.000000"));
                o.WriteLine("30");
                o.WriteLine(s[i].Point.Z.ToString("0.000000"));
            }
        }

        /// <summary>
        /// DXF文本写入函数
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="lastNo"></param>
        void WriteTexts(StreamWriter o,List<DXFText> s, ref long lastNo)
        {
            int i = 0;
            string no = "";
            for (i = 0; i < s.Count; i++)
            {
                // Text entities use the same lead-in as points, with the insertion point read from
                // Position.
                o.WriteLine("0");
                o.WriteLine("TEXT");
                o.WriteLine("5");
                no = System.Convert.ToString(lastNo, 16);
                no = no.ToUpper();
                lastNo = lastNo + 1;
                o.WriteLine(no);
                o.WriteLine(ResolveToken(2246));
                o.WriteLine(ResolveToken(2256));
                o.WriteLine("100");
                o.WriteLine("AcDbEntity");
                o.WriteLine("8");
                if (s[i].LayerName.Trim() == "")
                {
                    o.WriteLine("0");
                }
                else
                {
                    o.WriteLine(s[i].LayerName);
                }
                o.WriteLine("62");
                o.WriteLine(ColorIndex(s[i].LayerColor));
                o.WriteLine("100");
                o.WriteLine("AcDbText");
                o.WriteLine("10");
                o.WriteLine(s[i].Position.X.ToString("0.000000"));
                o.WriteLine("20");
                o.WriteLine(s[i].Position.Y.ToString("0.000000"));
                o.WriteLine("30");
                o.WriteLine(s[i].Position.Z.ToString("0.000000"));
                o.WriteLine("40");
                // The height is rounded to six decimals first, so 12.3456789 becomes 12.345679,
                // while zero, a negative value or anything below 0.0000005 falls back to 20.
                double d = double.Parse(s[i].TextHeight.ToString("0.000000"));
                if (d > 0)
                {
                    o.WriteLine(d.ToString("0.000000"));
                }
                else
                {
                    o.WriteLine("20.000000");
                }
                o.WriteLine("1");
                // The string itself is written after the angle, following the second
                // ResolveToken(518) line.
                o.WriteLine(ResolveToken(518));
                o.WriteLine("50");
                // The angle is written as stored, with no unit conversion.
                o.WriteLine(s[i].Angle.ToString("0.000000"));
                o.WriteLine(ResolveToken(518));
                string ss = "";
                // Every two-character sequence backslash-P is removed with nothing put in its
                // place, so "A\PB" is written as "AB".
                ss = (s[i].Text).Replace("\\P", "");
                o.WriteLine(ss);
                // A second AcDbText subclass marker closes each text entity.
                o.WriteLine("100");
                o.WriteLine("AcDbText");
            }
        }
        /// <summary>
        /// DXF直线写入函数
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="lastNo"></param>
        void WriteLines(StreamWriter o, List<DXFLine> s, ref long lastNo)
        {
            // Returns at once for an empty list; the loop would write nothing in that case anyway.
            if (s.Count == 0) return;
            int i = 0;
            for (i = 0; i < s.Count; i++)
            {
                o.WriteLine("0");
                o.WriteLine("LINE");
                o.WriteLine("5");
                string no="";
                no=System.Convert.ToString(lastNo,16);
                no=no.ToUpper();
                lastNo =lastNo + 1;
                o.WriteLine(no);
                o.WriteLine(ResolveToken(2246));
                o.WriteLine("21");
                o.WriteLine("100");
                o.WriteLine("AcDbEntity");
                o.WriteLine("8");
                if (s[i].LayerName.Trim() == "")
                {
                    o.WriteLine("0");
                }
                else
                {
                    o.WriteLine(s[i].LayerName);
                }
                o.WriteLine("62");
                o.WriteLine(ColorIndex(s[i].LayerColor));
                o.WriteLine("100");
                o.WriteLine("AcDbLine");
                o.WriteLine("10");
                o.WriteLine(s[i].StartPoint.X.ToString("0.000000"));
                o.WriteLine("20");
                o.WriteLine(s[i].StartPoint.Y.ToString("0.000000"));
                o.WriteLine("30");
                // Both ends are written with a Z of 0; only X and Y are read from StartPoint and
                // EndPoint.
                o.WriteLine("0");
                o.WriteLine("11");
                o.WriteLine(s[i].EndPoint.X.ToString("0.000000"));
                o.WriteLine("21");
                o.WriteLine(s[i].EndPoint.Y.ToString("0.000000"));
                o.WriteLine("31");
                o.WriteLine("0");
            }
        }
        /// <summary>
        /// DXF多段线写入函数
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="lastNo"></param>
        void WriteLwPolylines(StreamWriter o, List<DXFLWPolyline> s, ref long lastNo)
        {
            // Each DXFLWPolyline becomes one LWPOLYLINE entity, and its vertex count, written
            // before the vertices, is NodePoint.Length.
            if (s.Count == 0) return;
            int i = 0; 
            for (i = 0; i < s.Count; i++)
            {
                o.WriteLine("0");
                o.WriteLine("LWPOLYLINE");
                o.WriteLine("5");
                string no = "";
                no = System.Convert.ToString(lastNo, 16);
                no = no.ToUpper();
                lastNo = lastNo + 1;
                o.WriteLine(no);
                o.WriteLine(ResolveToken(2246));
                o.WriteLine("21");
                o.WriteLine("100");
                o.WriteLine("AcDbEntity");
                o.WriteLine("8");
                if (s[i].LayerName.Trim() == "")
                {
                    o.WriteLine("0");
                }
                else
                {
                    o.WriteLine(s[i].LayerName);
                }
                o.WriteLine("62");
                o.WriteLine(ColorIndex(s[i].LayerColor));
                o.WriteLine("100");
                o.WriteLine("AcDbPolyline");
                // Between the subclass marker and the vertices comes a fixed run: a token, the
                // vertex count, three more tokens and a 0.
                o.WriteLine(ResolveToken(2332));
                o.WriteLine(s[i].NodePoint.Length.ToString());
                o.WriteLine(ResolveToken(2342));
                o.WriteLine(ResolveToken(2352));
                o.WriteLine(ResolveToken(2368));
                o.WriteLine("0");
                // Vertices are written in array order as repeated 10/20 pairs holding only X and
                // Y.
                for (int j = 0; j < s[i].NodePoint.Length; j++)
                {
                    o.WriteLine("10");
                    o.WriteLine(s[i].NodePoint[j].X.ToString("0.000000"));
                    o.WriteLine("20");
                    o.WriteLine(s[i].NodePoint[j].Y.ToString("0.000000"));  
                }
            }
        }
        /// <summary>
        /// DXF多段线写入函数
        /// </summary>
        /// <param name="o"></param>
        /// <param name="s"></param>
        /// <param name="lastNo"></param>
        void WritePolylines(StreamWriter o, List<DXFPolyline> s, ref long lastNo)
        {
            // DXFPolyline items are written as LWPOLYLINE entities with the same layout as
            // WriteLwPolylines, taking their vertices from Vertexs.
            if (s.Count == 0)
                return;
            int i = 0;
            // Any exception ends the whole loop and is passed on to the caller. An entity that was
            // half written stays in the stream, and the polylines after it are skipped, but lastNo
            // has already advanced for the failed one.
            try
            {
                for (i = 0; i < s.Count; i++)
                {
                    o.WriteLine("0");
                    o.WriteLine("LWPOLYLINE");
                    o.WriteLine("5");
                    string no = "";
                    no = System.Convert.ToString(lastNo, 16);
                    no = no.ToUpper();
                    lastNo = lastNo + 1;
                    o.WriteLine(no);
                    o.WriteLine(ResolveToken(2246));
                    o.WriteLine("21");
                    o.WriteLine("100");
                    o.WriteLine("AcDbEntity");
                    o.WriteLine("8");
                    if (s[i].LayerName.Trim() == "")
                    {
                        o.WriteLine("0");
                    }
                    else
                    {
                        o.WriteLine(s[i].LayerName);
                    }
                    o.WriteLine("62");
                    o.WriteLine(ColorIndex(s[i].LayerColor));
                    o.WriteLine("100");
                    o.WriteLine("AcDbPolyline");
                    o.WriteLine(ResolveToken(2332));
                    // Vertexs is read once, so the written count and the vertex loop use the same
                    // array.
                    DXFVertex[] vartx = s[i].Vertexs;
                    o.WriteLine(vartx.Length.ToString());
                    o.WriteLine(ResolveToken(2342));
                    o.WriteLine(ResolveToken(2352));
                    o.WriteLine(ResolveToken(2368));
                    o.WriteLine("0");
                    for (int j = 0; j < vartx.Length; j++)
                    {
                        o.WriteLine("10");
                        o.WriteLine(vartx[j].X.ToString("0.000000"));
                        o.WriteLine("20");
                        o.WriteLine(vartx[j].Y.ToString("0.000000"));
                    }
                }
            }
            catch
            {
                // A throw without an operand passes the exception on with its original stack
                // trace.
                throw;
            }
        }
    }
}
