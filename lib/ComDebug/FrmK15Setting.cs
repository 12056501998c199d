using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    /// <summary>
    /// The port dialog of K15 receivers (hardware version 10), whose board takes NovAtel's commands.
    /// </summary>
    public class FrmK15Setting : FrmK5K7Setting
    {
        public FrmK15Setting(QuadatiaGps gps)
            : base(gps)
        {
            this.Text = "K15";
        }

        protected override string BaudRateCommand(string baudRate, int port)
        {
            return Command_NovAtel.GetBoudRateCmd(baudRate, port);
        }
    }
}
