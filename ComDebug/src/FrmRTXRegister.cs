/*
 * A dialog that reads stored key values from a GPS receiver over its serial link and sends a
 * register or decode command with user-typed text. On load it subscribes writeInput to the
 * receiver's data event and sends $JSKREMAIN. Replies are buffered and parsed into two stored
 * strings, and lbKey shows one of them depending on the checked radio button. Clicking ok sends
 * the chosen command, waits, then queries again. Closing unsubscribes the handler.
 */
namespace ComDebug
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using QUADATIA.CommunicationLibrary;
    using DeviceDriver.GpsDriver;

    public class FrmRTXRegister : Form
    {
        private QuadatiaGps gps;
        private Label laber31;
        private Label lbKey;
        private GroupBox GbOption;
        private RadioButton rbFreeport;
        private RadioButton rbRegister;
        private GroupBox groupBox1;
        private Label laber2;
        private Label label6;
        /// <summary>
        /// Holds received text across calls. It is cleared only once both reply flags are set, so
        /// partial lines stay until then.
        /// </summary>
        private StringBuilder revbuf = new StringBuilder();
        private Label lber;
        private IContainer icontainer;
        private TextBox t1;
        private Button ok;
        private string passwordtemp = string.Empty;
        private string readstringtemp = string.Empty;
        /// <summary>
        /// Res and Cf mark that a reply line was parsed. Both must be true before the buffer is
        /// cleared and the label is refreshed.
        /// </summary>
        private bool Res;
        private bool Cf;

        public FrmRTXRegister(QuadatiaGps gps)
        {
            this.InitializeComponent();
            this.gps = gps;
            // Runs after InitializeComponent because it sets controls created there.
            this.comPoint();
        }

        private void FrmRTXRegister_Load(object sender, EventArgs e)
        {
            this.gps.OnData += new Receive<ProtocolGpsBase, GpsDataEx>.DataDispatched(this.writeInput);
            this.gps.Comm.WriteLine("$JSKREMAIN");
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (this.rbRegister.Checked)
            {
                this.gps.Comm.WriteLine("$JSECREGISTER" + string.Format("{0}", this.t1.Text));
            }
            else if (this.rbFreeport.Checked)
            {
                this.gps.Comm.WriteLine("$JSEDECODE" + string.Format("{0}", this.t1.Text));
            }
            // Blocks the UI thread for 1000 ms before re-querying, so the form does not respond
            // during the wait.
            System.Threading.Thread.Sleep(0x3e8);
            this.gps.Comm.WriteLine("$JSKREMAIN");
        }

        private void rbFreeport_CheckedChanged(object sender, EventArgs eventArgs)
        {
            if (this.rbFreeport.Checked)
            {
                this.lbKey.Text = this.readstringtemp;
                this.label6.Text = "失败：请打开并联系客服，进行免费提取！";
            }
        }

        private void rbRegister_CheckedChanged(object sender, EventArgs eventArgs)
        {
            if (this.rbRegister.Checked)
            {
                this.lbKey.Text = this.passwordtemp;
                this.label6.Text = "成功：已写入密码，重启接收机";
            }
        }

        /// <summary>
        /// Shows passwordtemp when rbRegister is checked, otherwise readstringtemp when rbFreeport
        /// is checked. It is marshalled here from writeInput.
        /// </summary>
        private void UpdateData(object sender, EventArgs eventArgs)
        {
            if (this.rbRegister.Checked)
            {
                this.lbKey.Text = this.passwordtemp;
                return;
            }
            if (this.rbFreeport.Checked)
            {
                this.lbKey.Text = this.readstringtemp;
            }
        }

        private void writeInput(GpsDataEx e, byte[] data)
        {
            // Encoding.Default uses the system's code page, so decoding of non-ASCII bytes depends
            // on the machine.
            this.revbuf.Append(Encoding.Default.GetString(data));
            string[] strArray = this.revbuf.ToString().Split('\n');
            for (int i = 0; i < strArray.Length; i++)
            {
                string str = strArray[i];
                if (str.Contains("$JSKREMAINRES"))
                {
                    // In a seven-field reply such as "$JSKREMAINRES,a,b,c,d,KEY*cs", field 5 is
                    // the key. Six fields select the resource string instead. Any other count
                    // keeps the old value but still sets the flag.
                    string[] strArray2 = str.Split(new char[] { ',', '*' });
                    if (strArray2.Length == 6)
                    {
                        this.readstringtemp = Properties.Resources.xiZuVqa8Do();
                    }
                    else if (strArray2.Length == 7)
                    {
                        this.readstringtemp = this.ReorderKey(strArray2[5]);
                    }
                    this.Res = true;
                }
                // A line containing $JSKREMAINRES also contains $JSKREMAIN, so that one line fills
                // both strings and sets both flags.
                if (str.Contains("$JSKREMAIN"))
                {
                    string[] strArray3 = str.Split(new char[] { ',', '*' });
                    if (strArray3.Length == 6)
                    {
                        this.passwordtemp = Properties.Resources.xiZuVqa8Do();
                    }
                    else if (strArray3.Length == 7)
                    {
                        this.passwordtemp = this.ReorderKey(strArray3[5]);
                    }
                    this.Cf = true;
                }
                if (this.Res && this.Cf)
                {
                    this.revbuf.Clear();
                    this.Res = false;
                    this.Cf = false;
                    // Control.Invoke runs UpdateData on the thread that owns the form's handle and
                    // waits for it to finish.
                    base.Invoke(new EventHandler(this.UpdateData));
                    return;
                }
            }
        }

        private void comPoint()
        {
            this.rbRegister.Checked = true;
            this.rbFreeport.Checked = false;
            this.label6.Text = "成功：已写入密码，重启接收机";
        }

        /// <summary>
        /// The input must be at least 8 characters long or Substring throws. For example,
        /// "ABCDEFGH" becomes "EFGH" + "CD" + "AB" = "EFGHCDAB", and characters after the eighth
        /// are dropped.
        /// </summary>
        private string ReorderKey(string e)
        {
            string first = e.Substring(0, 2);
            string second = e.Substring(2, 2);
            return (e.Substring(4, 4) + second + first);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Removal works because a new delegate to the same method and target compares equal to
            // the one added in Load.
            this.gps.OnData -= new Receive<ProtocolGpsBase, GpsDataEx>.DataDispatched(this.writeInput);
            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.icontainer != null)))
            {
                this.icontainer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmRTXRegister));
            this.laber31 = new Label();
            this.lbKey = new Label();
            this.t1 = new TextBox();
            this.laber2 = new Label();
            this.ok = new Button();
            this.GbOption = new GroupBox();
            this.rbFreeport = new RadioButton();
            this.rbRegister = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.label6 = new Label();
            this.lber = new Label();
            this.GbOption.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.laber31, "laber31");
            this.laber31.Name = "laber31";
            resources.ApplyResources(this.lbKey, "lbKey");
            this.lbKey.Name = "lbKey";
            resources.ApplyResources(this.t1, "t1");
            this.t1.Name = "t1";
            resources.ApplyResources(this.laber2, "laber2");
            this.laber2.Name = "laber2";
            resources.ApplyResources(this.ok, "ok");
            this.ok.Name = "ok";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new EventHandler(this.ok_Click);
            resources.ApplyResources(this.GbOption, "GbOption");
            this.GbOption.Controls.Add(this.rbFreeport);
            this.GbOption.Controls.Add(this.rbRegister);
            this.GbOption.Name = "GbOption";
            this.GbOption.TabStop = false;
            resources.ApplyResources(this.rbFreeport, "rbFreeport");
            this.rbFreeport.Name = "rbFreeport";
            this.rbFreeport.UseVisualStyleBackColor = true;
            this.rbFreeport.CheckedChanged += new EventHandler(this.rbFreeport_CheckedChanged);
            resources.ApplyResources(this.rbRegister, "rbRegister");
            this.rbRegister.Checked = true;
            this.rbRegister.Name = "rbRegister";
            this.rbRegister.TabStop = true;
            this.rbRegister.UseVisualStyleBackColor = true;
            this.rbRegister.CheckedChanged += new EventHandler(this.rbRegister_CheckedChanged);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lber);
            this.groupBox1.Controls.Add(this.laber31);
            this.groupBox1.Controls.Add(this.lbKey);
            this.groupBox1.Controls.Add(this.t1);
            this.groupBox1.Controls.Add(this.ok);
            this.groupBox1.Controls.Add(this.laber2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            resources.ApplyResources(this.lber, "lber");
            this.lber.Name = "lber";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.GbOption);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRTXRegister";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.FrmRTXRegister_Load);
            this.GbOption.ResumeLayout(false);
            this.GbOption.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
