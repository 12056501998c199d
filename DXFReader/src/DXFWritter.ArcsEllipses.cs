/*
 * Writes arc and ellipse entities as text lines, alternating constant lines taken from
 * StringTable.BoxingHelper with the entity's own values in a fixed order. Arcs go to a
 * StreamWriter the caller owns and share a handle counter passed by reference. Ellipses are
 * appended to the end of the file at a given path through a writer this code opens and closes
 * itself, so they land after whatever that file already holds.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DXFReader
{
    public partial class DXFWritter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteArcs(StreamWriter writer, List<DXFArc> arcs, ref long handle)
        {
            // An empty list writes nothing and leaves the handle unchanged.
            if (arcs.Count <= 0) return;
            for (int x = 0; x < arcs.Count; x++)
            {
                writer.WriteLine(StringTable.BoxingHelper.GetString(938));
                // This test is the same one that guards the angle lines below, so the header
                // string chosen here always agrees with whether angles follow.
                if (arcs[x].StartAngle == 0d && arcs[x].EndAngle == 0d)
                    writer.WriteLine(StringTable.BoxingHelper.GetString(268));
                else
                    writer.WriteLine(StringTable.BoxingHelper.GetString(258));
                writer.WriteLine(StringTable.BoxingHelper.GetString(2236));
                // The handle is formatted before the increment, so each arc gets a distinct value
                // and the caller sees the next free one. Example: handle 255 writes "FF" and
                // leaves handle at 256.
                string str = Convert.ToString(handle, 16);
                str = str.ToUpper();
                ++handle;
                writer.WriteLine(str);
                writer.WriteLine(StringTable.BoxingHelper.GetString(2246));
                writer.WriteLine(StringTable.BoxingHelper.GetString(538));
                writer.WriteLine(StringTable.BoxingHelper.GetString(904));
                writer.WriteLine(StringTable.BoxingHelper.GetString(914));
                // A name that is empty or only whitespace is replaced by a fixed table string. Any
                // other name is written untrimmed, exactly as stored.
                if (arcs[x].LayerName.Trim() == "")
                {
                    writer.WriteLine(StringTable.BoxingHelper.GetString(972));
                    writer.WriteLine(StringTable.BoxingHelper.GetString(174));
                }
                else
                {
                    writer.WriteLine(StringTable.BoxingHelper.GetString(972));
                    writer.WriteLine(arcs[x].LayerName);
                }
                writer.WriteLine(StringTable.BoxingHelper.GetString(982));
                writer.WriteLine(StringTable.BoxingHelper.GetString(948));
                writer.WriteLine(StringTable.BoxingHelper.GetString(2264));
                // The colour is written as its colour index, as the other entity writers do.
                writer.WriteLine(ColorIndex(arcs[x].LayerColor));
                writer.WriteLine(StringTable.BoxingHelper.GetString(904));
                writer.WriteLine(StringTable.BoxingHelper.GetString(700));
                writer.WriteLine(StringTable.BoxingHelper.GetString(992));
                // Numbers use a format string from the table with the current culture, since no
                // culture is passed.
                writer.WriteLine(arcs[x].Center.X.ToString(StringTable.BoxingHelper.GetString(1032)));
                writer.WriteLine(StringTable.BoxingHelper.GetString(1002));
                writer.WriteLine(arcs[x].Center.Y.ToString(StringTable.BoxingHelper.GetString(1032)));
                writer.WriteLine(StringTable.BoxingHelper.GetString(1012));
                writer.WriteLine(StringTable.BoxingHelper.GetString(1320));
                writer.WriteLine(StringTable.BoxingHelper.GetString(1022));
                writer.WriteLine(arcs[x].Radiu.ToString(StringTable.BoxingHelper.GetString(1032)));
                // Angles are written as stored, with no unit conversion, unlike the ellipse angles
                // below.
                if (arcs[x].StartAngle != 0d || arcs[x].EndAngle != 0d)
                {
                    writer.WriteLine(StringTable.BoxingHelper.GetString(904));
                    writer.WriteLine(StringTable.BoxingHelper.GetString(2378));
                    writer.WriteLine(StringTable.BoxingHelper.GetString(1040));
                    writer.WriteLine(arcs[x].StartAngle.ToString(StringTable.BoxingHelper.GetString(1032)));
                    writer.WriteLine(StringTable.BoxingHelper.GetString(1050));
                    writer.WriteLine(arcs[x].EndAngle.ToString(StringTable.BoxingHelper.GetString(1032)));
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendEllipses(string path, List<DXFEllipse> ellipses, int unused)
        {
            if (ellipses.Count <= 0) return;
            // FileMode.Append creates the file if it is missing and positions writes at its end.
            FileStream fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
            StreamWriter streamWriter = new StreamWriter(fileStream);
            for (int index = 0; index < ellipses.Count; ++index)
            {
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(938));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(258));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(188));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(948));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(904));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(914));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(972));
                // Unlike arcs, the layer name is written as is, even when blank.
                streamWriter.WriteLine(ellipses[index].LayerName);
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(982));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(948));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(904));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(700));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(992));
                // The centre coordinates use the default ToString rather than the table format
                // string used for the other values.
                streamWriter.WriteLine(ellipses[index].Center.X);
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(1002));
                streamWriter.WriteLine(ellipses[index].Center.Y);
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(2396));
                streamWriter.WriteLine(ellipses[index].Delta.X.ToString(StringTable.BoxingHelper.GetString(1032)));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(2406));
                streamWriter.WriteLine(ellipses[index].Delta.Y.ToString(StringTable.BoxingHelper.GetString(1032)));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(1022));
                streamWriter.WriteLine(ellipses[index].Radio.ToString(StringTable.BoxingHelper.GetString(1032)));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(2416));
                // Stored angles are treated as degrees and written in radians. Example: 90 gives
                // 90 × π / 180 ≈ 1.5708.
                streamWriter.WriteLine((ellipses[index].StartAngle * Math.PI / 180.0).ToString(StringTable.BoxingHelper.GetString(1032)));
                streamWriter.WriteLine(StringTable.BoxingHelper.GetString(2426));
                streamWriter.WriteLine((ellipses[index].EndAngle * Math.PI / 180.0).ToString(StringTable.BoxingHelper.GetString(1032)));
            }
            // Closing the StreamWriter flushes its buffered lines into the file.
            streamWriter.Close();
            fileStream.Close();
        }
    }
}
