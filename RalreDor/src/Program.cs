/*
 * Chooses the interface language from the first command-line argument, stores its index in the
 * shared update settings, sets the thread's UI culture to match, then runs the main form. A
 * missing or unmatched argument keeps index 0.
 */
using System;
using System.Windows.Forms;
using RalreDor;

namespace RalreDor
{
    static class Program
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args)
        {
            // Defaults go in first, so an empty argument list still leaves a valid mark and index.
            string s = DataStruct.UpdateCommString.LangMark[0];
            DataStruct.UpdateInfoSys.Instance.CurLanguage = 0;
            if (args != null && args.Length != 0)
            {
                // Only the first three marks are compared, and the first match wins.
                for (int i = 0; i < 3; i++)
                {
                    if (args[0].Equals(DataStruct.UpdateCommString.LangMark[i]))
                    {
                        s = args[0];
                        DataStruct.UpdateInfoSys.Instance.CurLanguage = i;
                        break;
                    }
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The culture is the one the mark (LangMark[0] or the matched argument) stands for, set
            // after initialization and before MainForm is built.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(
                new[] { "zh-CN", "zh-TW", "en-US" }[System.Array.IndexOf(DataStruct.UpdateCommString.LangMark, s)]);

            // The call blocks until the form closes.
            Application.Run(new MainForm());
        }
    }
}
