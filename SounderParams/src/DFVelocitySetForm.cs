/*
 * Edits sound-velocity settings and writes each change straight into the shared SounderConfig
 * stores. The velocity source combo decides which side group box is shown: manual entry, the SVP
 * group's type, port and baud rate, or a calculation from temperature and a factor or from the
 * VelocityCount dialog. The velocity is kept twice, as SounderSet.SounderVelocity in m/s and as
 * DFControlCMD0.SoundSpeed in tenths of m/s, and the handlers keep the two in step. The
 * constructor builds and themes the controls, then the Load handler fills them from the config.
 * Setting those controls raises their change handlers, so loading itself writes values back to the
 * config.
 */
using System;
using QUADATIA.TalsaTec.SounderCollection;
namespace SounderParams
{
	public partial class DFVelocitySetForm : HCollector.Controls.SkinForm
	{

		/// <summary>
		/// Created in LoadSettings, and buttonCalculate_Click needs it for calculate mode 0.
		/// </summary>
		private SounderVelocity mSounderVelocity;

		private System.Drawing.Size formOrignalSize;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel mainPanel;

		private System.Windows.Forms.GroupBox groupBoxSvp;

		private System.Windows.Forms.ComboBox comboBoxBaudrate;

		private System.Windows.Forms.ComboBox comboBoxSvpType;

		private System.Windows.Forms.Label labelSvp1;

		private System.Windows.Forms.Label labelSvp2;

		private System.Windows.Forms.ComboBox comboBoxPort;

		private System.Windows.Forms.Label labelSvp3;

		private System.Windows.Forms.GroupBox groupBoxCalculate;

		private System.Windows.Forms.ComboBox comboBoxCalculateMode;

		private System.Windows.Forms.Label labelCalc1;

		private System.Windows.Forms.Button buttonCalculate;

		private System.Windows.Forms.Label labelCalc2;

		private System.Windows.Forms.Label labelCalc3;

		private System.Windows.Forms.NumericUpDown numericCalcFactor;

		private System.Windows.Forms.NumericUpDown numericTemperature;

		private System.Windows.Forms.Label labelCalc4;

		private System.Windows.Forms.Label labelCalc5;

		private System.Windows.Forms.GroupBox groupBoxVelocity;

		private System.Windows.Forms.Label labelVelocity5;

		private System.Windows.Forms.Button buttonDefault;

		private System.Windows.Forms.Label labelVelocity6;

		private System.Windows.Forms.NumericUpDown numericVelocity;

		private System.Windows.Forms.ComboBox comboBoxVelocitySource;

		private System.Windows.Forms.Label labelVelocity7;

		private System.Windows.Forms.Label labelVelocity4;

		private System.Windows.Forms.Label labelVelocity3;

		private System.Windows.Forms.NumericUpDown numericAdjust2;

		private System.Windows.Forms.Label labelVelocity1;

		private System.Windows.Forms.Label labelVelocity2;

		private System.Windows.Forms.NumericUpDown numericAdjust1;

		/// <summary>
		/// Builds the controls, fixes the paint style, records the designer size for scaling, and
		/// applies the theme colours.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DFVelocitySetForm()
		{
			// This must run first, because the loops below walk the Controls collections that it
			// fills.
			this.InitializeComponent();
			// Double buffering with all painting done in WM_PAINT keeps repaints from flickering.
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			// Captured once the designer size is applied, as the base for the scaling in the Load
			// handler.
			this.formOrignalSize = this.Size;
			// This runs after InitializeComponent so the theme colours replace the designer's
			// SystemColors.Control. Only the direct children of each group box are recoloured.
			foreach (System.Windows.Forms.Control control in this.groupBoxVelocity.Controls)
			{
				// The theme colours are read from HiMaxSys.themestyle once per control, so they
				// reflect the theme at construction time only.
				control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
				control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
			}
			foreach (System.Windows.Forms.Control control2 in this.groupBoxCalculate.Controls)
			{
				control2.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
				control2.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
			}
			foreach (System.Windows.Forms.Control control3 in this.groupBoxSvp.Controls)
			{
				control3.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
				control3.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
			}
			// mainPanel gets only a back colour, while each group box gets both colours, so its
			// caption text follows the theme.
			this.mainPanel.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
			this.groupBoxCalculate.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
			this.groupBoxCalculate.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
			this.groupBoxVelocity.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
			this.groupBoxVelocity.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
			this.groupBoxSvp.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
			this.groupBoxSvp.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
		}

