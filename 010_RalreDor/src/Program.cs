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
            string s = DataStruct.UpdateCommString.LangMark[0];
            DataStruct.UpdateInfoSys.Instance.CurLanguage = 0;
            if (args != null && args.Length != 0)
            {
                // Only the first three LangMark entries are checked, so LangMark needs at least
                // three; a matching argument's index becomes CurLanguage, and any other argument
                // leaves index 0.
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
            // Must run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            g7p4J63Dr0UQlXno2Y.t4sZxxUt3DRN7Ne47L.z8pcrvdzAKTnX();
            // The culture name is LangMark[0] or the matched argument, set after initialization
            // and before MainForm is built.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(s);

            Application.Run(new MainForm());
        }
    }
}
