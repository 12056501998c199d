using System;
using System.Drawing;
using System.Windows.Forms;
using RalreDor.DataStruct;
using RalreDor.Properties;

namespace RalreDor.Controls
{
    /// <summary>
    /// The first page of the updater's work panel: the product found in the program folder (name, description,
    /// version and release time, from UpdateInfoSys) and the two ways to update it, which ask the main form to
    /// show the online update (ShowType.UpdateOL) or the local package update (ShowType.Update).
    /// </summary>
    public class InstalledWare : Form
    {
        /// <summary>
        /// 发送需要显示的更新方式的信号
        /// </summary>
        public Action<ShowType> SendWareInstalledOperaSignal;

        private Label lbName;
        private Label lbDescription;
        private Label lbVersion;
        private Label lbReleaseTime;
        private Button btUpdateOL;
        private Button btUpdate;

        public InstalledWare()
        {
            InitializeComponent();
        }

        private void InstalledWare_Load(object sender, EventArgs e)
        {
            UpdateInfoSys info = UpdateInfoSys.Instance;
            bool found = info.CurwareName != "";
            lbName.Text = found ? info.CurwareName : Resources.wareNotFound;
            lbDescription.Text = info.WareDescription;
            lbVersion.Text = found ? Resources.wareVersion + info.CurStatus.MajorVersion + "." + info.CurStatus.SecondVersion : "";
            lbReleaseTime.Text = found ? Resources.wareReleaseTime + info.CurStatus.ReleaseTime.ToString("yyyy-MM-dd HH:mm") : "";
            btUpdateOL.Enabled = found;
            btUpdate.Enabled = found;
        }

        private void btUpdateOL_Click(object sender, EventArgs e)
        {
            SendWareInstalledOperaSignal?.Invoke(ShowType.UpdateOL);
        }

        private void btUpdate_Click(object sender, EventArgs e)
        {
            SendWareInstalledOperaSignal?.Invoke(ShowType.Update);
        }

        private void InitializeComponent()
        {
            lbName = new Label { Location = new Point(8, 8), Size = new Size(712, 26), Font = new Font(Font.FontFamily, 11f, FontStyle.Bold) };
            lbDescription = new Label { Location = new Point(8, 40), Size = new Size(712, 22) };
            lbVersion = new Label { Location = new Point(8, 70), Size = new Size(712, 22) };
            lbReleaseTime = new Label { Location = new Point(8, 98), Size = new Size(712, 22) };
            btUpdateOL = new Button { Location = new Point(468, 204), Size = new Size(120, 28), Text = Resources.wareUpdateOL };
            btUpdate = new Button { Location = new Point(600, 204), Size = new Size(120, 28), Text = Resources.wareUpdate };
            btUpdateOL.Click += btUpdateOL_Click;
            btUpdate.Click += btUpdate_Click;
            SuspendLayout();
            ClientSize = new Size(728, 240);
            BackColor = SystemColors.Window;
            FormBorderStyle = FormBorderStyle.None;
            Controls.AddRange(new Control[] { lbName, lbDescription, lbVersion, lbReleaseTime, btUpdateOL, btUpdate });
            Name = "InstalledWare";
            Load += InstalledWare_Load;
            ResumeLayout(false);
        }
    }
}
