using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using RalreDor.Controls.Component;
using RalreDor.DataStruct;
using RalreDor.Function;
using RalreDor.Properties;

namespace RalreDor.Controls
{
	public partial class AutoUpdateOL : Form
	{
		/// <summary>
		/// Set while the left button is held on the title panel; PnlTitleMouseMove moves the form
		/// only while it is true, and PnlTitleMouseUp clears it.
		/// </summary>
		private bool _mouseDown;

		/// <summary>
		/// Offset from the cursor to the form's top-left corner. It is captured on mouse-down and
		/// added to the screen cursor position on each move.
		/// </summary>
		private Point _point;

		/// <summary>
		/// True between mouse-down and mouse-up on the close picture, and picks the border colour
		/// drawn in pctDownRHClose_Paint.
		/// </summary>
		private bool _pressed;

		/// <summary>
		/// Background worker thread; the Close, Cancel and fallback branches of BtnOperate_Click
		/// abort it and drop the reference before going on.
		/// </summary>
		private Thread _thread;

		/// <summary>
		/// Set to 2 when the Cancel branch aborts a running worker.
		/// </summary>
		private int _waitForStopProcess;

		/// <summary>
		/// Invoked with ShowType.Download after Cancel; when it is null the call is skipped.
		/// </summary>
		public Action<ShowType> SendWareInstalledOperaSignal;

		private IContainer components;

		private Button BtnDownload;

		private Button BtnOperate;

		private PictureBox pctDownRHClose;

		private Label LbTitle;

		private Label LbTip;

		private Panel PnlTitle;

		private TextBox TxtUpdateContent;

		private Panel PnlContent;

		private PictureBox PctLogo;

		private Label LbUpdateInfo;

		private ToolTip ToolTipInfo;

		private System.Windows.Forms.Timer CheckTimer;

		private Panel PnlProgress;

		private Label LbDownloadTitle;

		private Label LbPercent;

		private Label LbProgressTitle;

		private IProgressBar PbDownload;

		private Label LbVersion;

		private LinkLabel LinkHistory;

		private Panel PnlHistory;

