/*
 * Collects a registration code typed across eight text boxes, moving focus forward as each box
 * fills, and passes the joined code to the GPS protocol object's SetEndDay. The QuadatiaGps
 * instance is supplied by the constructor and is only used when Register is clicked. The dialog
 * shows a message for success or failure and closes only on success or Cancel.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CommunicationLibrary;
namespace ComDebug
{
	public partial class FrmGPSRegister : HCollector.Controls.SkinForm
	{
		/// <summary>
		/// Its QuadatiaCmd must be a ProtocolQuadatiaGps, or the cast in btnRegister_Click throws
		/// InvalidCastException.
		/// </summary>
		private QuadatiaGps gps;
		private System.ComponentModel.IContainer components;
		private TextBox txtCode3;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		public TextBox txtCode1;
		private TextBox txtCode4;
		private TextBox txtCode2;
		private Button btnRegister;
		private Button btnCancel;
		private TextBox txtCode5;
		private Label label5;
		private Label label6;
		private TextBox txtCode6;
		private Label label7;
		private TextBox txtCode7;
		private Label label8;
		private TextBox txtCode8;

		public FrmGPSRegister(QuadatiaGps gps)
		{
			// Controls exist only after this call, so no handler can run before it.
			InitializeComponent();
			this.gps = gps;
		}

		private void FrmGPSRegister_Load(object e, EventArgs h)
		{
		}

		private void txtCode_TextChanged(object e, EventArgs h)
		{
			// The cast holds because only the eight code boxes subscribe to this handler in
			// InitializeComponent.
			TextBox textBox = (TextBox)e;
			// Focus moves only once a box reaches three characters; shorter text leaves focus
			// where it is.
			if (textBox.Text.Length < 3)
			{
				return;
			}
			if (textBox == txtCode1)
			{
				txtCode2.Focus();
			}
			else if (textBox == txtCode2)
			{
				txtCode3.Focus();
			}
			else if (textBox == txtCode3)
			{
				txtCode4.Focus();
			}
			else if (textBox == txtCode4)
			{
				txtCode5.Focus();
			}
			else if (textBox == txtCode5)
			{
				txtCode6.Focus();
			}
			else if (textBox == txtCode6)
			{
				txtCode7.Focus();
			}
			else if (textBox == txtCode7)
			{
				txtCode8.Focus();
			}
			else if (textBox == txtCode8)
			{
				// The last box hands focus to the register button so Enter or Space can submit.
				btnRegister.Focus();
			}
		}

		private void btnRegister_Click(object e, EventArgs h)
		{
			int num = 0;
			// The eight boxes are joined in order with no separator and no length check, so three
			// characters per box gives a 24-character code; a short or empty box simply shortens
			// it.
			string text = string.Concat(new string[]
			{
				txtCode1.Text,
				txtCode2.Text,
				txtCode3.Text,
				txtCode4.Text,
				txtCode5.Text,
				txtCode6.Text,
				txtCode7.Text,
				txtCode8.Text
			});
			// A false return shows the failure message and keeps the dialog open for another try.
			if (!((ProtocolQuadatiaGps)gps.QuadatiaCmd).SetEndDay(text, ref num))
			{
				MessageBox.Show(ComDebug.Properties.Resources.quL6s4suvC());
				return;
			}
			MessageBox.Show(ComDebug.Properties.Resources.P7S6ZJKGqp());
			// The dialog closes only after a successful call.
			Close();
		}

		private void btnCancel_Click(object e, EventArgs h)
		{
			Close();
		}

		/// <summary>
		/// Frees the designer container; the QuadatiaGps passed in is not disposed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text, size and position for each control come from the form's resource file, keyed by
		/// the strings passed to ApplyResources, so renaming a control needs a matching change to
		/// its resource keys.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGPSRegister));
			txtCode3 = new TextBox();
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			label4 = new Label();
			txtCode1 = new TextBox();
			txtCode4 = new TextBox();
			txtCode2 = new TextBox();
			btnRegister = new Button();
			btnCancel = new Button();
			txtCode5 = new TextBox();
			label5 = new Label();
			label6 = new Label();
			txtCode6 = new TextBox();
			label7 = new Label();
			txtCode7 = new TextBox();
			label8 = new Label();
			txtCode8 = new TextBox();
			SuspendLayout();
			resources.ApplyResources(txtCode3, "txtCode3");
			txtCode3.Name = "txtCode3";
			txtCode3.TextChanged += new EventHandler(txtCode_TextChanged);
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			resources.ApplyResources(txtCode1, "txtCode1");
			txtCode1.Name = "txtCode1";
			txtCode1.TextChanged += new EventHandler(txtCode_TextChanged);
			resources.ApplyResources(txtCode4, "txtCode4");
			txtCode4.Name = "txtCode4";
			txtCode4.TextChanged += new EventHandler(txtCode_TextChanged);
			resources.ApplyResources(txtCode2, "txtCode2");
			txtCode2.Name = "txtCode2";
			txtCode2.TextChanged += new EventHandler(txtCode_TextChanged);
			resources.ApplyResources(btnRegister, "btnRegister");
			btnRegister.Name = "btnRegister";
			btnRegister.UseVisualStyleBackColor = true;
			btnRegister.Click += new EventHandler(btnRegister_Click);
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.Name = "btnCancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new EventHandler(btnCancel_Click);
			resources.ApplyResources(txtCode5, "txtCode5");
			txtCode5.Name = "txtCode5";
			txtCode5.TextChanged += new EventHandler(txtCode_TextChanged);
			resources.ApplyResources(label5, "label5");
			label5.Name = "label5";
			resources.ApplyResources(label6, "label6");
			label6.Name = "label6";
			resources.ApplyResources(txtCode6, "txtCode6");
			txtCode6.Name = "txtCode6";
			txtCode6.TextChanged += new EventHandler(txtCode_TextChanged);
			resources.ApplyResources(label7, "label7");
			label7.Name = "label7";
			resources.ApplyResources(txtCode7, "txtCode7");
			txtCode7.Name = "txtCode7";
			txtCode7.TextChanged += new EventHandler(txtCode_TextChanged);
			resources.ApplyResources(label8, "label8");
			label8.Name = "label8";
			resources.ApplyResources(txtCode8, "txtCode8");
			txtCode8.Name = "txtCode8";
			txtCode8.TextChanged += new EventHandler(txtCode_TextChanged);
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(btnCancel);
			Controls.Add(btnRegister);
			Controls.Add(txtCode3);
			Controls.Add(label1);
			Controls.Add(label8);
			Controls.Add(label7);
			Controls.Add(label6);
			Controls.Add(label5);
			Controls.Add(label2);
			Controls.Add(label3);
			Controls.Add(label4);
			Controls.Add(txtCode8);
			Controls.Add(txtCode7);
			Controls.Add(txtCode1);
			Controls.Add(txtCode6);
			Controls.Add(txtCode5);
			Controls.Add(txtCode4);
			Controls.Add(txtCode2);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmGPSRegister";
			ShowIcon = false;
			ShowInTaskbar = false;
			Load += new EventHandler(FrmGPSRegister_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
