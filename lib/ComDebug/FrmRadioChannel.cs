using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    /// <summary>
    /// Chooses the channel and the air rate of a receiver's radio; the caller reads Channel and Baute
    /// after OK.
    /// </summary>
    public class FrmRadioChannel : SkinForm
    {
        private readonly NumericUpDown numChannel = new NumericUpDown();
        private readonly ComboBox cbBaute = new ComboBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        private int rows;

        public FrmRadioChannel(int channel, SkyBaute baute)
        {
            this.Text = "Radio";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.numChannel.Maximum = 255;
            this.numChannel.Value = Math.Max(0, Math.Min(255, channel));
            AddRow("Channel:", this.numChannel);
            AddRow("Air rate:", Fill(this.cbBaute, typeof(SkyBaute), baute));
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
        }

        public int Channel
        {
            get { return (int)this.numChannel.Value; }
        }

        public SkyBaute Baute
        {
            get { return (SkyBaute)this.cbBaute.SelectedItem; }
        }

        /// <summary>
        /// A labelled field below the ones added before.
        /// </summary>
        protected void AddRow(string caption, Control field)
        {
            int top = 12 + this.rows * 30;
            this.Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), Size = new Size(90, 20) });
            field.Location = new Point(108, top);
            field.Size = new Size(150, 21);
            this.Controls.Add(field);
            this.rows++;
        }

        /// <summary>
        /// A drop-down list of an enum's values with one chosen (the first when the value isn't one).
        /// </summary>
        protected static ComboBox Fill(ComboBox box, Type values, object chosen)
        {
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (object value in Enum.GetValues(values))
            {
                box.Items.Add(value);
            }
            box.SelectedIndex = Math.Max(0, box.Items.IndexOf(chosen));
            return box;
        }

        protected override void OnLoad(EventArgs e)
        {
            int top = 12 + this.rows * 30 + 6;
            this.btnOK.SetBounds(102, top, 75, 25);
            this.btnCancel.SetBounds(183, top, 75, 25);
            this.ClientSize = new Size(270, top + 37);
            base.OnLoad(e);
        }
    }
}
