/*
 * Plays back and downloads recorded video from a device through the CHCNetSDK wrapper, driven by
 * form event handlers. The button handlers send numeric control codes to the session held in
 * PlayHandle, while StartDownload opens a separate session held in DownloadHandle. Both handles
 * are negative when no session is open. Two timers poll progress on a 0–100 scale: OnPlaybackTick
 * reads the playback position and OnDownloadTick the download position, and each closes its
 * session and resets its handle at 100. Where an SDK call's result is checked, a failure shows
 * NET_DVR_GetLastError's code in a message box and the handler returns.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using WeifenLuo.WinFormsUI.Docking;

namespace HCameraFuction
{
    public partial class Preview : DockContent
    {
        private void OnPauseClicked(object sender, EventArgs e)
        {
            // The control call needs this ref out-value, but no output buffer is passed, so it is
            // never read afterwards.
            uint iOutValue = 0;
            // Sends control code 6 to the current playback session and only checks whether the SDK
            // accepted it.
            if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(PlayHandle, 6, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
            {
                LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                errorMessage = "" + LastErrorCode.ToString();
                MessageBox.Show(errorMessage);
                return;
            }
        }

        private void OnPlayClicked(object sender, EventArgs e)
        {
            uint iOutValue = 0;
            // Same pattern as OnPauseClicked, with control code 5.
            if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(PlayHandle, 5, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
            {
                LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                errorMessage = "" + LastErrorCode.ToString();
                MessageBox.Show(errorMessage);
                return;
            }
        }

        private void OnStopClicked(object sender, EventArgs e)
        {
            uint iOutValue = 0;
            // Same pattern, with control code 7.
            if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(PlayHandle, 7, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
            {
                LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                errorMessage = "" + LastErrorCode.ToString();
                MessageBox.Show(errorMessage);
                return;
            }
        }

        private void OnNextFrameClicked(object sender, EventArgs e)
        {
            uint iOutValue = 0;
            // Same pattern, with control code 8.
            if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(PlayHandle, 8, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
            {
                LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                errorMessage = "" + LastErrorCode.ToString();
                MessageBox.Show(errorMessage);
                return;
            }
        }

        private void OnAudioToggled(object sender, EventArgs e)
        {
            uint iOutValue = 0;
            // IsPaused chooses the code: true sends 29 and false sends 30. The flag flips only
            // after the SDK accepts the call, so a failed call leaves it unchanged for the next
            // click.
            if (IsPaused)
            {
                if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(PlayHandle, 29, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
                {
                    LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                    errorMessage = "" + LastErrorCode.ToString();
                    MessageBox.Show(errorMessage);
                    return;
                }
                IsPaused = false;
            }
            else
            {
                if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(PlayHandle, 30, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
                {
                    LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                    errorMessage = "" + LastErrorCode.ToString();
                    MessageBox.Show(errorMessage);
                    return;
                }
                IsPaused = true;
            }
        }

        private void OnPlaybackClosed(object sender, EventArgs e)
        {
            // A negative handle means no playback session is open, so there is nothing to stop.
            if (PlayHandle < 0)
            {
                return;
            }

            if (!CHCNetSDK.NET_DVR_StopPlayBack(PlayHandle))
            {
                LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                errorMessage = "" + LastErrorCode.ToString();
                MessageBox.Show(errorMessage);
                return;
            }

            // The reset below runs only after the SDK confirms the stop. On failure PlayHandle
            // stays set, so a later close can try again.
            PlayProgress.Value = 0;
            playbackTimer.Stop();
            IsPaused = false;
            IsPlaying = false;
            PlayButton.Text = "";
            // -1 marks the session closed, which the negative-handle guard above relies on.
            PlayHandle = -1;
            ScreenBox.Invalidate();
            StopButton.Enabled = false;
        }

        private void StartDownload(object sender, EventArgs e)
        {
            // Only one download is allowed at a time: a non-negative DownloadHandle means an
            // earlier download has not been released.
            if (DownloadHandle >= 0)
            {
                MessageBox.Show("");
                return;
            }

            CHCNetSDK.NET_DVR_PLAYCOND struPlayCond = new CHCNetSDK.NET_DVR_PLAYCOND();
            // ChannelIndex picks the device channel number out of ChannelIds. An index outside
            // ChannelIds throws before any SDK call is made.
            struPlayCond.dwChannel = (uint)ChannelIds[(int)ChannelIndex];

            // Each date-time part is copied field by field into the SDK's time structure.
            struPlayCond.struStartTime.dwYear = (uint)StartTimePicker.Value.Year;
            struPlayCond.struStartTime.dwMonth = (uint)StartTimePicker.Value.Month;
            struPlayCond.struStartTime.dwDay = (uint)StartTimePicker.Value.Day;
            struPlayCond.struStartTime.dwHour = (uint)StartTimePicker.Value.Hour;
            struPlayCond.struStartTime.dwMinute = (uint)StartTimePicker.Value.Minute;
            struPlayCond.struStartTime.dwSecond = (uint)StartTimePicker.Value.Second;

            struPlayCond.struStopTime.dwYear = (uint)StopTimePicker.Value.Year;
            struPlayCond.struStopTime.dwMonth = (uint)StopTimePicker.Value.Month;
            struPlayCond.struStopTime.dwDay = (uint)StopTimePicker.Value.Day;
            struPlayCond.struStopTime.dwHour = (uint)StopTimePicker.Value.Hour;
            struPlayCond.struStopTime.dwMinute = (uint)StopTimePicker.Value.Minute;
            struPlayCond.struStopTime.dwSecond = (uint)StopTimePicker.Value.Second;

            // The local file name uses only the hour, minute and second of each time and leaves
            // out the date.
            string strStartTime = struPlayCond.struStartTime.dwHour.ToString() + "" + struPlayCond.struStartTime.dwMinute.ToString() + "" +
                                  struPlayCond.struStartTime.dwSecond.ToString() + "";
            string strStopTime = struPlayCond.struStopTime.dwHour.ToString() + "" + struPlayCond.struStopTime.dwMinute.ToString() + "" +
                                 struPlayCond.struStopTime.dwSecond.ToString();
            string fileName = "" + strStartTime + strStopTime + "";

            // A negative return means the SDK refused the request. DownloadHandle then keeps that
            // negative value, so a later StartDownload is not blocked.
            DownloadHandle = CHCNetSDK.NET_DVR_GetFileByTime_V40(userId, fileName, ref struPlayCond);
            if (DownloadHandle < 0)
            {
                LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                errorMessage = "" + LastErrorCode.ToString();
                MessageBox.Show(errorMessage);
                return;
            }

            uint iOutValue = 0;
            // The new download session is sent control code 1 through the same control call the
            // playback buttons use.
            if (!CHCNetSDK.NET_DVR_PlayBackControl_V40(DownloadHandle, 1, IntPtr.Zero, 0, IntPtr.Zero, ref iOutValue))
            {
                LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                errorMessage = "" + LastErrorCode.ToString();
                MessageBox.Show(errorMessage);
                return;
            }

            // ProgressTimer, which OnDownloadTick stops, polls once per second.
            ProgressTimer.Interval = 1000;
            ProgressTimer.Enabled = true;
            StartButton.Enabled = true;
        }

        private void OnDownloadTick(object sender, EventArgs e)
        {
            // The range is set on every tick to match the 0–100 position scale.
            downloadProgressBar.Maximum = 100;
            downloadProgressBar.Minimum = 0;

            int iPos = CHCNetSDK.NET_DVR_GetDownloadPos(DownloadHandle);
            // Only values strictly inside the range are assigned here. A position of 0 leaves the
            // bar as it is, 100 is handled below, and larger values such as 200 never reach the
            // Value setter, which would throw above Maximum.
            if (iPos > downloadProgressBar.Minimum && iPos < downloadProgressBar.Maximum)
            {
                downloadProgressBar.Value = iPos;
            }

            if (iPos == 100)
            {
                downloadProgressBar.Value = iPos;
                // If stopping fails, the handler returns with the timer still running, so the next
                // tick tries again.
                if (!CHCNetSDK.NET_DVR_StopGetFile(DownloadHandle))
                {
                    LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                    errorMessage = "" + LastErrorCode.ToString();
                    MessageBox.Show(errorMessage);
                    return;
                }
                // Resetting to -1 lets StartDownload accept a new request.
                DownloadHandle = -1;
                ProgressTimer.Stop();
                MessageBox.Show("");
            }

            // Position 200 stops polling but leaves DownloadHandle set.
            if (iPos == 200)
            {
                MessageBox.Show("");
                ProgressTimer.Stop();
            }
        }

        private void OnPlaybackTick(object sender, EventArgs e)
        {
            PlayProgress.Maximum = 100;
            PlayProgress.Minimum = 0;

            uint iOutValue = 0;
            uint iTotalTimeOutValue = 0;
            uint iPlayTimeOutValue = 0;
            int iPos = 0;

            // Three 4-byte unmanaged buffers receive the SDK outputs, but only lpOutBuffer is read
            // back.
            IntPtr lpOutBuffer = Marshal.AllocHGlobal(4);
            IntPtr lpTotalTimeBuffer = Marshal.AllocHGlobal(4);
            IntPtr lpPlayTimeBuffer = Marshal.AllocHGlobal(4);

            // Codes 13, 17 and 14 each write into their own buffer.
            CHCNetSDK.NET_DVR_PlayBackControl_V40(PlayHandle, 13, IntPtr.Zero, 0, lpOutBuffer, ref iOutValue);
            CHCNetSDK.NET_DVR_PlayBackControl_V40(PlayHandle, 17, IntPtr.Zero, 0, lpTotalTimeBuffer, ref iTotalTimeOutValue);
            CHCNetSDK.NET_DVR_PlayBackControl_V40(PlayHandle, 14, IntPtr.Zero, 0, lpPlayTimeBuffer, ref iPlayTimeOutValue);

            // The position is read from unmanaged memory as a 4-byte int.
            iPos = (int)Marshal.PtrToStructure(lpOutBuffer, typeof(int));
            // Same range filter as OnDownloadTick, so 0, 100 and out-of-range values skip this
            // assignment.
            if (iPos > PlayProgress.Minimum && iPos < PlayProgress.Maximum)
            {
                PlayProgress.Value = iPos;
            }

            if (iPos == 100)
            {
                PlayProgress.Value = iPos;
                // Reaching 100 here resets only the handle and the timer, not the IsPlaying,
                // IsPaused and button state that OnPlaybackClosed resets.
                if (!CHCNetSDK.NET_DVR_StopPlayBack(PlayHandle))
                {
                    LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                    errorMessage = "" + LastErrorCode.ToString();
                    MessageBox.Show(errorMessage);
                    return;
                }
                PlayHandle = -1;
                playbackTimer.Stop();
                MessageBox.Show("");
            }

            if (iPos == 200)
            {
                MessageBox.Show("");
                playbackTimer.Stop();
            }

            // The buffers are released at the end of every tick that gets past the stop-failure
            // return above.
            Marshal.FreeHGlobal(lpOutBuffer);
            Marshal.FreeHGlobal(lpTotalTimeBuffer);
            Marshal.FreeHGlobal(lpPlayTimeBuffer);
        }
    }
}
