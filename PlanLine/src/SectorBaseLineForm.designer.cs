using System;


using System.ComponentModel;

using System.Drawing;



using System.Windows.Forms;

using HCollector.Controls;



namespace PlanLine

{
    partial class SectorBaseLineForm


    {

        private IContainer components;

        private System.Windows.Forms.GroupBox gBPointGraph;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.Label label5;

        private System.Windows.Forms.Label label6;

        private System.Windows.Forms.Button btnApply;

        private System.Windows.Forms.Label label7;

        private System.Windows.Forms.Label label8;

        private System.Windows.Forms.Label label9;

        private System.Windows.Forms.Label label10;

        private System.Windows.Forms.NumericUpDown nudCenterEast;

        private System.Windows.Forms.NumericUpDown nudCenterNorth;

        private System.Windows.Forms.NumericUpDown nudOuterRadius;

        private System.Windows.Forms.NumericUpDown nudInnerRadius;

        private System.Windows.Forms.NumericUpDown nudIntervalAngle;

        private System.Windows.Forms.NumericUpDown nudEndAngle;

        private System.Windows.Forms.NumericUpDown nudStartAngle;

        private System.Windows.Forms.GroupBox gbxDrawOption;

        private System.Windows.Forms.RadioButton rdbCartesian;

        private System.Windows.Forms.RadioButton rdbGeographic;

        private System.Windows.Forms.Label label11;

        private System.Windows.Forms.Label label12;

        private CoordTextBoxEx ctbxLongitude;

        private CoordTextBoxEx ctbyLatitude;

        private System.Windows.Forms.Label label13;

        private System.Windows.Forms.Label label14;

        private System.Windows.Forms.Button btnCoordUnit;

        private ColorPicker colorPicker1;

        private System.Windows.Forms.NumericUpDown nudLineWidth;

        private System.Windows.Forms.Label label15;

        private System.Windows.Forms.Label label16;



        #region Windows Form Designer generated code



        /// <summary>

        /// Required method for Designer support - do not modify

        /// the contents of this method with the code editor.

        /// </summary>

