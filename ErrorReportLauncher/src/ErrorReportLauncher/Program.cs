/*
 * Opens a single error-report window from one pipe-delimited argument holding a report file name,
 * a context string and a culture name. If another copy of this executable is running, or the
 * argument is missing, malformed or names an absent file, it exits without showing anything.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using BugReport;

namespace ErrorReportLauncher {
    internal static class Program {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args) {
            // The result includes this process, so more than one match means another instance is
            // already running.
            var processes = Process.GetProcessesByName(
                Path.GetFileNameWithoutExtension(Application.ExecutablePath));
            if (processes.Length > 1)
                return;
            if (args == null)
                return;
            if (args.Length <= 0)
                return;
            try {
                // Needs at least three fields, such as "r.txt|ctx|en-US". Fewer fields throw an
                // IndexOutOfRangeException, which the catch below absorbs.
                string[] parts = args[0].Split('|');
                var reportPath = Application.StartupPath + PathUtil.GetString(0) + parts[0];
                string context = parts[1];
                // An unknown culture name throws here, which also ends the launch silently.
                Thread
                    .CurrentThread
                    .CurrentUICulture = new CultureInfo(parts[2]);

                if (File.Exists(reportPath)) {
                    // These settings take effect only if made before the first window is created.
                    Application.EnableVisualStyles();

                    Application
                        .SetCompatibleTextRenderingDefault(false);

                    ErrorForm form = new ErrorForm(File.ReadAllText(reportPath), context);

                    Application
                        .Run(form);
                }
            } catch {
                return;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() {
            return false;
        }
    }
}
