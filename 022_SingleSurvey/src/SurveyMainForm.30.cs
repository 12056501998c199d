using System.Drawing.Drawing2D;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using Survey;
using Collector;
using DockSample.Customization;
using CoordLib;
using Microsoft.Win32;
using SurveyLib;
using WindowAPI;
using Survey.Controls;
using ControlLib;
using SURCom.Controls;
using DotRecorder.Controls;
using SSDecoderLib;
using WHC.DotRecorder.Decode;
using HCollector.DataSturct;
using HCollector.ExFunctionClass;
using HCollector.Collector;
using HCollector.FunctionClass;
using HCollector.MapDataExchange;
using SingleSurveyLib;
using SingleSurvey.DataStruct;
using SingleSurvey.Controls;
using HCameraFuction.Controls;
using SCollector.Collector;
using SounderCollection;
using HCollector.Controls;
using SCollector.FunctionClass;
using SingleSurveyLib.DataBuffer;
using SSDecoderLib.Collector;
using DXFReader;
using HCameraFuction;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 变量
        /// <summary>
        /// Only this field declaration is shown here; the flag starts true, and nothing shown in
        /// this file reads or clears it.
        /// </summary>
        private bool canReport = true;
        /// <summary>
        /// 导航方式(仅 显示方式)//隐藏，显示，折线
        /// </summary>
        private ToolStripMenuItem NaviToolStripMenuItem;
        #endregion
    }
}
