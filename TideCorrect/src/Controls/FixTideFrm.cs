/*
 * A borderless form, hidden from the taskbar, holds one numeric box with two decimal places;
 * callers read its value as a double through FixTideValue.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TideCorrect.Controls
{
    public class FixTideFrm : Form
    {
        private IContainer components;
        private NumericUpDown numInputValue;
        private Label label3;
        private Panel panel1;
        private Label label1;

        /// <summary>
        /// Reads the box's current decimal each time it is called.
        /// </summary>
        public double FixTideValue => (double)numInputValue.Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FixTideFrm()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose( bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the decimal constructors, 65536 in the fourth word sets scale 1, giving a step of
        /// 0.1, and int.MinValue sets the sign bit, giving a minimum of -4000 against a maximum of
        /// 4000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources =  new ComponentResourceManager( typeof( FixTideFrm));
            numInputValue = new NumericUpDown();
            label3 = new Label();
            panel1 = new Panel();
            label1 = new Label();
            ( (ISupportInitialize)numInputValue).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources( numInputValue, "numInputValue");
            numInputValue.DecimalPlaces = 2;
            numInputValue.Increment = new decimal( new int[4]
            {
                1,
                0,
                0,
                65536
            });
            numInputValue.Maximum = new decimal( new int[4]
            {
                4000,
                0,
                0,
                0
            });
            numInputValue.Minimum = new decimal( new int[4]
            {
                4000,
                0,
                0,
                int.MinValue
            });
            numInputValue.Name = "numInputValue";
            resources.ApplyResources( label3, "label3");
            label3.Name = "label3";
            resources.ApplyResources( panel1, "panel1");
            panel1.BackColor = SystemColors.Control;
            panel1.Controls.Add( label1);
            panel1.Controls.Add( label3);
            panel1.Controls.Add( numInputValue);
            panel1.Name = "panel1";
            resources.ApplyResources( label1, "label1");
            label1.Name = "label1";
            resources.ApplyResources( this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add( panel1);
            FormBorderStyle = FormBorderStyle.None;
            this.Name = "FixTideFrm";
            ShowInTaskbar = false;
            ( (ISupportInitialize)numInputValue).EndInit();
            panel1.ResumeLayout( false);
            panel1.PerformLayout();
            this.ResumeLayout( false);
        }
    }
}
