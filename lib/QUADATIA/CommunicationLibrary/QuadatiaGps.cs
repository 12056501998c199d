using DeviceDriver.GpsDriver;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// A receiver of this maker: the board's sentences parsed by its protocol (DataAnalyzer, changed when
    /// the board turns out to be another's: ChangeAnalyzer) plus the receiver's own command set
    /// (QuadatiaCmd). Both share the link and its status (CTS).
    /// </summary>
    public class QuadatiaGps : Receive<ProtocolGpsBase, GpsDataEx>
    {
        private readonly CommTransStatus cts = new CommTransStatus();

        public QuadatiaGps(ICommunication comm, ProtocolGpsBase analyzer)
            : base(comm, analyzer)
        {
            analyzer.CTS = cts;
            QuadatiaCmd = new ProtocolQuadatiaGps(comm, cts);
        }

        public ProtocolQuadatiaGps QuadatiaCmd { get; private set; }

        public CommTransStatus CTS
        {
            get { return cts; }
        }

        public bool IsConnected
        {
            get { return Comm.IsOpen; }
        }

        public bool Open()
        {
            return Open(null, null);
        }

        public override bool Open(ICommunication comm, string setting)
        {
            bool opened = base.Open(comm, setting);
            QuadatiaCmd.Comm = Comm;
            cts.ReaderRunning = opened;
            return opened;
        }

        public override bool Close()
        {
            cts.ReaderRunning = false;
            return base.Close();
        }

        /// <summary>
        /// Parses the board's sentences with another protocol from now on.
        /// </summary>
        public void ChangeAnalyzer(ProtocolGpsBase analyzer)
        {
            analyzer.Comm = Comm;
            analyzer.CTS = cts;
            DataAnalyzer = analyzer;
        }

        /// <summary>
        /// Asks the receiver's version through its own command set and, when it answers, its working setup.
        /// A receiver that must be this maker's (quadatiaOnly) fails the test by not answering; another one
        /// passes and is then driven through its board's protocol only. comm, when given, is the link asked.
        /// </summary>
        public bool TestQUADATIAGps(ICommunication comm, bool quadatiaOnly)
        {
            if (comm != null)
            {
                QuadatiaCmd.Comm = comm;
            }
            bool answered = QuadatiaCmd.GetVersion();
            ProtocolQuadatiaGps.SupportQuadatiaCommand = answered;
            if (answered)
            {
                QuadatiaCmd.GetGPSSetting();
            }
            return answered || !quadatiaOnly;
        }

        /// <summary>
        /// Makes the receiver a base: the board's commands for the position and corrections, then, on a
        /// receiver taking its own command set, its working setup as base and the correction link.
        /// </summary>
        public bool SetBase(BaseProperty baseProperty, QuadatiaBaseProperty link, ref string lastError)
        {
            bool done = DataAnalyzer.SetBase(baseProperty, ref lastError);
            if (ProtocolQuadatiaGps.SupportQuadatiaCommand)
            {
                QuadatiaCmd.Setting.GpsProperty.IsBase = true;
                done = QuadatiaCmd.SetGPSSetting() & QuadatiaCmd.SetDataLink(link.DataLinkMode, link.Channel, link.SkyBaute, link.RadioPower, link.WirelessSetting);
            }
            return done;
        }

        /// <summary>
        /// Makes the receiver a rover: the board's commands, then, on a receiver taking its own command
        /// set, the correction link.
        /// </summary>
        public bool SetRover(RoverProperty roverProperty, QuadatiaRoverProperty link)
        {
            bool done = DataAnalyzer.SetRover(roverProperty);
            if (ProtocolQuadatiaGps.SupportQuadatiaCommand)
            {
                done = QuadatiaCmd.SetDataLink(link.DataLinkMode, link.Channel, link.SkyBaute, V30Module.RadioPower.Low, link.WirelessSetting);
            }
            return done;
        }

        protected override bool HoldRead()
        {
            return cts.HoldReader();
        }
    }
}
