/*
 * A tool window that turns the user's connect, disconnect and print button presses into ConnectCMD
 * values for a host. Each handler passes its command to SendCommand, which stores it in cmd and
 * then raises the argument-less CMDChanged, so subscribers learn which command fired only by
 * reading CMD. Pressing Connect also copies the element checkboxes into the shared PrintParas
 * settings. Button availability comes from the outside IsConnect setter and from the local
 * isPrinting toggle. Closing the window hides it instead of disposing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using SounderCollection;
using System.ComponentModel;
using System.Resources;
using RendaTo.Properties;

namespace RendaTo
{
    /// <summary>
    /// Tool window that turns button presses into ConnectCMD values and passes them to the host
    /// through CMDChanged.
    /// </summary>
    public class PrintForm : Form
    {
        /// <summary>
        /// 是否正在打印
        /// </summary>
        private bool isPrinting = false;

        /// <summary>
        /// 是否打印特征值数据包                                            
        /// </summary>
        public bool IsPrintHighData;
        /// <summary>
        /// 命令变更事件：连接、断开、开始打印、取消打印
        /// </summary>
        public event Action CMDChanged;
        /// <summary>
        /// Holds the last command sent. The host reads CMD inside its CMDChanged handler to learn
        /// which command fired.
        /// </summary>
        private ConnectCMD cmd = ConnectCMD.None;
        /// <summary>
        /// Read-only from outside, and it stays None until the first button press.
        /// </summary>
        public ConnectCMD CMD { get { return cmd; } }

        /// <summary>
        /// 设置连控制按钮是否可用
        /// </summary>
        public bool IsConnect { set { isconnect = value; if (isconnect) { this.btnConnect.Enabled = false; this.btnDisconnect.Enabled = true; this.btnPrint.Enabled = true; } else { this.btnDisconnect.Enabled = false; this.btnConnect.Enabled = true; this.btnPrint.Enabled = false; } } }
        private bool isconnect = false;

        public PrintForm()
        {
            // The designer sets rdoHigh.Checked before it attaches CheckedChanged, so
            // ChangePrintStyle does not run during setup and the field has to be set by hand
            // below.
            InitializeComponent();
            // Matches rdoHigh, which the designer sets checked by default.
            this.IsPrintHighData = true;
        }
        /// <summary>
        /// 连接按钮事件：保存打印设置并发送连接命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdControl(object sender, EventArgs e)
        {
            // The element selections are copied only when Connect is pressed. Checkbox changes
            // made while connected take effect on the next connect.
            PrintParas.IsPrintGrid = this.chkPrintOnGrid.Checked;
            PrintParas.IsPrintBottomLine = this.chkPrintOnBottomLine.Checked;
            PrintParas.IsPrintDraft = this.chkPrintofDraft.Checked;
            // Each checkbox maps to the setting on its own line of code, whatever the names
            // suggest: chkPrintofTide sets IsPrintHeave and chkPrintofAvg sets IsPrintTrack.
            PrintParas.IsPrintHeave = this.chkPrintofTide.Checked;
            PrintParas.IsPrintMarkLine = this.chkPrintOnMarkLine.Checked;
            PrintParas.IsPrintSuveryLineName = this.chkPrintOnSurveryLine.Checked;
            PrintParas.IsPrintTrack = this.chkPrintofAvg.Checked;
            PrintParas.IsPrintWave = this.chkPrintofWave.Checked;
            // This handler leaves the buttons unchanged. In this class, Print becomes enabled only
            // through the IsConnect setter.
            SendCommand(ConnectCMD.Connect);
        }
        /// <summary>
        /// 断开按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToggleStateChanged(object sender, EventArgs e)
        {
            // Buttons are set before the event is raised, the same states the IsConnect setter
            // gives for false.
            this.btnDisconnect.Enabled = false;
            this.btnConnect.Enabled = true;
            this.btnPrint.Enabled = false;
            SendCommand(ConnectCMD.Disconnect);
        }
        /// <summary>
        /// 样式切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangePrintStyle(object sender, EventArgs e)
        {
            // Only rdoHigh's CheckedChanged is wired. With two radio buttons in one group, it
            // fires on either switch, so IsPrintHighData follows the selection.
            this.IsPrintHighData = rdoHigh.Checked;
        }
        /// <summary>
        /// 开始打印和取消打印按钮命令设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintControl(object sender, EventArgs e)
        {
            //如果当前正在打印，则取消打印操作
            if (this.isPrinting)
            {
                // isPrinting makes the one button alternate. The first press sends StartPrint,
                // shows LocalizedText2 and disables Disconnect. The next press sends CancelPrint,
                // shows LocalizedText1 and enables Disconnect again.
                this.cmd = ConnectCMD.CancelPrint;
                this.btnPrint.Text = Resources.LocalizedText1;
                this.isPrinting = false;
                this.btnDisconnect.Enabled = true;
            }
            else
            {
                this.cmd = ConnectCMD.StartPrint;
                this.btnPrint.Text = Resources.LocalizedText2;
                this.isPrinting = true;
                this.btnDisconnect.Enabled = false;
            }
            // cmd was already set in the branch above. SendCommand assigns the same value again
            // before raising the event.
            this.SendCommand(this.cmd);
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling the close keeps the form and its state, so the host can show it again.
            // Only Dispose tears it down; without this, closing would dispose the form the host
            // still holds.
            e.Cancel = true;
            this.Hide();
            // Cancel is already true when the base method runs, so Closing subscribers see the
            // close as cancelled.
            base.OnClosing(e);
        }

        /// <summary>
        /// 发送打印命令
        /// </summary>
        /// <param name="cmdType"></param>
        private void SendCommand(ConnectCMD cmdType)
        {
            // The command must be stored before the event is raised, since handlers read it
            // through CMD.
            this.cmd = cmdType;
            // With no subscriber the command is only stored and nothing else happens.
            if (CMDChanged != null) { this.CMDChanged(); }

        }

        /// <summary>
        /// components is never assigned in this class, so the designer container branch is skipped
        /// and only the base Form disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, size and position for each control come from the form's resources through
        /// ApplyResources. Four handlers are wired here: Connect, Disconnect, Print and
        /// rdoHigh.CheckedChanged. Survey line, mark line, grid and wave start checked, and the
        /// other four checkboxes start unchecked. Layout is suspended while the controls are added
        /// and resumed at the end, so the form is laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.grbPrintSet = new System.Windows.Forms.GroupBox();
            this.chkPrintOnSurveryLine = new System.Windows.Forms.CheckBox();
            this.chkPrintOnMarkLine = new System.Windows.Forms.CheckBox();
            this.chkPrintofTide = new System.Windows.Forms.CheckBox();
            this.chkPrintofAvg = new System.Windows.Forms.CheckBox();
            this.chkPrintOnGrid = new System.Windows.Forms.CheckBox();
            this.chkPrintofDraft = new System.Windows.Forms.CheckBox();
            this.chkPrintofWave = new System.Windows.Forms.CheckBox();
            this.chkPrintOnBottomLine = new System.Windows.Forms.CheckBox();
            this.grbCmd = new System.Windows.Forms.GroupBox();
            this.grbPrint = new System.Windows.Forms.GroupBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.grbPrintStyle = new System.Windows.Forms.GroupBox();
            this.rdoWave = new System.Windows.Forms.RadioButton();
            this.rdoHigh = new System.Windows.Forms.RadioButton();
            this.grbPrintSet.SuspendLayout();
            this.grbCmd.SuspendLayout();
            this.grbPrint.SuspendLayout();
            this.grbPrintStyle.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.CmdControl);
            // 
            // btnDisconnect
            // 
            resources.ApplyResources(this.btnDisconnect, "btnDisconnect");
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.ToggleStateChanged);
            // 
            // grbPrintSet
            // 
            resources.ApplyResources(this.grbPrintSet, "grbPrintSet");
            this.grbPrintSet.Controls.Add(this.chkPrintOnSurveryLine);
            this.grbPrintSet.Controls.Add(this.chkPrintOnMarkLine);
            this.grbPrintSet.Controls.Add(this.chkPrintofTide);
            this.grbPrintSet.Controls.Add(this.chkPrintofAvg);
            this.grbPrintSet.Controls.Add(this.chkPrintOnGrid);
            this.grbPrintSet.Controls.Add(this.chkPrintofDraft);
            this.grbPrintSet.Controls.Add(this.chkPrintofWave);
            this.grbPrintSet.Controls.Add(this.chkPrintOnBottomLine);
            this.grbPrintSet.Name = "grbPrintSet";
            this.grbPrintSet.TabStop = false;
            // 
            // chkPrintOnSurveryLine
            // 
            resources.ApplyResources(this.chkPrintOnSurveryLine, "chkPrintOnSurveryLine");
            this.chkPrintOnSurveryLine.Checked = true;
            this.chkPrintOnSurveryLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintOnSurveryLine.Name = "chkPrintOnSurveryLine";
            this.chkPrintOnSurveryLine.UseVisualStyleBackColor = true;
            // 
            // chkPrintOnMarkLine
            // 
            resources.ApplyResources(this.chkPrintOnMarkLine, "chkPrintOnMarkLine");
            this.chkPrintOnMarkLine.Checked = true;
            this.chkPrintOnMarkLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintOnMarkLine.Name = "chkPrintOnMarkLine";
            this.chkPrintOnMarkLine.UseVisualStyleBackColor = true;
            // 
            // chkPrintofTide
            // 
            resources.ApplyResources(this.chkPrintofTide, "chkPrintofTide");
            this.chkPrintofTide.Name = "chkPrintofTide";
            this.chkPrintofTide.UseVisualStyleBackColor = true;
            // 
            // chkPrintofAvg
            // 
            resources.ApplyResources(this.chkPrintofAvg, "chkPrintofAvg");
            this.chkPrintofAvg.Name = "chkPrintofAvg";
            this.chkPrintofAvg.UseVisualStyleBackColor = true;
            // 
            // chkPrintOnGrid
            // 
            resources.ApplyResources(this.chkPrintOnGrid, "chkPrintOnGrid");
            this.chkPrintOnGrid.Checked = true;
            this.chkPrintOnGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintOnGrid.Name = "chkPrintOnGrid";
            this.chkPrintOnGrid.UseVisualStyleBackColor = true;
            // 
            // chkPrintofDraft
            // 
            resources.ApplyResources(this.chkPrintofDraft, "chkPrintofDraft");
            this.chkPrintofDraft.Name = "chkPrintofDraft";
            this.chkPrintofDraft.UseVisualStyleBackColor = true;
            // 
            // chkPrintofWave
            // 
            resources.ApplyResources(this.chkPrintofWave, "chkPrintofWave");
            this.chkPrintofWave.Checked = true;
            this.chkPrintofWave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintofWave.Name = "chkPrintofWave";
            this.chkPrintofWave.UseVisualStyleBackColor = true;
            // 
            // chkPrintOnBottomLine
            // 
            resources.ApplyResources(this.chkPrintOnBottomLine, "chkPrintOnBottomLine");
            this.chkPrintOnBottomLine.Name = "chkPrintOnBottomLine";
            this.chkPrintOnBottomLine.UseVisualStyleBackColor = true;
            // 
            // grbCmd
            // 
            resources.ApplyResources(this.grbCmd, "grbCmd");
            this.grbCmd.Controls.Add(this.btnConnect);
            this.grbCmd.Controls.Add(this.btnDisconnect);
            this.grbCmd.Name = "grbCmd";
            this.grbCmd.TabStop = false;
            // 
            // grbPrint
            // 
            resources.ApplyResources(this.grbPrint, "grbPrint");
            this.grbPrint.Controls.Add(this.btnPrint);
            this.grbPrint.Name = "grbPrint";
            this.grbPrint.TabStop = false;
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.PrintControl);
            // 
            // grbPrintStyle
            // 
            resources.ApplyResources(this.grbPrintStyle, "grbPrintStyle");
            this.grbPrintStyle.Controls.Add(this.rdoWave);
            this.grbPrintStyle.Controls.Add(this.rdoHigh);
            this.grbPrintStyle.Name = "grbPrintStyle";
            this.grbPrintStyle.TabStop = false;
            // 
            // rdoWave
            // 
            resources.ApplyResources(this.rdoWave, "rdoWave");
            this.rdoWave.Name = "rdoWave";
            this.rdoWave.UseVisualStyleBackColor = true;
            // 
            // rdoHigh
            // 
            resources.ApplyResources(this.rdoHigh, "rdoHigh");
            this.rdoHigh.Checked = true;
            this.rdoHigh.Name = "rdoHigh";
            this.rdoHigh.TabStop = true;
            this.rdoHigh.UseVisualStyleBackColor = true;
            this.rdoHigh.CheckedChanged += new System.EventHandler(this.ChangePrintStyle);
            // 
            // PrintForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbPrintStyle);
            this.Controls.Add(this.grbPrint);
            this.Controls.Add(this.grbCmd);
            this.Controls.Add(this.grbPrintSet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintForm";
            this.ShowIcon = false;
            this.grbPrintSet.ResumeLayout(false);
            this.grbPrintSet.PerformLayout();
            this.grbCmd.ResumeLayout(false);
            this.grbPrint.ResumeLayout(false);
            this.grbPrintStyle.ResumeLayout(false);
            this.grbPrintStyle.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnDisconnect;
        /// <summary>
        /// This group box holds all eight element checkboxes whose states CmdControl copies into
        /// PrintParas.
        /// </summary>
        private System.Windows.Forms.GroupBox grbPrintSet;
        private System.Windows.Forms.CheckBox chkPrintofTide;
        private System.Windows.Forms.CheckBox chkPrintofAvg;
        private System.Windows.Forms.CheckBox chkPrintOnGrid;
        private System.Windows.Forms.CheckBox chkPrintofDraft;
        private System.Windows.Forms.CheckBox chkPrintofWave;
        private System.Windows.Forms.CheckBox chkPrintOnBottomLine;
        private System.Windows.Forms.CheckBox chkPrintOnMarkLine;
        private System.Windows.Forms.GroupBox grbCmd;
        private System.Windows.Forms.CheckBox chkPrintOnSurveryLine;
        private System.Windows.Forms.GroupBox grbPrint;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.GroupBox grbPrintStyle;
        private System.Windows.Forms.RadioButton rdoWave;
        private System.Windows.Forms.RadioButton rdoHigh;
    }
}
