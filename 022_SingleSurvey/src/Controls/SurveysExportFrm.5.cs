using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SurveyLib;

namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm : HCollector.Controls.SkinForm
    {

        /// <summary>
        /// Builds the export dialog's controls and hooks their handlers; layout stays suspended
        /// until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SurveysExportFrm));
            this.OuQM1kox6n = new ListBox();
            this.Gj6MYln6Ft = new GroupBox();
            this.yeYMlZSfGW = new ListBox();
            this.NP0MnCgbGG = new Button();
            this.FIqMAjEPbx = new Button();
            this.YJ6MTmMVIt = new ComboBox();
            this.MqKM76pT6e = new Button();
            this.qmDMZIk7A0 = new TextBox();
            this.kscMdPoUZ4 = new TextBox();
            this.F4GME2Seml = new Label();
            this.xYAMMjlo3m = new Button();
            this.dBOMjvhZhj = new Button();
            this.yRDMIVfD7f = new Button();
            this.ycXML1N1uE = new Button();
            this.W8GMvdxw9B = new TextBox();
            this.D9GMbjt4vd = new Label();
            this.zYJMKwGuxh = new ProgressBar();
            this.GKiMUeyAwO = new CheckBox();
            this.CIpMk3qoL6 = new CheckBox();
            this.vl2MQMr6jo = new Label();
            this.xvvM3cEQNA = new Label();
            this.liiM5fPiAu = new ComboBox();
            this.Gj6MYln6Ft.SuspendLayout();
            this.SuspendLayout();
            // 
            // OuQM1kox6n
            // 
            this.OuQM1kox6n.FormattingEnabled = true;
            resources.ApplyResources(this.OuQM1kox6n, "OuQM1kox6n");
            this.OuQM1kox6n.Name = "OuQM1kox6n";
            this.OuQM1kox6n.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // Gj6MYln6Ft
            // 
            this.Gj6MYln6Ft.Controls.Add(this.liiM5fPiAu);
            this.Gj6MYln6Ft.Controls.Add(this.kscMdPoUZ4);
            this.Gj6MYln6Ft.Controls.Add(this.vl2MQMr6jo);
            this.Gj6MYln6Ft.Controls.Add(this.YJ6MTmMVIt);
            this.Gj6MYln6Ft.Controls.Add(this.FIqMAjEPbx);
            this.Gj6MYln6Ft.Controls.Add(this.MqKM76pT6e);
            this.Gj6MYln6Ft.Controls.Add(this.xvvM3cEQNA);
            this.Gj6MYln6Ft.Controls.Add(this.xYAMMjlo3m);
            this.Gj6MYln6Ft.Controls.Add(this.dBOMjvhZhj);
            this.Gj6MYln6Ft.Controls.Add(this.yeYMlZSfGW);
            this.Gj6MYln6Ft.Controls.Add(this.OuQM1kox6n);
            resources.ApplyResources(this.Gj6MYln6Ft, "Gj6MYln6Ft");
            this.Gj6MYln6Ft.Name = "Gj6MYln6Ft";
            this.Gj6MYln6Ft.TabStop = false;
            // 
            // yeYMlZSfGW
            // 
            this.yeYMlZSfGW.FormattingEnabled = true;
            resources.ApplyResources(this.yeYMlZSfGW, "yeYMlZSfGW");
            this.yeYMlZSfGW.Name = "yeYMlZSfGW";
            this.yeYMlZSfGW.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // NP0MnCgbGG
            // 
            resources.ApplyResources(this.NP0MnCgbGG, "NP0MnCgbGG");
            this.NP0MnCgbGG.Name = "NP0MnCgbGG";
            this.NP0MnCgbGG.UseVisualStyleBackColor = true;
            this.NP0MnCgbGG.Click += new System.EventHandler(this.AgjMrbR2Qk);
            // 
            // FIqMAjEPbx
            // 
            resources.ApplyResources(this.FIqMAjEPbx, "FIqMAjEPbx");
            this.FIqMAjEPbx.Name = "FIqMAjEPbx";
            this.FIqMAjEPbx.UseVisualStyleBackColor = true;
            this.FIqMAjEPbx.Click += new System.EventHandler(this.hus782S2tr);
            // 
            // YJ6MTmMVIt
            // 
            this.YJ6MTmMVIt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.YJ6MTmMVIt.FormattingEnabled = true;
            resources.ApplyResources(this.YJ6MTmMVIt, "YJ6MTmMVIt");
            this.YJ6MTmMVIt.Name = "YJ6MTmMVIt";
            this.YJ6MTmMVIt.SelectedIndexChanged += new System.EventHandler(this.yig7t62MF8);
            // 
            // MqKM76pT6e
            // 
            resources.ApplyResources(this.MqKM76pT6e, "MqKM76pT6e");
            this.MqKM76pT6e.Name = "MqKM76pT6e";
            this.MqKM76pT6e.UseVisualStyleBackColor = true;
            this.MqKM76pT6e.Click += new System.EventHandler(this.abI7gei3j6);
            // 
            // qmDMZIk7A0
            // 
            resources.ApplyResources(this.qmDMZIk7A0, "qmDMZIk7A0");
            this.qmDMZIk7A0.Name = "qmDMZIk7A0";
            this.qmDMZIk7A0.ReadOnly = true;
            // 
            // kscMdPoUZ4
            // 
            resources.ApplyResources(this.kscMdPoUZ4, "kscMdPoUZ4");
            this.kscMdPoUZ4.Name = "kscMdPoUZ4";
            // 
            // F4GME2Seml
            // 
            resources.ApplyResources(this.F4GME2Seml, "F4GME2Seml");
            this.F4GME2Seml.Name = "F4GME2Seml";
            // 
            // xYAMMjlo3m
            // 
            resources.ApplyResources(this.xYAMMjlo3m, "xYAMMjlo3m");
            this.xYAMMjlo3m.Name = "xYAMMjlo3m";
            this.xYAMMjlo3m.UseVisualStyleBackColor = true;
            this.xYAMMjlo3m.Click += new System.EventHandler(this.FJq7qTGVc4);
            // 
            // dBOMjvhZhj
            // 
            resources.ApplyResources(this.dBOMjvhZhj, "dBOMjvhZhj");
            this.dBOMjvhZhj.Name = "dBOMjvhZhj";
            this.dBOMjvhZhj.UseVisualStyleBackColor = true;
            this.dBOMjvhZhj.Click += new System.EventHandler(this.i5C72ZJ9Mr);
            // 
            // yRDMIVfD7f
            // 
            resources.ApplyResources(this.yRDMIVfD7f, "yRDMIVfD7f");
            this.yRDMIVfD7f.Name = "yRDMIVfD7f";
            this.yRDMIVfD7f.UseVisualStyleBackColor = true;
            this.yRDMIVfD7f.Click += new System.EventHandler(this.FPI7XZu2fY);
            // 
            // ycXML1N1uE
            // 
            resources.ApplyResources(this.ycXML1N1uE, "ycXML1N1uE");
            this.ycXML1N1uE.Name = "ycXML1N1uE";
            this.ycXML1N1uE.UseVisualStyleBackColor = true;
            this.ycXML1N1uE.Click += new System.EventHandler(this.pqI7DOyf2i);
            // 
            // W8GMvdxw9B
            // 
            resources.ApplyResources(this.W8GMvdxw9B, "W8GMvdxw9B");
            this.W8GMvdxw9B.Name = "W8GMvdxw9B";
            this.W8GMvdxw9B.ReadOnly = true;
            // 
            // D9GMbjt4vd
            // 
            resources.ApplyResources(this.D9GMbjt4vd, "D9GMbjt4vd");
            this.D9GMbjt4vd.Name = "D9GMbjt4vd";
            // 
            // zYJMKwGuxh
            // 
            resources.ApplyResources(this.zYJMKwGuxh, "zYJMKwGuxh");
            this.zYJMKwGuxh.Name = "zYJMKwGuxh";
            // 
            // GKiMUeyAwO
            // 
            resources.ApplyResources(this.GKiMUeyAwO, "GKiMUeyAwO");
            this.GKiMUeyAwO.Checked = true;
            this.GKiMUeyAwO.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GKiMUeyAwO.Name = "GKiMUeyAwO";
            this.GKiMUeyAwO.UseVisualStyleBackColor = true;
            // 
            // CIpMk3qoL6
            // 
            resources.ApplyResources(this.CIpMk3qoL6, "CIpMk3qoL6");
            this.CIpMk3qoL6.Checked = true;
            this.CIpMk3qoL6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CIpMk3qoL6.Name = "CIpMk3qoL6";
            this.CIpMk3qoL6.UseVisualStyleBackColor = true;
            this.CIpMk3qoL6.CheckedChanged += new System.EventHandler(this.nAdM6yFJum);
            // 
            // vl2MQMr6jo
            // 
            resources.ApplyResources(this.vl2MQMr6jo, "vl2MQMr6jo");
            this.vl2MQMr6jo.Name = "vl2MQMr6jo";
            // 
            // xvvM3cEQNA
            // 
            resources.ApplyResources(this.xvvM3cEQNA, "xvvM3cEQNA");
            this.xvvM3cEQNA.Name = "xvvM3cEQNA";
            // 
            // liiM5fPiAu
            // 
            this.liiM5fPiAu.DropDownStyle = ComboBoxStyle.DropDownList;
            this.liiM5fPiAu.FormattingEnabled = true;
            this.liiM5fPiAu.Items.AddRange(new object[] {
            resources.GetString("liiM5fPiAu.Items"),
            resources.GetString("liiM5fPiAu.Items1"),
            resources.GetString("liiM5fPiAu.Items2")});
            resources.ApplyResources(this.liiM5fPiAu, "liiM5fPiAu");
            this.liiM5fPiAu.Name = "liiM5fPiAu";
            this.liiM5fPiAu.SelectedIndexChanged += new System.EventHandler(this.kf0Mwc695x);
            // 
            // SurveysExportFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.CIpMk3qoL6);
            this.Controls.Add(this.GKiMUeyAwO);
            this.Controls.Add(this.zYJMKwGuxh);
            this.Controls.Add(this.NP0MnCgbGG);
            this.Controls.Add(this.yRDMIVfD7f);
            this.Controls.Add(this.ycXML1N1uE);
            this.Controls.Add(this.W8GMvdxw9B);
            this.Controls.Add(this.D9GMbjt4vd);
            this.Controls.Add(this.Gj6MYln6Ft);
            this.Controls.Add(this.qmDMZIk7A0);
            this.Controls.Add(this.F4GME2Seml);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SurveysExportFrm";
            this.Resizable = false;
            this.FormClosing += new FormClosingEventHandler(this.a2TM4LpbKy);
            this.Load += new System.EventHandler(this.duQ7WI1Mlg);
            this.Gj6MYln6Ft.ResumeLayout(false);
            this.Gj6MYln6Ft.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
