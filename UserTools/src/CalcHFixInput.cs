/*
 * Borderless dialog for entering or editing a named point with four coordinate values, X, Y, Z and
 * H, each in a spin box. The editing constructor fills the name box and spin boxes from an
 * existing coordinate object. The commit handler checks the name, copies the name and the four
 * values into the calcHFix field and closes with OK. The cancel handler closes with Cancel.
 * Callers read the result through CalcHFix.
 */
using HCollector.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UserTools
{
	public class CalcHFixInput : SkinForm
	{
		/// <summary>
		/// Holds the result written by the commit handler; this class only exposes it read-only
		/// through CalcHFix.
		/// </summary>
		private DataStruct.CalcHFixPoint calcHFix;

		private IContainer components;

		private Label lbl_CZ;

		private TextBox textBox_ID;

		private Label lbl_CY;

		private Label lbl_CP;

		private Label lbl_RY;

		private Label lbl_RP;

		private Button btn_Commit;

		private Button btn_Cancel;

		private NumericUpDown numericUpDown_CX;

		private NumericUpDown numericUpDown_CY;

		private NumericUpDown numericUpDown_CZ;

		private NumericUpDown numericUpDown_CP;

		public DataStruct.CalcHFixPoint CalcHFix
		{
			get
			{
				return this.calcHFix;
			}
		}

		public CalcHFixInput()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Opens the dialog on an existing point to edit it.
		/// </summary>
		public CalcHFixInput(string name, QUADATIA.CoordLib.QUADATIACalusH calusHFix)
			: this()
		{
			// The chained parameterless constructor has already created the controls. Assigning a
			// value outside a spin box's Minimum to Maximum range makes NumericUpDown throw
			// ArgumentOutOfRangeException.
			this.textBox_ID.Text = name;
			this.numericUpDown_CX.Value = (decimal)calusHFix.X;
			this.numericUpDown_CY.Value = (decimal)calusHFix.Y;
			this.numericUpDown_CZ.Value = (decimal)calusHFix.Z;
			this.numericUpDown_CP.Value = (decimal)calusHFix.H;
		}

		private void btn_Commit_Click(object sender, EventArgs e)
		{
			// Only an exactly empty name is rejected, so a name of spaces is accepted; the dialog
			// stays open after the message.
			if (this.textBox_ID.Text == string.Empty)
			{
				MessageBox.Show(UserTools.Properties.Resources.EmptyNameMessage());
			}
			else
			{
				this.calcHFix.Name = this.textBox_ID.Text;
				// The spin boxes limit each value to ±100000000 in 0.001 steps, so the conversion
				// to double keeps the three decimals.
				this.calcHFix.Name = this.textBox_ID.Text;
				this.calcHFix.CalusHFix.X = Convert.ToDouble(this.numericUpDown_CX.Value);
				this.calcHFix.CalusHFix.Y = Convert.ToDouble(this.numericUpDown_CY.Value);
				this.calcHFix.CalusHFix.Z = Convert.ToDouble(this.numericUpDown_CZ.Value);
				this.calcHFix.CalusHFix.H = Convert.ToDouble(this.numericUpDown_CP.Value);
				// Callers should read CalcHFix only when ShowDialog returns OK; on Cancel it keeps
				// whatever it held before.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Releases the designer's component container, if one was created, before the base form's
		/// own cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Text, positions and sizes come from the form's resource file through ApplyResources.
		/// BeginInit and EndInit let each spin box take its DecimalPlaces, Increment and limits
		/// together before values are checked.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CalcHFixInput));
			this.lbl_CZ = new Label();
			this.textBox_ID = new TextBox();
			this.lbl_CY = new Label();
			this.lbl_CP = new Label();
			this.lbl_RY = new Label();
			this.lbl_RP = new Label();
			this.btn_Commit = new Button();
			this.btn_Cancel = new Button();
			this.numericUpDown_CX = new NumericUpDown();
			this.numericUpDown_CY = new NumericUpDown();
			this.numericUpDown_CZ = new NumericUpDown();
			this.numericUpDown_CP = new NumericUpDown();
			((ISupportInitialize)this.numericUpDown_CX).BeginInit();
			((ISupportInitialize)this.numericUpDown_CY).BeginInit();
			((ISupportInitialize)this.numericUpDown_CZ).BeginInit();
			((ISupportInitialize)this.numericUpDown_CP).BeginInit();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(this.lbl_CZ, "lbl_CZ");
			this.lbl_CZ.Name = "lbl_CZ";
			componentResourceManager.ApplyResources(this.textBox_ID, "textBox_ID");
			this.textBox_ID.Name = "textBox_ID";
			componentResourceManager.ApplyResources(this.lbl_CY, "lbl_CY");
			this.lbl_CY.Name = "lbl_CY";
			componentResourceManager.ApplyResources(this.lbl_CP, "lbl_CP");
			this.lbl_CP.Name = "lbl_CP";
			componentResourceManager.ApplyResources(this.lbl_RY, "lbl_RY");
			this.lbl_RY.Name = "lbl_RY";
			componentResourceManager.ApplyResources(this.lbl_RP, "lbl_RP");
			this.lbl_RP.Name = "lbl_RP";
			componentResourceManager.ApplyResources(this.btn_Commit, "btn_Commit");
			this.btn_Commit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btn_Commit.Name = "btn_Commit";
			this.btn_Commit.UseVisualStyleBackColor = true;
			this.btn_Commit.Click += new EventHandler(this.btn_Commit_Click);
			componentResourceManager.ApplyResources(this.btn_Cancel, "btn_Cancel");
			this.btn_Cancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.UseVisualStyleBackColor = true;
			this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
			componentResourceManager.ApplyResources(this.numericUpDown_CX, "numericUpDown_CX");
			this.numericUpDown_CX.DecimalPlaces = 3;
			this.numericUpDown_CX.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				196608
			});
			this.numericUpDown_CX.Maximum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				0
			});
			this.numericUpDown_CX.Minimum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				-2147483648
			});
			this.numericUpDown_CX.Name = "numericUpDown_CX";
			componentResourceManager.ApplyResources(this.numericUpDown_CY, "numericUpDown_CY");
			this.numericUpDown_CY.DecimalPlaces = 3;
			this.numericUpDown_CY.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				196608
			});
			this.numericUpDown_CY.Maximum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				0
			});
			this.numericUpDown_CY.Minimum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				-2147483648
			});
			this.numericUpDown_CY.Name = "numericUpDown_CY";
			componentResourceManager.ApplyResources(this.numericUpDown_CZ, "numericUpDown_CZ");
			this.numericUpDown_CZ.DecimalPlaces = 3;
			this.numericUpDown_CZ.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				196608
			});
			this.numericUpDown_CZ.Maximum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				0
			});
			this.numericUpDown_CZ.Minimum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				-2147483648
			});
			this.numericUpDown_CZ.Name = "numericUpDown_CZ";
			componentResourceManager.ApplyResources(this.numericUpDown_CP, "numericUpDown_CP");
			this.numericUpDown_CP.DecimalPlaces = 3;
			this.numericUpDown_CP.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				196608
			});
			this.numericUpDown_CP.Maximum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				0
			});
			this.numericUpDown_CP.Minimum = new decimal(new int[]
			{
				100000000,
				0,
				0,
				-2147483648
			});
			this.numericUpDown_CP.Name = "numericUpDown_CP";
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.numericUpDown_CP);
			this.Controls.Add(this.numericUpDown_CZ);
			this.Controls.Add(this.numericUpDown_CY);
			this.Controls.Add(this.numericUpDown_CX);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_Commit);
			this.Controls.Add(this.lbl_RP);
			this.Controls.Add(this.lbl_RY);
			this.Controls.Add(this.lbl_CP);
			this.Controls.Add(this.lbl_CY);
			this.Controls.Add(this.textBox_ID);
			this.Controls.Add(this.lbl_CZ);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "修改UF输入";
			this.ShowInTaskbar = false;
			((ISupportInitialize)this.numericUpDown_CX).EndInit();
			((ISupportInitialize)this.numericUpDown_CY).EndInit();
			((ISupportInitialize)this.numericUpDown_CZ).EndInit();
			((ISupportInitialize)this.numericUpDown_CP).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
