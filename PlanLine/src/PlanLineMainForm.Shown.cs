using System;
using System.Drawing;
using System.Windows.Forms;
using Survey;

namespace PlanLine
{
    /// <summary>
    /// 设计和规划线
    /// </summary>
    public partial class PlanLineMainForm : BaseForm
    {
        public delegate void DrawHandler();

        private void PlanLineMainForm_Shown(object sender, EventArgs e)
        {
            this.Init();
            this.InitViewerCursor();


            this.ChartMapInit();

            // The plan lines (the layer SingleSurvey's window passes in, or the window's own) are loaded and
            // watched in PlanLineMainForm_Load.
        }
    }
}
