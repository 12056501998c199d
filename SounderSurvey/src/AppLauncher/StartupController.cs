/*
 * Starts the Windows Forms app with crash logging. Handlers for UI-thread and app-domain
 * exceptions are registered first, then the current project is opened and the main form runs. Any
 * exception that reaches a handler is written to a timestamped file under troubleShoot beside the
 * executable. If a TsFile helper exists there, it is started with that file's name, and the
 * thread's message loop then ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AppLauncher
{
    internal static class StartupController
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Main()
        {
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);
			// Sends UI-thread exceptions to ThreadException. It must run before any form or
			// control is created, or it throws.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			// Catches exceptions from other threads. ExceptionObject is typed object, which is why
			// HandleException takes object.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CurrentProject.Open();
            Application.Run(new SounderSurvey.SounderSurveyForm(false));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
			HandleException(e.Exception);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
			HandleException(e.ExceptionObject);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void HandleException(object exception)
        {
            try
            {
                string startupPath = Application.StartupPath;
				string text = startupPath + "\\troubleShoot";
				if (!Directory.Exists(text))
				{
					Directory.CreateDirectory(text);
				}
				DateTime now = DateTime.Now;
                // Year, month and day are not padded, while hour, minute and second are padded and
                // joined, so 9:05:07 gives "090507".
                string text3 = now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString() + "-" + now.Hour.ToString("00") + now.Minute.ToString("00") + now.Second.ToString("00") + ".temp";
				// exception.ToString() includes the type, message and stack trace.
				string text2 = Application.ProductName + " - " + Application.ProductVersion + " - " + now.ToLongDateString() + " -- " + now.ToLongTimeString() + " - " + exception.ToString();
                File.WriteAllText(text + "\\" + text3, text2);
                // Joined with the system's separator: under Mono a started program's folder is taken from
                // the path as given, and a backslash there loses it (the helper then can't find Parts.dll).
                string path = Path.Combine(startupPath, "TsFile");
				if (File.Exists(path))
				{
					string fileName = Path.GetFileName(Application.ExecutablePath);
					// Arguments are joined with '|': the log file name without its folder, the
					// executable file name and the UI culture name.
					Process.Start(path, text3 + "|" + fileName + "|" + Thread.CurrentThread.CurrentUICulture.Name);
				}
            }
            catch
            {
            }
            // Runs even when logging failed, since the empty catch swallows I/O errors.
            System.Windows.Forms.Application.ExitThread();
        }
    }
}
