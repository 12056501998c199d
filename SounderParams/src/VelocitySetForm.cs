/*
 * Shows and edits the sounder's sound-velocity settings held in SounderConfig: a typed-in
 * velocity, or one computed from temperature and a coefficient or from a profile dialog, plus the
 * SVP device type, port and baud rate. The constructor builds and themes the controls. Load copies
 * the configuration into them and subscribes to VelocityChanged. From then on, each control's
 * handler writes its value straight back to SounderConfig. The velocity spinner is the point where
 * the entered, computed, default and externally changed velocities meet. Dispose removes the
 * subscription that Load added.
 */
namespace SounderParams
{
    using HCollector.DataSturct;
    using SounderParams._1.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using QUADATIA.TalsaTec.SounderCollection;

    public partial class VelocitySetForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Created in LoadSettings and used only by the calculate button, so it stays null until
        /// Load has run.
        /// </summary>
        private SounderVelocity velocityCalculator;
        private Size designSize;
        private IContainer components;
        private Panel mainPanel;
        private GroupBox svpGroupBox;
        private ComboBox baudRateComboBox;
        private ComboBox svpTypeComboBox;
        private Label svpLabel1;
        private Label svpLabel2;
        private ComboBox portComboBox;
        private Label svpLabel3;
        private GroupBox calculateGroupBox;
        private ComboBox calculateModeComboBox;
        private Label calculateLabel1;
        private Button calculateButton;
        private Label calculateLabel2;
        private Label calculateLabel3;
        private NumericUpDown coefficientUpDown;
        private NumericUpDown temperatureUpDown;
        private Label calculateLabel4;
        private Label calculateLabel5;
        private GroupBox velocityGroupBox;
        private Label velocityLabel5;
        private Button defaultButton;
        private Label velocityLabel6;
        /// <summary>
        /// Range 1200–1800 in 0.1 steps, starting at 1480. Every velocity source writes here before
        /// the value is stored.
        /// </summary>
        private NumericUpDown velocityUpDown;
        private ComboBox velocitySourceComboBox;
        private Label velocityLabel7;
        private Label velocityLabel4;
        private Label velocityLabel3;
        private NumericUpDown correctionUpDown2;
        private Label velocityLabel1;
        private Label velocityLabel2;
        private NumericUpDown correctionUpDown1;

