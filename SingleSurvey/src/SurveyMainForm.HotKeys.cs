/*
 * Routes the main form's key presses to toolbar actions by simulating button clicks, so each
 * button's own click handler does the work: Space sets the manual-mark flag, F1 toggles recording,
 * F2 switches survey line and F3 stops recording.
 */
using System.Windows.Forms;
using Survey;


namespace SingleSurvey
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class SurveyMainForm : BaseForm
    {
		#region 变量字段


		//按下手动标记按钮标志
		protected bool bPressManualMark = false;
		//记录按钮
		protected System.Windows.Forms.ToolStripButton toolStripButtonRecord;
		//切换按钮
		protected System.Windows.Forms.ToolStripButton toolStripButtonSwitchLine;
		//停止按钮
		public System.Windows.Forms.ToolStripButton toolStripButtonStop;
		#endregion

		#region 事件处理

		/// <summary>
		/// 主窗口的键盘输入处理函数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
			{
				// This handler only ever sets the flag to true and never clears it.
				bPressManualMark = true;
			}
			else if (e.KeyCode == Keys.F1)
			{
				bool bStatus = IsLineSwitchStatus();
				// F1 is a toggle, and unlike F2 and F3 it does not check the button's Enabled
				// state first.
				if (IsStopped())//如果是停止状态的话，直接启动
				{
					toolStripButtonRecord.PerformClick();
				}
				else
				{
					toolStripButtonStop.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F2)
			{
				//切换测线
				if (toolStripButtonSwitchLine.Enabled)
				{
					// The Enabled check makes the key do nothing while the button is unavailable.
					toolStripButtonSwitchLine.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F3)
			{
				//停止记录
				if (toolStripButtonStop.Enabled)
				{
					toolStripButtonStop.PerformClick();
				}
			}
		}
		#endregion
    }
}