		private TextBox TxtHistory;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AutoUpdateOL()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AutoUpdateOL_Load(object a, EventArgs e)
		{
			// The icon path uses the process's current working directory, which
			// Environment.CurrentDirectory reports and which need not match the
			// Application.StartupPath used for the executables below.
			Icon[] array = InfoDetection.GetExeFileImage(Environment.CurrentDirectory + "\\res\\ico\\" +
				UpdateInfoSys.Instance.CurStatus.ProcessName + ".ico");
			// A missing or empty icon list leaves the form's default icon in place.
			if (array != null && array.Length != 0)
			{
				Icon = array[0];
			}
			// The ReCheck branch of BtnOperate_Click calls the same method to start the check
			// over.
			InitUpdateInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PnlTitleMouseUp(object a, MouseEventArgs e)

        {
            if (e.Button == MouseButtons.Left)
			{
				_mouseDown = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PnlTitleMouseMove(object sender, MouseEventArgs e)
		{
			if (_mouseDown)
			{
				Point mousePosition = Control.MousePosition;
				// Example: a press at (30,10) inside the panel with a frame border of (4,4) stores
				// (-34,-14), so a cursor at screen (500,300) puts the form at (466,286) and keeps
				// the grabbed spot under the cursor.
				mousePosition.Offset(_point.X, _point.Y);
				base.Location = mousePosition;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PnlTitleMouseDown(object sender, MouseEventArgs e)
		{
			// Reset first, so a press with any other button leaves a zero offset and dragging off.
			_point = new Point();
			if (e.Button == MouseButtons.Left)
			{
				int x = -e.X - SystemInformation.FrameBorderSize.Width;
				int y = -e.Y - SystemInformation.FrameBorderSize.Height;
				_point = new Point(x, y);
				_mouseDown = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pctDownRHClose_Click(object sender, EventArgs e)
		{
			// Ends the whole application; AutoUpdateOL_FormClosing can cancel this while
			// CheckResult is Updating.
			Application.Exit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pctDownRHClose_MouseDown(object a, MouseEventArgs e)
		{
			// Shows the pressed image and sets the flag; mouse-up restores both.
			pctDownRHClose.Image = Resources.close_1;
			_pressed = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pctDownRHClose_MouseUp(object a, EventArgs e)
		{
			pctDownRHClose.Image = Resources.close;
			_pressed = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pctDownRHClose_Paint(object a, PaintEventArgs e)
		{
			Pen pen = null;
			// The border colour follows _pressed, which the mouse-down and mouse-up handlers
			// toggle.
			if (_pressed)
			{
				pen = new Pen(SystemColors.ActiveCaption);
			}
			else
			{
				pen = new Pen(SystemColors.Window);
			}
			e.Graphics.DrawRectangle(pen, e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.X + e.ClipRectangle.Width - 1, e.ClipRectangle.Y + e.ClipRectangle.Height - 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateProcess(string info)
		{
			// Calls from a worker thread go through Invoke, which waits until the label is set on
			// the UI thread; calls already on the UI thread set it directly.
			if (InvokeRequired)
			{
				Invoke(new EventHandler(delegate
				{
					LbUpdateInfo.Text = info;
				}));
				return;
			}
			LbUpdateInfo.Text = info;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BtnOperate_Click(object a, EventArgs e)
		{
			// The button's action is chosen by its current Tag, so any code that changes
			// BtnOperate.Tag also changes what a click does. A Tag matching none of these
			// branches aborts the worker and exits.
			if (BtnOperate.Tag.ToString() == ButtonType.Close.ToString())
			{
				if (_thread != null)
				{
					_thread.Abort();
					_thread = null;
				}
				Application.Exit();
				return;
			}
			if (BtnOperate.Tag.ToString() == ButtonType.ReCheck.ToString())
			{
				InitUpdateInfo();
				return;
			}
			if (BtnOperate.Tag.ToString() == ButtonType.OK.ToString())
			{
				Application.Exit();
				return;
			}
			if (BtnOperate.Tag.ToString() == ButtonType.Cancel.ToString())
			{
				if (_thread != null)
				{
					_thread.Abort();
					_waitForStopProcess = 2;
					_thread = null;
				}
				Action<ShowType> signal = SendWareInstalledOperaSignal;
				if (signal != null)
				{
					signal(ShowType.Download);
				}
				return;
			}
			if (BtnOperate.Tag.ToString() == ButtonType.Redownload.ToString())
			{
				StartDownload();
				return;
			}
			if (BtnOperate.Tag.ToString() == ButtonType.Continue.ToString())
			{
				DownloadFileAndKillProcessAndRun();
				return;
			}
			if (BtnOperate.Tag.ToString() == ButtonType.Restart.ToString())
			{
				if (UpdateInfoSys.Instance.IsOutStart)
				{
					// When IsOutStart is set, restart launches a fixed service executable in the
					// startup folder instead of the program named by CurStatus.ProcessName.
					string text = Application.StartupPath + "\\HiMAXService" + ".exe";
					if (File.Exists(text))
					{
						Process.Start(text);
					}
					else
					{
						MessageBox.Show(Resources.serviceNotExist);
					}
				}
				else
				{
					string text2 = Application.StartupPath + "\\" +
								   UpdateInfoSys.Instance.CurStatus.ProcessName + ".exe";
					if (File.Exists(text2))
					{
						Process.Start(text2);
					}
					else
					{
						MessageBox.Show(Resources.appNotExist);
					}
				}
				// The flag is cleared and the application exits whether or not an executable was
				// found and started.
				UpdateInfoSys.Instance.IsOutStart = false;
				Application.Exit();
				return;
			}
			if (_thread != null)
			{
				_thread.Abort();
				_thread = null;
			}
			Application.Exit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BtnDownload_Click(object a, EventArgs e)
		{
			StartDownload();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateProgress(float percent)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(delegate
				{
					SetProgress(percent);
				}));
				return;
			}
			SetProgress(percent);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetProgress(float percent)
		{
			// Percent maps to three states: zero or below hides and empties the bar, values
			// between 0 and 100 show the truncated whole number (42.7 shows 42), and 100 or more
			// shows a full bar.
			if (percent <= 0f)
			{
				PbDownload.Visible = false;
				PbDownload.Value = 0;
				LbPercent.Text = "";
				return;
			}
			if (percent > 0f && percent < 100f)
			{
				PbDownload.Visible = true;
				PbDownload.Value = (int)percent;
				LbPercent.Text = percent.ToString("") + "";
				return;
			}
			PbDownload.Visible = true;
			PbDownload.Value = 100;
			LbPercent.Text = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LinkHistory_LinkClicked(object a, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// The path joins the startup path, a segment from GetUpdaterString and the history
				// file name. If the file is missing, or reading it throws, the history box is left
				// as it was.
				string path = string.Concat(GetStartupPath(), GetUpdaterString(1356), UpdateCommFile.HIS_UPDATE_FILE_NAME);
				if (File.Exists(path))
				{
					using (StreamReader reader = new StreamReader(path))
					{
						string text = reader.ReadToEnd();
						TxtHistory.Text = text;
						TxtHistory.Visible = true;
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AutoUpdateOL_FormClosing(object a, FormClosingEventArgs e)
		{
			// Any close, including the Application.Exit calls from the buttons, is cancelled while
			// the check status is Updating.
			if (UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.Updating)
			{
				e.Cancel = true;
			}
		}
	}
}
