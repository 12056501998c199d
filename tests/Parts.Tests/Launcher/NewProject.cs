using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HCollector.DataSturct;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using SCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.Launcher
{
    /// <summary>
    /// The current project is a new one, made as the start makes it for a project file that doesn't exist yet
    /// (SingleHiMaxTask.CreateNewProject). The message boxes that show meanwhile are closed and their texts kept.
    /// </summary>
    internal sealed class NewProject : IDisposable
    {
        private readonly SurveyProject project = new SurveyProject();
        private readonly Timer answer;
        public readonly List<string> Messages = new List<string>();

        public NewProject()
        {
            string folder = project.Folder.File("P1");
            Assert.True(new SingleHiMaxTask().CreateNewProject(folder, "P1"));
            HiMaxSys.CurrentProjectPath = Path.Combine(folder, "P1.hmx");
            HiMaxSys.ProjectTask = new SingleHiMaxTask().CreateFromFile(HiMaxSys.CurrentProjectPath);
            answer = UiDriver.Watch(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (UiDriver.IsMessageBox(form) && form.Visible)
                    {
                        Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
                }
                return false;
            });
        }

        public void Dispose()
        {
            answer.Dispose();
            project.Dispose();
        }
    }
}