        private void InitializeComponent()


        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SectorBaseLineForm));

            this.label1 = new System.Windows.Forms.Label();

            this.gBPointGraph = new System.Windows.Forms.GroupBox();

            this.colorPicker1 = new HCollector.Controls.ColorPicker();

            this.nudLineWidth = new System.Windows.Forms.NumericUpDown();

            this.nudOuterRadius = new System.Windows.Forms.NumericUpDown();

            this.nudInnerRadius = new System.Windows.Forms.NumericUpDown();

            this.nudIntervalAngle = new System.Windows.Forms.NumericUpDown();

            this.nudEndAngle = new System.Windows.Forms.NumericUpDown();

            this.nudStartAngle = new System.Windows.Forms.NumericUpDown();

            this.label7 = new System.Windows.Forms.Label();

            this.label8 = new System.Windows.Forms.Label();

            this.label9 = new System.Windows.Forms.Label();

            this.label10 = new System.Windows.Forms.Label();

            this.label4 = new System.Windows.Forms.Label();

            this.label5 = new System.Windows.Forms.Label();

            this.label2 = new System.Windows.Forms.Label();

            this.label6 = new System.Windows.Forms.Label();

            this.label3 = new System.Windows.Forms.Label();

            this.label15 = new System.Windows.Forms.Label();

            this.label16 = new System.Windows.Forms.Label();

            this.gbxDrawOption = new System.Windows.Forms.GroupBox();

            this.btnCoordUnit = new System.Windows.Forms.Button();

            this.label13 = new System.Windows.Forms.Label();

            this.label14 = new System.Windows.Forms.Label();

            this.ctbxLongitude = new HCollector.Controls.CoordTextBoxEx();

            this.ctbyLatitude = new HCollector.Controls.CoordTextBoxEx();

            this.label11 = new System.Windows.Forms.Label();

            this.label12 = new System.Windows.Forms.Label();

            this.rdbCartesian = new System.Windows.Forms.RadioButton();

            this.nudCenterEast = new System.Windows.Forms.NumericUpDown();

            this.rdbGeographic = new System.Windows.Forms.RadioButton();

            this.nudCenterNorth = new System.Windows.Forms.NumericUpDown();

            this.btnApply = new System.Windows.Forms.Button();

            this.gBPointGraph.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudOuterRadius)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudInnerRadius)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalAngle)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudEndAngle)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudStartAngle)).BeginInit();

            this.gbxDrawOption.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.nudCenterEast)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudCenterNorth)).BeginInit();

            this.SuspendLayout();

            // 

            // btnDelete

            // 

            resources.ApplyResources(this.btnDelete, "btnDelete");

            // 

            // lblName

            // 

            resources.ApplyResources(this.lblName, "lblName");

            // 

            // tbxLineName

            // 

            resources.ApplyResources(this.tbxLineName, "tbxLineName");

            // 

            // cbxDrawMode

            // 

            resources.ApplyResources(this.cbxDrawMode, "cbxDrawMode");

            // 

            // lblNunberTxt

            // 

            resources.ApplyResources(this.lblNunberTxt, "lblNunberTxt");

            // 

            // lblLineNum

            // 

            resources.ApplyResources(this.lblLineNum, "lblLineNum");

            // 

            // btnCoordLib

            // 

            resources.ApplyResources(this.btnCoordLib, "btnCoordLib");

            // 

            // label1

            // 

            resources.ApplyResources(this.label1, "label1");

            this.label1.Name = "label1";

            // 

            // gBPointGraph

            // 

            resources.ApplyResources(this.gBPointGraph, "gBPointGraph");

            this.gBPointGraph.Controls.Add(this.colorPicker1);

            this.gBPointGraph.Controls.Add(this.nudLineWidth);

            this.gBPointGraph.Controls.Add(this.nudOuterRadius);

            this.gBPointGraph.Controls.Add(this.nudInnerRadius);

            this.gBPointGraph.Controls.Add(this.nudIntervalAngle);

            this.gBPointGraph.Controls.Add(this.nudEndAngle);

            this.gBPointGraph.Controls.Add(this.nudStartAngle);

            this.gBPointGraph.Controls.Add(this.label7);

            this.gBPointGraph.Controls.Add(this.label8);

            this.gBPointGraph.Controls.Add(this.label9);

            this.gBPointGraph.Controls.Add(this.label10);

            this.gBPointGraph.Controls.Add(this.label4);

            this.gBPointGraph.Controls.Add(this.label5);

            this.gBPointGraph.Controls.Add(this.label2);

            this.gBPointGraph.Controls.Add(this.label6);

            this.gBPointGraph.Controls.Add(this.label3);

            this.gBPointGraph.Controls.Add(this.label15);

            this.gBPointGraph.Controls.Add(this.label16);

            this.gBPointGraph.Controls.Add(this.label1);

            this.gBPointGraph.Name = "gBPointGraph";

            this.gBPointGraph.TabStop = false;

            // 

            // colorPicker1

            // 

            resources.ApplyResources(this.colorPicker1, "colorPicker1");

            this.colorPicker1.Color = System.Drawing.Color.Red;

            this.colorPicker1.EnableText = false;

            this.colorPicker1.FormattingEnabled = true;

            this.colorPicker1.Name = "colorPicker1";

            // 

            // nudLineWidth

            // 

            resources.ApplyResources(this.nudLineWidth, "nudLineWidth");

            this.nudLineWidth.Maximum = new decimal(new int[] {

            10,

            0,

            0,

            0});

            this.nudLineWidth.Minimum = new decimal(new int[] {

            1,

            0,

            0,

            0});

            this.nudLineWidth.Name = "nudLineWidth";

            this.nudLineWidth.Value = new decimal(new int[] {

            1,

            0,

            0,

            0});

            // 

            // nudOuterRadius

            // 

            resources.ApplyResources(this.nudOuterRadius, "nudOuterRadius");

            this.nudOuterRadius.DecimalPlaces = 2;

            this.nudOuterRadius.Maximum = new decimal(new int[] {

            1000000,

            0,

            0,

            0});

            this.nudOuterRadius.Name = "nudOuterRadius";

            // 

            // nudInnerRadius

            // 

            resources.ApplyResources(this.nudInnerRadius, "nudInnerRadius");

            this.nudInnerRadius.DecimalPlaces = 2;

            this.nudInnerRadius.Maximum = new decimal(new int[] {

            1000000,

            0,

            0,

            0});

            this.nudInnerRadius.Name = "nudInnerRadius";

            // 

            // nudIntervalAngle

            // 

            resources.ApplyResources(this.nudIntervalAngle, "nudIntervalAngle");

            this.nudIntervalAngle.DecimalPlaces = 2;

            this.nudIntervalAngle.Maximum = new decimal(new int[] {

            360,

            0,

            0,

            0});

            this.nudIntervalAngle.Name = "nudIntervalAngle";

            // 

            // nudEndAngle

            // 

            resources.ApplyResources(this.nudEndAngle, "nudEndAngle");

            this.nudEndAngle.DecimalPlaces = 2;

            this.nudEndAngle.Maximum = new decimal(new int[] {

            360,

            0,

            0,

            0});

            this.nudEndAngle.Name = "nudEndAngle";

            // 

            // nudStartAngle

            // 

            resources.ApplyResources(this.nudStartAngle, "nudStartAngle");

            this.nudStartAngle.DecimalPlaces = 2;

            this.nudStartAngle.Maximum = new decimal(new int[] {

            360,

            0,

            0,

            0});

            this.nudStartAngle.Name = "nudStartAngle";

            // 

            // label7

            // 

            resources.ApplyResources(this.label7, "label7");

            this.label7.Name = "label7";

            // 

            // label8

            // 

            resources.ApplyResources(this.label8, "label8");

            this.label8.Name = "label8";

            // 

            // label9

            // 

            resources.ApplyResources(this.label9, "label9");

            this.label9.Name = "label9";

            // 

            // label10

            // 

            resources.ApplyResources(this.label10, "label10");

            this.label10.Name = "label10";

            // 

            // label4

            // 

            resources.ApplyResources(this.label4, "label4");

            this.label4.Name = "label4";

            // 

            // label5

            // 

            resources.ApplyResources(this.label5, "label5");

            this.label5.Name = "label5";

            // 

            // label2

            // 

            resources.ApplyResources(this.label2, "label2");

            this.label2.Name = "label2";

            // 

            // label6

            // 

            resources.ApplyResources(this.label6, "label6");

            this.label6.Name = "label6";

            // 

            // label3

            // 

            resources.ApplyResources(this.label3, "label3");

            this.label3.Name = "label3";

            // 

            // label15

            // 

            resources.ApplyResources(this.label15, "label15");

            this.label15.Name = "label15";

            // 

            // label16

            // 

            resources.ApplyResources(this.label16, "label16");

            this.label16.Name = "label16";

            // 

            // gbxDrawOption

            // 

            resources.ApplyResources(this.gbxDrawOption, "gbxDrawOption");

            this.gbxDrawOption.Controls.Add(this.btnCoordUnit);

            this.gbxDrawOption.Controls.Add(this.label13);

            this.gbxDrawOption.Controls.Add(this.label14);

            this.gbxDrawOption.Controls.Add(this.ctbxLongitude);

            this.gbxDrawOption.Controls.Add(this.ctbyLatitude);

            this.gbxDrawOption.Controls.Add(this.label11);

            this.gbxDrawOption.Controls.Add(this.label12);

            this.gbxDrawOption.Controls.Add(this.rdbCartesian);

            this.gbxDrawOption.Controls.Add(this.nudCenterEast);

            this.gbxDrawOption.Controls.Add(this.rdbGeographic);

            this.gbxDrawOption.Controls.Add(this.nudCenterNorth);

            this.gbxDrawOption.Name = "gbxDrawOption";

            this.gbxDrawOption.TabStop = false;

            // 

            // btnCoordUnit

            // 

            resources.ApplyResources(this.btnCoordUnit, "btnCoordUnit");

            this.btnCoordUnit.Image = PlanLine.Properties.Resources.CoordUnit;

            this.btnCoordUnit.Name = "btnCoordUnit";

            this.btnCoordUnit.UseVisualStyleBackColor = true;

            this.btnCoordUnit.Click += new System.EventHandler(this.btnCoordUnit_Click);

            // 

            // label13

            // 

            resources.ApplyResources(this.label13, "label13");

            this.label13.Name = "label13";

            // 

            // label14

            // 

            resources.ApplyResources(this.label14, "label14");

            this.label14.Name = "label14";

            // 

            // ctbxLongitude

            // 

            resources.ApplyResources(this.ctbxLongitude, "ctbxLongitude");

            this.ctbxLongitude.InputMode = HCollector.DataSturct.CoordUnits.Decimal;

            this.ctbxLongitude.IsLatitude = false;

            this.ctbxLongitude.Name = "ctbxLongitude";

            this.ctbxLongitude.Value = 0D;

            // 

            // ctbyLatitude

            // 

            resources.ApplyResources(this.ctbyLatitude, "ctbyLatitude");

            this.ctbyLatitude.InputMode = HCollector.DataSturct.CoordUnits.Decimal;

            this.ctbyLatitude.IsLatitude = true;

            this.ctbyLatitude.Name = "ctbyLatitude";

            this.ctbyLatitude.Value = 0D;

            // 

            // label11

            // 

            resources.ApplyResources(this.label11, "label11");

            this.label11.Name = "label11";

            // 

            // label12

            // 

            resources.ApplyResources(this.label12, "label12");

            this.label12.Name = "label12";

            // 

            // rdbCartesian

            // 

            resources.ApplyResources(this.rdbCartesian, "rdbCartesian");

            this.rdbCartesian.Checked = true;

            this.rdbCartesian.Name = "rdbCartesian";

            this.rdbCartesian.TabStop = true;

            this.rdbCartesian.UseVisualStyleBackColor = true;

            // 

            // nudCenterEast

            // 

            resources.ApplyResources(this.nudCenterEast, "nudCenterEast");

            this.nudCenterEast.DecimalPlaces = 4;

            this.nudCenterEast.Maximum = new decimal(new int[] {

            999999999,

            0,

            0,

            0});

            this.nudCenterEast.Minimum = new decimal(new int[] {

            999999999,

            0,

            0,

            -2147483648});

            this.nudCenterEast.Name = "nudCenterEast";

            // 

            // rdbGeographic

            // 

            resources.ApplyResources(this.rdbGeographic, "rdbGeographic");

            this.rdbGeographic.Name = "rdbGeographic";

            this.rdbGeographic.UseVisualStyleBackColor = true;

            this.rdbGeographic.CheckedChanged += new System.EventHandler(this.ShowCenterPoint);

            // 

            // nudCenterNorth

            // 

            resources.ApplyResources(this.nudCenterNorth, "nudCenterNorth");

            this.nudCenterNorth.DecimalPlaces = 4;

            this.nudCenterNorth.Maximum = new decimal(new int[] {

            999999999,

            0,

            0,

            0});

            this.nudCenterNorth.Minimum = new decimal(new int[] {

            999999999,

            0,

            0,

            -2147483648});

            this.nudCenterNorth.Name = "nudCenterNorth";

            // 

            // btnApply

            // 

            resources.ApplyResources(this.btnApply, "btnApply");

            this.btnApply.Name = "btnApply";

            this.btnApply.UseVisualStyleBackColor = true;

            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);

            // 

            // SectorBaseLineForm

            // 

            resources.ApplyResources(this, "$this");

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Controls.Add(this.gbxDrawOption);

            this.Controls.Add(this.btnApply);

            this.Controls.Add(this.gBPointGraph);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;

            this.MaximizeBox = false;

            this.MinimizeBox = false;

            this.Name = "SectorBaseLineForm";

            this.ShowInTaskbar = false;

            this.Controls.SetChildIndex(this.gBPointGraph, 0);

            this.Controls.SetChildIndex(this.btnApply, 0);

            this.Controls.SetChildIndex(this.tbxLineName, 0);

            this.Controls.SetChildIndex(this.lblName, 0);

            this.Controls.SetChildIndex(this.lblNunberTxt, 0);

            this.Controls.SetChildIndex(this.lblLineNum, 0);

            this.Controls.SetChildIndex(this.cbxDrawMode, 0);

            this.Controls.SetChildIndex(this.btnDelete, 0);

            this.Controls.SetChildIndex(this.btnCoordLib, 0);

            this.Controls.SetChildIndex(this.gbxDrawOption, 0);

            this.gBPointGraph.ResumeLayout(false);

            this.gBPointGraph.PerformLayout();

            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudOuterRadius)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudInnerRadius)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalAngle)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudEndAngle)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudStartAngle)).EndInit();

            this.gbxDrawOption.ResumeLayout(false);

            this.gbxDrawOption.PerformLayout();

            ((System.ComponentModel.ISupportInitialize)(this.nudCenterEast)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.nudCenterNorth)).EndInit();

            this.ResumeLayout(false);

            this.PerformLayout();



        }



        #endregion

    }

}
