using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HCameraFuction
{
    /// <summary>
    /// Picks one of the saved cameras (address, port, user); OK hands it on in selcamcraConfig.
    /// </summary>
    public class SelSaveInfo : Form
    {
        public CamcraConfig selcamcraConfig;
        private readonly List<CamcraConfig> configs;
        private readonly ListView listCameras = new ListView();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();

        public SelSaveInfo(List<CamcraConfig> camcraConfigs)
        {
            configs = camcraConfigs;
            Text = "Saved cameras";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 230);

            listCameras.Bounds = new Rectangle(8, 8, 364, 176);
            listCameras.View = View.Details;
            listCameras.FullRowSelect = true;
            listCameras.MultiSelect = false;
            listCameras.HideSelection = false;
            listCameras.Columns.Add("Address", 160);
            listCameras.Columns.Add("Port", 70);
            listCameras.Columns.Add("User", 110);
            foreach (CamcraConfig config in configs)
            {
                ListViewItem item = new ListViewItem(config.DVRIPAddress);
                item.SubItems.Add(config.DVRPortNumber.ToString());
                item.SubItems.Add(config.DVRUserName);
                listCameras.Items.Add(item);
            }
            listCameras.DoubleClick += OnOkClick;

            btnOk.Text = "OK";
            btnOk.Bounds = new Rectangle(196, 194, 84, 26);
            btnOk.Click += OnOkClick;
            btnCancel.Text = "Cancel";
            btnCancel.Bounds = new Rectangle(288, 194, 84, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { listCameras, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (listCameras.SelectedIndices.Count == 0)
            {
                return;
            }
            selcamcraConfig = configs[listCameras.SelectedIndices[0]];
            DialogResult = DialogResult.OK;
        }
    }
}
