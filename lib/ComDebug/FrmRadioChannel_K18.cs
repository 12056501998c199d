using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
using QUADATIA.CommunicationLibrary.V30Module;

namespace ComDebug
{
    /// <summary>
    /// The radio dialog of receivers that also set the radio's power and make (Power, RadioType).
    /// </summary>
    public class FrmRadioChannel_K18 : FrmRadioChannel
    {
        private readonly ComboBox cbPower = new ComboBox();
        private readonly ComboBox cbRadioType = new ComboBox();

        public FrmRadioChannel_K18(int channel, SkyBaute baute, RadioPower power, VideoType radioType)
            : base(channel, baute)
        {
            AddRow("Power:", Fill(this.cbPower, typeof(RadioPower), power));
            AddRow("Radio:", Fill(this.cbRadioType, typeof(VideoType), radioType));
        }

        public RadioPower Power
        {
            get { return (RadioPower)this.cbPower.SelectedItem; }
        }

        public VideoType RadioType
        {
            get { return (VideoType)this.cbRadioType.SelectedItem; }
        }
    }
}
