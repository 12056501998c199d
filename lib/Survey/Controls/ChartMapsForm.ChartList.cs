using System.Windows.Forms;
using ChartENC;

namespace Survey.Controls
{
    public partial class ChartMapsForm
    {
        /// <summary>The chart list fills its tab page, without frame or caption.</summary>
        private void InitChartListForm(ChartListForm form)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
        }
    }
}
