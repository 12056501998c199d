/*
 * Declares two more SurveyMainForm fields shared with its other partial files: canReport, which
 * starts as true, and the menu item that picks how navigation is displayed.
 */
using System.Drawing.Drawing2D;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using Survey;
using Collector;
using Microsoft.Win32;
using SurveyLib;
using Survey.Controls;
using ControlLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SingleSurveyLib;
using SingleSurvey.DataStruct;
using SingleSurvey.Controls;
using SounderCollection;
using HCollector.Controls;
using SCollector.FunctionClass;
using DXFReader;
using HCameraFuction;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 变量
        private bool canReport = true;
        /// <summary>
        /// 导航方式(仅 显示方式)//隐藏，显示，折线
        /// </summary>
        private ToolStripMenuItem NaviToolStripMenuItem;
        #endregion
    }
}
