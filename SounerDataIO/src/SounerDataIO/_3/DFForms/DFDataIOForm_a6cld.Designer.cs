namespace SounerDataIO._3.DFForms
{
    partial class DFDataIOForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFDataIOForm));
            this.PlayerButton = new System.Windows.Forms.Button();
            this.FastButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SlowButton = new System.Windows.Forms.Button();
            this.PercentLable = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.PlaybackRanger = new System.Windows.Forms.Button();
            this.trackBar1 = new XComponent.SliderBar.MACTrackBar();
            this.SuspendLayout();
            // 
            // PlayerButton
            // 
            resources.ApplyResources(this.PlayerButton, "PlayerButton");
            this.PlayerButton.Image = global::SounerDataIO.Properties.Resources.ButtonStop_Normal;
            this.PlayerButton.Name = "PlayerButton";
            this.toolTip1.SetToolTip(this.PlayerButton, resources.GetString("PlayerButton.ToolTip"));
            this.PlayerButton.UseVisualStyleBackColor = true;
            this.PlayerButton.Click += new System.EventHandler(this.ButtonPlayClick);
            // 
            // FastButton
            // 
            resources.ApplyResources(this.FastButton, "FastButton");
            this.FastButton.Image = global::SounerDataIO.Properties.Resources.ButtonFast_Normal;
            this.FastButton.Name = "FastButton";
            this.toolTip1.SetToolTip(this.FastButton, resources.GetString("FastButton.ToolTip"));
            this.FastButton.UseVisualStyleBackColor = true;
            this.FastButton.Click += new System.EventHandler(this.button3_Click);
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Image = global::SounerDataIO.Properties.Resources.ButtonClose_Normal;
            this.CloseButton.Name = "CloseButton";
            this.toolTip1.SetToolTip(this.CloseButton, resources.GetString("CloseButton.ToolTip"));
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SlowButton
            // 
            resources.ApplyResources(this.SlowButton, "SlowButton");
            this.SlowButton.Image = global::SounerDataIO.Properties.Resources.ButtonSlow_Normal;
            this.SlowButton.Name = "SlowButton";
            this.toolTip1.SetToolTip(this.SlowButton, resources.GetString("SlowButton.ToolTip"));
            this.SlowButton.UseVisualStyleBackColor = true;
            this.SlowButton.Click += new System.EventHandler(this.button2_Click);
            // 
            // PercentLable
            // 
            resources.ApplyResources(this.PercentLable, "PercentLable");
            this.PercentLable.BackColor = System.Drawing.Color.Transparent;
            this.PercentLable.ForeColor = System.Drawing.Color.White;
            this.PercentLable.Name = "PercentLable";
            this.toolTip1.SetToolTip(this.PercentLable, resources.GetString("PercentLable.ToolTip"));
            // 
            // PlaybackRanger
            // 
            resources.ApplyResources(this.PlaybackRanger, "PlaybackRanger");
            this.PlaybackRanger.Image = global::SounerDataIO.Properties.Resources.ButtonRange_Normal;
            this.PlaybackRanger.Name = "PlaybackRanger";
            this.toolTip1.SetToolTip(this.PlaybackRanger, resources.GetString("PlaybackRanger.ToolTip"));
            this.PlaybackRanger.UseVisualStyleBackColor = true;
            this.PlaybackRanger.Click += new System.EventHandler(this.PlaybackRanger_Click);
            // 
            // trackBar1
            // 
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.BackColor = System.Drawing.Color.Transparent;
            this.trackBar1.BorderColor = System.Drawing.Color.Transparent;
            this.trackBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(125)))), ((int)(((byte)(123)))));
            this.trackBar1.IndentHeight = 3;
            this.trackBar1.IndentWidth = 3;
            this.trackBar1.Maximum = 100;
            this.trackBar1.Minimum = 0;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.TextTickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(146)))), ((int)(((byte)(148)))));
            this.trackBar1.TickHeight = 4;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.trackBar1, resources.GetString("trackBar1.ToolTip"));
            this.trackBar1.TrackerColor = System.Drawing.Color.CornflowerBlue;
            this.trackBar1.TrackerSize = new System.Drawing.Size(12, 12);
            this.trackBar1.TrackLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(93)))), ((int)(((byte)(90)))));
            this.trackBar1.TrackLineHeight = 3;
            this.trackBar1.Value = 0;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // DataIOForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(81)))), ((int)(((byte)(81)))));
            this.Controls.Add(this.PlaybackRanger);
            this.Controls.Add(this.PercentLable);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SlowButton);
            this.Controls.Add(this.PlayerButton);
            this.Controls.Add(this.FastButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DataIOForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataIOForm_FormClosed);
            this.MouseEnter += new System.EventHandler(this.MarkNumTB_MouseEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button PlayerButton;
        private System.Windows.Forms.Button FastButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button SlowButton;
        private System.Windows.Forms.Label PercentLable;
        private XComponent.SliderBar.MACTrackBar trackBar1;
        private System.Windows.Forms.Button PlaybackRanger;
    }
}
