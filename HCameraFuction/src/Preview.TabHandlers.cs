/*
 * Handles the preview form's UI events for playing back and downloading a recorded item from a
 * device through CHCNetSDK, and for tab, list and login-field changes. Selecting a list item
 * stores its first column in deviceIpAddress, and playback and download then pass that value with
 * userId as the item name. Playback and download each keep their own SDK handle, where a negative
 * value means nothing is active. Each starts a one-second timer once the SDK accepts control code
 * 1. Any failing SDK call reads NET_DVR_GetLastError, shows the code in a message box and returns.
 */
using HCollector.DataSturct;
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HCameraFuction
{
	public partial class Preview : DockContent
	{
		private void OnStartPlaybackClick(object o, EventArgs t)
		{
			uint outValue = 0u;
			// Playback needs a prior selection in the file list; without one the method stops
			// before any SDK call.
			if (this.deviceIpAddress == null)
			{
				MessageBox.Show("");
				return;
			}
			// An existing session is stopped and the play state reset first, so only one playback
			// handle is held; if stopping fails, the old handle is kept and no new playback
			// starts.
			if (this.PlayHandle >= 0)
			{
				if (!CHCNetSDK.NET_DVR_StopPlayBack(this.PlayHandle))
				{
					this.LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
					this.errorMessage = "" + this.LastErrorCode.ToString();
					MessageBox.Show(this.errorMessage);
					return;
				}
				this.IsPaused = false;
				this.IsPlaying = false;
				this.PlayButton.Text = "";
				this.PlayHandle = -1;
				this.PlayProgress.Value = 0;
			}
			// Video is rendered into ScreenBox's window handle.
			this.PlayHandle = CHCNetSDK.NET_DVR_PlayBackByName(this.userId, this.deviceIpAddress, this.ScreenBox.Handle);
			if (this.PlayHandle < 0)
			{
				this.LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
				this.errorMessage = "" + this.LastErrorCode.ToString();
				MessageBox.Show(this.errorMessage);
				return;
			}
			outValue = 0u;
			// Playback and download both send control code 1 before their timers are enabled;
			// outValue is passed by ref but not read afterwards.
			if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(this.PlayHandle, 1u, IntPtr.Zero, 0u, IntPtr.Zero, ref outValue))
			{
				this.LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
				this.errorMessage = "" + this.LastErrorCode.ToString();
				MessageBox.Show(this.errorMessage);
				return;
			}
			this.playbackTimer.Interval = 1000;
			this.playbackTimer.Enabled = true;
			this.StopButton.Enabled = true;
		}

		private void OnFileListSelectionChanged(object o, EventArgs t)
		{
			if (this.deviceListView.SelectedItems.Count > 0)
			{
				this.deviceIpAddress = this.deviceListView.FocusedItem.SubItems[0].Text;
			}
		}

		private void OnDownloadClick(object o, EventArgs t)
		{
			// Only one download runs at a time; a non-negative handle blocks a second start.
			if (this.DownloadHandle >= 0)
			{
				MessageBox.Show("");
				return;
			}
			// The save path is built by placing the selected name between two string pieces.
			string saveFileName = "" + this.deviceIpAddress + "";
			this.DownloadHandle = CHCNetSDK.NET_DVR_GetFileByName(this.userId, this.deviceIpAddress, saveFileName);
			if (this.DownloadHandle < 0)
			{
				this.LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
				this.errorMessage = "" + this.LastErrorCode.ToString();
				MessageBox.Show(this.errorMessage);
				return;
			}
			uint outValue = 0u;
			if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(this.DownloadHandle, 1u, IntPtr.Zero, 0u, IntPtr.Zero, ref outValue))
			{
				this.LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
				this.errorMessage = "" + this.LastErrorCode.ToString();
				MessageBox.Show(this.errorMessage);
				return;
			}
			this.ProgressTimer.Interval = 1000;
			this.ProgressTimer.Enabled = true;
			this.StartButton.Enabled = true;
		}

		private void OnStopDownloadClick(object o, EventArgs t)
		{
			if (this.DownloadHandle < 0)
			{
				return;
			}
			// If stopping fails, the handle stays set, so a later click tries the stop again.
			if (!CHCNetSDK.NET_DVR_StopGetFile(this.DownloadHandle))
			{
				this.LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
				this.errorMessage = "" + this.LastErrorCode.ToString();
				MessageBox.Show(this.errorMessage);
				return;
			}
			this.ProgressTimer.Stop();
			MessageBox.Show("");
			this.DownloadHandle = -1;
			this.downloadProgressBar.Value = 0;
			this.StartButton.Enabled = true;
		}

		private void OnTabChanged(object o, EventArgs t)
		{
			// The list view is hidden and ScreenBox fills the area only while the devices tab is
			// selected.
			if (this.mainTabControl.SelectedTab != this.devicesTabPage)
			{
				this.deviceListView.Visible = true;
				this.ScreenBox.Dock = DockStyle.None;
			}
			else
			{
				this.deviceListView.Visible = false;
				this.ScreenBox.Dock = DockStyle.Fill;
			}
		}

		private void OnConfigureClick(object o, EventArgs t)
		{
			SelSaveInfo selSaveInfo = new SelSaveInfo(this.cameraConfigs);
			// The login fields are filled only when the dialog returns OK.
			if (selSaveInfo.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			CamcraConfig selcamcraConfig = selSaveInfo.selcamcraConfig;
			this.deviceIpComboBox.Text = selcamcraConfig.DVRIPAddress;
			this.portTextBox.Text = selcamcraConfig.DVRPortNumber.ToString();
			this.userNameTextBox.Text = selcamcraConfig.DVRUserName;
			this.passwordTextBox.Text = selcamcraConfig.DVRPassword;
		}

		private void OnToggleTabClick(object o, EventArgs t)
		{
			this.mainTabControl.Visible = !this.mainTabControl.Visible;
			if (!this.mainTabControl.Visible)
			{
				this.closeButton.Text = "隐藏列表";
			}
			else
			{
				this.closeButton.Text = "显示列表";
			}
		}

		private void OnCameraSelectionChanged(object o, EventArgs t)
		{
			// The config is chosen by MatchesSelectedCamera; if none matches, the fields keep
			// their current values, and the IP field is never changed here.
			CamcraConfig camcraConfig = this.cameraConfigs.Find(new Predicate<CamcraConfig>(this.MatchesSelectedCamera));
			if (camcraConfig == null)
			{
				return;
			}
			this.portTextBox.Text = camcraConfig.DVRPortNumber.ToString();
			this.userNameTextBox.Text = camcraConfig.DVRUserName;
			this.passwordTextBox.Text = camcraConfig.DVRPassword;
		}

		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose call, not from the finalizer
			// path.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
