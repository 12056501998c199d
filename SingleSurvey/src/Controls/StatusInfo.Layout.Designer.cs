namespace SingleSurvey.Controls
{
    public partial class StatusInfo : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolButton;
        private System.Windows.Forms.ToolStripLabel toolLabel;
        private System.Windows.Forms.ToolStripComboBox itemComboBox;
        private System.Windows.Forms.ToolStripLabel secondToolLabel;
        private System.Windows.Forms.ToolStripButton imageButton;
        private System.Windows.Forms.DataGridView infoGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel5;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel6;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel7;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel8;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel9;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel10;
        private System.Windows.Forms.CheckBox optionCheckBox;
        private HCollector.Controls.ColorPicker colorPicker;
        private System.Windows.Forms.Label infoLabel;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusInfo));
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolButton = new System.Windows.Forms.ToolStripButton();
            this.toolLabel = new System.Windows.Forms.ToolStripLabel();
            this.itemComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.secondToolLabel = new System.Windows.Forms.ToolStripLabel();
            this.imageButton = new System.Windows.Forms.ToolStripButton();
            this.infoGridView = new System.Windows.Forms.DataGridView();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel9 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel10 = new System.Windows.Forms.ToolStripStatusLabel();
            this.optionCheckBox = new System.Windows.Forms.CheckBox();
            this.colorPicker = new HCollector.Controls.ColorPicker();
            this.infoLabel = new System.Windows.Forms.Label();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoGridView)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, StatusInfoKeys.Get(19612));
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolButton, this.toolLabel, this.itemComboBox, this.secondToolLabel, this.imageButton });
            this.toolStrip.Name = StatusInfoKeys.Get(19612);
            // 
            // toolButton
            // 
            this.toolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolButton, StatusInfoKeys.Get(19636));
            this.toolButton.Name = StatusInfoKeys.Get(19636);
            this.toolButton.Click += new System.EventHandler(this.tmiUneditable_Click);
            // 
            // toolLabel
            // 
            resources.ApplyResources(this.toolLabel, StatusInfoKeys.Get(19664));
            this.toolLabel.Name = StatusInfoKeys.Get(19664);
            // 
            // itemComboBox
            // 
            this.itemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.itemComboBox, StatusInfoKeys.Get(19698));
            this.itemComboBox.Items.AddRange(new object[] {
                resources.GetString(StatusInfoKeys.Get(19730)), resources.GetString(StatusInfoKeys.Get(19774)), resources.GetString(StatusInfoKeys.Get(19820)), resources.GetString(StatusInfoKeys.Get(19866)),
                resources.GetString(StatusInfoKeys.Get(19912)), resources.GetString(StatusInfoKeys.Get(19958)), resources.GetString(StatusInfoKeys.Get(20004)), resources.GetString(StatusInfoKeys.Get(20050)),
                resources.GetString(StatusInfoKeys.Get(20096)), resources.GetString(StatusInfoKeys.Get(20142)), resources.GetString(StatusInfoKeys.Get(20188)), resources.GetString(StatusInfoKeys.Get(20236)),
                resources.GetString(StatusInfoKeys.Get(20284)), resources.GetString(StatusInfoKeys.Get(20332)), resources.GetString(StatusInfoKeys.Get(20380)), resources.GetString(StatusInfoKeys.Get(20428)),
                resources.GetString(StatusInfoKeys.Get(20476)), resources.GetString(StatusInfoKeys.Get(20524)), resources.GetString(StatusInfoKeys.Get(20572)), resources.GetString(StatusInfoKeys.Get(20620)),
                resources.GetString(StatusInfoKeys.Get(20668)), resources.GetString(StatusInfoKeys.Get(20716)), resources.GetString(StatusInfoKeys.Get(20764)), resources.GetString(StatusInfoKeys.Get(20812)),
                resources.GetString(StatusInfoKeys.Get(20860)), resources.GetString(StatusInfoKeys.Get(20908)), resources.GetString(StatusInfoKeys.Get(20956)), resources.GetString(StatusInfoKeys.Get(21004)),
                resources.GetString(StatusInfoKeys.Get(21052)), resources.GetString(StatusInfoKeys.Get(21100)), resources.GetString(StatusInfoKeys.Get(21148)), resources.GetString(StatusInfoKeys.Get(21196)),
                resources.GetString(StatusInfoKeys.Get(21244)), resources.GetString(StatusInfoKeys.Get(21292)), resources.GetString(StatusInfoKeys.Get(21340)), resources.GetString(StatusInfoKeys.Get(21388)),
                resources.GetString(StatusInfoKeys.Get(21436)), resources.GetString(StatusInfoKeys.Get(21484)), resources.GetString(StatusInfoKeys.Get(21532)), resources.GetString(StatusInfoKeys.Get(21580)),
                resources.GetString(StatusInfoKeys.Get(21628)), resources.GetString(StatusInfoKeys.Get(21676)), resources.GetString(StatusInfoKeys.Get(21724)), resources.GetString(StatusInfoKeys.Get(21772)),
                resources.GetString(StatusInfoKeys.Get(21820)), resources.GetString(StatusInfoKeys.Get(21868)), resources.GetString(StatusInfoKeys.Get(21916)), resources.GetString(StatusInfoKeys.Get(21964)),
                resources.GetString(StatusInfoKeys.Get(22012)), resources.GetString(StatusInfoKeys.Get(22060)), resources.GetString(StatusInfoKeys.Get(22108)), resources.GetString(StatusInfoKeys.Get(22156)),
                resources.GetString(StatusInfoKeys.Get(22204)), resources.GetString(StatusInfoKeys.Get(22252)), resources.GetString(StatusInfoKeys.Get(22300)), resources.GetString(StatusInfoKeys.Get(22348)),
                resources.GetString(StatusInfoKeys.Get(22396)), resources.GetString(StatusInfoKeys.Get(22444)), resources.GetString(StatusInfoKeys.Get(22492)), resources.GetString(StatusInfoKeys.Get(22540)),
                resources.GetString(StatusInfoKeys.Get(22588)), resources.GetString(StatusInfoKeys.Get(22636)), resources.GetString(StatusInfoKeys.Get(22684)) });
            this.itemComboBox.Name = StatusInfoKeys.Get(19698);
            this.itemComboBox.SelectedIndexChanged += new System.EventHandler(this.SizeComboBox_TextChanged);
            // 
            // secondToolLabel
            // 
            resources.ApplyResources(this.secondToolLabel, StatusInfoKeys.Get(22732));
            this.secondToolLabel.Name = StatusInfoKeys.Get(22732);
            // 
            // imageButton
            // 
            this.imageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.imageButton, StatusInfoKeys.Get(22766));
            this.imageButton.Name = StatusInfoKeys.Get(22766);
            // 
            // infoGridView
            // 
            this.infoGridView.AllowUserToAddRows = false;
            this.infoGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.infoGridView, StatusInfoKeys.Get(22802));
            this.infoGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.infoGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.infoGridView.BackgroundColor = System.Drawing.Color.White;
            this.infoGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.infoGridView.ColumnHeadersVisible = false;
            this.infoGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.nameColumn, this.valueColumn });
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font(StatusInfoKeys.Get(15956), 14.25F);
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.infoGridView.DefaultCellStyle = defaultCellStyle;
            this.infoGridView.MultiSelect = false;
            this.infoGridView.Name = StatusInfoKeys.Get(22802);
            rowHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersCellStyle.Font = new System.Drawing.Font(StatusInfoKeys.Get(15956), 14.25F);
            rowHeadersCellStyle.ForeColor = System.Drawing.SystemColors.Control;
            rowHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.infoGridView.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.infoGridView.RowHeadersVisible = false;
            this.infoGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.infoGridView.RowsDefaultCellStyle = rowsCellStyle;
            this.infoGridView.RowTemplate.Height = 23;
            this.infoGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.infoGridView.SelectionChanged += new System.EventHandler(this.OnItemChanged);
            // 
            // nameColumn
            // 
            resources.ApplyResources(this.nameColumn, StatusInfoKeys.Get(13820));
            this.nameColumn.Name = StatusInfoKeys.Get(13820);
            this.nameColumn.ReadOnly = true;
            // 
            // valueColumn
            // 
            resources.ApplyResources(this.valueColumn, StatusInfoKeys.Get(13838));
            this.valueColumn.Name = StatusInfoKeys.Get(13838);
            this.valueColumn.ReadOnly = true;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.statusLabel1, this.statusLabel2, this.statusLabel3, this.statusLabel4, this.statusLabel5, this.statusLabel6, this.statusLabel7, this.statusLabel8, this.statusLabel9, this.statusLabel10 });
            resources.ApplyResources(this.statusStrip, StatusInfoKeys.Get(22832));
            this.statusStrip.Name = StatusInfoKeys.Get(22832);
            // 
            // statusLabel1
            // 
            this.statusLabel1.Name = StatusInfoKeys.Get(22860);
            resources.ApplyResources(this.statusLabel1, StatusInfoKeys.Get(22860));
            // 
            // statusLabel2
            // 
            this.statusLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.statusLabel2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.statusLabel2.Name = StatusInfoKeys.Get(22906);
            resources.ApplyResources(this.statusLabel2, StatusInfoKeys.Get(22906));
            // 
            // statusLabel3
            // 
            this.statusLabel3.Name = StatusInfoKeys.Get(22936);
            resources.ApplyResources(this.statusLabel3, StatusInfoKeys.Get(22936));
            // 
            // statusLabel4
            // 
            this.statusLabel4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.statusLabel4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.statusLabel4.Name = StatusInfoKeys.Get(22982);
            resources.ApplyResources(this.statusLabel4, StatusInfoKeys.Get(22982));
            // 
            // statusLabel5
            // 
            this.statusLabel5.Name = StatusInfoKeys.Get(23020);
            resources.ApplyResources(this.statusLabel5, StatusInfoKeys.Get(23020));
            // 
            // statusLabel6
            // 
            this.statusLabel6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.statusLabel6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.statusLabel6.Name = StatusInfoKeys.Get(23066);
            resources.ApplyResources(this.statusLabel6, StatusInfoKeys.Get(23066));
            // 
            // statusLabel7
            // 
            this.statusLabel7.Name = StatusInfoKeys.Get(23102);
            resources.ApplyResources(this.statusLabel7, StatusInfoKeys.Get(23102));
            // 
            // statusLabel8
            // 
            this.statusLabel8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.statusLabel8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.statusLabel8.Name = StatusInfoKeys.Get(23148);
            resources.ApplyResources(this.statusLabel8, StatusInfoKeys.Get(23148));
            // 
            // statusLabel9
            // 
            this.statusLabel9.Name = StatusInfoKeys.Get(23186);
            resources.ApplyResources(this.statusLabel9, StatusInfoKeys.Get(23186));
            // 
            // statusLabel10
            // 
            this.statusLabel10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.statusLabel10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.statusLabel10.Name = StatusInfoKeys.Get(23232);
            resources.ApplyResources(this.statusLabel10, StatusInfoKeys.Get(23232));
            // 
            // optionCheckBox
            // 
            resources.ApplyResources(this.optionCheckBox, StatusInfoKeys.Get(23252));
            this.optionCheckBox.BackColor = System.Drawing.Color.White;
            this.optionCheckBox.Name = StatusInfoKeys.Get(23252);
            this.optionCheckBox.UseVisualStyleBackColor = false;
            this.optionCheckBox.CheckedChanged += new System.EventHandler(this.BoldCheckBox_CheckedChanged);
            // 
            // colorPicker
            // 
            this.colorPicker.Color = System.Drawing.Color.Empty;
            this.colorPicker.Visible = false;
            resources.ApplyResources(this.colorPicker, StatusInfoKeys.Get(13506));
            this.colorPicker.Pivot = true;
            this.colorPicker.Name = StatusInfoKeys.Get(13506);
            this.colorPicker.ColorChanged += new System.EventHandler(this.ColorPicker_SelectedColorChanged);
            // 
            // infoLabel
            // 
            resources.ApplyResources(this.infoLabel, StatusInfoKeys.Get(12198));
            this.infoLabel.Name = StatusInfoKeys.Get(12198);
            // 
            // StatusInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, StatusInfoKeys.Get(322));
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.optionCheckBox);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.infoGridView);
            this.Controls.Add(this.colorPicker);
            this.Controls.Add(this.toolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StatusInfoKeys.Get(23274);
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatusInfo_FormClosing);
            this.Load += new System.EventHandler(this.StatusInfo_Load);
            this.VisibleChanged += new System.EventHandler(this.UpdateRow);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoGridView)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
