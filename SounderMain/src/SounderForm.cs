/*
 * Drives the sounder window's playback mode. StartPlayBack opens a DataIOForm for a recorded file
 * and shuts down live communication once that form loads. It also switches the status to
 * PlayingBack and disables the status labels. Closing the playback form restarts communication,
 * clears the echo display and returns the status to Sounding. Three events are backed by private
 * delegate fields so the form can raise them itself, and the create and close events are wired to
 * label toggling only between StartPlayBack and the playback form closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using SounderCollection._1.Controls.NewLabel;
using SounderCollection._3.FunctionClass;
using SounderGraph._1.WaveImage;
using SounerDataIO._1.DataRecord;
using SounerDataIO._3.Forms;
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderCommunicate;

namespace SounderMain
{
    public partial class SounderForm : SkinForm
    {
        /// <summary>
        /// Win32 call that makes the Child window a child of the Parent window and returns the
        /// previous parent handle, or zero on failure.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr Child, IntPtr Parent);

        /// <summary>
        /// Gives the process a console window; FreeConsole below detaches it again.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool AllocConsole();

        [DllImport("kernel32.dll")]
        public static extern bool FreeConsole();

        /// <summary>
        /// Backing fields for the three events below; holding the delegates here lets this class
        /// test them for null and invoke them directly, as StartPlayBack and OnIoFormFormClosed do.
        /// </summary>
        private SounderForm.SounderDataPlayBackHandler playBackHandler;
        private EventHandler dataIoFormCreatedHandler;
        private EventHandler dataIoFormClosedHandler;

        public event SounderForm.SounderDataPlayBackHandler SounderDataPlayBack
        {
            add { playBackHandler += value; }
            remove { playBackHandler -= value; }
        }

        public event EventHandler DataIoFormCreate
        {
            add { dataIoFormCreatedHandler += value; }
            remove { dataIoFormCreatedHandler -= value; }
        }

        public event EventHandler DataIoFormClose
        {
            add { dataIoFormClosedHandler += value; }
            remove { dataIoFormClosedHandler -= value; }
        }

        /// <summary>
        /// The playback form while one is open; StartPlayBack replaces it, and EndPlayBack closes
        /// it and sets it to null.
        /// </summary>
        public DataIOForm ioForm;

        /// <summary>
        /// GPS 信息
        /// </summary>
        protected GPSInfo lastGpsInfo;

        /// <summary>
        /// 键盘按键
        /// </summary>
        public Func<Keys, bool> ProcessCmd;

        protected SounderDataRecord sounderRecord;

        protected int HighWaveCount;
        protected int LowWaveCount;
        public bool isRecording;

        protected WaveData lastLowWave = new WaveData();
        private int echoSampleCount;
        private int echoSampleLimit;
        private int depthSampleCount;
        private int depthSampleLimit;
        public NMEA0183Data.SerialPortEx serialOutput;
        private SounderForm.SounderStatusChangedHandler sounderStatusChangedDelegate;
        private SounderForm.PanelSizeChanged panelSizeChanged;
        private int bodyHeight;
        private int panelHeight;

        public Rectangle FormBounds = new Rectangle();
        public Rectangle MainFormBounds = new Rectangle();

        private SounderStatus sounderStatus;

        public Form SendPtrForm = null;
        private RendaTo.PrintForm printForm = null;
        private SounderMain._3.SettingForm.VelocityTest velocityTestForm = null;
        private Thread communicationThread;
        public IntPtr ContainerHandle;
        private SounderMain._3.SettingForm.DFParamHigh dfParamHigh;
        private SounderMain._3.SettingForm.DFParamLow dfParamLow;
        private bool isDepthPending;
        public double fixedDepth;

        private IContainer components;
        private GroupBox statusGroupBox;
        private Panel statusPanel;
        private StautusLabel autoThresholdLabel;
        private StautusLabel autoGainLabel;
        private StautusLabel autoPowerLabel;
        private ToolStrip toolStrip;
        private ToolStripButton recordButton;
        private ToolStripButton playButton;
        private ToolStripButton connectButton;
        private GroupBox bottomGroup;
        private EchoDisplay bottomEchoDisplay;
        private Panel bottomPanel;
        private StautusLabel bottomFirstLabel;
        private StautusLabel bottomSecondLabel;
        private StautusLabel bottomThirdLabel;
        private System.Windows.Forms.Timer refreshTimer;
        private ToolStripButton powerButton;
        private ToolStripButton startButton;
        private Label depthLabel;
        private Label bottomDepthLabel;
        private ToolStripButton gpsButton;
        private ToolStripButton markButton;
        private ToolStripButton resetButton;
        private EchoDisplay echoDisplay;
        private ToolStripButton applyButton;
        private ToolStripLabel markLabel;
        private ToolStripTextBox markTextBox;
        private ToolStripLabel countLabel;
        private ToolStripTextBox countTextBox;

        private Lookup.MarkLineParser dataRecorder;
        private int depthTextTick;
        private int waveRangeEnd;
        private int markCounter;
        private bool isAutoMode;
        private int idleTimeoutMs;
        private int trackLimit;
        private bool isDepthSynced;
        private object listLock = new object();
        private QUADATIA.TalsaTec.SounderCollection.Range depthRange;
        private List<WaveData> pendingWaves;
        private bool hasPendingMark;
        private MarkStruct currentMark;
        private Thread dataProcessThread;
        private Thread controlThread;
        private DFAutoControl.DFAutoMain autoController;
        private object eventLock = new object();

        protected int MarkNumber = 0;

        protected SounderUDP udpServer;
        protected DFSounderUDP dfUdpServer;
        protected SounderAutoControl.AutoControl.AutoMain autoMain;
        protected DFSounderTCP TCPServer;

        /// <summary>
        /// 航迹记录实体类
        /// </summary>
        public TrackRecord TrackInfo = new TrackRecord();
        public bool BeginReceive = false;
        public int lastDepth = -1;
        private SounderForm.DepthRecievedHandler depthReceivedHandler;
        private SounderForm.USVDepthRecievedHandler usvDepthReceivedHandler;
        private SounderForm.USVCommamdSendHandler usvCommandListeners;
        private SounderForm.WaveDataSendHandler waveDataListeners;

        /// <summary>
        /// Hooked to the playback form's Load event, so live communication is shut down as the
        /// playback form loads; OnIoFormFormClosed brings it back with InitCommunicate.
        /// </summary>
        private void HandleIoFormClosedDispose(object sender, EventArgs e)
        {
            DisposeCommunicate();
        }

        /// <summary>
        /// Runs when the playback form closes, whether the user closes it or EndPlayBack does, and
        /// undoes StartPlayBack: communication is restarted, the echo canvas is cleared and the
        /// status returns to Sounding.
        /// </summary>
        private void OnIoFormFormClosed(object sender, FormClosedEventArgs e)
        {
            InitCommunicate();
            ResetEchoCanvas(echoDisplay);
            CurrentSounderStatus = SounderStatus.Sounding;
            // The close event is raised before the handlers are removed, so HandleIoFormClosed
            // still runs and re-enables the status labels.
            if (dataIoFormClosedHandler != null)
            {
                dataIoFormClosedHandler(this, new EventArgs());
            }
            // Removing these keeps one subscription per playback session; without it each new
            // StartPlayBack would stack another copy of both handlers.
            DataIoFormCreate -= HandleIoFormCreated;
            DataIoFormClose -= HandleIoFormClosed;
        }

        /// <summary>
        /// Always returns true. Any existing playback form is closed first, and its FormClosed
        /// handler restarts communication before the new form shuts it down again on load.
        /// </summary>
        public bool StartPlayBack(string path)
        {
            ResetEchoCanvas(echoDisplay);
            if (ioForm != null)
            {
                EndPlayBack();
            }
            ioForm = new DataIOForm(path);
            ioForm.PlayBackTick += new DataIOForm.PlayBackTickHandler(UpdateGpsInfo);
            ioForm.FormClosed += OnIoFormFormClosed;
            ioForm.Load += HandleIoFormClosedDispose;
            ioForm.MarkNumChanged += new DataIOForm.MarkChenged(SetMarkNumber);
            // Subscribed before the create event is raised, so HandleIoFormCreated runs and
            // disables the status labels.
            DataIoFormCreate += HandleIoFormCreated;
            DataIoFormClose += HandleIoFormClosed;
            if (dataIoFormCreatedHandler != null)
            {
                dataIoFormCreatedHandler(this, new EventArgs());
            }
            // MarkNumber restarts at zero for each file; the form's MarkNumChanged callback
            // updates it afterwards through SetMarkNumber.
            ioForm.Show();
            CurrentSounderStatus = SounderStatus.PlayingBack;
            MarkNumber = 0;
            return true;
        }

        private void HandleIoFormClosed(object sender, EventArgs e)
        {
            SetStatusLabelsEnabled(true);
        }

        private void HandleIoFormCreated(object sender, EventArgs e)
        {
            SetStatusLabelsEnabled(false);
        }

        /// <summary>
        /// Toggles only StautusLabel controls that sit directly in the two panels; other controls
        /// there keep their state, and nested controls are not visited.
        /// </summary>
        private void SetStatusLabelsEnabled(bool enabled)
        {
            foreach (Control control in statusPanel.Controls)
            {
                if (control is StautusLabel)
                {
                    (control as StautusLabel).Enabled = enabled;
                }
            }
            foreach (Control control in bottomPanel.Controls)
            {
                if (control is StautusLabel)
                {
                    (control as StautusLabel).Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// Stores one less than the reported value, so an arg of 5 leaves MarkNumber at 4.
        /// </summary>
        void SetMarkNumber(int arg)
        {
            MarkNumber = arg - 1;
        }

        /// <summary>
        /// Places the playback form directly above this window, left-aligned and with the same
        /// width. For example, with this form at (100, 300) and ioForm 120 high, ioForm moves to
        /// (100, 180). Requires ioForm to be non-null.
        /// </summary>
        public void SetIoFormLoc()
        {
            ioForm.BringToFront();
            ioForm.Location = new Point(this.Location.X, this.Location.Y - ioForm.Height);
            ioForm.Width = this.Width;
        }

        /// <summary>
        /// Requires an open ioForm and always returns true. Close fires OnIoFormFormClosed, which
        /// already sets Sounding and restarts communication, so the status assignment here repeats
        /// that result.
        /// </summary>
        public bool EndPlayBack()
        {
            ioForm.Close();
            ioForm = null;
            CurrentSounderStatus = SounderStatus.Sounding;
            return true;
        }
    }
}
