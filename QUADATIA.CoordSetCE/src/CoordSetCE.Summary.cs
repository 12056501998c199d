using System.Windows.Forms;
using QUADATIA.CoordSetCE;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 坐标转换的用户控件。
    /// </summary>
    public partial class CoordSetCE : UserControl
    {
    }
}
