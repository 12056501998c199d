using System.Windows.Forms;
using HCollector.DataSturct;
using WeifenLuo.WinFormsUI.Docking;
using SingleSurveyLib;

namespace SingleSurvey.Controls
{
    public partial class StatusInfo : DockContent
    {
    }
}
