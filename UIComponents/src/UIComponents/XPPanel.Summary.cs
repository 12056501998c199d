using System.Windows.Forms;

namespace UIComponents
{
    /// <summary>
    /// Provides a panel control that is capable of displaying content like
    /// an XP Explorer bar.
    /// </summary>
    public partial class XPPanel : Panel
    {
    }
}
