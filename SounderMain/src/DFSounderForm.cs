/*
 * Runs the playback side of the sounder form. StartPlayBack opens a data IO window for a recorded
 * file, routes each played wave to ProcessPlayBackWave and sets the status to PlayingBack. Closing
 * that window restores live communication and the Sounding status. During playback each wave is
 * drawn, sent on for survey, marked on both echo displays when it carries a mark point, and its
 * position is passed to SounderDataPlayBack when it has moved. The DataIoFormCreate and
 * DataIoFormClose events disable the status labels around a session and re-enable them afterwards,
 * while MarkNumber is shared between the IO window's mark callback and the per-wave handler.
 */
namespace SounderMain
{
    using DFAutoControl;
    using RendaTo;
    using HCollector.Controls;
    using HCollector.DataSturct;
    using Lookup;
    using SounderCollection._1.Controls.NewLabel;
    using SounderCollection._3.FunctionClass;
    using SounderGraph._1.WaveImage;
    using SounderMain._3.SettingForm;
    using SounerDataIO._1.DataRecord;
    using SounerDataIO._3.DFForms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using QUADATIA.TalsaTec.SounderCollection;
    using QUADATIA.TalsaTec.SounderCommunicate;
    using static SounderMain.SounderForm;

    public partial class DFSounderForm : SkinForm
    {
        /// <summary>
        /// Receives the position of each played-back wave together with the tick's flag, but only
        /// when the position differs from the previous wave's.
        /// </summary>
        public Action<GPSInfo, bool> SounderDataPlayBack;
        /// <summary>
        /// Backing delegate fields for the DataIoFormCreate and DataIoFormClose events, read
        /// directly when raising them.
        /// </summary>
        private EventHandler dataIoFormCreateHandler;
        private EventHandler dataIoFormCloseHandler;
        public SounerDataIO._3.DFForms.DFDataIOForm ioForm;
        /// <summary>
        /// Position of the last played-back wave, compared against the next one so repeated
        /// positions are not reported twice.
        /// </summary>
        protected GPSInfo lastGpsInfo;
        /// <summary>
        /// Decides dialog key handling for this form; ProcessDialogKey returns whatever it returns.
        /// </summary>
        public Func<Keys, bool> ProcessCmd;
        protected SounderDataRecord sounderRecord;
        protected int HighWaveCount;
        protected int LowWaveCount;
        public bool isRecording;
        protected WaveData lastLowWave;
        protected WaveData lastHighWave;
        private int lastSendTick;
        private int previousDepthCount;
        private int depthCounter;
        private int depthCounter2;
        public NMEA0183Data.SerialPortEx serialOutput;
        public int zoneCorrect;
        public Action<SounderStatus, SounderStatus> SounderStatusChanged;
        private int clientHeight;
        private int clientWidth;
        private SerialPort serialPort;
        private SounderStatus currentSounderStatus;
        public Form SendPtrForm;
        private PrintForm printForm;
        private VelocityTest velocityTest;
        private System.Threading.Thread workerThread;
        public IntPtr ContainerHandle;
        private string receivedData;
        public double fixedDepth;
        private IContainer components;
        private GroupBox channel1GroupBox;
        private EchoDisplay highEchoDisplay;
        private Panel depthPanel;
        private DFStautusLabel channel1TopLabel;
        private DFStautusLabel channel1BottomLabel;
        private GroupBox channel2GroupBox;
        private EchoDisplay lowEchoDisplay;
        private Panel sidePanel;
        private DFStautusLabel autoGainLabel;
        private DFStautusLabel channel2BottomLabel;
        private System.Windows.Forms.Timer refreshTimer;
        private Label coordinateLabel;
        private Label depthUnitLabel;
        private DFStautusLabel channel2MiddleLabel;
        private DFStautusLabel channel2ThresholdLabel;
        private SplitContainer mainSplitContainer;
        private ToolStripButton playButton2;
        private ToolStripButton playButton;
        private ToolStripButton highAutoButton;
        private ToolStripButton lowAutoButton;
        private ToolStripButton autoCatchButton;
        private ToolStripButton resetColorButton;
        private ToolStripButton markButton;
        private ToolStripButton ioFormButton;
        private ToolStripComboBox commandComboBox;
        private ToolStripTextBox filePathTextBox;
        private ToolStrip toolStrip;
        private ToolStripButton openButton;
        private ToolStripLabel fileLabel;
        private ToolStripLabel positionLabel;
        private ToolStripTextBox minRangeTextBox;
        private ToolStripTextBox maxRangeTextBox;
        private int frameCount;
        private object syncLock;
        private MarkLineParser dataFusionUnit;
        private int gpsSequence;
        private int lastLowTick;
        private bool isFrozen;
        private int baudRateDelayMs;
        private int recordEndIndex;
        private int lastSampleTick;
        private DateTime lastUpdateTime;
        private int fileIndex;
        private bool updateFlag;
        private List<int> depthSamples;
        private List<WaveData> waveHistory;
        private bool hasPendingUpdate;
        private MarkStruct currentMark;
        private System.Threading.Thread udpThread;
        private System.Threading.Thread dataThread;
        private DFAutoMain autoControl;
        public DFControlStruct DFControlCMD0;
        private object connectionLock;
        /// <summary>
        /// Running mark count during playback, set from the IO window through SetMarkIndex and
        /// advanced by ProcessPlayBackWave on each marked wave.
        /// </summary>
        protected int MarkNumber;
        protected DFSounderUDP dfUdpServer;
        protected DFSounderTCP dfTCPServer;
        private TrackRecord currentTrack;
        public List<TrackRecord> trackInfoBuffeRecord;
        public bool BeginReceive;
        public int lastDepth;
        private DepthRecievedHandler depthReceivedHandler;
        private USVDepthRecievedHandler usvDepthReceivedHandler;
        private USVCommamdSendHandler usvCommandSendHandler;
        public Action<byte[]> WaveDataSend;
        private int bytesWritten;

