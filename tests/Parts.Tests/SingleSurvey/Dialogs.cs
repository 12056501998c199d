using System;
using System.Windows.Forms;

namespace Parts.Tests.SingleSurvey
{
    /// <summary>
    /// Answers the next window a job opens (a name dialog, a message box) once it shows: the answer runs on
    /// it and it closes with the result (with None the answer closes it itself). The watch gives up after 20 s, so it can't answer a later test's
    /// window.
    /// </summary>
    internal static class Dialogs
    {
        public static void Answer(Func<Form, bool> match, Action<Form> answer, DialogResult result)
        {
            Timer timer = new Timer { Interval = 30 };
            int started = Environment.TickCount;
            timer.Tick += (s, e) =>
            {
                if (Environment.TickCount - started > 20000)
                {
                    timer.Stop();
                    timer.Dispose();
                    return;
                }
                foreach (Form form in Application.OpenForms)
                {
                    if (match(form) && form.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        if (answer != null)
                            answer(form);
                        if (result != DialogResult.None && !form.IsDisposed && form.Visible)
                        {
                            form.DialogResult = result;
                            form.Close();
                        }
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static void AnswerMessageBox(DialogResult result)
        {
            Answer(f => f.GetType().Name.Contains("MessageBox"), null, result);
        }

        /// <summary>Answers every message box with result until disposed (a job that shows several).</summary>
        public static IDisposable AnswerMessageBoxes(DialogResult result)
        {
            Timer timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name.Contains("MessageBox") && form.Visible)
                    {
                        form.DialogResult = result;
                        form.Close();
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }
    }
}
