using System;
using System.IO;
using System.Windows.Forms;

namespace RalreDor.Controls
{
    /// <summary>
    /// The updater's error log: each exception it is handed is appended, with the time, to ErrorLog.txt in
    /// the program folder.
    /// </summary>
    internal static class ErrorLogProvider
    {
        public static void WriteLog(Exception error)
        {
            try
            {
                File.AppendAllText(Path.Combine(Application.StartupPath, "ErrorLog.txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + error + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }
    }
}
