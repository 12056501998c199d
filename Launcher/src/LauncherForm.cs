using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;

namespace Launcher
{
    /// <summary>
    /// Lists the windows that no other window of the suite opens and opens the chosen one with itself as
    /// Owner, hiding itself while that window shows. The containers tell their Owner with message 0x720
    /// when their hosted window closes; for the other windows their own closing brings this one back. An
    /// exception in a window's message handling (a window that throws while it opens) is shown in a message box
    /// and the start stays: without a handler Mono ends the window loop.
    /// </summary>
    public class LauncherForm : Form
    {
        /// <summary>The message a container sends its Owner when its hosted window has closed.</summary>
        private const int WM_SUBFORMCLOSED = 0x720;

        private struct WindowEntry
        {
            public string Name;
            public Func<Form> Create;
            /// <summary>
            /// The window closes its Owner, as the host made for it, to close itself (ChartForm, UserToolsForm):
            /// it opens without one, or its closing would end the start.
            /// </summary>
            public bool ClosesOwner;

            public WindowEntry(string name, Func<Form> create, bool closesOwner = false)
            {
                this.Name = name;
                this.Create = create;
                this.ClosesOwner = closesOwner;
            }
        }

        private static readonly WindowEntry[] Windows = new WindowEntry[]
        {
            new WindowEntry("Map (GMapForm)", () => new SounderSurvey.GMapForm(new SingleSurveyLib.SingleSurveyInfo())),
            new WindowEntry("Plan lines (PlanLineFormContainer)", () => new PlanLine.PlanLineFormContainer()),
            new WindowEntry("Data processing (DataProcessFormContainer)", () => new DataProcess.DataProcessFormContainer()),
            new WindowEntry("Results (ResultFormContainer)", () => new ResultView.ResultFormContainer()),
            new WindowEntry("Height correction (HeightCorrectFrm)", () => new DataCorrect.HeightCorrectFrm()),
            new WindowEntry("Latency correction (DelayCorrectFrm)", () => new DataCorrect.DelayCorrectFrm()),
            new WindowEntry("Latency from crossings (BaseCrossPoint)", () => new DataCorrect.DelayCorrect.BaseCrossPoint()),
            new WindowEntry("Tide correction (TideCorrectForm)", () => new TideCorrect.TideCorrectForm()),
            new WindowEntry("Tide correction, new (NewTideCorrectFm)", () => new TideCorrect.NewTideCorrectFm()),
            new WindowEntry("Charts (ChartForm)", () => new ChartENC.ChartForm(), true),
            new WindowEntry("Device connection (ConnectMainForm)", () => new DeviceConnect.ConnectMainForm()),
            new WindowEntry("Network sounder connection (EConnectMainForm)", () => new DeviceConnectE.EConnectMainForm()),
            new WindowEntry("Receiver debugging (GpsComDebugMainForm)", () => new ComDebug.GpsComDebugMainForm()),
            new WindowEntry("Sounder settings (FormSounderSet)", () => WithSounderSettings(() => new SounderParams.FormSounderSet())),
            new WindowEntry("Dual-frequency sounder settings (DFParamSetForm)", () => WithSounderSettings(() => new SounderParams.DFParamSetForm())),
            new WindowEntry("User tools (UserToolsForm)", () => new UserTools.UserToolsForm(), true),
            new WindowEntry("Registration (FrmRegisterBW)", () => new Register.FrmRegisterBW()),
        };

        private ListBox windowList;
        private Button openButton;

        public LauncherForm()
        {
            this.InitializeComponent();
            foreach (WindowEntry entry in Windows)
            {
                this.windowList.Items.Add(entry.Name);
            }
            this.windowList.SelectedIndex = 0;
            Application.ThreadException += new ThreadExceptionEventHandler(this.Window_ThreadException);
        }

        /// <summary>
        /// Creates a sounder settings window once the project's sounder settings are loaded from the project
        /// folder, and saves them there when it closes, as the survey program's sounder windows do (they load
        /// them when they open, the dual-frequency one and then SounderForm, which saves them when it closes).
        /// </summary>
        private static Form WithSounderSettings(Func<Form> create)
        {
            string folder = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath);
            SounderConfig.DFLoadParam(folder);
            SounderConfig.LoadParam(folder);
            Form window = create();
            window.FormClosed += (sender, e) => SounderConfig.SaveParam(folder);
            return window;
        }

        /// <summary>
        /// Opens the window at the index of the list with this window as its Owner (but for one that closes its
        /// Owner); this one hides once that window shows.
        /// </summary>
        internal Form OpenWindow(int index)
        {
            Form window = Windows[index].Create();
            window.Shown += new EventHandler(this.Window_Shown);
            window.FormClosed += new FormClosedEventHandler(this.Window_FormClosed);
            if (Windows[index].ClosesOwner)
            {
                window.Show();
            }
            else
            {
                window.Show(this);
            }
            return window;
        }

        private void Window_Shown(object sender, EventArgs e)
        {
            // A window that closed while it loaded (ChartForm without a licence) is shown no more.
            if (!((Form)sender).IsDisposed)
            {
                this.Hide();
            }
        }

        private void Window_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Show();
        }

        private void Window_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected override void Dispose(bool disposing)
        {
            Application.ThreadException -= new ThreadExceptionEventHandler(this.Window_ThreadException);
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SUBFORMCLOSED)
            {
                this.Show();
            }
            base.WndProc(ref m);
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            if (this.windowList.SelectedIndex >= 0)
            {
                this.OpenWindow(this.windowList.SelectedIndex);
            }
        }

        private void InitializeComponent()
        {
            this.windowList = new ListBox();
            this.openButton = new Button();
            this.SuspendLayout();
            this.windowList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.windowList.IntegralHeight = false;
            this.windowList.Location = new Point(12, 12);
            this.windowList.Name = "windowList";
            this.windowList.Size = new Size(376, 360);
            this.windowList.TabIndex = 0;
            this.windowList.DoubleClick += new EventHandler(this.openButton_Click);
            this.openButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.openButton.Location = new Point(298, 382);
            this.openButton.Name = "openButton";
            this.openButton.Size = new Size(90, 28);
            this.openButton.TabIndex = 1;
            this.openButton.Text = "Open";
            this.openButton.Click += new EventHandler(this.openButton_Click);
            this.AcceptButton = this.openButton;
            this.ClientSize = new Size(400, 422);
            this.Controls.Add(this.windowList);
            this.Controls.Add(this.openButton);
            this.Name = "LauncherForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Hydrographic survey";
            this.ResumeLayout(false);
        }
    }
}
