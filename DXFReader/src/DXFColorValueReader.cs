/*
 * Parses a text resource into a lookup from key string to Color, filled once by the static
 * constructor before the class is first used; each usable line gives red, green, blue and key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DXFReader
{
    public class DXFColorValueReader
    {
        public static Dictionary<string, Color> ACIandColor;

        static DXFColorValueReader()
        {
            ACIandColor = ReadColorTable();
        }

        private static Dictionary<string, Color> ReadColorTable()
        {
            Dictionary<string, Color> acicolors = new Dictionary<string, Color>();

            string[] lines = Properties.Resources.LookupString().Split(
                new char[] { '\n' }, 
                StringSplitOptions.RemoveEmptyEntries);
            
            foreach (String line in lines)
            {
                string[] words = line.Split(new char[] { ',', '\r', ' ' },
                    StringSplitOptions.RemoveEmptyEntries);

                // Only lines with exactly four tokens are kept, so "255,0,0,1" maps key "1" to
                // red; Add throws on a repeated key.
                if (words.Length==4)
                {
                    acicolors.Add(words[3],
                               Color.FromArgb(int.Parse(words[0]), int.Parse(words[1]), int.Parse(words[2])));

                }
            }
            return acicolors;

        }


    }
}