        /// <summary>
        /// Win32 SetParent makes one window a child of another and returns the previous parent's
        /// handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="SetParent")]
        public static extern IntPtr SetParent(IntPtr Child, IntPtr Parent);

        public event EventHandler DataIoFormCreate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free subscribe: it builds the combined delegate from a snapshot, then swaps
                // it in only if the field still holds that snapshot. If another thread changed the
                // field meanwhile, it retries with the new value, so no concurrent add or remove
                // is lost.
                EventHandler current = this.dataIoFormCreateHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.dataIoFormCreateHandler, combined, previous);
                }
                while (current != previous);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Same compare-and-swap retry as the add accessor, with Delegate.Remove; removing
                // a handler that was never added leaves the list unchanged.
                EventHandler current = this.dataIoFormCreateHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler removed = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.dataIoFormCreateHandler, removed, previous);
                }
                while (current != previous);
            }
        }

        public event EventHandler DataIoFormClose
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler current = this.dataIoFormCloseHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.dataIoFormCloseHandler, combined, previous);
                }
                while (current != previous);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler current = this.dataIoFormCloseHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler removed = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref this.dataIoFormCloseHandler, removed, previous);
                }
                while (current != previous);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnIoFormDisposing(object sender, EventArgs e)
        {
            // Runs when the IO window loads and tears down live communication while recorded data
            // is shown; OnPlaybackFormClosed rebuilds it with InitCommunicate.
            this.DisposeCommunicate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPlaybackFormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes what StartPlayBack set up: communication is reopened, the high-frequency
            // canvas is cleared of playback echoes, and the status returns to Sounding before the
            // close event fires.
            this.InitCommunicate();
            ResetEchoCanvas(this.highEchoDisplay);
            this.CurrentSounderStatus = SounderStatus.Sounding;
            if (this.dataIoFormCloseHandler != null)
            {
                this.dataIoFormCloseHandler(this, new EventArgs());
            }
            // The label handlers are removed here because StartPlayBack subscribes them again each
            // time, so without this every session would add another copy.
            this.DataIoFormCreate -= new EventHandler(this.OnIoFormCreatedSetLabels);
            this.DataIoFormClose -= new EventHandler(this.OnIoFormClosedSetLabels);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool StartPlayBack(string path)
        {
            // Clears the canvas first so the recorded echoes do not draw over live data.
            ResetEchoCanvas(this.highEchoDisplay);
            // An open session is ended first. Its window's close handler reinitialises
            // communication and unsubscribes the label handlers before the new window is wired up.
            if (this.ioForm != null)
            {
                this.EndPlayBack();
            }
            this.ioForm = new SounerDataIO._3.DFForms.DFDataIOForm(path);
            AddPlayBackTickHandler(this.ioForm, new SounerDataIO._3.DFForms.DFDataIOForm.PlayBackTickHandlerDF(this.ProcessPlayBackWave));
            this.ioForm.FormClosed += new FormClosedEventHandler(this.OnPlaybackFormClosed);
            this.ioForm.Load += new EventHandler(this.OnIoFormDisposing);
            AddMarkNumChangedHandler(this.ioForm, new SounerDataIO._3.DFForms.DFDataIOForm.MarkChenged(this.SetMarkIndex));
            this.DataIoFormCreate += new EventHandler(this.OnIoFormCreatedSetLabels);
            this.DataIoFormClose += new EventHandler(this.OnIoFormClosedSetLabels);
            // Raised after the label handler is subscribed, so the status labels are already
            // disabled when the window appears.
            if (this.dataIoFormCreateHandler != null)
            {
                this.dataIoFormCreateHandler(this, new EventArgs());
            }
            this.ioForm.Show();
            this.CurrentSounderStatus = SounderStatus.PlayingBack;
            // The mark count restarts for each file; the IO window can later move it through
            // SetMarkIndex.
            this.MarkNumber = 0;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnIoFormClosedSetLabels(object sender, EventArgs e)
        {
             this.SetStatusLabelsState(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnIoFormCreatedSetLabels(object sender, EventArgs e)
        {
            this.SetStatusLabelsState(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetStatusLabelsState(bool isEnabled)
        {
            // Only the direct children of the two panels are checked, so status labels nested
            // inside other containers are not toggled.
            foreach (Control control in this.sidePanel.Controls)
            {
                if (control is StautusLabel)
                {
                    SetStatusLabelEnabled(control as StautusLabel, isEnabled);
                }
            }
            foreach (Control control2 in this.depthPanel.Controls)
            {
                if (control2 is StautusLabel)
                {
                    SetStatusLabelEnabled(control2 as StautusLabel, isEnabled);
                }

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetMarkIndex(int MarkNumber)
        {
            // Stored one lower because ProcessPlayBackWave increments MarkNumber before labelling
            // the next marked wave. For example, SetMarkIndex(5) stores 4, and that wave is then
            // labelled 5.
            this.MarkNumber = MarkNumber - 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIoFormLoc()
        {
            this.ioForm.BringToFront();
            // Docks the IO window directly above this form with the same left edge and width. For
            // example, with this form at Y=300 and an IO window 120 high, the window goes to
            // Y=180.
            this.ioForm.Location = new Point(this.Location.X, this.Location.Y - this.ioForm.Height);
            this.ioForm.Width = this.Width;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool EndPlayBack()
        {
            // Closing raises FormClosed, so OnPlaybackFormClosed runs and reopens communication.
            // The status is then set to Sounding again here, and the field is cleared so a later
            // StartPlayBack does not try to end this window again.
            ioForm.Close();

            ioForm = null;
            CurrentSounderStatus = SounderStatus.Sounding;
        
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessPlayBackWave(WaveData waveData, bool flag)
        {
            // Each played wave goes through the same display and survey path used for live data.
            this.UpdateForm(waveData);
            this.SendDataToSurvey(waveData);
            if (HasMarkPoint(waveData))
            {
                // A value other than 1 from the IO window is a restart point. For example, if it
                // reports 5, MarkNumber becomes 6 and the window's value is reset to 1, so the
                // next marked wave simply counts on to 7.
                if (GetMarkNumber(this.ioForm) != 1)
                {
                    this.MarkNumber = GetMarkNumber(this.ioForm);
                    this.MarkNumber++;
                    SetMarkNumber(this.ioForm, 1);
                }
                else
                {
                    this.MarkNumber++;
                }
                SetEventMark(waveData, this.GetMarkString(waveData));
                AddEchoMark(this.highEchoDisplay, waveData);
                AddEchoMark(this.lowEchoDisplay, waveData);
            }
            if (this.SounderDataPlayBack != null)
            {
                // The position is read from the wave's BLH coordinates: latitude, longitude and
                // height, plus the wave's time.
                GPSInfo info = new GPSInfo();
                info.Latitude = GetPositionBlh(waveData).Lat;
                info.Longitude = GetPositionBlh(waveData).Lon;
                info.Time = GetTime(waveData);
                info.Heigh = GetPositionBlh(waveData).H;
                // The callback fires only when a previous position exists and latitude or
                // longitude changed. The first wave after start is therefore never reported, and a
                // change only in height or time is ignored.
                if (this.lastGpsInfo != null && (this.lastGpsInfo.Latitude != info.Latitude || this.lastGpsInfo.Longitude != info.Longitude))
                {
                    this.SounderDataPlayBack(info, flag);
                }
                // The stored position is updated on every wave, reported or not, so the next
                // comparison is always against the immediately preceding wave.
                this.lastGpsInfo = info;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return this.ProcessCmd(keyData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RestartRecord()
        {
            // Playback is ended first so recording never runs while the IO window is feeding
            // recorded waves.
            if (this.CurrentSounderStatus == SounderStatus.PlayingBack)
            {
                this.EndPlayBack();
            }
            this.isRecording = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopRecord()
        {
            // Only clears the flag; the current record is not closed here and playback state is
            // not touched.
            this.isRecording = false;
        }
    }
}
