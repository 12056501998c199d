using System.Windows.Forms;
using System;
using System.ComponentModel;
using DeviceDriver;

namespace DeviceConnect
{
    partial class SounderMoreForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SounderMoreForm));
            this.lblYc = new System.Windows.Forms.Label();
            this.lblCsHP = new System.Windows.Forms.Label();
            this.lblCsHB = new System.Windows.Forms.Label();
            this.lblCsHE = new System.Windows.Forms.Label();
            this.cmbflag = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCsHT = new System.Windows.Forms.Label();
            this.cmbEnd = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtGErr = new System.Windows.Forms.TextBox();
            this.nudHP = new System.Windows.Forms.NumericUpDown();
            this.nudHB = new System.Windows.Forms.NumericUpDown();
            this.cmdHighLen = new System.Windows.Forms.NumericUpDown();
            this.nudHE = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdFlag = new System.Windows.Forms.ComboBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.skinButton1 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txt模块名 = new System.Windows.Forms.TextBox();
            this.skinButton2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblCsGE = new System.Windows.Forms.Label();
            this.lblCsGB = new System.Windows.Forms.Label();
            this.lblCsGP = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLErr = new System.Windows.Forms.TextBox();
            this.nudLP = new System.Windows.Forms.NumericUpDown();
            this.nudLB = new System.Windows.Forms.NumericUpDown();
            this.cmdLHighLen = new System.Windows.Forms.NumericUpDown();
            this.nudLE = new System.Windows.Forms.NumericUpDown();
            this.cmdSpeedDW = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdHighLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHE)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdLHighLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLE)).BeginInit();
            this.SuspendLayout();
            // 
            // lblYc
            // 
            resources.ApplyResources(this.lblYc, "lblYc");
            this.lblYc.Name = "lblYc";
            // 
            // lblCsHP
            // 
            resources.ApplyResources(this.lblCsHP, "lblCsHP");
            this.lblCsHP.Name = "lblCsHP";
            // 
            // lblCsHB
            // 
            resources.ApplyResources(this.lblCsHB, "lblCsHB");
            this.lblCsHB.Name = "lblCsHB";
            // 
            // lblCsHE
            // 
            resources.ApplyResources(this.lblCsHE, "lblCsHE");
            this.lblCsHE.Name = "lblCsHE";
            // 
            // cmbflag
            // 
            resources.ApplyResources(this.cmbflag, "cmbflag");
            this.cmbflag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbflag.FormattingEnabled = true;
            this.cmbflag.Name = "cmbflag";
            this.cmbflag.SelectedIndexChanged += new System.EventHandler(this.cmbflag_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblCsHT
            // 
            resources.ApplyResources(this.lblCsHT, "lblCsHT");
            this.lblCsHT.Name = "lblCsHT";
            // 
            // cmbEnd
            // 
            resources.ApplyResources(this.cmbEnd, "cmbEnd");
            this.cmbEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEnd.FormattingEnabled = true;
            this.cmbEnd.Name = "cmbEnd";
            this.cmbEnd.SelectedIndexChanged += new System.EventHandler(this.cmbEnd_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.txtGErr);
            this.groupBox2.Controls.Add(this.nudHP);
            this.groupBox2.Controls.Add(this.nudHB);
            this.groupBox2.Controls.Add(this.cmdHighLen);
            this.groupBox2.Controls.Add(this.nudHE);
            this.groupBox2.Controls.Add(this.lblCsHE);
            this.groupBox2.Controls.Add(this.lblCsHB);
            this.groupBox2.Controls.Add(this.lblCsHT);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtGErr
            // 
            resources.ApplyResources(this.txtGErr, "txtGErr");
            this.txtGErr.Name = "txtGErr";
            // 
            // nudHP
            // 
            resources.ApplyResources(this.nudHP, "nudHP");
            this.nudHP.Name = "nudHP";
            // 
            // nudHB
            // 
            resources.ApplyResources(this.nudHB, "nudHB");
            this.nudHB.Name = "nudHB";
            // 
            // cmdHighLen
            // 
            resources.ApplyResources(this.cmdHighLen, "cmdHighLen");
            this.cmdHighLen.Name = "cmdHighLen";
            // 
            // nudHE
            // 
            resources.ApplyResources(this.nudHE, "nudHE");
            this.nudHE.Name = "nudHE";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cmdFlag
            // 
            resources.ApplyResources(this.cmdFlag, "cmdFlag");
            this.cmdFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdFlag.FormattingEnabled = true;
            this.cmdFlag.Name = "cmdFlag";
            this.cmdFlag.SelectedIndexChanged += new System.EventHandler(this.cmdFlag_SelectedIndexChanged);
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            // 
            // skinButton1
            // 
            resources.ApplyResources(this.skinButton1, "skinButton1");
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.UseVisualStyleBackColor = true;
            this.skinButton1.Click += new System.EventHandler(this.skinButton1_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txt模块名
            // 
            resources.ApplyResources(this.txt模块名, "txt模块名");
            this.txt模块名.Name = "txt模块名";
            // 
            // skinButton2
            // 
            resources.ApplyResources(this.skinButton2, "skinButton2");
            this.skinButton2.Name = "skinButton2";
            this.skinButton2.UseVisualStyleBackColor = true;
            this.skinButton2.Click += new System.EventHandler(this.skinButton2_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblCsGE);
            this.groupBox1.Controls.Add(this.lblCsGB);
            this.groupBox1.Controls.Add(this.lblCsGP);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtLErr);
            this.groupBox1.Controls.Add(this.nudLP);
            this.groupBox1.Controls.Add(this.nudLB);
            this.groupBox1.Controls.Add(this.cmdLHighLen);
            this.groupBox1.Controls.Add(this.nudLE);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblCsGE
            // 
            resources.ApplyResources(this.lblCsGE, "lblCsGE");
            this.lblCsGE.Name = "lblCsGE";
            // 
            // lblCsGB
            // 
            resources.ApplyResources(this.lblCsGB, "lblCsGB");
            this.lblCsGB.Name = "lblCsGB";
            // 
            // lblCsGP
            // 
            resources.ApplyResources(this.lblCsGP, "lblCsGP");
            this.lblCsGP.Name = "lblCsGP";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtLErr
            // 
            resources.ApplyResources(this.txtLErr, "txtLErr");
            this.txtLErr.Name = "txtLErr";
            // 
            // nudLP
            // 
            resources.ApplyResources(this.nudLP, "nudLP");
            this.nudLP.Name = "nudLP";
            // 
            // nudLB
            // 
            resources.ApplyResources(this.nudLB, "nudLB");
            this.nudLB.Name = "nudLB";
            // 
            // cmdLHighLen
            // 
            resources.ApplyResources(this.cmdLHighLen, "cmdLHighLen");
            this.cmdLHighLen.Name = "cmdLHighLen";
            // 
            // nudLE
            // 
            resources.ApplyResources(this.nudLE, "nudLE");
            this.nudLE.Name = "nudLE";
            // 
            // cmdSpeedDW
            // 
            resources.ApplyResources(this.cmdSpeedDW, "cmdSpeedDW");
            this.cmdSpeedDW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdSpeedDW.FormattingEnabled = true;
            this.cmdSpeedDW.Name = "cmdSpeedDW";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // SounderMoreForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.cmdSpeedDW);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.skinButton2);
            this.Controls.Add(this.txt模块名);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.skinButton1);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.cmdFlag);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cmbEnd);
            this.Controls.Add(this.cmbflag);
            this.Controls.Add(this.lblCsHP);
            this.Controls.Add(this.lblYc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SounderMoreForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdHighLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHE)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdLHighLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLE)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblYc;
        private Label lblCsHP;
        private Label lblCsHB;
        private Label lblCsHE;
        private ComboBox cmbflag;
        private Label label3;
        private Label lblCsHT;
        private ComboBox cmbEnd;
        private GroupBox groupBox2;
        private Label label4;
        private ComboBox cmdFlag;
        private NumericUpDown nudHE;
        private NumericUpDown nudHP;
        private NumericUpDown nudHB;
        private NumericUpDown cmdHighLen;
        private TextBox textBox2;
        private TextBox textBox3;
        private Button skinButton1;
        private Label label7;
        private TextBox txt模块名;
        private Button skinButton2;
        private GroupBox groupBox1;
        private NumericUpDown nudLP;
        private NumericUpDown nudLB;
        private NumericUpDown cmdLHighLen;
        private NumericUpDown nudLE;
        private ComboBox cmdSpeedDW;
        private Label label5;
        private CheckBox checkBox1;
        private TextBox txtGErr;
        private TextBox txtLErr;
        private Label lblCsGE;
        private Label lblCsGB;
        private Label lblCsGP;
        private Label label1;
    }
}
