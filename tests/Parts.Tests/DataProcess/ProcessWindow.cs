using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataProcess;
using HCollector.DataSturct;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using SCollector.FunctionClass;
using static Parts.Tests.Survey.MapWindow;

namespace Parts.Tests.DataProcess
{
    /// <summary>
    /// DataProcess's data processing window as its launcher opens it: a project in a temp folder (P7/P7.hmx, so the sampling
    /// folders P7Sampling_Profiles.pročId and P7Sampling_Point.pročId lie inside the temp folder too), the container
    /// shown with an owner that counts the close message it is sent. Dispose closes both and puts HiMaxSys back.
    /// </summary>
    internal sealed class ProcessWindow : IDisposable
    {
        public readonly SurveyProject Project = new SurveyProject();
        private readonly DisplayConfig oldDisplay = HiMaxSys.CurrentDisplayConfig;
        public Owner OwnerForm;
        public DataProcessFormContainer Container;

        public ProcessWindow()
        {
            Directory.CreateDirectory(Project.Folder.File("P7"));
            HiMaxSys.CurrentProjectPath = Project.Folder.File("P7/P7.hmx");
            HiMaxSys.CurrentDisplayConfig = new SingleDisplayConfig();
            Directory.CreateDirectory(RecordFolder);
        }

        /// <summary>Where the sampling window lists survey files (*.mapr) from.</summary>
        public string RecordFolder { get { return Project.Folder.File("P7Sampling_Profiles.pročId"); } }

        /// <summary>What the sampling window puts before the names of its result, temp and log files.</summary>
        public string ResultPrefix { get { return Project.Folder.File("P7Sampling_Point.pročId"); } }

        public string Record(string name) { return Path.Combine(RecordFolder, name + ".mapr"); }

        /// <summary>Opens the container with its owner and waits until the settings window lists the survey files.</summary>
        public void Open()
        {
            OwnerForm = new Owner();
            OwnerForm.Show();
            Container = new DataProcessFormContainer();
            Container.Show(OwnerForm);
            int files = Directory.GetFiles(RecordFolder, "*.mapr").Length;
            UiDriver.WaitFor(() => Files.Items.Count == files);
        }

        public SamplingForm Sampling { get { return Field<SamplingForm>(Container, "samplingForm"); } }
        public ParasSetForm Settings { get { return Field<ParasSetForm>(Container, "parasSetFrom"); } }
        public ChartWindowForm Chart { get { return Field<ChartWindowForm>(Container, "get_data_form"); } }
        public DepthControl Depth { get { return Field<DepthControl>(Sampling, "depthControl"); } }
        public ListView Files { get { return Field<ListView>(Settings, "lisFileList"); } }

        public T Control<T>(object form, string name) { return Field<T>(form, name); }

        /// <summary>Opens a listed survey file through the settings window's open button and waits for its soundings.</summary>
        public void OpenFile(string name)
        {
            ListViewItem item = Files.Items.Cast<ListViewItem>().First(i => i.Text == name);
            item.Selected = true;
            Control<Button>(Settings, "btnOpenFile").PerformClick();
            if (!UiDriver.WaitFor(() => Sampling.SamplingCls.CurrentFile != null && Sampling.SamplingCls.CurrentFile.FileName == name && Depth.DepthData.Length > 0))
                throw new TimeoutException(name + " didn't open: selected " + Files.SelectedIndices.Count + ", current " + (Sampling.SamplingCls.CurrentFile == null ? "none" : Sampling.SamplingCls.CurrentFile.FileName) + ", soundings " + Depth.DepthData.Length + ", read " + Sampling.SamplingCls.ProcessDataList.Length);
        }

        public void Close()
        {
            if (Container != null && !Container.IsDisposed)
                Container.Close();
            Container = null;
            if (OwnerForm != null)
                OwnerForm.Close();
            OwnerForm = null;
            Application.DoEvents();
        }

        public void Dispose()
        {
            Close();
            HiMaxSys.CurrentDisplayConfig = oldDisplay;
            Project.Dispose();
        }

        /// <summary>The window the launcher opens the container from: counts the close message (0x720) it gets.</summary>
        internal sealed class Owner : Form
        {
            public int Closed;

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == 0x720)
                    Closed++;
                base.WndProc(ref m);
            }
        }
    }
}
