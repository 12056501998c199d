using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HCameraFuction
{
    /// <summary>
    /// The handlers Preview's layout wires and none of its pieces holds: connect, the camera list's add and
    /// delete, and the PTZ buttons (pressed moves, released stops, at the speed chosen in comboBoxDevices).
    /// </summary>
    public partial class Preview : DockContent
    {
        private bool autoPan;

        /// <summary>
        /// Logs in to the camera in the connection fields (once), then starts the live view.
        /// </summary>
        private void OnConnectClick(object sender, EventArgs e)
        {
            if (userId < 0)
            {
                short port;
                short.TryParse(portTextBox.Text, out port);
                userId = CHCNetSDK.NET_DVR_Login_V30(deviceIpComboBox.Text, port, userNameTextBox.Text, passwordTextBox.Text, ref DeviceInfo);
                if (userId < 0)
                {
                    LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                    errorMessage = "NET_DVR_Login_V30 failed, error code= " + LastErrorCode;
                    MessageBox.Show(errorMessage);
                    return;
                }
            }
            StartRealPlay();
        }

        /// <summary>
        /// Adds the camera in the connection fields to the list, or updates the one with its address.
        /// </summary>
        private void OnAddClick(object sender, EventArgs e)
        {
            CamcraConfig camcraConfig = new CamcraConfig();
            camcraConfig.DVRIPAddress = deviceIpComboBox.Text;
            // An empty address would end the list when Config.ini is read back.
            if (camcraConfig.DVRIPAddress == string.Empty)
            {
                return;
            }
            short.TryParse(portTextBox.Text, out camcraConfig.DVRPortNumber);
            camcraConfig.DVRUserName = userNameTextBox.Text;
            camcraConfig.DVRPassword = passwordTextBox.Text;

            int index = cameraConfigs.FindIndex(c => c.DVRIPAddress == camcraConfig.DVRIPAddress);
            if (index >= 0)
            {
                cameraConfigs[index] = camcraConfig;
                return;
            }
            cameraConfigs.Add(camcraConfig);
            deviceIpComboBox.Items.Add(camcraConfig.DVRIPAddress);
        }

        /// <summary>
        /// Deletes the camera selected in the address list.
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            int index = deviceIpComboBox.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            cameraConfigs.RemoveAll(MatchesSelectedCamera);
            // Removing the selected item leaves nothing selected, which MatchesSelectedCamera can't take.
            deviceIpComboBox.SelectedIndexChanged -= OnCameraSelectionChanged;
            deviceIpComboBox.Items.RemoveAt(index);
            deviceIpComboBox.SelectedIndexChanged += OnCameraSelectionChanged;
        }

        private void OnUpButtonMouseDown(object sender, MouseEventArgs e)
        {
            PtzControl(CHCNetSDK.TILT_UP, 0);
        }

        private void OnUpButtonMouseUp(object sender, MouseEventArgs e)
        {
            PtzControl(CHCNetSDK.TILT_UP, 1);
        }

        private void OnStopButtonMouseDown(object sender, MouseEventArgs e)
        {
            PtzControl(CHCNetSDK.TILT_DOWN, 0);
        }

        private void OnStopButtonMouseUp(object sender, MouseEventArgs e)
        {
            PtzControl(CHCNetSDK.TILT_DOWN, 1);
        }

        private void OnZoomInMouseDown(object sender, MouseEventArgs e)
        {
            PtzControl(CHCNetSDK.ZOOM_IN, 0);
        }

        private void OnZoomInMouseUp(object sender, MouseEventArgs e)
        {
            PtzControl(CHCNetSDK.ZOOM_IN, 1);
        }

        private void OnZoomOutMouseDown(object sender, MouseEventArgs e)
        {
            PtzControl(CHCNetSDK.ZOOM_OUT, 0);
        }

        private void OnZoomOutMouseUp(object sender, MouseEventArgs e)
        {
            PtzControl(CHCNetSDK.ZOOM_OUT, 1);
        }

        /// <summary>
        /// Starts or stops the camera's automatic pan.
        /// </summary>
        private void OnControlButtonClick(object sender, EventArgs e)
        {
            if (PtzControl(CHCNetSDK.PAN_AUTO, autoPan ? 1u : 0u))
            {
                autoPan = !autoPan;
            }
        }

        /// <summary>
        /// Sends a PTZ command to the camera of the live view: dwStop 0 starts it, 1 stops it.
        /// </summary>
        private bool PtzControl(uint command, uint stop)
        {
            // The speed list holds the speeds 1 to 7.
            if (!CHCNetSDK.NET_DVR_PTZControlWithSpeed(realPlayHandle, command, stop, (uint)(comboBoxDevices.SelectedIndex + 1)))
            {
                LastErrorCode = CHCNetSDK.NET_DVR_GetLastError();
                errorMessage = "NET_DVR_PTZControlWithSpeed failed, error code= " + LastErrorCode;
                MessageBox.Show(errorMessage);
                return false;
            }
            return true;
        }
    }
}
