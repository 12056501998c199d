using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Parts.Tests.ChartENC
{
    /// <summary>
    /// Writes small S-57 files in the ISO/IEC 8211 encoding: a cell or update (DSID, DSPM and a vector
    /// record with 2-D coordinates) and a catalogue (CATD records).
    /// </summary>
    internal static class S57Files
    {
        const char UT = '\x1f', FT = '\x1e';

        // Field tag, array descriptor, format controls.
        static readonly string[][] Fields =
        {
            new[] { "0001", "", "(b12)" },
            new[] { "DSID", "RCNM!RCID!EXPP!INTU!DSNM!EDTN!UPDN!UADT!ISDT!STED!PRSP!PSDN!PRED!PROF!AGEN!COMT", "(b11,b14,2b11,3A,2A(8),R(4),b11,2A,b11,b12,A)" },
            new[] { "DSPM", "RCNM!RCID!HDAT!VDAT!SDAT!CSCL!DUNI!HUNI!PUNI!COUN!COMF!SOMF!COMT", "(b11,b14,3b11,b14,4b11,2b14,A)" },
            new[] { "VRID", "RCNM!RCID!RVER!RUIN", "(b11,b14,b12,b11)" },
            new[] { "SG2D", "*YCOO!XCOO", "(2b24)" },
            new[] { "CATD", "RCNM!RCID!FILE!LFIL!VOLM!IMPL!SLAT!WLON!NLAT!ELON!CRCS!COMT", "(A(2),I(10),3A,A(3),4R,2A)" },
        };

        /// <summary>
        /// A cell (update 0) or an update file: its name with extension, edition, update number, dates,
        /// agency, scale, and corners (lat, lon in degrees) of its one vector record.
        /// </summary>
        public static void Cell(string path, string edition, string update, string issueDate, string updateDate,
            int agency, int scale, double south, double west, double north, double east)
        {
            List<byte[]> records = new List<byte[]>();
            byte[] dsid = Concat(B(10, 1), B(1, 4), B(1, 1), B(update == "0" ? 1 : 2, 1), A(Path.GetFileName(path)), A(edition), A(update),
                Fixed(updateDate, 8), Fixed(issueDate, 8), Fixed("03.1", 4), B(1, 1), A(""), A(""), B(1, 1), B(agency, 2), A(""));
            byte[] dspm = Concat(B(20, 1), B(1, 4), B(2, 1), B(17, 1), B(23, 1), B(scale, 4), B(1, 1), B(1, 1), B(1, 1), B(1, 1),
                B(10000000, 4), B(10, 4), A(""));
            records.Add(Record(new[] { "0001", "DSID", "DSPM" }, new[] { B(1, 2), dsid, dspm }));
            byte[] points = Concat(Coordinate(south), Coordinate(west), Coordinate(north), Coordinate(east));
            records.Add(Record(new[] { "0001", "VRID", "SG2D" }, new[] { B(2, 2), Concat(B(110, 1), B(1, 4), B(1, 2), B(1, 1)), points }));
            Write(path, records);
        }

        /// <summary>A catalogue listing the files (paths relative to it) with their implementation (BIN, ASC).</summary>
        public static void Catalogue(string path, params string[] fileAndImpl)
        {
            List<byte[]> records = new List<byte[]>();
            for (int i = 0; i < fileAndImpl.Length; i += 2)
            {
                byte[] catd = Concat(Fixed("CD", 2), Fixed((i / 2 + 1).ToString("D10"), 10), A(fileAndImpl[i]), A(""), A("V01X01"),
                    Fixed(fileAndImpl[i + 1], 3), A(""), A(""), A(""), A(""), A(""), A(""));
                records.Add(Record(new[] { "0001", "CATD" }, new[] { B(i / 2 + 1, 2), catd }));
            }
            Write(path, records);
        }

        static byte[] Coordinate(double degrees)
        {
            return B((long)Math.Round(degrees * 10000000), 4);
        }

        static void Write(string path, List<byte[]> records)
        {
            List<string> tags = new List<string> { "0000" };
            List<byte[]> values = new List<byte[]> { Encoding.ASCII.GetBytes("0000;&   " + "S-57" + FT) };
            foreach (string[] field in Fields)
            {
                tags.Add(field[0]);
                string controls = field[0] == "0001" ? "0100;&   " : "1600;&   ";
                values.Add(Encoding.ASCII.GetBytes(controls + field[0] + UT + field[1] + UT + field[2] + FT));
            }
            using (FileStream stream = File.Create(path))
            {
                byte[] ddr = Build(true, tags.ToArray(), values.ToArray());
                stream.Write(ddr, 0, ddr.Length);
                foreach (byte[] record in records)
                    stream.Write(record, 0, record.Length);
            }
        }

        static byte[] Record(string[] tags, byte[][] values)
        {
            for (int i = 0; i < values.Length; i++)
                values[i] = Concat(values[i], new[] { (byte)FT });
            return Build(false, tags, values);
        }

        static byte[] Build(bool descriptive, string[] tags, byte[][] values)
        {
            StringBuilder directory = new StringBuilder();
            int position = 0;
            for (int i = 0; i < tags.Length; i++)
            {
                directory.Append(tags[i]).Append(values[i].Length.ToString("D3")).Append(position.ToString("D4"));
                position += values[i].Length;
            }
            directory.Append(FT);
            int baseAddress = 24 + directory.Length;
            int length = baseAddress + position;
            string leader = length.ToString("D5") + (descriptive ? "3LE1 09" : " D     ") + baseAddress.ToString("D5")
                + (descriptive ? " ! " : "   ") + "3404";
            List<byte[]> parts = new List<byte[]> { Encoding.ASCII.GetBytes(leader + directory) };
            parts.AddRange(values);
            return Concat(parts.ToArray());
        }

        static byte[] A(string text)
        {
            return Encoding.ASCII.GetBytes(text + UT);
        }

        static byte[] Fixed(string text, int width)
        {
            return Encoding.ASCII.GetBytes(text.PadRight(width).Substring(0, width));
        }

        static byte[] B(long value, int size)
        {
            byte[] bytes = new byte[size];
            for (int i = 0; i < size; i++)
                bytes[i] = (byte)(value >> (8 * i));
            return bytes;
        }

        static byte[] Concat(params byte[][] parts)
        {
            List<byte> all = new List<byte>();
            foreach (byte[] part in parts)
                all.AddRange(part);
            return all.ToArray();
        }
    }
}
