namespace Survey.Controls
{
    partial class MarkForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkForm));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.pointTabPage = new System.Windows.Forms.TabPage();
            this.markPicker = new HCollector.Controls.MarkPicker();
            this.pointPanel = new System.Windows.Forms.Panel();
            this.pointTextBox = new System.Windows.Forms.TextBox();
            this.pointColorPicker = new HCollector.Controls.ColorPicker();
            this.pointSizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.pointLabel1 = new System.Windows.Forms.Label();
            this.pointLabel2 = new System.Windows.Forms.Label();
            this.pointLabel3 = new System.Windows.Forms.Label();
            this.lineTabPage = new System.Windows.Forms.TabPage();
            this.lineCheckBox = new System.Windows.Forms.CheckBox();
            this.lineGroupBox = new System.Windows.Forms.GroupBox();
            this.lineLabel1 = new System.Windows.Forms.Label();
            this.lineLabel2 = new System.Windows.Forms.Label();
            this.lineWidthUpDown = new System.Windows.Forms.NumericUpDown();
            this.lineColorPicker = new HCollector.Controls.ColorPicker();
            this.lineStylePicker = new HCollector.Controls.LineStylePicker();
            this.lineTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.lineTypeRadioButton1 = new System.Windows.Forms.RadioButton();
            this.lineTypeRadioButton2 = new System.Windows.Forms.RadioButton();
            this.lineTypeRadioButton3 = new System.Windows.Forms.RadioButton();
            this.areaTabPage = new System.Windows.Forms.TabPage();
            this.fillGroupBox = new System.Windows.Forms.GroupBox();
            this.fillRadioButton1 = new System.Windows.Forms.RadioButton();
            this.fillRadioButton2 = new System.Windows.Forms.RadioButton();
            this.fillColorPicker = new HCollector.Controls.ColorPicker();
            this.fillRadioButton3 = new System.Windows.Forms.RadioButton();
            this.fillColorLabel = new System.Windows.Forms.Label();
            this.borderGroupBox = new System.Windows.Forms.GroupBox();
            this.borderWidthUpDown = new System.Windows.Forms.NumericUpDown();
            this.borderLabel1 = new System.Windows.Forms.Label();
            this.borderLabel2 = new System.Windows.Forms.Label();
            this.borderColorPicker = new HCollector.Controls.ColorPicker();
            this.borderStylePicker = new HCollector.Controls.LineStylePicker();
            this.areaTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.areaTypeRadioButton1 = new System.Windows.Forms.RadioButton();
            this.areaTypeRadioButton2 = new System.Windows.Forms.RadioButton();
            this.areaTypeRadioButton3 = new System.Windows.Forms.RadioButton();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.m_Tip = new System.Windows.Forms.ToolTip(this.components);
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.mainPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.pointTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.markPicker)).BeginInit();
            this.pointPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pointSizeUpDown)).BeginInit();
            this.lineTabPage.SuspendLayout();
            this.lineGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineWidthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineStylePicker)).BeginInit();
            this.lineTypeGroupBox.SuspendLayout();
            this.areaTabPage.SuspendLayout();
            this.fillGroupBox.SuspendLayout();
            this.borderGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderWidthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderStylePicker)).BeginInit();
            this.areaTypeGroupBox.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "fR8H8cWPbZ");
            this.mainPanel.Controls.Add(this.tabControl);
            this.mainPanel.Controls.Add(this.buttonPanel);
            this.mainPanel.Name = "fR8H8cWPbZ";
            this.m_Tip.SetToolTip(this.mainPanel, resources.GetString("fR8H8cWPbZ.ToolTip"));
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "GRTHGMAvou");
            this.tabControl.Controls.Add(this.pointTabPage);
            this.tabControl.Controls.Add(this.lineTabPage);
            this.tabControl.Controls.Add(this.areaTabPage);
            this.tabControl.Name = "GRTHGMAvou";
            this.tabControl.SelectedIndex = 0;
            this.m_Tip.SetToolTip(this.tabControl, resources.GetString("GRTHGMAvou.ToolTip"));
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabMarkType_SelectedIndexChanged);
            // 
            // pointTabPage
            // 
            resources.ApplyResources(this.pointTabPage, "qdCH0hMlP4");
            this.pointTabPage.Controls.Add(this.markPicker);
            this.pointTabPage.Controls.Add(this.pointPanel);
            this.pointTabPage.Name = "qdCH0hMlP4";
            this.m_Tip.SetToolTip(this.pointTabPage, resources.GetString("qdCH0hMlP4.ToolTip"));
            this.pointTabPage.UseVisualStyleBackColor = true;
            // 
            // markPicker
            // 
            resources.ApplyResources(this.markPicker, "LXvHAyglqw");
            this.markPicker.BackColor = System.Drawing.Color.White;
            this.markPicker.Name = "LXvHAyglqw";
            this.markPicker.SelectedIndex = 0;
            this.markPicker.TabStop = false;
            this.m_Tip.SetToolTip(this.markPicker, resources.GetString("LXvHAyglqw.ToolTip"));
            this.markPicker.SelectedIndexChanged += new HCollector.Controls.MarkPicker.SelectIndexChangedHandler(this.MarkStatusChangedHandler);
            // 
            // pointPanel
            // 
            resources.ApplyResources(this.pointPanel, "B1xHdcNBKU");
            this.pointPanel.Controls.Add(this.pointTextBox);
            this.pointPanel.Controls.Add(this.pointColorPicker);
            this.pointPanel.Controls.Add(this.pointSizeUpDown);
            this.pointPanel.Controls.Add(this.pointLabel1);
            this.pointPanel.Controls.Add(this.pointLabel2);
            this.pointPanel.Controls.Add(this.pointLabel3);
            this.pointPanel.Name = "B1xHdcNBKU";
            this.m_Tip.SetToolTip(this.pointPanel, resources.GetString("B1xHdcNBKU.ToolTip"));
            // 
            // pointTextBox
            // 
            resources.ApplyResources(this.pointTextBox, "sNGHH9Gnpv");
            this.pointTextBox.Name = "sNGHH9Gnpv";
            this.m_Tip.SetToolTip(this.pointTextBox, resources.GetString("sNGHH9Gnpv.ToolTip"));
            this.pointTextBox.TextChanged += new System.EventHandler(this.btnMarkPoint_Click);
            // 
            // pointColorPicker
            // 
            resources.ApplyResources(this.pointColorPicker, "S9xH7Xh66N");
            this.pointColorPicker.BackColor = System.Drawing.Color.White;
            this.pointColorPicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.pointColorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pointColorPicker.Enabled = false;
            this.pointColorPicker.FormattingEnabled = true;
            this.pointColorPicker.Name = "S9xH7Xh66N";
            this.m_Tip.SetToolTip(this.pointColorPicker, resources.GetString("S9xH7Xh66N.ToolTip"));
            this.pointColorPicker.SelectedIndexChanged += new System.EventHandler(this.btnMarkPoint_Click);
            // 
            // pointSizeUpDown
            // 
            resources.ApplyResources(this.pointSizeUpDown, "UdxHsOlMZI");
            this.pointSizeUpDown.DecimalPlaces = 1;
            this.pointSizeUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.pointSizeUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.pointSizeUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.pointSizeUpDown.Name = "UdxHsOlMZI";
            this.m_Tip.SetToolTip(this.pointSizeUpDown, resources.GetString("UdxHsOlMZI.ToolTip"));
            this.pointSizeUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.pointSizeUpDown.ValueChanged += new System.EventHandler(this.btnMarkPoint_Click);
            // 
            // pointLabel1
            // 
            resources.ApplyResources(this.pointLabel1, "muQHSfE5O4");
            this.pointLabel1.Name = "muQHSfE5O4";
            this.m_Tip.SetToolTip(this.pointLabel1, resources.GetString("muQHSfE5O4.ToolTip"));
            // 
            // pointLabel2
            // 
            resources.ApplyResources(this.pointLabel2, "zisHtWYxc7");
            this.pointLabel2.Name = "zisHtWYxc7";
            this.m_Tip.SetToolTip(this.pointLabel2, resources.GetString("zisHtWYxc7.ToolTip"));
            // 
            // pointLabel3
            // 
            resources.ApplyResources(this.pointLabel3, "dAwHpFHL4l");
            this.pointLabel3.Name = "dAwHpFHL4l";
            this.m_Tip.SetToolTip(this.pointLabel3, resources.GetString("dAwHpFHL4l.ToolTip"));
            // 
            // lineTabPage
            // 
            resources.ApplyResources(this.lineTabPage, "BkhH3NICvo");
            this.lineTabPage.Controls.Add(this.lineCheckBox);
            this.lineTabPage.Controls.Add(this.lineGroupBox);
            this.lineTabPage.Controls.Add(this.lineTypeGroupBox);
            this.lineTabPage.Name = "BkhH3NICvo";
            this.m_Tip.SetToolTip(this.lineTabPage, resources.GetString("BkhH3NICvo.ToolTip"));
            this.lineTabPage.UseVisualStyleBackColor = true;
            // 
            // lineCheckBox
            // 
            resources.ApplyResources(this.lineCheckBox, "nCAHP5AGMM");
            this.lineCheckBox.Checked = true;
            this.lineCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lineCheckBox.Name = "nCAHP5AGMM";
            this.m_Tip.SetToolTip(this.lineCheckBox, resources.GetString("nCAHP5AGMM.ToolTip"));
            this.lineCheckBox.UseVisualStyleBackColor = true;
            this.lineCheckBox.CheckedChanged += new System.EventHandler(this.btnMarkLinePointCatch_Click);
            // 
            // lineGroupBox
            // 
            resources.ApplyResources(this.lineGroupBox, "z5dH5juB3t");
            this.lineGroupBox.Controls.Add(this.lineLabel1);
            this.lineGroupBox.Controls.Add(this.lineLabel2);
            this.lineGroupBox.Controls.Add(this.lineWidthUpDown);
            this.lineGroupBox.Controls.Add(this.lineColorPicker);
            this.lineGroupBox.Controls.Add(this.lineStylePicker);
            this.lineGroupBox.Name = "z5dH5juB3t";
            this.lineGroupBox.TabStop = false;
            this.m_Tip.SetToolTip(this.lineGroupBox, resources.GetString("z5dH5juB3t.ToolTip"));
            // 
            // lineLabel1
            // 
            resources.ApplyResources(this.lineLabel1, "FdaHvxnWPX");
            this.lineLabel1.Name = "FdaHvxnWPX";
            this.m_Tip.SetToolTip(this.lineLabel1, resources.GetString("FdaHvxnWPX.ToolTip"));
            // 
            // lineLabel2
            // 
            resources.ApplyResources(this.lineLabel2, "LxDHI3bFIG");
            this.lineLabel2.Name = "LxDHI3bFIG";
            this.m_Tip.SetToolTip(this.lineLabel2, resources.GetString("LxDHI3bFIG.ToolTip"));
            // 
            // lineWidthUpDown
            // 
            resources.ApplyResources(this.lineWidthUpDown, "QFuHCi47BF");
            this.lineWidthUpDown.DecimalPlaces = 1;
            this.lineWidthUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.lineWidthUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.lineWidthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.lineWidthUpDown.Name = "QFuHCi47BF";
            this.m_Tip.SetToolTip(this.lineWidthUpDown, resources.GetString("QFuHCi47BF.ToolTip"));
            this.lineWidthUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.lineWidthUpDown.ValueChanged += new System.EventHandler(this.BtnMarkLine_Click);
            // 
            // lineColorPicker
            // 
            resources.ApplyResources(this.lineColorPicker, "pY4Hl8x3gC");
            this.lineColorPicker.BackColor = System.Drawing.Color.White;
            this.lineColorPicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lineColorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lineColorPicker.Enabled = false;
            this.lineColorPicker.FormattingEnabled = true;
            this.lineColorPicker.Name = "pY4Hl8x3gC";
            this.m_Tip.SetToolTip(this.lineColorPicker, resources.GetString("pY4Hl8x3gC.ToolTip"));
            this.lineColorPicker.SelectedIndexChanged += new System.EventHandler(this.BtnMarkLine_Click);
            // 
            // lineStylePicker
            // 
            resources.ApplyResources(this.lineStylePicker, "SWPHEC840K");
            this.lineStylePicker.BackColor = System.Drawing.Color.White;
            this.lineStylePicker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lineStylePicker.Name = "SWPHEC840K";
            this.lineStylePicker.SelectedIndex = 0;
            this.lineStylePicker.TabStop = false;
            this.m_Tip.SetToolTip(this.lineStylePicker, resources.GetString("SWPHEC840K.ToolTip"));
            this.lineStylePicker.SelectedIndexChanged += new HCollector.Controls.LineStylePicker.SelectIndexChangedHandler(this.BtnMarkLine_Click);
            // 
            // lineTypeGroupBox
            // 
            resources.ApplyResources(this.lineTypeGroupBox, "XbhHF5Rg8u");
            this.lineTypeGroupBox.Controls.Add(this.lineTypeRadioButton1);
            this.lineTypeGroupBox.Controls.Add(this.lineTypeRadioButton2);
            this.lineTypeGroupBox.Controls.Add(this.lineTypeRadioButton3);
            this.lineTypeGroupBox.Name = "XbhHF5Rg8u";
            this.lineTypeGroupBox.TabStop = false;
            this.m_Tip.SetToolTip(this.lineTypeGroupBox, resources.GetString("XbhHF5Rg8u.ToolTip"));
            // 
            // lineTypeRadioButton1
            // 
            resources.ApplyResources(this.lineTypeRadioButton1, "hT2HYWDNRN");
            this.lineTypeRadioButton1.Name = "hT2HYWDNRN";
            this.m_Tip.SetToolTip(this.lineTypeRadioButton1, resources.GetString("hT2HYWDNRN.ToolTip"));
            this.lineTypeRadioButton1.UseVisualStyleBackColor = true;
            this.lineTypeRadioButton1.CheckedChanged += new System.EventHandler(this.BtnMarkLine_Click);
            // 
            // lineTypeRadioButton2
            // 
            resources.ApplyResources(this.lineTypeRadioButton2, "AXlHDQGaUQ");
            this.lineTypeRadioButton2.Name = "AXlHDQGaUQ";
            this.m_Tip.SetToolTip(this.lineTypeRadioButton2, resources.GetString("AXlHDQGaUQ.ToolTip"));
            this.lineTypeRadioButton2.UseVisualStyleBackColor = true;
            this.lineTypeRadioButton2.CheckedChanged += new System.EventHandler(this.BtnMarkLine_Click);
            // 
            // lineTypeRadioButton3
            // 
            resources.ApplyResources(this.lineTypeRadioButton3, "DhVHn9ypM5");
            this.lineTypeRadioButton3.Checked = true;
            this.lineTypeRadioButton3.Name = "DhVHn9ypM5";
            this.lineTypeRadioButton3.TabStop = true;
            this.m_Tip.SetToolTip(this.lineTypeRadioButton3, resources.GetString("DhVHn9ypM5.ToolTip"));
            this.lineTypeRadioButton3.UseVisualStyleBackColor = true;
            this.lineTypeRadioButton3.CheckedChanged += new System.EventHandler(this.BtnMarkLine_Click);
            // 
            // areaTabPage
            // 
            resources.ApplyResources(this.areaTabPage, "vEAHyQWLoN");
            this.areaTabPage.Controls.Add(this.fillGroupBox);
            this.areaTabPage.Controls.Add(this.borderGroupBox);
            this.areaTabPage.Controls.Add(this.areaTypeGroupBox);
            this.areaTabPage.Name = "vEAHyQWLoN";
            this.m_Tip.SetToolTip(this.areaTabPage, resources.GetString("vEAHyQWLoN.ToolTip"));
            this.areaTabPage.UseVisualStyleBackColor = true;
            // 
            // fillGroupBox
            // 
            resources.ApplyResources(this.fillGroupBox, "bHZH1mJWck");
            this.fillGroupBox.Controls.Add(this.fillRadioButton1);
            this.fillGroupBox.Controls.Add(this.fillRadioButton2);
            this.fillGroupBox.Controls.Add(this.fillColorPicker);
            this.fillGroupBox.Controls.Add(this.fillRadioButton3);
            this.fillGroupBox.Controls.Add(this.fillColorLabel);
            this.fillGroupBox.Name = "bHZH1mJWck";
            this.fillGroupBox.TabStop = false;
            this.m_Tip.SetToolTip(this.fillGroupBox, resources.GetString("bHZH1mJWck.ToolTip"));
            // 
            // fillRadioButton1
            // 
            resources.ApplyResources(this.fillRadioButton1, "l0aHB66S85");
            this.fillRadioButton1.Name = "l0aHB66S85";
            this.m_Tip.SetToolTip(this.fillRadioButton1, resources.GetString("l0aHB66S85.ToolTip"));
            this.fillRadioButton1.UseVisualStyleBackColor = true;
            this.fillRadioButton1.CheckedChanged += new System.EventHandler(this.BtnMarkArea_Click);
            // 
            // fillRadioButton2
            // 
            resources.ApplyResources(this.fillRadioButton2, "eWTHVKn3i0");
            this.fillRadioButton2.Name = "eWTHVKn3i0";
            this.m_Tip.SetToolTip(this.fillRadioButton2, resources.GetString("eWTHVKn3i0.ToolTip"));
            this.fillRadioButton2.UseVisualStyleBackColor = true;
            this.fillRadioButton2.CheckedChanged += new System.EventHandler(this.BtnMarkArea_Click);
            // 
            // fillColorPicker
            // 
            resources.ApplyResources(this.fillColorPicker, "hEWHc192Hs");
            this.fillColorPicker.BackColor = System.Drawing.Color.White;
            this.fillColorPicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.fillColorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fillColorPicker.Enabled = false;
            this.fillColorPicker.FormattingEnabled = true;
            this.fillColorPicker.Name = "hEWHc192Hs";
            this.m_Tip.SetToolTip(this.fillColorPicker, resources.GetString("hEWHc192Hs.ToolTip"));
            this.fillColorPicker.SelectedIndexChanged += new System.EventHandler(this.BtnMarkArea_Click);
            // 
            // fillRadioButton3
            // 
            resources.ApplyResources(this.fillRadioButton3, "tQIHuPNZUv");
            this.fillRadioButton3.Checked = true;
            this.fillRadioButton3.Name = "tQIHuPNZUv";
            this.fillRadioButton3.TabStop = true;
            this.m_Tip.SetToolTip(this.fillRadioButton3, resources.GetString("tQIHuPNZUv.ToolTip"));
            this.fillRadioButton3.UseVisualStyleBackColor = true;
            this.fillRadioButton3.CheckedChanged += new System.EventHandler(this.BtnMarkArea_Click);
            // 
            // fillColorLabel
            // 
            resources.ApplyResources(this.fillColorLabel, "nAeHL90Chu");
            this.fillColorLabel.Name = "nAeHL90Chu";
            this.m_Tip.SetToolTip(this.fillColorLabel, resources.GetString("nAeHL90Chu.ToolTip"));
            // 
            // borderGroupBox
            // 
            resources.ApplyResources(this.borderGroupBox, "NcZH4muRKN");
            this.borderGroupBox.Controls.Add(this.borderWidthUpDown);
            this.borderGroupBox.Controls.Add(this.borderLabel1);
            this.borderGroupBox.Controls.Add(this.borderLabel2);
            this.borderGroupBox.Controls.Add(this.borderColorPicker);
            this.borderGroupBox.Controls.Add(this.borderStylePicker);
            this.borderGroupBox.Name = "NcZH4muRKN";
            this.borderGroupBox.TabStop = false;
            this.m_Tip.SetToolTip(this.borderGroupBox, resources.GetString("NcZH4muRKN.ToolTip"));
            // 
            // borderWidthUpDown
            // 
            resources.ApplyResources(this.borderWidthUpDown, "ng6HhnwIwX");
            this.borderWidthUpDown.DecimalPlaces = 1;
            this.borderWidthUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.borderWidthUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.borderWidthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.borderWidthUpDown.Name = "ng6HhnwIwX";
            this.m_Tip.SetToolTip(this.borderWidthUpDown, resources.GetString("ng6HhnwIwX.ToolTip"));
            this.borderWidthUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.borderWidthUpDown.ValueChanged += new System.EventHandler(this.BtnMarkArea_Click);
            // 
            // borderLabel1
            // 
            resources.ApplyResources(this.borderLabel1, "FTOHmIHXXt");
            this.borderLabel1.Name = "FTOHmIHXXt";
            this.m_Tip.SetToolTip(this.borderLabel1, resources.GetString("FTOHmIHXXt.ToolTip"));
            // 
            // borderLabel2
            // 
            resources.ApplyResources(this.borderLabel2, "o0GHOMv8d2");
            this.borderLabel2.Name = "o0GHOMv8d2";
            this.m_Tip.SetToolTip(this.borderLabel2, resources.GetString("o0GHOMv8d2.ToolTip"));
            // 
            // borderColorPicker
            // 
            resources.ApplyResources(this.borderColorPicker, "vDjHTMUgdf");
            this.borderColorPicker.BackColor = System.Drawing.Color.White;
            this.borderColorPicker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.borderColorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.borderColorPicker.Enabled = false;
            this.borderColorPicker.FormattingEnabled = true;
            this.borderColorPicker.Name = "vDjHTMUgdf";
            this.m_Tip.SetToolTip(this.borderColorPicker, resources.GetString("vDjHTMUgdf.ToolTip"));
            this.borderColorPicker.SelectedIndexChanged += new System.EventHandler(this.BtnMarkArea_Click);
            // 
            // borderStylePicker
            // 
            resources.ApplyResources(this.borderStylePicker, "PNtHW7G2ww");
            this.borderStylePicker.BackColor = System.Drawing.Color.White;
            this.borderStylePicker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.borderStylePicker.Name = "PNtHW7G2ww";
            this.borderStylePicker.SelectedIndex = 0;
            this.borderStylePicker.TabStop = false;
            this.m_Tip.SetToolTip(this.borderStylePicker, resources.GetString("PNtHW7G2ww.ToolTip"));
            this.borderStylePicker.SelectedIndexChanged += new HCollector.Controls.LineStylePicker.SelectIndexChangedHandler(this.BtnMarkArea_Click);
            // 
            // areaTypeGroupBox
            // 
            resources.ApplyResources(this.areaTypeGroupBox, "JTHH6Hnh4s");
            this.areaTypeGroupBox.Controls.Add(this.areaTypeRadioButton1);
            this.areaTypeGroupBox.Controls.Add(this.areaTypeRadioButton2);
            this.areaTypeGroupBox.Controls.Add(this.areaTypeRadioButton3);
            this.areaTypeGroupBox.Name = "JTHH6Hnh4s";
            this.areaTypeGroupBox.TabStop = false;
            this.m_Tip.SetToolTip(this.areaTypeGroupBox, resources.GetString("JTHH6Hnh4s.ToolTip"));
            // 
            // areaTypeRadioButton1
            // 
            resources.ApplyResources(this.areaTypeRadioButton1, "r9SHbaiWtW");
            this.areaTypeRadioButton1.Checked = true;
            this.areaTypeRadioButton1.Name = "r9SHbaiWtW";
            this.areaTypeRadioButton1.TabStop = true;
            this.m_Tip.SetToolTip(this.areaTypeRadioButton1, resources.GetString("r9SHbaiWtW.ToolTip"));
            this.areaTypeRadioButton1.UseVisualStyleBackColor = true;
            this.areaTypeRadioButton1.CheckedChanged += new System.EventHandler(this.BtnMarkArea_Click);
            // 
            // areaTypeRadioButton2
            // 
            resources.ApplyResources(this.areaTypeRadioButton2, "b4LHwGG2H3");
            this.areaTypeRadioButton2.Name = "b4LHwGG2H3";
            this.m_Tip.SetToolTip(this.areaTypeRadioButton2, resources.GetString("b4LHwGG2H3.ToolTip"));
            this.areaTypeRadioButton2.UseVisualStyleBackColor = true;
            this.areaTypeRadioButton2.CheckedChanged += new System.EventHandler(this.BtnMarkArea_Click);
            // 
            // areaTypeRadioButton3
            // 
            resources.ApplyResources(this.areaTypeRadioButton3, "YPTHX6DVhC");
            this.areaTypeRadioButton3.Name = "YPTHX6DVhC";
            this.m_Tip.SetToolTip(this.areaTypeRadioButton3, resources.GetString("YPTHX6DVhC.ToolTip"));
            this.areaTypeRadioButton3.UseVisualStyleBackColor = true;
            this.areaTypeRadioButton3.CheckedChanged += new System.EventHandler(this.BtnMarkArea_Click);
            // 
            // buttonPanel
            // 
            resources.ApplyResources(this.buttonPanel, "FW0HUOnInT");
            this.buttonPanel.Controls.Add(this.button1);
            this.buttonPanel.Controls.Add(this.button2);
            this.buttonPanel.Controls.Add(this.button3);
            this.buttonPanel.Controls.Add(this.button4);
            this.buttonPanel.Controls.Add(this.button5);
            this.buttonPanel.Controls.Add(this.button6);
            this.buttonPanel.Name = "FW0HUOnInT";
            this.m_Tip.SetToolTip(this.buttonPanel, resources.GetString("FW0HUOnInT.ToolTip"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "DwOHie1NJb");
            this.button1.Name = "DwOHie1NJb";
            this.m_Tip.SetToolTip(this.button1, resources.GetString("DwOHie1NJb.ToolTip"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "LVBHxuFrM9");
            this.button2.Name = "LVBHxuFrM9";
            this.m_Tip.SetToolTip(this.button2, resources.GetString("LVBHxuFrM9.ToolTip"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "KSjHaiD9OW");
            this.button3.Name = "KSjHaiD9OW";
            this.m_Tip.SetToolTip(this.button3, resources.GetString("KSjHaiD9OW.ToolTip"));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.编辑Button_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "JIcHN6q4ls");
            this.button4.Name = "JIcHN6q4ls";
            this.m_Tip.SetToolTip(this.button4, resources.GetString("JIcHN6q4ls.ToolTip"));
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.btn_delete_OnClick);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "iwhHRMSHEA");
            this.button5.Name = "iwhHRMSHEA";
            this.m_Tip.SetToolTip(this.button5, resources.GetString("iwhHRMSHEA.ToolTip"));
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.btn_deleteAll_OnClick);
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "yXYH2UnU01");
            this.button6.Name = "yXYH2UnU01";
            this.m_Tip.SetToolTip(this.button6, resources.GetString("yXYH2UnU01.ToolTip"));
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.储存Button_Click);
            // 
            // m_Tip
            // 
            this.m_Tip.ShowAlways = true;
            // 
            // button7
            // 
            resources.ApplyResources(this.button7, "qcmHe6cN14");
            this.button7.Name = "qcmHe6cN14";
            this.m_Tip.SetToolTip(this.button7, resources.GetString("qcmHe6cN14.ToolTip"));
            this.button7.UseVisualStyleBackColor = true;
            // 
            // button8
            // 
            resources.ApplyResources(this.button8, "X81HgG2qf8");
            this.button8.Name = "X81HgG2qf8";
            this.m_Tip.SetToolTip(this.button8, resources.GetString("X81HgG2qf8.ToolTip"));
            this.button8.UseVisualStyleBackColor = true;
            // 
            // button9
            // 
            resources.ApplyResources(this.button9, "n8RHZpHOXf");
            this.button9.Name = "n8RHZpHOXf";
            this.m_Tip.SetToolTip(this.button9, resources.GetString("n8RHZpHOXf.ToolTip"));
            this.button9.UseVisualStyleBackColor = true;
            // 
            // button10
            // 
            resources.ApplyResources(this.button10, "ipCH9F0dtO");
            this.button10.Name = "ipCH9F0dtO";
            this.m_Tip.SetToolTip(this.button10, resources.GetString("ipCH9F0dtO.ToolTip"));
            this.button10.UseVisualStyleBackColor = true;
            // 
            // button11
            // 
            resources.ApplyResources(this.button11, "EP8HjBwp2c");
            this.button11.Name = "EP8HjBwp2c";
            this.m_Tip.SetToolTip(this.button11, resources.GetString("EP8HjBwp2c.ToolTip"));
            this.button11.UseVisualStyleBackColor = true;
            // 
            // MarkForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MarkForm";
            this.ShowInTaskbar = false;
            this.m_Tip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MarkForm_FormClosing);
            this.mainPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.pointTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.markPicker)).EndInit();
            this.pointPanel.ResumeLayout(false);
            this.pointPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pointSizeUpDown)).EndInit();
            this.lineTabPage.ResumeLayout(false);
            this.lineTabPage.PerformLayout();
            this.lineGroupBox.ResumeLayout(false);
            this.lineGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineWidthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineStylePicker)).EndInit();
            this.lineTypeGroupBox.ResumeLayout(false);
            this.lineTypeGroupBox.PerformLayout();
            this.areaTabPage.ResumeLayout(false);
            this.fillGroupBox.ResumeLayout(false);
            this.fillGroupBox.PerformLayout();
            this.borderGroupBox.ResumeLayout(false);
            this.borderGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderWidthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderStylePicker)).EndInit();
            this.areaTypeGroupBox.ResumeLayout(false);
            this.areaTypeGroupBox.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
