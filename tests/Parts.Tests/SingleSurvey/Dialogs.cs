using System;
using System.Windows.Forms;
using Parts.Tests.UIComponents;

namespace Parts.Tests.SingleSurvey
{
    /// <summary>
    /// Answers the next window a job opens (a name dialog, a message box) once it shows: the answer runs on
    /// it and it closes with the result (with None the answer closes it itself). A watch the test leaves is
    /// ended before the next test, so it can't answer a later test's window.
    /// </summary>
    internal static class Dialogs
    {
        public static void Answer(Func<Form, bool> match, Action<Form> answer, DialogResult result)
        {
            UiDriver.WhenShown<Form>(form =>
            {
                if (answer != null)
                    answer(form);
                if (result != DialogResult.None && !form.IsDisposed && form.Visible)
                {
                    form.DialogResult = result;
                    form.Close();
                }
            }, match);
        }

        public static void AnswerMessageBox(DialogResult result)
        {
            Answer(UiDriver.IsMessageBox, null, result);
        }

        /// <summary>Answers every message box with result until disposed (a job that shows several).</summary>
        public static IDisposable AnswerMessageBoxes(DialogResult result)
        {
            return UiDriver.Watch(() =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (UiDriver.IsMessageBox(form) && form.Visible)
                    {
                        form.DialogResult = result;
                        form.Close();
                        break;
                    }
                }
                return false;
            });
        }
    }
}
