using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace S57Reader
{
    /// <summary>
    /// Part of the chart engine stand-in (see MapManager.cs): reads an ISO/IEC 8211 file, the encoding of
    /// S-57 cells, updates and catalogues. The data descriptive record gives each field's subfield labels
    /// and formats; a data record's field is decoded with them on request. Only lexical levels 0 and 1
    /// (one byte a character) are read.
    /// </summary>
    internal sealed class Iso8211File
    {
        const byte UnitTerminator = 0x1f;
        const byte FieldTerminator = 0x1e;

        sealed class FieldDefinition
        {
            public string[] Labels;
            public bool Repeating;
            public List<string> Formats = new List<string>();
        }

        readonly Dictionary<string, FieldDefinition> definitions = new Dictionary<string, FieldDefinition>();

        /// <summary>The data records: each a list of (tag, raw field bytes), in file order.</summary>
        public readonly List<List<KeyValuePair<string, byte[]>>> Records = new List<List<KeyValuePair<string, byte[]>>>();

        public static Iso8211File Read(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            Iso8211File file = new Iso8211File();
            int offset = 0;
            bool first = true;
            while (offset + 24 <= data.Length)
            {
                int length = Number(data, offset, 5);
                if (length < 24 || offset + length > data.Length)
                    throw new InvalidDataException("bad ISO 8211 record length");
                List<KeyValuePair<string, byte[]>> fields = ReadFields(data, offset, length);
                if (first)
                {
                    if (data[offset + 6] != (byte)'L')
                        throw new InvalidDataException("no ISO 8211 data descriptive record");
                    int controlLength = Number(data, offset + 10, 2);
                    foreach (KeyValuePair<string, byte[]> field in fields)
                        file.Define(field.Key, field.Value, controlLength);
                    first = false;
                }
                else
                {
                    file.Records.Add(fields);
                }
                offset += length;
            }
            if (first)
                throw new InvalidDataException("empty ISO 8211 file");
            return file;
        }

        static int Number(byte[] data, int offset, int count)
        {
            int value;
            if (!int.TryParse(Encoding.ASCII.GetString(data, offset, count), NumberStyles.None, CultureInfo.InvariantCulture, out value))
                throw new InvalidDataException("bad ISO 8211 leader");
            return value;
        }

        static List<KeyValuePair<string, byte[]>> ReadFields(byte[] data, int record, int length)
        {
            int baseAddress = Number(data, record + 12, 5);
            int sizeLength = data[record + 20] - '0';
            int sizePosition = data[record + 21] - '0';
            int sizeTag = data[record + 23] - '0';
            int entry = sizeTag + sizeLength + sizePosition;
            List<KeyValuePair<string, byte[]>> fields = new List<KeyValuePair<string, byte[]>>();
            for (int at = record + 24; at + entry <= record + baseAddress && data[at] != FieldTerminator; at += entry)
            {
                string tag = Encoding.ASCII.GetString(data, at, sizeTag);
                int fieldLength = Number(data, at + sizeTag, sizeLength);
                int position = Number(data, at + sizeTag + sizeLength, sizePosition);
                int start = record + baseAddress + position;
                if (start + fieldLength > record + length)
                    throw new InvalidDataException("ISO 8211 field beyond its record");
                byte[] value = new byte[fieldLength];
                Array.Copy(data, start, value, 0, fieldLength);
                fields.Add(new KeyValuePair<string, byte[]>(tag, value));
            }
            return fields;
        }

        /// <summary>A field description: controls, name, array descriptor and format controls.</summary>
        void Define(string tag, byte[] description, int controlLength)
        {
            if (tag == "0000" || description.Length <= controlLength)
                return;
            string text = Encoding.ASCII.GetString(description, controlLength, description.Length - controlLength).TrimEnd((char)FieldTerminator);
            string[] parts = text.Split((char)UnitTerminator);
            if (parts.Length < 3)
                return;
            FieldDefinition definition = new FieldDefinition();
            string labels = parts[1];
            definition.Repeating = labels.StartsWith("*");
            definition.Labels = labels.TrimStart('*').Split('!');
            Expand(parts[2].Trim(), definition.Formats);
            definitions[tag] = definition;
        }

        /// <summary>Expands "(b11,2A,A(8),3(b24))" into one format per subfield.</summary>
        static void Expand(string formats, List<string> result)
        {
            formats = formats.Trim();
            while (formats.StartsWith("(") && formats.EndsWith(")") && Closing(formats, 0) == formats.Length - 1)
                formats = formats.Substring(1, formats.Length - 2);
            int depth = 0, start = 0;
            for (int i = 0; i <= formats.Length; i++)
            {
                if (i < formats.Length && formats[i] == '(') depth++;
                else if (i < formats.Length && formats[i] == ')') depth--;
                else if (i == formats.Length || (formats[i] == ',' && depth == 0))
                {
                    string item = formats.Substring(start, i - start).Trim();
                    start = i + 1;
                    if (item.Length == 0)
                        continue;
                    int digits = 0;
                    while (digits < item.Length && char.IsDigit(item[digits]))
                        digits++;
                    int repeat = digits > 0 ? int.Parse(item.Substring(0, digits), CultureInfo.InvariantCulture) : 1;
                    string one = item.Substring(digits);
                    for (int n = 0; n < repeat; n++)
                    {
                        if (one.StartsWith("("))
                            Expand(one, result);
                        else
                            result.Add(one);
                    }
                }
            }
        }

        static int Closing(string text, int open)
        {
            int depth = 0;
            for (int i = open; i < text.Length; i++)
            {
                if (text[i] == '(') depth++;
                else if (text[i] == ')' && --depth == 0) return i;
            }
            return -1;
        }

        /// <summary>
        /// The subfield values of a field, label to value, one dictionary per repetition (one for a field
        /// that doesn't repeat). Texts are strings, binary integers longs, bit fields byte arrays.
        /// </summary>
        public List<Dictionary<string, object>> Decode(string tag, byte[] value)
        {
            FieldDefinition definition;
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            if (!definitions.TryGetValue(tag, out definition) || definition.Formats.Count == 0)
                return rows;
            int at = 0;
            int end = value.Length;
            if (end > 0 && value[end - 1] == FieldTerminator)
                end--;
            do
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                for (int i = 0; i < definition.Labels.Length && at < end; i++)
                {
                    string format = definition.Formats[Math.Min(i, definition.Formats.Count - 1)];
                    row[definition.Labels[i]] = Subfield(format, value, ref at, end);
                }
                rows.Add(row);
            }
            while (definition.Repeating && at < end);
            return rows;
        }

        static object Subfield(string format, byte[] value, ref int at, int end)
        {
            char kind = format[0];
            if (kind == 'b' && format.Length >= 3)
            {
                bool signed = format[1] == '2';
                int size = format[2] - '0';
                long number = 0;
                for (int i = size - 1; i >= 0; i--)
                    number = (number << 8) | value[at + i];
                if (signed && size < 8 && (number & (1L << (size * 8 - 1))) != 0)
                    number -= 1L << (size * 8);
                at += size;
                return number;
            }
            int width = -1;
            int open = format.IndexOf('(');
            if (open > 0)
                width = int.Parse(format.Substring(open + 1, format.Length - open - 2), CultureInfo.InvariantCulture);
            if (kind == 'B')
            {
                byte[] bits = new byte[width / 8];
                Array.Copy(value, at, bits, 0, bits.Length);
                at += bits.Length;
                return bits;
            }
            int start = at;
            int count;
            if (width >= 0)
            {
                count = Math.Min(width, end - at);
                at += count;
            }
            else
            {
                while (at < end && value[at] != UnitTerminator)
                    at++;
                count = at - start;
                if (at < end)
                    at++;
            }
            return Encoding.GetEncoding("iso-8859-1").GetString(value, start, count);
        }

        /// <summary>The first repetition of the first field with the tag, or null.</summary>
        public Dictionary<string, object> First(string tag)
        {
            foreach (List<KeyValuePair<string, byte[]>> record in Records)
                foreach (KeyValuePair<string, byte[]> field in record)
                    if (field.Key == tag)
                    {
                        List<Dictionary<string, object>> rows = Decode(tag, field.Value);
                        return rows.Count > 0 ? rows[0] : null;
                    }
            return null;
        }

        public static string Text(Dictionary<string, object> row, string label)
        {
            object value;
            return row != null && row.TryGetValue(label, out value) && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture).Trim() : "";
        }

        public static long Integer(Dictionary<string, object> row, string label)
        {
            object value;
            if (row == null || !row.TryGetValue(label, out value) || value == null)
                return 0;
            if (value is long)
                return (long)value;
            long number;
            return long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : 0;
        }
    }
}