		/// <summary>
		/// Fills every control from SounderConfig and reports whether that finished without an
		/// exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool LoadSettings()
		{
			// Any exception, including one from a change handler fired by the assignments below,
			// ends loading and gives false.
			try
			{
				// A new SounderVelocity is made on each load and replaces any earlier one.
				this.mSounderVelocity = new SounderVelocity();
				// SoundSpeed is held in tenths of m/s, so 14800 shows as 1480.0. A stored value
				// outside 1200–1800 m/s makes the Value setter throw. The catch turns that into a
				// false return and leaves the later fields unloaded.
				this.numericVelocity.Value = (decimal)(SounderConfig.DFControlCMD0.SoundSpeed * 0.1);
				// Setting the index fires comboBoxVelocitySource_SelectedIndexChanged, which shows
				// or hides the side group boxes. The combo items must stay in the same order as
				// the VelocityChoose values.
				this.comboBoxVelocitySource.SelectedIndex = (int)SounderConfig.SounderSet.VelocityFrom;
				// This repeats the Auto branch of the source handler, because assigning
				// SelectedIndex the value it already holds raises no SelectedIndexChanged.
				if (SounderConfig.SounderSet.VelocityFrom == SounderParam.VelocityChoose.Auto)
				{
					this.numericVelocity.Enabled = false;
					this.groupBoxSvp.Visible = false;
					this.groupBoxCalculate.Visible = false;
				}
				// The combo has six items, so a stored type whose value is not 0 to 5 makes the
				// setter throw, and loading stops here.
				this.comboBoxSvpType.SelectedIndex = (int)SounderConfig.Ports.SounderVName;
				// In DropDownList style, assigning Text selects the matching item. The port and
				// baud handlers then write the selected text back to the config.
				this.comboBoxPort.Text = SounderConfig.Ports.SVPPort;
				this.comboBoxBaudrate.Text = SounderConfig.Ports.SVPBaudrate.ToString();
				// Selecting index 0 fires comboBoxCalculateMode_SelectedIndexChanged, so every
				// load rewrites DFControlCMD0.SoundSpeed from SounderSet.SounderVelocity.
				this.comboBoxCalculateMode.SelectedIndex = 0;
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Loads the settings, shows a message on failure, then rescales the layout.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DFVelocitySetForm_Load(object sender, EventArgs e)
		{
			if (!this.LoadSettings())
			{
				System.Windows.Forms.MessageBox.Show(SounderParams.Properties.Resources.GetLoadFailedMessage());
			}
			// Scales child controls by how far the form's size has moved from the size captured in
			// the constructor. For example, a width of 800 grown to 1000 gives a factor of 1.25.
			// This runs even when LoadSettings failed.
			this.Scale(new System.Drawing.SizeF((float)this.Width / (float)this.formOrignalSize.Width, (float)this.Height / (float)this.formOrignalSize.Height));
		}

		/// <summary>
		/// Resets the velocity to 1480 m/s and switches the source to the first item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void buttonDefault_Click(object sender, EventArgs e)
		{
			// Setting Value fires numericVelocity_ValueChanged first. The next two lines then
			// write 1480 m/s (14800 in tenths) whatever the source is.
			this.numericVelocity.Value = new decimal(1480);
			SounderConfig.SounderSet.SounderVelocity = 1480.0;
			SounderConfig.DFControlCMD0.SoundSpeed = (uint)(SounderConfig.SounderSet.SounderVelocity * 10.0);
			// The source handler casts index 0 to VelocityChoose and sets the side boxes to match.
			// The velocity values are already written by then, whatever that source is.
			this.comboBoxVelocitySource.SelectedIndex = 0;
		}

		/// <summary>
		/// Runs the chosen calculation, then stores the control's velocity in both config fields.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void buttonCalculate_Click(object sender, EventArgs e)
		{
			if (this.comboBoxCalculateMode.SelectedIndex == 0)
			{
				double temperature = (double)this.numericTemperature.Value;
				double factor = (double)this.numericCalcFactor.Value;
				// The result goes from double to decimal. A NaN or infinite result would throw
				// OverflowException here.
				decimal velocity = (decimal)this.mSounderVelocity.ComulateSounderV(temperature, factor);
				// Both bounds are exclusive, so a result of exactly 1200 or 1800 is dropped as
				// well. An out-of-range result is ignored, and the current value is kept and
				// written at the end of the method.
				if (velocity > this.numericVelocity.Minimum && velocity < this.numericVelocity.Maximum)
				{
					// The ValueChanged handler writes the config only for the manual source, so
					// the write at the end of this method does it here.
					this.numericVelocity.Value = velocity;
				}
			}
			else if (this.comboBoxCalculateMode.SelectedIndex == 1)
			{
				// The dialog is modal. On OK the stored SounderVelocity is copied into the
				// control, and a value outside 1200–1800 makes the Value setter throw.
				if (new VelocityCount().ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					this.numericVelocity.Value = (decimal)SounderConfig.SounderSet.SounderVelocity;
				}
			}
			// This runs on every click, so a rejected result or a cancelled dialog still stores
			// the current control value again.
			SounderConfig.SounderSet.SounderVelocity = (double)this.numericVelocity.Value;
			// The uint cast truncates the double product toward zero rather than rounding it.
			SounderConfig.DFControlCMD0.SoundSpeed = (uint)(SounderConfig.SounderSet.SounderVelocity * 10.0);
		}

		/// <summary>
		/// Maps the chosen source to the stored enum and to which controls are enabled and visible.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void comboBoxVelocitySource_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The index is cast straight to the enum, so the item order must match VelocityChoose.
			SounderConfig.SounderSet.VelocityFrom = (SounderParam.VelocityChoose)this.comboBoxVelocitySource.SelectedIndex;
			// An index of -1 matches no branch, so the enabled and visible states stay as they
			// were.
			if (SounderConfig.SounderSet.VelocityFrom == SounderParam.VelocityChoose.Fix)
			{
				this.numericVelocity.Enabled = true;
				this.groupBoxSvp.Visible = false;
				this.groupBoxCalculate.Visible = false;
			}
			else if (SounderConfig.SounderSet.VelocityFrom == SounderParam.VelocityChoose.SVP)
			{
				// The SVP branch does not touch numericVelocity.Enabled, so the control keeps the
				// state set by the previous source.
				this.groupBoxSvp.Visible = true;
				this.groupBoxCalculate.Visible = false;
				// Places the box 3 px to the right of groupBoxVelocity, aligned to its top. The
				// calculate box uses the same spot, since only one of the two is shown at a time.
				this.groupBoxSvp.Location = new System.Drawing.Point(this.groupBoxVelocity.Right + 3, this.groupBoxVelocity.Location.Y);
			}
			else if (SounderConfig.SounderSet.VelocityFrom == SounderParam.VelocityChoose.Comulate)
			{
				this.numericVelocity.Enabled = false;
				this.groupBoxSvp.Visible = false;
				this.groupBoxCalculate.Visible = true;
				this.groupBoxCalculate.Location = new System.Drawing.Point(this.groupBoxVelocity.Right + 3, this.groupBoxVelocity.Location.Y);
			}
			else if (SounderConfig.SounderSet.VelocityFrom == SounderParam.VelocityChoose.Auto)
			{
				this.numericVelocity.Enabled = false;
				this.groupBoxSvp.Visible = false;
				this.groupBoxCalculate.Visible = false;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void comboBoxSvpType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The item order must match the SVPType values.
			SounderConfig.Ports.SounderVName = (SVPType)this.comboBoxSvpType.SelectedIndex;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void comboBoxPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The port name is stored as the item's text, with no check.
			SounderConfig.Ports.SVPPort = this.comboBoxPort.Text;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void comboBoxBaudrate_SelectedIndexChanged(object sender, EventArgs e)
		{
			// int.Parse throws FormatException if an item's text is not a plain integer.
			SounderConfig.Ports.SVPBaudrate = int.Parse(this.comboBoxBaudrate.Text);
		}

		/// <summary>
		/// Enables the temperature and factor inputs for mode 0, or opens the VelocityCount dialog
		/// for mode 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void comboBoxCalculateMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.comboBoxCalculateMode.SelectedIndex == 0)
			{
				this.numericTemperature.Enabled = true;
				this.numericCalcFactor.Enabled = true;
			}
			else if (this.comboBoxCalculateMode.SelectedIndex == 1)
			{
				this.numericTemperature.Enabled = false;
				this.numericCalcFactor.Enabled = false;
				// The dialog opens as soon as mode 1 is selected, and buttonCalculate_Click opens
				// it again on each click in that mode.
				if (new VelocityCount().ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					this.numericVelocity.Value = (decimal)SounderConfig.SounderSet.SounderVelocity;
				}
			}
			// This runs for any index, even after a cancelled dialog, so SoundSpeed is always
			// derived again from the stored double. For example, 1480.0 gives 14800.
			SounderConfig.DFControlCMD0.SoundSpeed = (uint)(SounderConfig.SounderSet.SounderVelocity * 10.0);
		}

		/// <summary>
		/// Handles edits to the velocity control and user changes to it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void numericVelocity_ValueChanged(object sender, EventArgs e)
		{
			// Only the manual source pushes edits straight into the config. The other sources
			// write it from their own handlers.
			if (SounderConfig.SounderSet.VelocityFrom == SounderParam.VelocityChoose.Fix)
			{
				// Decimal keeps the tenths exact, so 1523.4 becomes 15234.
				SounderConfig.DFControlCMD0.SoundSpeed = (uint)(this.numericVelocity.Value * new decimal(10));
				// SoundSpeed is written before SounderVelocity here, but both come from the same
				// control value.
				SounderConfig.SounderSet.SounderVelocity = (double)this.numericVelocity.Value;
			}
		}

		/// <summary>
		/// Releases the designer container when disposing explicitly, then lets the base form clean
		/// up.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the control ranges the handlers rely on. Velocity runs 1200–1800 in steps of 0.1,
		/// temperature −70 to 45 in 0.1, the factor up to 1000 in 0.01, and both adjust boxes −1 to
		/// 1. numericVelocity's initial 1480 is set before its ValueChanged handler is attached, so
		/// that value writes nothing to the config.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DFVelocitySetForm));
			this.mainPanel = new System.Windows.Forms.Panel();
			this.groupBoxCalculate = new System.Windows.Forms.GroupBox();
			this.comboBoxCalculateMode = new System.Windows.Forms.ComboBox();
			this.labelCalc1 = new System.Windows.Forms.Label();
			this.buttonCalculate = new System.Windows.Forms.Button();
			this.labelCalc2 = new System.Windows.Forms.Label();
			this.labelCalc3 = new System.Windows.Forms.Label();
			this.numericCalcFactor = new System.Windows.Forms.NumericUpDown();
			this.numericTemperature = new System.Windows.Forms.NumericUpDown();
			this.labelCalc4 = new System.Windows.Forms.Label();
			this.labelCalc5 = new System.Windows.Forms.Label();
			this.groupBoxSvp = new System.Windows.Forms.GroupBox();
			this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
			this.comboBoxSvpType = new System.Windows.Forms.ComboBox();
			this.labelSvp1 = new System.Windows.Forms.Label();
			this.labelSvp2 = new System.Windows.Forms.Label();
			this.comboBoxPort = new System.Windows.Forms.ComboBox();
			this.labelSvp3 = new System.Windows.Forms.Label();
			this.groupBoxVelocity = new System.Windows.Forms.GroupBox();
			this.labelVelocity1 = new System.Windows.Forms.Label();
			this.labelVelocity2 = new System.Windows.Forms.Label();
			this.numericAdjust1 = new System.Windows.Forms.NumericUpDown();
			this.labelVelocity3 = new System.Windows.Forms.Label();
			this.numericAdjust2 = new System.Windows.Forms.NumericUpDown();
			this.labelVelocity4 = new System.Windows.Forms.Label();
			this.labelVelocity5 = new System.Windows.Forms.Label();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.labelVelocity6 = new System.Windows.Forms.Label();
			this.numericVelocity = new System.Windows.Forms.NumericUpDown();
			this.comboBoxVelocitySource = new System.Windows.Forms.ComboBox();
			this.labelVelocity7 = new System.Windows.Forms.Label();
			this.mainPanel.SuspendLayout();
			this.groupBoxCalculate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.numericCalcFactor).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numericTemperature).BeginInit();
			this.groupBoxSvp.SuspendLayout();
			this.groupBoxVelocity.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.numericAdjust1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numericAdjust2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numericVelocity).BeginInit();
			base.SuspendLayout();
			this.mainPanel.BackColor = System.Drawing.SystemColors.Control;
			this.mainPanel.Controls.Add(this.groupBoxCalculate);
			this.mainPanel.Controls.Add(this.groupBoxSvp);
			this.mainPanel.Controls.Add(this.groupBoxVelocity);
			componentResourceManager.ApplyResources(this.mainPanel, "XWUHOcFeQS");
			this.mainPanel.Name = "XWUHOcFeQS";
			this.groupBoxCalculate.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxCalculate.Controls.Add(this.comboBoxCalculateMode);
			this.groupBoxCalculate.Controls.Add(this.labelCalc1);
			this.groupBoxCalculate.Controls.Add(this.buttonCalculate);
			this.groupBoxCalculate.Controls.Add(this.labelCalc2);
			this.groupBoxCalculate.Controls.Add(this.labelCalc3);
			this.groupBoxCalculate.Controls.Add(this.numericCalcFactor);
			this.groupBoxCalculate.Controls.Add(this.numericTemperature);
			this.groupBoxCalculate.Controls.Add(this.labelCalc4);
			this.groupBoxCalculate.Controls.Add(this.labelCalc5);
			componentResourceManager.ApplyResources(this.groupBoxCalculate, "DsYHQ7e0YP");
			this.groupBoxCalculate.Name = "DsYHQ7e0YP";
			this.groupBoxCalculate.TabStop = false;
			this.comboBoxCalculateMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCalculateMode.FormattingEnabled = true;
			this.comboBoxCalculateMode.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("Y4XH1qBRTe.Items"),
				componentResourceManager.GetString("Y4XH1qBRTe.Items1")
			});
			componentResourceManager.ApplyResources(this.comboBoxCalculateMode, "Y4XH1qBRTe");
			this.comboBoxCalculateMode.Name = "Y4XH1qBRTe";
			this.comboBoxCalculateMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxCalculateMode_SelectedIndexChanged);
			componentResourceManager.ApplyResources(this.labelCalc1, "yF4HUE7nar");
			this.labelCalc1.Name = "yF4HUE7nar";
			componentResourceManager.ApplyResources(this.buttonCalculate, "bAaHyxXXNW");
			this.buttonCalculate.Name = "bAaHyxXXNW";
			this.buttonCalculate.UseVisualStyleBackColor = true;
			this.buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
			componentResourceManager.ApplyResources(this.labelCalc2, "wUTHintjyG");
			this.labelCalc2.Name = "wUTHintjyG";
			componentResourceManager.ApplyResources(this.labelCalc3, "nMfHwiMyPH");
			this.labelCalc3.Name = "nMfHwiMyPH";
			this.numericCalcFactor.DecimalPlaces = 2;
			this.numericCalcFactor.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				131072
			});
			componentResourceManager.ApplyResources(this.numericCalcFactor, "nO3HFkmbkh");
			this.numericCalcFactor.Maximum = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			this.numericCalcFactor.Name = "nO3HFkmbkh";
			this.numericCalcFactor.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numericTemperature.DecimalPlaces = 1;
			this.numericTemperature.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				65536
			});
			componentResourceManager.ApplyResources(this.numericTemperature, "jjLHlxQNYM");
			this.numericTemperature.Maximum = new decimal(new int[]
			{
				45,
				0,
				0,
				0
			});
			this.numericTemperature.Minimum = new decimal(new int[]
			{
				70,
				0,
				0,
				-2147483648
			});
			this.numericTemperature.Name = "jjLHlxQNYM";
			this.numericTemperature.Value = new decimal(new int[]
			{
				20,
				0,
				0,
				0
			});
			componentResourceManager.ApplyResources(this.labelCalc4, "X6OHemwOZW");
			this.labelCalc4.Name = "X6OHemwOZW";
			componentResourceManager.ApplyResources(this.labelCalc5, "h17Hb1ewON");
			this.labelCalc5.Name = "h17Hb1ewON";
			this.groupBoxSvp.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxSvp.Controls.Add(this.comboBoxBaudrate);
			this.groupBoxSvp.Controls.Add(this.comboBoxSvpType);
			this.groupBoxSvp.Controls.Add(this.labelSvp1);
			this.groupBoxSvp.Controls.Add(this.labelSvp2);
			this.groupBoxSvp.Controls.Add(this.comboBoxPort);
			this.groupBoxSvp.Controls.Add(this.labelSvp3);
			componentResourceManager.ApplyResources(this.groupBoxSvp, "jI1HW2tO3R");
			this.groupBoxSvp.Name = "jI1HW2tO3R";
			this.groupBoxSvp.TabStop = false;
			this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBaudrate.FormattingEnabled = true;
			this.comboBoxBaudrate.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("r4gHgJZwpm.Items"),
				componentResourceManager.GetString("r4gHgJZwpm.Items1"),
				componentResourceManager.GetString("r4gHgJZwpm.Items2"),
				componentResourceManager.GetString("r4gHgJZwpm.Items3"),
				componentResourceManager.GetString("r4gHgJZwpm.Items4"),
				componentResourceManager.GetString("r4gHgJZwpm.Items5"),
				componentResourceManager.GetString("r4gHgJZwpm.Items6"),
				componentResourceManager.GetString("r4gHgJZwpm.Items7"),
				componentResourceManager.GetString("r4gHgJZwpm.Items8"),
				componentResourceManager.GetString("r4gHgJZwpm.Items9"),
				componentResourceManager.GetString("r4gHgJZwpm.Items10"),
				componentResourceManager.GetString("r4gHgJZwpm.Items11"),
				componentResourceManager.GetString("r4gHgJZwpm.Items12"),
				componentResourceManager.GetString("r4gHgJZwpm.Items13")
			});
			componentResourceManager.ApplyResources(this.comboBoxBaudrate, "r4gHgJZwpm");
			this.comboBoxBaudrate.Name = "r4gHgJZwpm";
			this.comboBoxBaudrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaudrate_SelectedIndexChanged);
			this.comboBoxSvpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSvpType.FormattingEnabled = true;
			this.comboBoxSvpType.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("xKXH4C17E0.Items"),
				componentResourceManager.GetString("xKXH4C17E0.Items1"),
				componentResourceManager.GetString("xKXH4C17E0.Items2"),
				componentResourceManager.GetString("xKXH4C17E0.Items3"),
				componentResourceManager.GetString("xKXH4C17E0.Items4"),
				componentResourceManager.GetString("xKXH4C17E0.Items5")
			});
			componentResourceManager.ApplyResources(this.comboBoxSvpType, "xKXH4C17E0");
			this.comboBoxSvpType.Name = "xKXH4C17E0";
			this.comboBoxSvpType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSvpType_SelectedIndexChanged);
			componentResourceManager.ApplyResources(this.labelSvp1, "WYbHKvk3q6");
			this.labelSvp1.Name = "WYbHKvk3q6";
			componentResourceManager.ApplyResources(this.labelSvp2, "qZGHVbXBuq");
			this.labelSvp2.Name = "qZGHVbXBuq";
			this.comboBoxPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPort.FormattingEnabled = true;
			this.comboBoxPort.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("cEJHCKuHRd.Items"),
				componentResourceManager.GetString("cEJHCKuHRd.Items1"),
				componentResourceManager.GetString("cEJHCKuHRd.Items2"),
				componentResourceManager.GetString("cEJHCKuHRd.Items3"),
				componentResourceManager.GetString("cEJHCKuHRd.Items4"),
				componentResourceManager.GetString("cEJHCKuHRd.Items5"),
				componentResourceManager.GetString("cEJHCKuHRd.Items6"),
				componentResourceManager.GetString("cEJHCKuHRd.Items7"),
				componentResourceManager.GetString("cEJHCKuHRd.Items8"),
				componentResourceManager.GetString("cEJHCKuHRd.Items9"),
				componentResourceManager.GetString("cEJHCKuHRd.Items10"),
				componentResourceManager.GetString("cEJHCKuHRd.Items11")
			});
			componentResourceManager.ApplyResources(this.comboBoxPort, "cEJHCKuHRd");
			this.comboBoxPort.Name = "cEJHCKuHRd";
			this.comboBoxPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxPort_SelectedIndexChanged);
			componentResourceManager.ApplyResources(this.labelSvp3, "tnhHkeZnMK");
			this.labelSvp3.Name = "tnhHkeZnMK";
			this.groupBoxVelocity.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxVelocity.Controls.Add(this.labelVelocity1);
			this.groupBoxVelocity.Controls.Add(this.labelVelocity2);
			this.groupBoxVelocity.Controls.Add(this.numericAdjust1);
			this.groupBoxVelocity.Controls.Add(this.labelVelocity3);
			this.groupBoxVelocity.Controls.Add(this.numericAdjust2);
			this.groupBoxVelocity.Controls.Add(this.labelVelocity4);
			this.groupBoxVelocity.Controls.Add(this.labelVelocity5);
			this.groupBoxVelocity.Controls.Add(this.buttonDefault);
			this.groupBoxVelocity.Controls.Add(this.labelVelocity6);
			this.groupBoxVelocity.Controls.Add(this.numericVelocity);
			this.groupBoxVelocity.Controls.Add(this.comboBoxVelocitySource);
			this.groupBoxVelocity.Controls.Add(this.labelVelocity7);
			componentResourceManager.ApplyResources(this.groupBoxVelocity, "I4UHX5bULo");
			this.groupBoxVelocity.Name = "I4UHX5bULo";
			this.groupBoxVelocity.TabStop = false;
			componentResourceManager.ApplyResources(this.labelVelocity1, "xhPHrpMFC8");
			this.labelVelocity1.Name = "xhPHrpMFC8";
			componentResourceManager.ApplyResources(this.labelVelocity2, "YhUHclImwO");
			this.labelVelocity2.Name = "YhUHclImwO";
			this.numericAdjust1.DecimalPlaces = 2;
			componentResourceManager.ApplyResources(this.numericAdjust1, "ummHAubSlN");
			this.numericAdjust1.Maximum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numericAdjust1.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				-2147483648
			});
			this.numericAdjust1.Name = "ummHAubSlN";
			componentResourceManager.ApplyResources(this.labelVelocity3, "O3MHhmmE5A");
			this.labelVelocity3.Name = "O3MHhmmE5A";
			this.numericAdjust2.DecimalPlaces = 2;
			this.numericAdjust2.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				131072
			});
			componentResourceManager.ApplyResources(this.numericAdjust2, "plDH994J9y");
			this.numericAdjust2.Maximum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numericAdjust2.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				-2147483648
			});
			this.numericAdjust2.Name = "plDH994J9y";
			componentResourceManager.ApplyResources(this.labelVelocity4, "KoyHmoph90");
			this.labelVelocity4.Name = "KoyHmoph90";
			componentResourceManager.ApplyResources(this.labelVelocity5, "JuCHnJwTpF");
			this.labelVelocity5.Name = "JuCHnJwTpF";
			componentResourceManager.ApplyResources(this.buttonDefault, "VZSH72ErDu");
			this.buttonDefault.Name = "VZSH72ErDu";
			this.buttonDefault.UseVisualStyleBackColor = true;
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			componentResourceManager.ApplyResources(this.labelVelocity6, "GeyHJ9GllQ");
			this.labelVelocity6.Name = "GeyHJ9GllQ";
			this.numericVelocity.DecimalPlaces = 1;
			this.numericVelocity.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				65536
			});
			componentResourceManager.ApplyResources(this.numericVelocity, "K7CHdNIafR");
			this.numericVelocity.Maximum = new decimal(new int[]
			{
				1800,
				0,
				0,
				0
			});
			this.numericVelocity.Minimum = new decimal(new int[]
			{
				1200,
				0,
				0,
				0
			});
			this.numericVelocity.Name = "K7CHdNIafR";
			this.numericVelocity.Value = new decimal(new int[]
			{
				1480,
				0,
				0,
				0
			});
			this.numericVelocity.ValueChanged += new System.EventHandler(this.numericVelocity_ValueChanged);
			this.comboBoxVelocitySource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxVelocitySource.FormattingEnabled = true;
			this.comboBoxVelocitySource.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("c1CHpuS0iU.Items"),
				componentResourceManager.GetString("c1CHpuS0iU.Items1"),
				componentResourceManager.GetString("c1CHpuS0iU.Items2"),
				componentResourceManager.GetString("c1CHpuS0iU.Items3")
			});
			componentResourceManager.ApplyResources(this.comboBoxVelocitySource, "c1CHpuS0iU");
			this.comboBoxVelocitySource.Name = "c1CHpuS0iU";
			this.comboBoxVelocitySource.SelectedIndexChanged += new System.EventHandler(this.comboBoxVelocitySource_SelectedIndexChanged);
			componentResourceManager.ApplyResources(this.labelVelocity7, "vyfHGLyFU0");
			this.labelVelocity7.Name = "vyfHGLyFU0";
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.ButtonShadow;
			componentResourceManager.ApplyResources(this, "$this");
			base.Controls.Add(this.mainPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Name = "DFVelocitySetForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			base.Load += new System.EventHandler(this.DFVelocitySetForm_Load);
			this.mainPanel.ResumeLayout(false);
			this.groupBoxCalculate.ResumeLayout(false);
			this.groupBoxCalculate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.numericCalcFactor).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numericTemperature).EndInit();
			this.groupBoxSvp.ResumeLayout(false);
			this.groupBoxSvp.PerformLayout();
			this.groupBoxVelocity.ResumeLayout(false);
			this.groupBoxVelocity.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.numericAdjust1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numericAdjust2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numericVelocity).EndInit();
			base.ResumeLayout(false);
		}
	}
}