        /// <summary>
        /// Builds and themes the controls only. SounderConfig is not read until Load, so no handler
        /// writes configuration while the form is being built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VelocitySetForm()
        {
            // The theme is applied after InitializeComponent because the designer sets
            // SystemColors, which would otherwise override it.
            this.InitializeComponent();
            // With UserPaint, AllPaintingInWmPaint and DoubleBuffer all set, each repaint is drawn
            // off-screen first and then shown in one step.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Captured before the form is resized so that Load can scale by the ratio of current
            // to designed size.
            this.designSize = this.Size;
            // These loops reach only the direct children of each group box, which is where every
            // input and label here is placed.
            foreach (Control control in this.velocityGroupBox.Controls)
            {
                control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                control.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            foreach (Control control2 in this.calculateGroupBox.Controls)
            {
                control2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                control2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            foreach (Control control3 in this.svpGroupBox.Controls)
            {
                control3.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                control3.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            // The panel and the group boxes are themed separately, because the loops above
            // recolour only their contents.
            this.mainPanel.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.calculateGroupBox.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.calculateGroupBox.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.velocityGroupBox.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.velocityGroupBox.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.svpGroupBox.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.svpGroupBox.ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadSettings()
        {
            try
            {
                // Each successful load creates a new calculator, replacing any earlier one.
                this.velocityCalculator = new SounderVelocity();
                // NumericUpDown throws outside 1200–1800. The catch then turns that into a false
                // return and the load message.
                this.velocityUpDown.Value = (decimal) SounderConfig.SounderSet.SounderVelocity;
                // A stored source index beyond the combo's items falls back to item 0. Setting
                // SelectedIndex raises SelectedIndexChanged, which writes VelocityFrom back and
                // shows or hides the calculate group.
                if (((int) SounderConfig.SounderSet.VelocityFrom) <= (this.velocitySourceComboBox.Items.Count - 1))
                {
                    this.velocitySourceComboBox.SelectedIndex = (int) SounderConfig.SounderSet.VelocityFrom;
                }
                else
                {
                    this.velocitySourceComboBox.SelectedIndex = 0;
                }
                // An index outside the type list throws here and the load reports failure.
                this.svpTypeComboBox.SelectedIndex = (int) SounderConfig.Ports.SounderVName;
                // Setting Text on these lists raises their SelectedIndexChanged handlers, which
                // write the same values back to the configuration.
                this.portComboBox.Text = SounderConfig.Ports.SVPPort;
                this.baudRateComboBox.Text = SounderConfig.Ports.SVPBaudrate.ToString();
                // The index moves from -1 to 0, so the handler runs and enables the temperature
                // inputs. Index 1 here would open the profile dialog during load.
                this.calculateModeComboBox.SelectedIndex = 0;
                // This is reached only if every step above succeeded, so a failed load never
                // subscribes.
                SounderConfig.SounderSet.VelocityChanged += new SounderParam.VelocityChangedHandler(this.OnVelocityChanged);
                return true;
            }
            catch
            {
                // Any exception is swallowed. The caller shows the message.
                return false;
            }
        }

        /// <summary>
        /// Keeps the spinner in step with velocity changes made elsewhere while this form is
        /// subscribed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnVelocityChanged()
        {
            // Setting the value re-raises ValueChanged, which writes the same velocity back only
            // in typed-in mode.
            this.velocityUpDown.Value = (decimal) SounderConfig.SounderSet.SounderVelocity;
        }

        /// <summary>
        /// Scaling runs whether or not the settings loaded, so a failed load still gets the resized
        /// layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VelocitySetForm_Load(object sender, EventArgs e)
        {
            if (!this.LoadSettings())
            {
                MessageBox.Show(Properties.Resources.GetLoadFailedMessage());
            }
            // AutoScaleMode is None, so scaling is manual. For example, designed at 400×300 and
            // opened at 600×300, the factors are 1.5 and 1.0.
            this.Scale(new SizeF(((float) this.Width) / ((float) this.designSize.Width), ((float) this.Height) / ((float) this.designSize.Height)));
        }

        /// <summary>
        /// The order of steps matters. The spinner and the configuration are set first. Selecting
        /// the first source item then raises SelectedIndexChanged only if another item was
        /// selected, and that handler re-enables or disables the spinner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void defaultButton_Click(object sender, EventArgs e)
        {
            // In typed-in mode ValueChanged already stores 1480. The explicit write below covers
            // the other modes.
            this.velocityUpDown.Value = new decimal(1480);
            SounderConfig.SounderSet.SounderVelocity = 1480.0;
            this.velocitySourceComboBox.SelectedIndex = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculateButton_Click(object sender, EventArgs e)
        {
            if (this.calculateModeComboBox.SelectedIndex == 0)
            {
                // The temperature input is limited to −70 to 45 in 0.1 steps. The second input is
                // limited to 0–1000 in 0.01 steps.
                double temperature = (double) this.temperatureUpDown.Value;
                double coefficient = (double) this.coefficientUpDown.Value;
                // The double result is cast to decimal, and the cast throws OverflowException for
                // NaN, infinity or out-of-range values. Nothing in this method catches it.
                decimal velocity = (decimal) this.velocityCalculator.ComulateSounderV(temperature, coefficient);
                // The bounds are strict, so a result exactly at 1200 or 1800 is dropped too.
                // Setting Value outside the range would throw. A rejected result leaves the
                // previous value, which line 156 then stores.
                if ((velocity > this.velocityUpDown.Minimum) && (velocity < this.velocityUpDown.Maximum))
                {
                    this.velocityUpDown.Value = velocity;
                }
            }
            else if (this.calculateModeComboBox.SelectedIndex == 1)
            {
                // The velocity the dialog produces is read back from SounderConfig, so the spinner
                // changes only when the dialog closes with OK.
                if (new VelocityCount().ShowDialog() == DialogResult.OK)
                {
                    this.velocityUpDown.Value = (decimal) SounderConfig.SounderSet.SounderVelocity;
                }
            }
            // This is needed because ValueChanged stores nothing outside typed-in mode.
            SounderConfig.SounderSet.SounderVelocity = (double) this.velocityUpDown.Value;
        }

        /// <summary>
        /// Stores the chosen source and switches the layout to match. It runs on user selection and
        /// when LoadSettings or the default button sets the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void velocitySourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo item order must match the VelocityChoose enum order.
            SounderConfig.SounderSet.VelocityFrom = (SounderParam.VelocityChoose) this.velocitySourceComboBox.SelectedIndex;
            // The SVP group is hidden for every source, so its port and baud settings change only
            // through LoadSettings.
            this.svpGroupBox.Visible = false;
            if (SounderConfig.SounderSet.VelocityFrom != SounderParam.VelocityChoose.Fix)
            {
                this.calculateGroupBox.Visible = true;
                // The calculate group sits 3 px right of the velocity group, with their tops
                // aligned.
                this.calculateGroupBox.Location = new Point(this.velocityGroupBox.Right + 3, this.velocityGroupBox.Location.Y);
                // While the velocity is calculated, the spinner is disabled so that only the
                // calculate paths can change it.
                this.velocityUpDown.Enabled = false;
            }
            else
            {
                this.calculateGroupBox.Visible = false;
                this.velocityUpDown.Enabled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void svpTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The SVPType value is taken from the item index, so the list order must match that
            // enum.
            SounderConfig.Ports.SounderVName = (SVPType) this.svpTypeComboBox.SelectedIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void portComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The port name is stored as the item's text, unchanged.
            SounderConfig.Ports.SVPPort = this.portComboBox.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void baudRateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // int.Parse throws if the item text is not a plain integer.
            SounderConfig.Ports.SVPBaudrate = int.Parse(this.baudRateComboBox.Text);
        }

        /// <summary>
        /// Mode 0 enables the temperature and coefficient inputs. Mode 1 disables them and opens
        /// the profile dialog. Any other index changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void calculateModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.calculateModeComboBox.SelectedIndex == 0)
            {
                this.temperatureUpDown.Enabled = true;
                this.coefficientUpDown.Enabled = true;
            }
            else if (this.calculateModeComboBox.SelectedIndex == 1)
            {
                this.temperatureUpDown.Enabled = false;
                this.coefficientUpDown.Enabled = false;
                // Choosing this mode opens the profile dialog at once. The calculate button opens
                // it again.
                if (new VelocityCount().ShowDialog() == DialogResult.OK)
                {
                    this.velocityUpDown.Value = (decimal) SounderConfig.SounderSet.SounderVelocity;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void velocityUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Outside typed-in mode the velocity is stored only by the calculate and default
            // buttons.
            if (SounderConfig.SounderSet.VelocityFrom == SounderParam.VelocityChoose.Fix)
            {
                // Under the existing check, every typed-in change, including one raised by code,
                // is written to the configuration at once.
                SounderConfig.SounderSet.SounderVelocity = (double) this.velocityUpDown.Value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose and not from the
            // finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                // Removing a delegate that was never added does nothing, so a form whose load
                // failed still disposes normally. A new delegate built from the same target and
                // method compares equal, which lets it remove the one added in LoadSettings.
                SounderConfig.SounderSet.VelocityChanged -= new SounderParam.VelocityChangedHandler(this.OnVelocityChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies resources keyed by the names GetResourceString returns,
        /// and wires the handlers. Spinner values are set before ValueChanged is attached and
        /// inside BeginInit/EndInit, so no handler runs here, and every list's SelectedIndex stays
        /// −1 until LoadSettings. In each decimal int array, the fourth element holds the scale in
        /// bits 16–23 and the sign in bit 31. So {1,0,0,131072} is 0.01, {1,0,0,65536} is 0.1 and
        /// {70,0,0,-2147483648} is −70.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VelocitySetForm));
            this.mainPanel = new Panel();
            this.calculateGroupBox = new GroupBox();
            this.calculateModeComboBox = new ComboBox();
            this.calculateLabel1 = new Label();
            this.calculateButton = new Button();
            this.calculateLabel2 = new Label();
            this.calculateLabel3 = new Label();
            this.coefficientUpDown = new NumericUpDown();
            this.temperatureUpDown = new NumericUpDown();
            this.calculateLabel4 = new Label();
            this.calculateLabel5 = new Label();
            this.svpGroupBox = new GroupBox();
            this.baudRateComboBox = new ComboBox();
            this.svpTypeComboBox = new ComboBox();
            this.svpLabel1 = new Label();
            this.svpLabel2 = new Label();
            this.portComboBox = new ComboBox();
            this.svpLabel3 = new Label();
            this.velocityGroupBox = new GroupBox();
            this.velocityLabel1 = new Label();
            this.velocityLabel2 = new Label();
            this.correctionUpDown1 = new NumericUpDown();
            this.velocityLabel3 = new Label();
            this.correctionUpDown2 = new NumericUpDown();
            this.velocityLabel4 = new Label();
            this.velocityLabel5 = new Label();
            this.defaultButton = new Button();
            this.velocityLabel6 = new Label();
            this.velocityUpDown = new NumericUpDown();
            this.velocitySourceComboBox = new ComboBox();
            this.velocityLabel7 = new Label();
            this.mainPanel.SuspendLayout();
            this.calculateGroupBox.SuspendLayout();
            this.coefficientUpDown.BeginInit();
            this.temperatureUpDown.BeginInit();
            this.svpGroupBox.SuspendLayout();
            this.velocityGroupBox.SuspendLayout();
            this.correctionUpDown1.BeginInit();
            this.correctionUpDown2.BeginInit();
            this.velocityUpDown.BeginInit();
            this.SuspendLayout();
            this.mainPanel.BackColor = SystemColors.Control;
            this.mainPanel.Controls.Add(this.calculateGroupBox);
            this.mainPanel.Controls.Add(this.svpGroupBox);
            this.mainPanel.Controls.Add(this.velocityGroupBox);
            resources.ApplyResources(this.mainPanel, GetResourceString(3654));
            this.mainPanel.Name = GetResourceString(3654);
            this.calculateGroupBox.BackColor = SystemColors.Control;
            this.calculateGroupBox.Controls.Add(this.calculateModeComboBox);
            this.calculateGroupBox.Controls.Add(this.calculateLabel1);
            this.calculateGroupBox.Controls.Add(this.calculateButton);
            this.calculateGroupBox.Controls.Add(this.calculateLabel2);
            this.calculateGroupBox.Controls.Add(this.calculateLabel3);
            this.calculateGroupBox.Controls.Add(this.coefficientUpDown);
            this.calculateGroupBox.Controls.Add(this.temperatureUpDown);
            this.calculateGroupBox.Controls.Add(this.calculateLabel4);
            this.calculateGroupBox.Controls.Add(this.calculateLabel5);
            resources.ApplyResources(this.calculateGroupBox, GetResourceString(3676));
            this.calculateGroupBox.Name = GetResourceString(3676);
            this.calculateGroupBox.TabStop = false;
            this.calculateModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.calculateModeComboBox.FormattingEnabled = true;
            this.calculateModeComboBox.Items.AddRange(new object[] { resources.GetString(GetResourceString(3712)), resources.GetString(GetResourceString(3754)) });
            resources.ApplyResources(this.calculateModeComboBox, GetResourceString(3798));
            this.calculateModeComboBox.Name = GetResourceString(3798);
            this.calculateModeComboBox.SelectedIndexChanged += new EventHandler(this.calculateModeComboBox_SelectedIndexChanged);
            resources.ApplyResources(this.calculateLabel1, GetResourceString(3828));
            this.calculateLabel1.Name = GetResourceString(3828);
            resources.ApplyResources(this.calculateButton, GetResourceString(3568));
            this.calculateButton.Name = GetResourceString(3568);
            this.calculateButton.UseVisualStyleBackColor = true;
            this.calculateButton.Click += new EventHandler(this.calculateButton_Click);
            resources.ApplyResources(this.calculateLabel2, GetResourceString(3846));
            this.calculateLabel2.Name = GetResourceString(3846);
            resources.ApplyResources(this.calculateLabel3, GetResourceString(3864));
            this.calculateLabel3.Name = GetResourceString(3864);
            this.coefficientUpDown.DecimalPlaces = 2;
            this.coefficientUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.coefficientUpDown, GetResourceString(3882));
            this.coefficientUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.coefficientUpDown.Name = GetResourceString(3882);
            this.coefficientUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.temperatureUpDown.DecimalPlaces = 1;
            this.temperatureUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.temperatureUpDown, GetResourceString(3916));
            this.temperatureUpDown.Maximum = new decimal(new int[] { 45, 0, 0, 0 });
            this.temperatureUpDown.Minimum = new decimal(new int[] { 70, 0, 0, -2147483648 });
            this.temperatureUpDown.Name = GetResourceString(3916);
            this.temperatureUpDown.Value = new decimal(new int[] { 20, 0, 0, 0 });
            resources.ApplyResources(this.calculateLabel4, GetResourceString(3936));
            this.calculateLabel4.Name = GetResourceString(3936);
            resources.ApplyResources(this.calculateLabel5, GetResourceString(3954));
            this.calculateLabel5.Name = GetResourceString(3954);
            this.svpGroupBox.BackColor = SystemColors.Control;
            this.svpGroupBox.Controls.Add(this.baudRateComboBox);
            this.svpGroupBox.Controls.Add(this.svpTypeComboBox);
            this.svpGroupBox.Controls.Add(this.svpLabel1);
            this.svpGroupBox.Controls.Add(this.svpLabel2);
            this.svpGroupBox.Controls.Add(this.portComboBox);
            this.svpGroupBox.Controls.Add(this.svpLabel3);
            resources.ApplyResources(this.svpGroupBox, GetResourceString(3972));
            this.svpGroupBox.Name = GetResourceString(3972);
            this.svpGroupBox.TabStop = false;
            this.baudRateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.baudRateComboBox.FormattingEnabled = true;
            this.baudRateComboBox.Items.AddRange(new object[] { resources.GetString(GetResourceString(3998)), resources.GetString(GetResourceString(4042)), resources.GetString(GetResourceString(4088)), resources.GetString(GetResourceString(4134)), resources.GetString(GetResourceString(4180)), resources.GetString(GetResourceString(4226)), resources.GetString(GetResourceString(4272)), resources.GetString(GetResourceString(4318)), resources.GetString(GetResourceString(4364)), resources.GetString(GetResourceString(4410)), resources.GetString(GetResourceString(4456)), resources.GetString(GetResourceString(4504)), resources.GetString(GetResourceString(4552)), resources.GetString(GetResourceString(4600)) });
            resources.ApplyResources(this.baudRateComboBox, GetResourceString(4648));
            this.baudRateComboBox.Name = GetResourceString(4648);
            this.baudRateComboBox.SelectedIndexChanged += new EventHandler(this.baudRateComboBox_SelectedIndexChanged);
            this.svpTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.svpTypeComboBox.FormattingEnabled = true;
            this.svpTypeComboBox.Items.AddRange(new object[] { resources.GetString(GetResourceString(4680)), resources.GetString(GetResourceString(4714)), resources.GetString(GetResourceString(4750)), resources.GetString(GetResourceString(4786)), resources.GetString(GetResourceString(4822)), resources.GetString(GetResourceString(4858)) });
            resources.ApplyResources(this.svpTypeComboBox, GetResourceString(4894));
            this.svpTypeComboBox.Name = GetResourceString(4894);
            this.svpTypeComboBox.SelectedIndexChanged += new EventHandler(this.svpTypeComboBox_SelectedIndexChanged);
            resources.ApplyResources(this.svpLabel1, GetResourceString(3148));
            this.svpLabel1.Name = GetResourceString(3148);
            resources.ApplyResources(this.svpLabel2, GetResourceString(3332));
            this.svpLabel2.Name = GetResourceString(3332);
            this.portComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.portComboBox.FormattingEnabled = true;
            this.portComboBox.Items.AddRange(new object[] { resources.GetString(GetResourceString(4916)), resources.GetString(GetResourceString(4950)), resources.GetString(GetResourceString(4986)), resources.GetString(GetResourceString(5022)), resources.GetString(GetResourceString(5058)), resources.GetString(GetResourceString(5094)), resources.GetString(GetResourceString(5130)), resources.GetString(GetResourceString(5166)), resources.GetString(GetResourceString(5202)), resources.GetString(GetResourceString(5238)), resources.GetString(GetResourceString(5274)), resources.GetString(GetResourceString(5312)) });
            resources.ApplyResources(this.portComboBox, GetResourceString(5350));
            this.portComboBox.Name = GetResourceString(5350);
            this.portComboBox.SelectedIndexChanged += new EventHandler(this.portComboBox_SelectedIndexChanged);
            resources.ApplyResources(this.svpLabel3, GetResourceString(3350));
            this.svpLabel3.Name = GetResourceString(3350);
            this.velocityGroupBox.BackColor = SystemColors.Control;
            this.velocityGroupBox.Controls.Add(this.velocityLabel1);
            this.velocityGroupBox.Controls.Add(this.velocityLabel2);
            this.velocityGroupBox.Controls.Add(this.correctionUpDown1);
            this.velocityGroupBox.Controls.Add(this.velocityLabel3);
            this.velocityGroupBox.Controls.Add(this.correctionUpDown2);
            this.velocityGroupBox.Controls.Add(this.velocityLabel4);
            this.velocityGroupBox.Controls.Add(this.velocityLabel5);
            this.velocityGroupBox.Controls.Add(this.defaultButton);
            this.velocityGroupBox.Controls.Add(this.velocityLabel6);
            this.velocityGroupBox.Controls.Add(this.velocityUpDown);
            this.velocityGroupBox.Controls.Add(this.velocitySourceComboBox);
            this.velocityGroupBox.Controls.Add(this.velocityLabel7);
            resources.ApplyResources(this.velocityGroupBox, GetResourceString(5372));
            this.velocityGroupBox.Name = GetResourceString(5372);
            this.velocityGroupBox.TabStop = false;
            resources.ApplyResources(this.velocityLabel1, GetResourceString(158));
            this.velocityLabel1.Name = GetResourceString(158);
            resources.ApplyResources(this.velocityLabel2, GetResourceString(300));
            this.velocityLabel2.Name = GetResourceString(300);
            this.correctionUpDown1.DecimalPlaces = 2;
            resources.ApplyResources(this.correctionUpDown1, GetResourceString(5394));
            this.correctionUpDown1.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.correctionUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.correctionUpDown1.Name = GetResourceString(5394);
            resources.ApplyResources(this.velocityLabel3, GetResourceString(80));
            this.velocityLabel3.Name = GetResourceString(80);
            this.correctionUpDown2.DecimalPlaces = 2;
            this.correctionUpDown2.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.correctionUpDown2, GetResourceString(5436));
            this.correctionUpDown2.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.correctionUpDown2.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.correctionUpDown2.Name = GetResourceString(5436);
            resources.ApplyResources(this.velocityLabel4, GetResourceString(174));
            this.velocityLabel4.Name = GetResourceString(174);
            resources.ApplyResources(this.velocityLabel5, GetResourceString(5478));
            this.velocityLabel5.Name = GetResourceString(5478);
            resources.ApplyResources(this.defaultButton, GetResourceString(5488));
            this.defaultButton.Name = GetResourceString(5488);
            this.defaultButton.UseVisualStyleBackColor = true;
            this.defaultButton.Click += new EventHandler(this.defaultButton_Click);
            resources.ApplyResources(this.velocityLabel6, GetResourceString(5512));
            this.velocityLabel6.Name = GetResourceString(5512);
            this.velocityUpDown.DecimalPlaces = 1;
            this.velocityUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.velocityUpDown, GetResourceString(5530));
            this.velocityUpDown.Maximum = new decimal(new int[] { 1800, 0, 0, 0 });
            this.velocityUpDown.Minimum = new decimal(new int[] { 1200, 0, 0, 0 });
            this.velocityUpDown.Name = GetResourceString(5530);
            this.velocityUpDown.Value = new decimal(new int[] { 1480, 0, 0, 0 });
            this.velocityUpDown.ValueChanged += new EventHandler(this.velocityUpDown_ValueChanged);
            this.velocitySourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.velocitySourceComboBox.FormattingEnabled = true;
            this.velocitySourceComboBox.Items.AddRange(new object[] { resources.GetString(GetResourceString(5550)), resources.GetString(GetResourceString(5604)) });
            resources.ApplyResources(this.velocitySourceComboBox, GetResourceString(5660));
            this.velocitySourceComboBox.Name = GetResourceString(5660);
            this.velocitySourceComboBox.SelectedIndexChanged += new EventHandler(this.velocitySourceComboBox_SelectedIndexChanged);
            resources.ApplyResources(this.velocityLabel7, GetResourceString(3368));
            this.velocityLabel7.Name = GetResourceString(3368);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ButtonShadow;
            resources.ApplyResources(this, GetResourceString(636));
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = GetResourceString(5702);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.VelocitySetForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.calculateGroupBox.ResumeLayout(false);
            this.calculateGroupBox.PerformLayout();
            this.coefficientUpDown.EndInit();
            this.temperatureUpDown.EndInit();
            this.svpGroupBox.ResumeLayout(false);
            this.svpGroupBox.PerformLayout();
            this.velocityGroupBox.ResumeLayout(false);
            this.velocityGroupBox.PerformLayout();
            this.correctionUpDown1.EndInit();
            this.correctionUpDown2.EndInit();
            this.velocityUpDown.EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the text that LocalizedText.LocalizedStrings gives for a numeric id.
        /// InitializeComponent uses it for control names and resource keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetResourceString(int id)
        {
            return LocalizedText.LocalizedStrings.GetText(id);
        }
    }
}
