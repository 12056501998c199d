/*
 * Declares a delegate type, nested in StatusForm, for methods that take a sender and an integer
 * scale.
 */
using System.Windows.Forms;
using HCollector;
using HCollector.Controls;
using HCameraFuction;

namespace SingleSurvey.Controls
{
    public partial class StatusForm : SkinForm
    {
        public delegate void ScaleChangedHandle(object sender, int Scale);
    }
}
