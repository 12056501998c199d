using System.Windows.Forms;
using HSurveySys;
using HCollector;
using HCollector.Controls;
using HCollector.Function;
using QUADATIA.Controls;
using QUADATIA.Common;
using QUADATIA.Controls.Dialog;
using HCameraFuction;
using WeifenLuo.WinFormsUI.Forms;

namespace SingleSurvey.Controls
{
    public partial class StatusForm : SkinForm
    {
        /// <summary>
        /// Scale is an int, so subscribers never receive fractional scale values.
        /// </summary>
        public delegate void ScaleChangedHandle(object sender, int Scale);
    }
}
