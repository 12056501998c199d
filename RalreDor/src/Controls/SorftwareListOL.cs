using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalreDor.Controls
{
    public partial class SorftwareListOL : Form
    {
        private IContainer components;
        private Label label1;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SorftwareListOL()
        {
            InitializeRuntime();
            InitializeComponent();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ReadString(int id)
        {
            return RalreDor.UpdaterStrings.Get(id);
        }

        protected override void Dispose(bool disposing)
        {
            // components may be null when no designer components were added, so it is checked
            // before disposal.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SorftwareListOL));
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            resources.ApplyResources(this.label1, ReadString(11538));
            this.label1.Name = ReadString(11538);
            resources.ApplyResources(this, ReadString(1292));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ReadString(11560);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
