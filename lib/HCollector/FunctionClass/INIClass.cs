using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// Reads and writes an INI file ("[section]" lines, then "key=value" lines) in managed code, with the
    /// behaviour of the Windows profile functions: the file is read on every call, section and key names
    /// match without regard to case, a missing key reads as the default (empty), and a write creates the
    /// file, the section or the key as needed. A write with no section or key name does nothing.
    /// Files are written in UTF-8. As the profile functions do, reads and writes of one process take turns,
    /// so that a read-modify-write never reads a file another thread is rewriting.
    /// </summary>
    public class INIClass
    {
        private static readonly object turn = new object();
        private string path;

        public INIClass(string INIPath)
        {
            path = INIPath;
        }

        public string ReadString(string section, string key)
        {
            return ReadString(section, key, "");
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(key) || !File.Exists(path))
            {
                return defaultValue;
            }
            string[] lines;
            lock (turn)
            {
                lines = File.ReadAllLines(path, Encoding.UTF8);
            }
            int start = FindSection(lines, section);
            if (start < 0)
            {
                return defaultValue;
            }
            for (int i = start + 1; i < lines.Length && !IsSection(lines[i]); i++)
            {
                string value;
                if (MatchKey(lines[i], key, out value))
                {
                    return value;
                }
            }
            return defaultValue;
        }

        public string IniReadValue(string section, string key)
        {
            return ReadString(section, key, "");
        }

        public void WriteValue(string section, string key, string value)
        {
            if (string.IsNullOrEmpty(section) || string.IsNullOrEmpty(key))
            {
                return;
            }
            lock (turn)
            {
                List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
                string entry = key + "=" + (value ?? "");
                int start = FindSection(lines.ToArray(), section);
                if (start < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(entry);
                }
                else
                {
                    int end = start + 1;
                    bool found = false;
                    for (; end < lines.Count && !IsSection(lines[end]); end++)
                    {
                        string old;
                        if (MatchKey(lines[end], key, out old))
                        {
                            lines[end] = entry;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // After the section's last entry, before any blank lines that close it.
                        while (end > start + 1 && lines[end - 1].Trim().Length == 0)
                        {
                            end--;
                        }
                        lines.Insert(end, entry);
                    }
                }
                File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
            }
        }

        public void WriteString(string section, string key, string value)
        {
            WriteValue(section, key, value);
        }

        public void IniWriteValue(string section, string key, string value)
        {
            WriteValue(section, key, value);
        }

        private static bool IsSection(string line)
        {
            string t = line.Trim();
            return t.StartsWith("[") && t.EndsWith("]");
        }

        private static int FindSection(string[] lines, string section)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static bool MatchKey(string line, string key, out string value)
        {
            value = null;
            int eq = line.IndexOf('=');
            if (eq < 0 || line.TrimStart().StartsWith(";"))
            {
                return false;
            }
            if (!string.Equals(line.Substring(0, eq).Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            value = line.Substring(eq + 1).Trim();
            return true;
        }
    }
}
