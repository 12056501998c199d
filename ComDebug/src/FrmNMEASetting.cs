/*
 * A modal WinForms dialog where the user picks which of five standard NMEA sentences to output and
 * at what interval, and can type extra custom sentences. The standard choices are stored through
 * NMEA_ParamSetting. On Load, initNMEASetting reads the stored settings into the checkboxes and
 * interval combos, using getInterval to turn stored numbers into combo indexes. Each checkbox
 * handler enables or disables its combo and clears the selection when unchecked. On Save,
 * btnSave_Click rebuilds listNMEA from the controls through getParamInt, parses the custom text,
 * writes the standard choices back and closes with OK, after which the caller reads ListNMEA.
 */
using HCollector;
using HCollector.Controls;
using HCollector.FunctionClass;
using HCollector.FunctionClass.DataStruct;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComDebug
{
	/// <summary>
	/// Dialog that builds the list of NMEA sentences and output intervals. The caller reads
	/// ListNMEA after the dialog returns DialogResult.OK.
	/// </summary>
	public class FrmNMEASetting : SkinForm
	{
        /// <summary>
        /// Only btnSave_Click fills this list, and it starts empty, so ListNMEA yields an empty
        /// array until a save has run.
        /// </summary>
        List<NMEA> listNMEA = new List<NMEA>();
        /// <summary>
        /// Returns a new array on each read, so callers cannot change the internal list through it.
        /// </summary>
        public NMEA[] ListNMEA
        {
            get
            {
                return listNMEA.ToArray();
            }
        }

        /// <summary>
        /// Holds the enabled flags and intervals as strings. initNMEASetting fills it with Load and
        /// saveNMEASetting writes it back with Save, both on this same instance.
        /// </summary>
        private NMEA_ParamSetting setting;

        private IContainer components = null;
        private Button btnSave;
        private Button btnCancel;
        private Panel panel1;
        private CheckBox cboxZDAEnable;
        private CheckBox cboxVTGEnable;
        private CheckBox cboxHDTEnable;
        private CheckBox cboxGSVEnable;
        private CheckBox cboxGGAEnable;
        private Label label1;
        private Label label2;
        private Panel panel2;
        private TextBox txtCustomNMEA;
        private Label label3;
        private ComboBox cboxGGAInterval;
        private ComboBox cboxZDAInterval;
        private ComboBox cboxVTGInterval;
        private ComboBox cboxHDTInterval;
        private ComboBox cboxGSVInterval;

        public FrmNMEASetting()
		{
            // The settings object must exist before Load, because initNMEASetting reads from it.
            this.setting = new NMEA_ParamSetting();
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The list is rebuilt from scratch on every save. The standard sentences come first,
            // in the order GGA, HDT, GSV, VTG, ZDA, followed by any custom pairs.
            listNMEA.Clear();
            NMEA nmea = new NMEA();
          
            if (this.cboxGGAEnable.Checked)
            {
                // Each entry gets a fresh NMEA, so every list item is a separate object and not
                // one instance added repeatedly.
                nmea = new NMEA();
                nmea.Type = "$GPGGA";
                // A cleared or unselected combo has index -1, which getParamInt turns into an
                // interval of 0.
                nmea.Interval = this.getParamInt(this.cboxGGAInterval.SelectedIndex);
                listNMEA.Add(nmea);
            }
            if (this.cboxHDTEnable.Checked)
            {
                nmea = new NMEA();
                nmea.Type = "$GPHDT";
                nmea.Interval = this.getParamInt(this.cboxHDTInterval.SelectedIndex);
                listNMEA.Add(nmea);
            }
            if (this.cboxGSVEnable.Checked)
            {
                nmea = new NMEA();
                nmea.Type = "$GPGSV";
                nmea.Interval = this.getParamInt(this.cboxGSVInterval.SelectedIndex);
                listNMEA.Add(nmea);
            }
            if (this.cboxVTGEnable.Checked)
            {
                nmea = new NMEA();
                nmea.Type = "$GPVTG";
                nmea.Interval = this.getParamInt(this.cboxVTGInterval.SelectedIndex);
                listNMEA.Add(nmea);
            }
            if (this.cboxZDAEnable.Checked)
            {
                nmea = new NMEA();
                nmea.Type = "$GPZDA";
                nmea.Interval = this.getParamInt(this.cboxZDAInterval.SelectedIndex);
                listNMEA.Add(nmea);
            }
            // Custom pairs are separated by single spaces and written as "type,interval", for
            // example "$GPRMC,1000 $GPGLL,500". Any text after a second comma is ignored.
            if (!this.txtCustomNMEA.Text.Equals(string.Empty))
            {
                try
                {
                    // Two spaces in a row, or a trailing space, leave an empty entry. Indexing [1]
                    // on that entry throws and lands in the catch.
                    string[] values = this.txtCustomNMEA.Text.Split(new char[] { ' ' });
                    for (int i = 0; i < values.Length; i++)
                    {
                        nmea = new NMEA();
                        // For "$GPRMC,1000", Split(',') gives ["$GPRMC", "1000"], so Type is
                        // "$GPRMC" and Interval is 1000. An entry with no comma throws on [1], and
                        // non-numeric text makes Convert.ToInt32 throw; both reach the catch. The
                        // interval has no range check, and the type is not compared with the
                        // standard sentences, so "$GPGGA,100" adds a second GGA entry.
                        nmea.Type = values[i].Split(new char[] { ',' })[0];
                        nmea.Interval = Convert.ToInt32(values[i].Split(new char[] { ',' })[1]);
                        listNMEA.Add(nmea);
                    }
                }
                catch
                {
                    // If any pair is malformed the dialog stays open and nothing is saved. Entries
                    // parsed before the bad one stay in listNMEA.
                    MessageBox.Show(Properties.Resources.srcCommandErr);
                    return;
                }
            }
            // Saving happens only after the custom text has parsed. Only the five standard
            // sentences are written to the settings.
            this.saveNMEASetting();
            // OK tells the caller to read ListNMEA. On a form shown with ShowDialog, setting
            // DialogResult alone already ends the dialog.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Cancel never calls saveNMEASetting, so the stored settings keep their earlier values.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs before the form is first shown, after InitializeComponent has checked GGA and GSV,
        /// so initNMEASetting replaces those designer defaults with the stored settings.
        /// </summary>
        private void FrmNMEASetting_Load(object sender, EventArgs e)
        {
            this.initNMEASetting();
        }

        /// <summary>
        /// Writes the current control state, not listNMEA. For example, an unchecked HDT row saves
        /// EnableHDT as "×" and HDTInterval as "0", because unchecking cleared its index. A checked
        /// row with no selection saves "√" and "0".
        /// </summary>
        private void saveNMEASetting()
        {
            this.setting.HDTInterval = this.getParamInt(cboxHDTInterval.SelectedIndex).ToString();
            this.setting.ZDAInterval = this.getParamInt(cboxZDAInterval.SelectedIndex).ToString();
            this.setting.VTGInterval = this.getParamInt(cboxVTGInterval.SelectedIndex).ToString();
            // Enabled flags are stored as the strings "√" and "×". initNMEASetting compares
            // against "×", so both sides must use the same characters.
            this.setting.EnableGGA = this.cboxGGAEnable.Checked ? "√" : "×";
            this.setting.EnableGSV = this.cboxGSVEnable.Checked ? "√" : "×";
            this.setting.EnableHDT = this.cboxHDTEnable.Checked ? "√" : "×";
            this.setting.EnableVTG = this.cboxVTGEnable.Checked ? "√" : "×";
            this.setting.EnableZDA = this.cboxZDAEnable.Checked ? "√" : "×";
            this.setting.GGAInterval = this.getParamInt(cboxGGAInterval.SelectedIndex).ToString();
            this.setting.GSVInterval = this.getParamInt(cboxGSVInterval.SelectedIndex).ToString();
            // Persists the values. By this point btnSave_Click has already parsed the custom text
            // without error.
            this.setting.Save();
        }

        private void cboxGGAEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxGGAEnable.Checked)
            {
                cboxGGAInterval.Enabled = true;
            }
            else
            {
                cboxGGAInterval.Enabled = false;
                // Clearing the selection makes the saved interval 0. On reload, getInterval maps 0
                // back to -1, so the combo shows no selection.
                cboxGGAInterval.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Follows the same pattern as the GGA handler. Checking the box again does not restore the
        /// old selection, so saving without picking an interval gives 0.
        /// </summary>
        private void cboxVTGEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxVTGEnable.Checked)
            {
                cboxVTGInterval.Enabled = true;
            }
            else
            {
                cboxVTGInterval.Enabled = false;
                cboxVTGInterval.SelectedIndex = -1;
            }
        }

        private void cboxZDAEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxZDAEnable.Checked)
            {
                cboxZDAInterval.Enabled = true;
            }
            else
            {
                cboxZDAInterval.Enabled = false;
                cboxZDAInterval.SelectedIndex = -1;
            }
        }

        private void cboxHDTEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxHDTEnable.Checked)
            {
                cboxHDTInterval.Enabled = true;
            }
            else
            {
                cboxHDTInterval.Enabled = false;
                cboxHDTInterval.SelectedIndex = -1;
            }
        }

        private void cboxGSVEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxGSVEnable.Checked)
            {
                cboxGSVInterval.Enabled = true;
            }
            else
            {
                cboxGSVInterval.Enabled = false;
                cboxGSVInterval.SelectedIndex = -1;
            }
        }

        #region 帮助方法
        /// <summary>
        /// 由间隔的数字获取间隔下拉框的索引
        /// </summary>
        /// <param name="value">间隔</param>
        /// <returns>间隔下拉框的索引</returns>
        private int getInterval(int value)
        {
            // Any value not listed, including the 0 saved for an empty combo, gives -1, which
            // ComboBox accepts as no selection. Example: 500 gives 2, and 300 gives -1.
            int index = -1;
            // The case order must match the item order of every interval combo: index 0 is 5000,
            // and index 4 is 100.
            switch (value)
            {
                case 5000:
                    index = 0;
                    break;
                case 1000:
                    index = 1;
                    break;
                case 500:
                    index = 2;
                    break;
                case 200:
                    index = 3;
                    break;
                case 100:
                    index = 4;
                    break;
                default:
                    index = -1;
                    break;
            }
            return index;
        }

        /// <summary>
        /// 由间隔的索引获取间隔的值
        /// </summary>
        /// <param name="index">间隔的索引</param>
        /// <returns>间隔的值</returns>
        private int getParamInt(int index)
        {
            // The inverse of getInterval for indexes 0 to 4. For example, index 3 gives 200, and
            // getInterval(200) gives 3 back. Any other index, including -1, gives 0.
            int value = 0;
            switch (index)
            {
                case 0:
                    value = 5000;
                    break;
                case 1:
                    value = 1000;
                    break;
                case 2:
                    value = 500;
                    break;
                case 3:
                    value = 200;
                    break;
                case 4:
                    value = 100;
                    break;
                default:
                    value = 0;
                    break;
            }
            return value;
        }

        /// <summary>
        /// 读文件，初始化NMEA界面
        /// </summary>
        private void initNMEASetting()
        {
            // Load must run first so the Enable and Interval strings read below come from the
            // stored settings and not from a freshly constructed object.
            this.setting.Load();

            // Any stored value other than "×" counts as enabled, including an empty or missing
            // one.
            this.cboxHDTEnable.Checked = (this.setting.EnableHDT == "×" ? false : true);
            // The interval is assigned after Checked. Unchecking fires the handler, which clears
            // the index, and this line would otherwise be overwritten by it.
            this.cboxHDTInterval.SelectedIndex = this.getInterval(ConvertTools.StrToInt32(this.setting.HDTInterval));

            // Uses the same order as the HDT pair, Checked first and then the index, for the same
            // reason.
            this.cboxZDAEnable.Checked = (this.setting.EnableZDA == "×" ? false : true);
            this.cboxZDAInterval.SelectedIndex = this.getInterval(ConvertTools.StrToInt32(this.setting.ZDAInterval));


            this.cboxGGAEnable.Checked = (this.setting.EnableGGA == "×" ? false : true);
            this.cboxGGAInterval.SelectedIndex = this.getInterval(ConvertTools.StrToInt32(this.setting.GGAInterval));

            this.cboxGSVEnable.Checked = (this.setting.EnableGSV == "×" ? false : true);
            this.cboxGSVInterval.SelectedIndex = this.getInterval(ConvertTools.StrToInt32(this.setting.GSVInterval));

            this.cboxVTGEnable.Checked = (this.setting.EnableVTG == "×" ? false : true);
            this.cboxVTGInterval.SelectedIndex = this.getInterval(ConvertTools.StrToInt32(this.setting.VTGInterval));

            // Assigning Checked the value it already has does not raise CheckedChanged. GGA and
            // GSV start checked by default, so the handlers are called directly to sync each
            // combo's Enabled state and clear the selection of disabled rows.
            this.cboxGGAEnable_CheckedChanged(null, null);
            this.cboxGSVEnable_CheckedChanged(null, null);
            this.cboxHDTEnable_CheckedChanged(null, null);
            this.cboxVTGEnable_CheckedChanged(null, null);
            this.cboxZDAEnable_CheckedChanged(null, null);
        }
        #endregion 帮助方法

        /// <summary>
        /// base.Dispose also disposes the child controls held in the form's Controls collection.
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
        /// Builds the controls, taking their text and layout from the form's resources. Each
        /// interval combo is DropDownList style with five resource items, so SelectedIndex stays
        /// within -1 to 4, the range getParamInt handles, and the item order must match
        /// getInterval. GGA and GSV are checked before their CheckedChanged handlers are attached,
        /// so no handler runs here. ControlBox is false, so the title bar has no close button and
        /// Save or Cancel is the normal way out.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmNMEASetting));
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.panel1 = new Panel();
            this.cboxZDAInterval = new ComboBox();
            this.cboxVTGInterval = new ComboBox();
            this.cboxHDTInterval = new ComboBox();
            this.cboxGSVInterval = new ComboBox();
            this.cboxGGAInterval = new ComboBox();
            this.cboxZDAEnable = new CheckBox();
            this.cboxVTGEnable = new CheckBox();
            this.cboxHDTEnable = new CheckBox();
            this.cboxGSVEnable = new CheckBox();
            this.cboxGGAEnable = new CheckBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.txtCustomNMEA = new TextBox();
            this.label3 = new Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackColor = SystemColors.Control;
            this.btnSave.ForeColor = SystemColors.ControlText;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = SystemColors.Control;
            this.btnCancel.ForeColor = SystemColors.ControlText;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cboxZDAInterval);
            this.panel1.Controls.Add(this.cboxVTGInterval);
            this.panel1.Controls.Add(this.cboxHDTInterval);
            this.panel1.Controls.Add(this.cboxGSVInterval);
            this.panel1.Controls.Add(this.cboxGGAInterval);
            this.panel1.Controls.Add(this.cboxZDAEnable);
            this.panel1.Controls.Add(this.cboxVTGEnable);
            this.panel1.Controls.Add(this.cboxHDTEnable);
            this.panel1.Controls.Add(this.cboxGSVEnable);
            this.panel1.Controls.Add(this.cboxGGAEnable);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = SystemColors.ControlText;
            this.panel1.Name = "panel1";
            // 
            // cboxZDAInterval
            // 
            this.cboxZDAInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboxZDAInterval, "cboxZDAInterval");
            this.cboxZDAInterval.FormattingEnabled = true;
            this.cboxZDAInterval.Items.AddRange(new object[] {
            resources.GetString("cboxZDAInterval.Items"),
            resources.GetString("cboxZDAInterval.Items1"),
            resources.GetString("cboxZDAInterval.Items2"),
            resources.GetString("cboxZDAInterval.Items3"),
            resources.GetString("cboxZDAInterval.Items4")});
            this.cboxZDAInterval.Name = "cboxZDAInterval";
            // 
            // cboxVTGInterval
            // 
            this.cboxVTGInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboxVTGInterval, "cboxVTGInterval");
            this.cboxVTGInterval.FormattingEnabled = true;
            this.cboxVTGInterval.Items.AddRange(new object[] {
            resources.GetString("cboxVTGInterval.Items"),
            resources.GetString("cboxVTGInterval.Items1"),
            resources.GetString("cboxVTGInterval.Items2"),
            resources.GetString("cboxVTGInterval.Items3"),
            resources.GetString("cboxVTGInterval.Items4")});
            this.cboxVTGInterval.Name = "cboxVTGInterval";
            // 
            // cboxHDTInterval
            // 
            this.cboxHDTInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboxHDTInterval, "cboxHDTInterval");
            this.cboxHDTInterval.FormattingEnabled = true;
            this.cboxHDTInterval.Items.AddRange(new object[] {
            resources.GetString("cboxHDTInterval.Items"),
            resources.GetString("cboxHDTInterval.Items1"),
            resources.GetString("cboxHDTInterval.Items2"),
            resources.GetString("cboxHDTInterval.Items3"),
            resources.GetString("cboxHDTInterval.Items4")});
            this.cboxHDTInterval.Name = "cboxHDTInterval";
            // 
            // cboxGSVInterval
            // 
            this.cboxGSVInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboxGSVInterval, "cboxGSVInterval");
            this.cboxGSVInterval.FormattingEnabled = true;
            this.cboxGSVInterval.Items.AddRange(new object[] {
            resources.GetString("cboxGSVInterval.Items"),
            resources.GetString("cboxGSVInterval.Items1"),
            resources.GetString("cboxGSVInterval.Items2"),
            resources.GetString("cboxGSVInterval.Items3"),
            resources.GetString("cboxGSVInterval.Items4")});
            this.cboxGSVInterval.Name = "cboxGSVInterval";
            // 
            // cboxGGAInterval
            // 
            this.cboxGGAInterval.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboxGGAInterval, "cboxGGAInterval");
            this.cboxGGAInterval.FormattingEnabled = true;
            this.cboxGGAInterval.Items.AddRange(new object[] {
            resources.GetString("cboxGGAInterval.Items"),
            resources.GetString("cboxGGAInterval.Items1"),
            resources.GetString("cboxGGAInterval.Items2"),
            resources.GetString("cboxGGAInterval.Items3"),
            resources.GetString("cboxGGAInterval.Items4")});
            this.cboxGGAInterval.Name = "cboxGGAInterval";
            // 
            // cboxZDAEnable
            // 
            resources.ApplyResources(this.cboxZDAEnable, "cboxZDAEnable");
            this.cboxZDAEnable.Name = "cboxZDAEnable";
            this.cboxZDAEnable.UseVisualStyleBackColor = true;
            this.cboxZDAEnable.CheckedChanged += new EventHandler(this.cboxZDAEnable_CheckedChanged);
            // 
            // cboxVTGEnable
            // 
            resources.ApplyResources(this.cboxVTGEnable, "cboxVTGEnable");
            this.cboxVTGEnable.Name = "cboxVTGEnable";
            this.cboxVTGEnable.UseVisualStyleBackColor = true;
            this.cboxVTGEnable.CheckedChanged += new EventHandler(this.cboxVTGEnable_CheckedChanged);
            // 
            // cboxHDTEnable
            // 
            resources.ApplyResources(this.cboxHDTEnable, "cboxHDTEnable");
            this.cboxHDTEnable.Name = "cboxHDTEnable";
            this.cboxHDTEnable.UseVisualStyleBackColor = true;
            this.cboxHDTEnable.CheckedChanged += new EventHandler(this.cboxHDTEnable_CheckedChanged);
            // 
            // cboxGSVEnable
            // 
            resources.ApplyResources(this.cboxGSVEnable, "cboxGSVEnable");
            this.cboxGSVEnable.Checked = true;
            this.cboxGSVEnable.CheckState = CheckState.Checked;
            this.cboxGSVEnable.Name = "cboxGSVEnable";
            this.cboxGSVEnable.UseVisualStyleBackColor = true;
            this.cboxGSVEnable.CheckedChanged += new EventHandler(this.cboxGSVEnable_CheckedChanged);
            // 
            // cboxGGAEnable
            // 
            resources.ApplyResources(this.cboxGGAEnable, "cboxGGAEnable");
            this.cboxGGAEnable.Checked = true;
            this.cboxGGAEnable.CheckState = CheckState.Checked;
            this.cboxGGAEnable.Name = "cboxGGAEnable";
            this.cboxGGAEnable.UseVisualStyleBackColor = true;
            this.cboxGGAEnable.CheckedChanged += new EventHandler(this.cboxGGAEnable_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.Control;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.txtCustomNMEA);
            this.panel2.Controls.Add(this.label3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.ForeColor = SystemColors.ControlText;
            this.panel2.Name = "panel2";
            // 
            // txtCustomNMEA
            // 
            resources.ApplyResources(this.txtCustomNMEA, "txtCustomNMEA");
            this.txtCustomNMEA.Name = "txtCustomNMEA";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // FrmNMEASetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.ForeColor = SystemColors.ControlText;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNMEASetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.FrmNMEASetting_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
