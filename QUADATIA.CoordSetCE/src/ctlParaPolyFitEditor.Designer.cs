namespace QUADATIA.CoordSetCE
{
    partial class ctlParaPolyFitEditor
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlParaPolyFitEditor));
            this.label1 = new System.Windows.Forms.Label();
            this.txtNOriRso = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNOriCsni = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNR = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNA1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNA2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNA3 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtNA4 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtEOriRso = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtEOriCsni = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtER = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtEA1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtEA3 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtEA2 = new System.Windows.Forms.TextBox();
            this.txtEA4 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtNA5 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtEA5 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "NEyaSnyNMQ");
            this.label1.Name = "NEyaSnyNMQ";
            // 
            // txtNOriRso
            // 
            this.txtNOriRso.AccessibleDescription = null;
            this.txtNOriRso.AccessibleName = null;
            resources.ApplyResources(this.txtNOriRso, "KTsaHenaEa");
            this.txtNOriRso.BackgroundImage = null;
            this.txtNOriRso.Name = "KTsaHenaEa";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "FTNaafLX8n");
            this.label2.Name = "FTNaafLX8n";
            // 
            // txtNOriCsni
            // 
            this.txtNOriCsni.AccessibleDescription = null;
            this.txtNOriCsni.AccessibleName = null;
            resources.ApplyResources(this.txtNOriCsni, "g8GadY1kMI");
            this.txtNOriCsni.BackgroundImage = null;
            this.txtNOriCsni.Name = "g8GadY1kMI";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "Q9taxW04M8");
            this.label3.Name = "Q9taxW04M8";
            // 
            // txtNR
            // 
            this.txtNR.AccessibleDescription = null;
            this.txtNR.AccessibleName = null;
            resources.ApplyResources(this.txtNR, "Es8aDuh3WS");
            this.txtNR.BackgroundImage = null;
            this.txtNR.Name = "Es8aDuh3WS";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "F3maW5TmBj");
            this.label4.Name = "F3maW5TmBj";
            // 
            // txtNA1
            // 
            this.txtNA1.AccessibleDescription = null;
            this.txtNA1.AccessibleName = null;
            resources.ApplyResources(this.txtNA1, "ilbaKsRd3R");
            this.txtNA1.BackgroundImage = null;
            this.txtNA1.Name = "ilbaKsRd3R";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "xlQapJuwqU");
            this.label5.Name = "xlQapJuwqU";
            // 
            // txtNA2
            // 
            this.txtNA2.AccessibleDescription = null;
            this.txtNA2.AccessibleName = null;
            resources.ApplyResources(this.txtNA2, "Q4yaAMA3Vh");
            this.txtNA2.BackgroundImage = null;
            this.txtNA2.Name = "Q4yaAMA3Vh";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "VCfagFOqhO");
            this.label6.Name = "VCfagFOqhO";
            // 
            // txtNA3
            // 
            this.txtNA3.AccessibleDescription = null;
            this.txtNA3.AccessibleName = null;
            resources.ApplyResources(this.txtNA3, "KBxaP75Itc");
            this.txtNA3.BackgroundImage = null;
            this.txtNA3.Name = "KBxaP75Itc";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "i7ya7Vsnop");
            this.label7.Name = "i7ya7Vsnop";
            // 
            // txtNA4
            // 
            this.txtNA4.AccessibleDescription = null;
            this.txtNA4.AccessibleName = null;
            resources.ApplyResources(this.txtNA4, "CGvas6QiXX");
            this.txtNA4.BackgroundImage = null;
            this.txtNA4.Name = "CGvas6QiXX";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "Y3UaYip6Gg");
            this.label8.Name = "Y3UaYip6Gg";
            // 
            // txtEOriRso
            // 
            this.txtEOriRso.AccessibleDescription = null;
            this.txtEOriRso.AccessibleName = null;
            resources.ApplyResources(this.txtEOriRso, "nY6aLRlpqS");
            this.txtEOriRso.BackgroundImage = null;
            this.txtEOriRso.Name = "nY6aLRlpqS";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "bPVaX5vejW");
            this.label9.Name = "bPVaX5vejW";
            // 
            // txtEOriCsni
            // 
            this.txtEOriCsni.AccessibleDescription = null;
            this.txtEOriCsni.AccessibleName = null;
            resources.ApplyResources(this.txtEOriCsni, "qn3aM11CbQ");
            this.txtEOriCsni.BackgroundImage = null;
            this.txtEOriCsni.Name = "qn3aM11CbQ";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "Sb4allGQAC");
            this.label10.Name = "Sb4allGQAC";
            // 
            // txtER
            // 
            this.txtER.AccessibleDescription = null;
            this.txtER.AccessibleName = null;
            resources.ApplyResources(this.txtER, "iquabYeENg");
            this.txtER.BackgroundImage = null;
            this.txtER.Name = "iquabYeENg";
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "XjVa9FjZwg");
            this.label11.Name = "XjVa9FjZwg";
            // 
            // txtEA1
            // 
            this.txtEA1.AccessibleDescription = null;
            this.txtEA1.AccessibleName = null;
            resources.ApplyResources(this.txtEA1, "x0aa2yZxHr");
            this.txtEA1.BackgroundImage = null;
            this.txtEA1.Name = "x0aa2yZxHr";
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "oGBa1j7qd7");
            this.label12.Name = "oGBa1j7qd7";
            // 
            // txtEA3
            // 
            this.txtEA3.AccessibleDescription = null;
            this.txtEA3.AccessibleName = null;
            resources.ApplyResources(this.txtEA3, "uhqawxXvCV");
            this.txtEA3.BackgroundImage = null;
            this.txtEA3.Name = "uhqawxXvCV";
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "aZma5t314G");
            this.label13.Name = "aZma5t314G";
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "rZlarHKs25");
            this.label14.Name = "rZlarHKs25";
            // 
            // txtEA2
            // 
            this.txtEA2.AccessibleDescription = null;
            this.txtEA2.AccessibleName = null;
            resources.ApplyResources(this.txtEA2, "mhbao6kAWo");
            this.txtEA2.BackgroundImage = null;
            this.txtEA2.Name = "mhbao6kAWo";
            // 
            // txtEA4
            // 
            this.txtEA4.AccessibleDescription = null;
            this.txtEA4.AccessibleName = null;
            resources.ApplyResources(this.txtEA4, "GTqaeUtQmO");
            this.txtEA4.BackgroundImage = null;
            this.txtEA4.Name = "GTqaeUtQmO";
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "aglaR4DIFV");
            this.label15.Name = "aglaR4DIFV";
            // 
            // txtNA5
            // 
            this.txtNA5.AccessibleDescription = null;
            this.txtNA5.AccessibleName = null;
            resources.ApplyResources(this.txtNA5, "TqAaQbEVQn");
            this.txtNA5.BackgroundImage = null;
            this.txtNA5.Name = "TqAaQbEVQn";
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "BinaCb8c5P");
            this.label16.Name = "BinaCb8c5P";
            // 
            // txtEA5
            // 
            this.txtEA5.AccessibleDescription = null;
            this.txtEA5.AccessibleName = null;
            resources.ApplyResources(this.txtEA5, "xH5a6xZlMo");
            this.txtEA5.BackgroundImage = null;
            this.txtEA5.Name = "xH5a6xZlMo";
            // 
            // ctlParaPolyFitEditor
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.txtEA4);
            this.Controls.Add(this.txtEA2);
            this.Controls.Add(this.txtEA5);
            this.Controls.Add(this.txtNA5);
            this.Controls.Add(this.txtNA4);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtNA2);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtEA3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtNA3);
            this.Controls.Add(this.txtEA1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtNA1);
            this.Controls.Add(this.txtER);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtNR);
            this.Controls.Add(this.txtEOriCsni);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtNOriCsni);
            this.Controls.Add(this.txtEOriRso);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtNOriRso);
            this.Controls.Add(this.label1);
            this.Name = "ctlParaPolyFitEditor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNOriRso;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNOriCsni;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNR;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNA1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtNA2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtNA3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtNA4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtEOriRso;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtEOriCsni;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtER;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtEA1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtEA3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtEA2;
        private System.Windows.Forms.TextBox txtEA4;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtNA5;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtEA5;
    }
}
