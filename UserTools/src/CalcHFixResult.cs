/*
 * Shows a fitted ZHDHFixPar's six coefficients, its X0 and Y0, and a maximum residual as formatted
 * text in a dialog. The constructor builds the controls first, then fills each box through
 * FormatValue. The OK button sets DialogResult.OK and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Formatting;
using HCollector.Controls;
using QUADATIA.CoordLib;

namespace UserTools
{
	public partial class CalcHFixResult : SkinForm
	{
		private IContainer components;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private TextBox textBoxA;
		private TextBox textBoxB;
		private TextBox textBoxC;
		private TextBox textBoxD;
		private TextBox textBoxE;
		private TextBox textBoxF;
		private TextBox textBoxMaxResidual;
		private Button buttonOK;
		private TextBox textBoxX0;
		private TextBox textBoxY0;
		private Label label8;
		private Label label9;

		public CalcHFixResult(ZHDHFixPar quadatiaHFixPar, double maxResidual)
		{
			InitializeComponent();
			// This must follow InitializeComponent, which creates the text boxes. Coefficients and
			// the residual get four decimals, while X0 and Y0 get six.
			textBoxA.Text = FormatValue(quadatiaHFixPar.A, 4);
			textBoxB.Text = FormatValue(quadatiaHFixPar.B, 4);
			textBoxC.Text = FormatValue(quadatiaHFixPar.C, 4);
			textBoxD.Text = FormatValue(quadatiaHFixPar.D, 4);
			textBoxE.Text = FormatValue(quadatiaHFixPar.E, 4);
			textBoxF.Text = FormatValue(quadatiaHFixPar.F, 4);
			textBoxX0.Text = FormatValue(quadatiaHFixPar.X0, 6);
			textBoxY0.Text = FormatValue(quadatiaHFixPar.Y0, 6);
			textBoxMaxResidual.Text = FormatValue(maxResidual, 4);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// A caller using ShowDialog reads OK from this before Close ends the dialog.
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			// Child components are released only on an explicit Dispose, not during finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcHFixResult));
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			textBoxA = new System.Windows.Forms.TextBox();
			textBoxB = new System.Windows.Forms.TextBox();
			textBoxC = new System.Windows.Forms.TextBox();
			textBoxD = new System.Windows.Forms.TextBox();
			textBoxE = new System.Windows.Forms.TextBox();
			textBoxF = new System.Windows.Forms.TextBox();
			textBoxMaxResidual = new System.Windows.Forms.TextBox();
			buttonOK = new System.Windows.Forms.Button();
			textBoxX0 = new System.Windows.Forms.TextBox();
			textBoxY0 = new System.Windows.Forms.TextBox();
			label8 = new System.Windows.Forms.Label();
			label9 = new System.Windows.Forms.Label();
			SuspendLayout();
			resources.ApplyResources(label1, GetResourceString(1584));
			label1.Name = GetResourceString(1584);
			resources.ApplyResources(label2, GetResourceString(400));
			label2.Name = GetResourceString(400);
			resources.ApplyResources(label3, GetResourceString(416));
			label3.Name = GetResourceString(416);
			resources.ApplyResources(label4, GetResourceString(432));
			label4.Name = GetResourceString(432);
			resources.ApplyResources(label5, GetResourceString(448));
			label5.Name = GetResourceString(448);
			resources.ApplyResources(label6, GetResourceString(3584));
			label6.Name = GetResourceString(3584);
			resources.ApplyResources(label7, GetResourceString(3600));
			label7.Name = GetResourceString(3600);
			resources.ApplyResources(textBoxA, GetResourceString(3616));
			textBoxA.Name = GetResourceString(3616);
			resources.ApplyResources(textBoxB, GetResourceString(3636));
			textBoxB.Name = GetResourceString(3636);
			resources.ApplyResources(textBoxC, GetResourceString(3656));
			textBoxC.Name = GetResourceString(3656);
			resources.ApplyResources(textBoxD, GetResourceString(3676));
			textBoxD.Name = GetResourceString(3676);
			resources.ApplyResources(textBoxE, GetResourceString(3696));
			textBoxE.Name = GetResourceString(3696);
			resources.ApplyResources(textBoxF, GetResourceString(3716));
			textBoxF.Name = GetResourceString(3716);
			resources.ApplyResources(textBoxMaxResidual, GetResourceString(3736));
			textBoxMaxResidual.Name = GetResourceString(3736);
			resources.ApplyResources(buttonOK, GetResourceString(1662));
			buttonOK.ForeColor = SystemColors.ControlText;
			buttonOK.Name = GetResourceString(1662);
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new System.EventHandler(buttonOK_Click);
			resources.ApplyResources(textBoxX0, GetResourceString(3776));
			textBoxX0.Name = GetResourceString(3776);
			resources.ApplyResources(textBoxY0, GetResourceString(3798));
			textBoxY0.Name = GetResourceString(3798);
			resources.ApplyResources(label8, GetResourceString(3820));
			label8.Name = GetResourceString(3820);
			resources.ApplyResources(label9, GetResourceString(3836));
			label9.Name = GetResourceString(3836);
			resources.ApplyResources(this, GetResourceString(298));
			AutoScaleMode = AutoScaleMode.None;
			BackColor = SystemColors.Control;
			Controls.Add(label9);
			Controls.Add(label8);
			Controls.Add(textBoxY0);
			Controls.Add(textBoxX0);
			Controls.Add(buttonOK);
			Controls.Add(textBoxMaxResidual);
			Controls.Add(textBoxF);
			Controls.Add(textBoxE);
			Controls.Add(textBoxD);
			Controls.Add(textBoxC);
			Controls.Add(textBoxB);
			Controls.Add(textBoxA);
			Controls.Add(label7);
			Controls.Add(label6);
			Controls.Add(label5);
			Controls.Add(label4);
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(label1);
			ForeColor = SystemColors.ControlText;
			FormBorderStyle = FormBorderStyle.Fixed3D;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = GetResourceString(3852);
			ShowIcon = false;
			ShowInTaskbar = false;
			ResumeLayout(false);
			PerformLayout();
		}

		private static string FormatValue(double value, int decimals)
		{
			// The cast throws InvalidCastException if FormatNumber returns a non-string object.
			return (string)NumberFormatter.FormatNumber(value, decimals);
		}

		private static string GetResourceString(int id)
		{
			// Control names and resource keys are looked up by numeric id in the shared string
			// table.
			return StringResources.Default.GetString(id);
		}
	}
}
