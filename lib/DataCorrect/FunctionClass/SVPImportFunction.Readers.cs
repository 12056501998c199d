using System;
using System.Collections.Generic;
using System.IO;

namespace DataCorrect.FunctionClass
{
    public partial class SVPImportFunction
    {
        /// <summary>
        /// Reads a Valeport VP2 profile in its VPD text layout: "KEY=VALUE" header lines
        /// (LATITUDE, LONGITUDE, TIME_STAMP) up to a "[DATA]" line, a tab-separated row of column
        /// titles, then one tab-separated row a sample. Depth and sound velocity are found by their
        /// titles (DEPTH, SOUND VELOCITY), temperature and salinity likewise when present.
        /// Returns null when the file can't be read or has no depth and velocity columns.
        /// </summary>
        private static ProfileStruct ReadVP2VPD(string fileName)
        {
            try
            {
                string[] lines = File.ReadAllLines(fileName);
                ProfileStruct profile = new ProfileStruct();
                profile.Name = Path.GetFileNameWithoutExtension(fileName);
                profile.FilePath = fileName;
                int data = Array.FindIndex(lines, l => l.Trim().ToUpperInvariant() == "[DATA]");
                for (int i = 0; i < (data < 0 ? lines.Length : data); i++)
                {
                    string[] pair = lines[i].Split(new char[] { '=' }, 2);
                    if (pair.Length < 2)
                    {
                        continue;
                    }
                    string key = pair[0].Trim().ToUpperInvariant();
                    if (key == "LATITUDE")
                    {
                        profile.B = double.Parse(pair[1]);
                    }
                    else if (key == "LONGITUDE")
                    {
                        profile.L = double.Parse(pair[1]);
                    }
                    else if (key == "TIME_STAMP")
                    {
                        profile.Time = ParseDateTime(pair[1]);
                    }
                }
                if (data < 0 || data + 1 >= lines.Length)
                {
                    return null;
                }
                string[] titles = lines[data + 1].ToUpperInvariant().Split('\t');
                int depth = Array.FindIndex(titles, t => t.Contains("DEPTH"));
                int velocity = Array.FindIndex(titles, t => t.Contains("SOUND VELOCITY"));
                int temperature = Array.FindIndex(titles, t => t.Contains("TEMPERATURE"));
                int salinity = Array.FindIndex(titles, t => t.Contains("SALINITY"));
                if (depth < 0 || velocity < 0)
                {
                    return null;
                }
                List<ProfileNodeStruct> nodes = new List<ProfileNodeStruct>();
                for (int i = data + 2; i < lines.Length; i++)
                {
                    if (lines[i].Trim() == "")
                    {
                        continue;
                    }
                    string[] cells = lines[i].Split('\t');
                    nodes.Add(new ProfileNodeStruct(float.Parse(cells[depth]), float.Parse(cells[velocity]),
                        temperature < 0 ? 0f : float.Parse(cells[temperature]), salinity < 0 ? 0f : float.Parse(cells[salinity])));
                }
                profile.Data = nodes.ToArray();
                return profile;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>A date and time as the profile files write them (the current culture's reading).</summary>
        private static DateTime ParseDateTime(string text)
        {
            return DateTime.Parse(text.Trim());
        }
    }
}
