using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SounderSurvey
{
    /// <summary>
    /// Asks for a place to show on the map (decimal degrees); OK puts List&lt;double&gt; { latitude, longitude }
    /// in Tag.
    /// </summary>
    public class LocationForm : Form
    {
        private readonly NumericUpDown numLatitude = new NumericUpDown();
        private readonly NumericUpDown numLongitude = new NumericUpDown();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();

        public LocationForm()
        {
            Text = "定位";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 110);

            Label lblLatitude = new Label { Text = "纬度", Bounds = new Rectangle(12, 15, 60, 20) };
            Label lblLongitude = new Label { Text = "经度", Bounds = new Rectangle(12, 45, 60, 20) };
            numLatitude.Bounds = new Rectangle(78, 12, 170, 21);
            numLatitude.DecimalPlaces = 6;
            numLatitude.Minimum = -90;
            numLatitude.Maximum = 90;
            numLongitude.Bounds = new Rectangle(78, 42, 170, 21);
            numLongitude.DecimalPlaces = 6;
            numLongitude.Minimum = -180;
            numLongitude.Maximum = 180;

            btnOk.Text = "确定";
            btnOk.Bounds = new Rectangle(78, 76, 80, 26);
            btnOk.Click += OnOkClick;
            btnCancel.Text = "取消";
            btnCancel.Bounds = new Rectangle(168, 76, 80, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblLatitude, numLatitude, lblLongitude, numLongitude, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            Tag = new List<double> { (double)numLatitude.Value, (double)numLongitude.Value };
            DialogResult = DialogResult.OK;
        }
    }
}
