using System.Windows.Forms;

namespace SounderMain._3.SettingForm
{
    /// <summary>
    /// The sound-velocity test window the sounder windows hold; DFSounderForm creates it and nothing shows
    /// it.
    /// </summary>
    public class VelocityTest : Form
    {
    }
}
