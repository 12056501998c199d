using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>The plain base of the suite's settings windows (SkinForm, MapSettingForm).</summary>
    public class FlashForm : Form
    {
    }
}
