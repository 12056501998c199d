/*
 * A panel that keeps one power control in step with the PowerL and IsAutoPowerL settings of a
 * DFParams model, in both directions. When the control changes, its values are written to the
 * model; when the model raises ParamChange, PowerL is copied back only while auto power is on. The
 * other two labels stay hidden.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderMain._3.SettingForm
{
    public class DFParamLow:Form
    {
        DFParams _model;
        IContainer components;
        SounderCollection._1.Controls.NewLabel.StautusLabel _isAuto;
        SounderCollection._1.Controls.NewLabel.StautusLabel _statusFrq;
        SounderCollection._1.Controls.NewLabel.StautusLabel _powerL;

        public DFParamLow(DFParams lowParam)
        {
            InitializeComponent();
            _model = lowParam;
            // Only auto mode follows the model. Skipping an equal value avoids a redundant set.
            _model.ParamChange += (e) => 
            {
                //自动控制
                if (!_model.IsAutoPowerL)
                    return;
                if(_powerL.Value == _model.PowerL)
                    return ;
                _powerL.Value = _model.PowerL;
            };
            // IsAuto is set before Value so that OnPowerLValueChanged, if it runs here, writes
            // back the model's own flag and not the designer default of true.
            _powerL.IsAuto = _model.IsAutoPowerL;
            _powerL.Value = _model.PowerL;
        }

        void OnPowerLValueChanged()
        { 
            //低频
            _model.IsAutoPowerL = _powerL.IsAuto;
            // The control's range is set to 1–10 in InitializeComponent.
            _model.PowerL = (int)(_powerL.Value );
        }

        void OnStatusFrqValueChanged()
        { 
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this._isAuto = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this._statusFrq = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this._powerL = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this.SuspendLayout();
            // 
            // _isAuto
            // 
            this._isAuto.CapText = "低频";
            this._isAuto.EnableStatusLabel = true;
            this._isAuto.Font = new System.Drawing.Font("Calibri", 9F);
            this._isAuto.IsAuto = true;
            this._isAuto.Location = new System.Drawing.Point(185, 5);
            this._isAuto.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this._isAuto.MaxValue = 99;
            this._isAuto.MinValue = 1;
            this._isAuto.Name = "_isAuto";
            this._isAuto.Size = new System.Drawing.Size(73, 46);
            this._isAuto.TabIndex = 62;
            this._isAuto.Tag = "tag";
            this._isAuto.ToolTipText = "低频";
            this._isAuto.Value = 1;
            this._isAuto.Visible = false;
            // 
            // _statusFrq
            // 
            this._statusFrq.CapText = "状态";
            this._statusFrq.Enabled = false;
            this._statusFrq.EnableStatusLabel = true;
            this._statusFrq.Font = new System.Drawing.Font("Calibri", 9F);
            this._statusFrq.IsAuto = true;
            this._statusFrq.Location = new System.Drawing.Point(100, 5);
            this._statusFrq.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this._statusFrq.MaxValue = 63;
            this._statusFrq.MinValue = 1;
            this._statusFrq.Name = "_statusFrq";
            this._statusFrq.Size = new System.Drawing.Size(73, 46);
            this._statusFrq.TabIndex = 61;
            this._statusFrq.Tag = "tag";
            this._statusFrq.ToolTipText = "状态";
            this._statusFrq.Value = 1;
            this._statusFrq.Visible = false;
            this._statusFrq.ValueChanged += new SounderCollection._1.Controls.NewLabel.StautusLabel.ValueChangedHandler(this.OnStatusFrqValueChanged);
            // 
            // _powerL
            // 
            this._powerL.CapText = "功率";
            this._powerL.EnableStatusLabel = true;
            this._powerL.Font = new System.Drawing.Font("Calibri", 9F);
            this._powerL.IsAuto = true;
            this._powerL.Location = new System.Drawing.Point(15, 5);
            this._powerL.Margin = new System.Windows.Forms.Padding(10, 14, 10, 14);
            this._powerL.MaxValue = 10;
            this._powerL.MinValue = 1;
            this._powerL.Name = "_powerL";
            this._powerL.Size = new System.Drawing.Size(73, 46);
            this._powerL.TabIndex = 60;
            this._powerL.Tag = "tag";
            this._powerL.ToolTipText = "功率";
            this._powerL.Value = 1;
            this._powerL.ValueChanged += new SounderCollection._1.Controls.NewLabel.StautusLabel.ValueChangedHandler(this.OnPowerLValueChanged);
            // 
            // DFParamLow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(288, 54);
            this.Controls.Add(this._isAuto);
            this.Controls.Add(this._statusFrq);
            this.Controls.Add(this._powerL);
            this.Name = "DFParamLow";
            this.Text = "DFParamLow";
            this.ResumeLayout(false);

        }
    }
}
