namespace ControlLib
{
    partial class IPTextBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.IpTextBox1 = new System.Windows.Forms.TextBox();
            this.PointLabel1 = new System.Windows.Forms.Label();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.IpTextBox4 = new System.Windows.Forms.TextBox();
            this.IpTextBox3 = new System.Windows.Forms.TextBox();
            this.PointLabel3 = new System.Windows.Forms.Label();
            this.PointLabel2 = new System.Windows.Forms.Label();
            this.IpTextBox2 = new System.Windows.Forms.TextBox();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // IpTextBox1
            // 
            this.IpTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.IpTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.IpTextBox1.Location = new System.Drawing.Point(5, 2);
            this.IpTextBox1.MaxLength = 3;
            this.IpTextBox1.Name = "IpTextBox1";
            this.IpTextBox1.Size = new System.Drawing.Size(30, 14);
            this.IpTextBox1.TabIndex = 0;
            this.IpTextBox1.TabStop = false;
            this.IpTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.IpTextBox1.TextChanged += new System.EventHandler(this.IpTextBox1_TextChanged);
            this.IpTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpTextBox1_KeyDown);
            this.IpTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IpTextBox1_KeyPress);
            // 
            // PointLabel1
            // 
            this.PointLabel1.AutoSize = true;
            this.PointLabel1.BackColor = System.Drawing.SystemColors.Window;
            this.PointLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PointLabel1.Location = new System.Drawing.Point(37, 4);
            this.PointLabel1.Name = "PointLabel1";
            this.PointLabel1.Size = new System.Drawing.Size(12, 12);
            this.PointLabel1.TabIndex = 0;
            this.PointLabel1.Text = ".";
            // 
            // Panel1
            // 
            this.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel1.Controls.Add(this.IpTextBox4);
            this.Panel1.Controls.Add(this.IpTextBox3);
            this.Panel1.Controls.Add(this.IpTextBox2);
            this.Panel1.Controls.Add(this.IpTextBox1);
            this.Panel1.Controls.Add(this.PointLabel3);
            this.Panel1.Controls.Add(this.PointLabel2);
            this.Panel1.Controls.Add(this.PointLabel1);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(167, 20);
            this.Panel1.TabIndex = 4;
            // 
            // IpTextBox4
            // 
            this.IpTextBox4.BackColor = System.Drawing.SystemColors.Window;
            this.IpTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.IpTextBox4.Location = new System.Drawing.Point(129, 2);
            this.IpTextBox4.MaxLength = 3;
            this.IpTextBox4.Name = "IpTextBox4";
            this.IpTextBox4.Size = new System.Drawing.Size(30, 14);
            this.IpTextBox4.TabIndex = 3;
            this.IpTextBox4.TabStop = false;
            this.IpTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.IpTextBox4.TextChanged += new System.EventHandler(this.IpTextBox1_TextChanged);
            this.IpTextBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpTextBox4_KeyDown);
            this.IpTextBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IpTextBox4_KeyPress);
            // 
            // IpTextBox3
            // 
            this.IpTextBox3.BackColor = System.Drawing.SystemColors.Window;
            this.IpTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.IpTextBox3.Location = new System.Drawing.Point(87, 2);
            this.IpTextBox3.MaxLength = 3;
            this.IpTextBox3.Name = "IpTextBox3";
            this.IpTextBox3.Size = new System.Drawing.Size(30, 14);
            this.IpTextBox3.TabIndex = 2;
            this.IpTextBox3.TabStop = false;
            this.IpTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.IpTextBox3.TextChanged += new System.EventHandler(this.IpTextBox1_TextChanged);
            this.IpTextBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpTextBox3_KeyDown);
            this.IpTextBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IpTextBox3_KeyPress);
            // 
            // PointLabel3
            // 
            this.PointLabel3.AutoSize = true;
            this.PointLabel3.BackColor = System.Drawing.SystemColors.Window;
            this.PointLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PointLabel3.Location = new System.Drawing.Point(120, 4);
            this.PointLabel3.Name = "PointLabel3";
            this.PointLabel3.Size = new System.Drawing.Size(12, 12);
            this.PointLabel3.TabIndex = 0;
            this.PointLabel3.Text = ".";
            // 
            // PointLabel2
            // 
            this.PointLabel2.AutoSize = true;
            this.PointLabel2.BackColor = System.Drawing.SystemColors.Window;
            this.PointLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PointLabel2.Location = new System.Drawing.Point(79, 4);
            this.PointLabel2.Name = "PointLabel2";
            this.PointLabel2.Size = new System.Drawing.Size(12, 12);
            this.PointLabel2.TabIndex = 0;
            this.PointLabel2.Text = ".";
            // 
            // IpTextBox2
            // 
            this.IpTextBox2.BackColor = System.Drawing.SystemColors.Window;
            this.IpTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.IpTextBox2.Location = new System.Drawing.Point(46, 2);
            this.IpTextBox2.MaxLength = 3;
            this.IpTextBox2.Name = "IpTextBox2";
            this.IpTextBox2.Size = new System.Drawing.Size(30, 14);
            this.IpTextBox2.TabIndex = 1;
            this.IpTextBox2.TabStop = false;
            this.IpTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.IpTextBox2.TextChanged += new System.EventHandler(this.IpTextBox1_TextChanged);
            this.IpTextBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpTextBox2_KeyDown);
            this.IpTextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IpTextBox2_KeyPress);
            // 
            // IPTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Panel1);
            this.Name = "IPTextBox";
            this.Size = new System.Drawing.Size(167, 20);
            this.FontChanged += new System.EventHandler(this.IPTextBox_FontChanged);
            this.Enter += new System.EventHandler(this.IPTextBox_Enter);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label PointLabel2;
        private System.Windows.Forms.TextBox IpTextBox3;
        private System.Windows.Forms.TextBox IpTextBox2;
        private System.Windows.Forms.Label PointLabel1;
        private System.Windows.Forms.TextBox IpTextBox1;
        private System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.TextBox IpTextBox4;
        private System.Windows.Forms.Label PointLabel3;
    }
}
