/*
 * Edits a list of height-fix points and fits height parameters from them. On load, the type combo
 * gets the keys of calcType, and the list view gets one row per point from
 * pointFile.HFixPointList, with the point object kept in the row's Tag. Add, Edit, Delete and
 * closing the form all end in SaveData, which writes the Tag objects and their check states back
 * to pointFile. The calculation fits parameters from the checked rows only, shows a residual on
 * every row, and applies the parameters to the current coordinate system if the result dialog
 * returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using HCollector;
using QUADATIA.CoordLib;
using System.Resources;
using App.Formatting;
using UserTools.Properties;
namespace UserTools
{
    public class CalcHFix : Form
    {
        /// <summary>
        /// Maps each localized type name shown in the combo to its fitting mode; the calculation
        /// looks the mode up by the combo's text, so the keys must stay identical to the combo
        /// items. Add throws if two resource strings are equal.
        /// </summary>
        Dictionary<string, Coord.HFixEnum> calcType = new Dictionary<string, Coord.HFixEnum>();
        /// <summary>
        /// Both the source of the rows on load and the target of every SaveData call.
        /// </summary>
        PointFiles pointFile;
        private IContainer components = null;
        private Label label1;
        private ComboBox comb_CalcType;
        private ListView listView1;
        private Button btn_Add;
        private Button btn_Edit;
        private Button btn_Delete;
        private Button btn_CalcHFix;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;

        public CalcHFix(PointFiles pf)
        {
            InitializeComponent();
            // Must run before OnLoad, which builds the combo from these keys.
            InitCalcType();
            pointFile = pf;
        }

        void InitCalcType()
        {
            calcType.Add(Resources.CalusType4Pt, Coord.HFixEnum.Stable_point);
            calcType.Add(Resources.CalusType5Pt, Coord.HFixEnum.Stable_Comm_point);
            calcType.Add(Resources.CalusType3Pt, Coord.HFixEnum.Surface_point);                    
        }

        protected override void OnLoad(EventArgs e)
        {
            // BeginUpdate/EndUpdate suppress redrawing while the items are replaced.
            comb_CalcType.BeginUpdate();
            comb_CalcType.Items.Clear();
            foreach (string key in calcType.Keys)
            {
                comb_CalcType.Items.Add(key);
            }
            comb_CalcType.EndUpdate();
            // Index 0 is valid because InitCalcType always adds three keys.
            this.comb_CalcType.SelectedIndex = 0;
            DataStruct.CalcHFixPoint[] calcPoints = pointFile.HFixPointList;
            for (int i = 0; i < calcPoints.Length; ++i)
            {
                // The constructor creates sub-item 0 (the row text, first column), and AddRange
                // appends six more; indexes 0 to 4 take name, X, Y, Z and H, and index 5 is left
                // for the residual.
                ListViewItem item = new ListViewItem("");
                item.SubItems.AddRange(new string[] { "", "", "", "", "", "" });
                item.SubItems[0].Text = calcPoints[i].Name;
                item.SubItems[1].Text = calcPoints[i].CalusHFix.X.ToString();
                item.SubItems[2].Text = calcPoints[i].CalusHFix.Y.ToString();
                item.SubItems[3].Text = calcPoints[i].CalusHFix.Z.ToString();
                item.SubItems[4].Text = calcPoints[i].CalusHFix.H.ToString();
                item.Checked = calcPoints[i].IsChecked;
                item.Tag = calcPoints[i];
                listView1.Items.Add(item);
            }
            base.OnLoad(e);
        }
        private void tool_Add_Click(object sender, EventArgs e)
        {
            CalcHFixInput frm = new CalcHFixInput();
            // Places the dialog at the list's left edge with its bottom on the list's bottom,
            // converted to screen coordinates.
            frm.Location = this.PointToScreen(new Point(listView1.Left, listView1.Bottom - frm.Height));
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ListViewItem item = new ListViewItem("");
                item.SubItems.AddRange(new string[6] { "", "", "", "", "", "" });
                item.SubItems[0].Text = frm.CalcHFix.Name;
                item.SubItems[1].Text = frm.CalcHFix.CalusHFix.X.ToString();
                item.SubItems[2].Text = frm.CalcHFix.CalusHFix.Y.ToString();
                item.SubItems[3].Text = frm.CalcHFix.CalusHFix.Z.ToString();
                item.SubItems[4].Text = frm.CalcHFix.CalusHFix.H.ToString();
                item.Checked = true;
                item.Tag = frm.CalcHFix;//添加数据
                listView1.Items.Add(item);
            }
            // Saves whether or not the dialog was confirmed.
            SaveData();
        }

        private void tool_Delete_Click(object sender, EventArgs e)
        {
           if (listView1.SelectedItems.Count == 0)
           {
               MessageBox.Show(Resources.SelectItemFirst);
           }
           else
           {
               // Only the first selected row is removed.
               listView1.SelectedItems[0].Remove();
               SaveData();
           }
        }

        private void tool_Edit_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(Resources.SelectItemFirst);
                return;
            }
            int index = listView1.SelectedIndices[0];
            // The dialog opens pre-filled with the row's name and the coordinates from its Tag.
            CalcHFixInput frm = new CalcHFixInput(listView1.Items[index].SubItems[0].Text, ((DataStruct.CalcHFixPoint)listView1.Items[index].Tag).CalusHFix);
            frm.Location = this.PointToScreen(new Point(listView1.Left, listView1.Bottom - frm.Height));
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ListViewItem item = new ListViewItem("");
                item.SubItems.AddRange(new string[6] { "", "", "", "", "", "" });
                item.SubItems[0].Text = frm.CalcHFix.Name;
                item.SubItems[1].Text = frm.CalcHFix.CalusHFix.X.ToString();
                item.SubItems[2].Text = frm.CalcHFix.CalusHFix.Y.ToString();
                item.SubItems[3].Text = frm.CalcHFix.CalusHFix.Z.ToString();
                item.SubItems[4].Text = frm.CalcHFix.CalusHFix.H.ToString();
                // An edited row comes back checked even if it was unchecked before.
                item.Checked = true;
                item.Tag = frm.CalcHFix;//添加数据
                // Inserting at index pushes the old row to index + 1, which is then removed, so
                // the row keeps its position.
                listView1.Items.Insert(index, item);
                listView1.Items.RemoveAt(index + 1);
            }
            SaveData();
        }

        private void btn_CalcHFix_Click(object sender, EventArgs e)
        {
            QUADATIA.CoordLib.ZHDHFixPar heightParam = new QUADATIA.CoordLib.ZHDHFixPar();
            List<QUADATIACalusH> calusPoints = new List<QUADATIACalusH>();
            List<DataStruct.CalcHFixPoint> tempPoints;
            tempPoints = new List<DataStruct.CalcHFixPoint>();

            // tempPoints keeps every row in list order, so index i later matches
            // listView1.Items[i]; calusPoints holds only the checked rows used for fitting.
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                ListViewItem item = listView1.Items[i];
                tempPoints.Add((DataStruct.CalcHFixPoint)item.Tag);
                if (item.Checked)
                {
                    calusPoints.Add(((DataStruct.CalcHFixPoint)listView1.Items[i].Tag).CalusHFix);
                }
            }
            Coord.HFixEnum type = calcType[this.comb_CalcType.Text];
            // The minimum number of checked points per mode is 1, 3 or 6; any other mode keeps 0,
            // so no count is rejected.
            int minNum = 0;
            switch (type)
            {
                case Coord.HFixEnum.Stable_point:
                    minNum = 1;
                    break;
                case Coord.HFixEnum.Stable_Comm_point:
                    minNum = 3;
                    break;
                case Coord.HFixEnum.Surface_point:
                    minNum = 6;
                    break;
            }
            if (calusPoints.Count < minNum)
            {
                MessageBox.Show(Resources.HFixPointsNotEnough);
                return;
            }
            try
            {
                // Fills heightParam through ref; any exception shows the failure message and stops
                // before the residual column changes.
                Coord.GetHFixPar(calusPoints.ToArray(), calusPoints.Count, type, ref heightParam);
            }
            catch
            {
                MessageBox.Show(Resources.CalusHFixFail);
                return;
            }
            double GrossHeightResidual = 0;
            double tempH;
            for (int i = 0; i < tempPoints.Count; i++)
            {
                // Residual is the fitted correction at (X, Y) plus H minus Z. For example, a
                // correction of 2.5, H of 100.0 and Z of 102.4 gives 0.1, shown to 4 decimals.
                // Unchecked rows get residuals too.
                tempH = Coord.HFixCalus(type, heightParam, tempPoints[i].CalusHFix.X, tempPoints[i].CalusHFix.Y) + tempPoints[i].CalusHFix.H - tempPoints[i].CalusHFix.Z;
                listView1.Items[i].SubItems[5].Text = NumberFormatter.FormatNumber(tempH, 4);
                // Tracks the largest absolute residual, starting from 0; residuals 0.1 and -0.3
                // give 0.3.
                if (Math.Abs(tempH) > GrossHeightResidual)
                {
                    GrossHeightResidual = Math.Abs(tempH);
                }
            }
            CalcHFixResult frmResult = new CalcHFixResult(heightParam, Math.Abs(GrossHeightResidual));
            frmResult.Owner = this;
            frmResult.StartPosition = FormStartPosition.CenterParent;
            if (frmResult.ShowDialog() == DialogResult.OK)
            {
                // Looks the mode up again from the combo text, which still matches type because
                // the dialog is modal.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.SetHeightParams(calcType[comb_CalcType.Text], heightParam);
            }
        }

        /// <summary>
        /// Saves on every close, so check-box changes made without another action are still
        /// written.
        /// </summary>
        private void CalcHFix_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveData();
        }
        void SaveData()
        {
            List<DataStruct.CalcHFixPoint> tempPoints;
            tempPoints = new List<DataStruct.CalcHFixPoint>();
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                DataStruct.CalcHFixPoint temp = (DataStruct.CalcHFixPoint)listView1.Items[i].Tag;
                // The check state lives only in the list view until it is copied into the point
                // here.
                temp.IsChecked = listView1.Items[i].Checked;
                tempPoints.Add(temp);
            }
            //写入到文件中
            pointFile.SetHFixData(tempPoints.ToArray());
            // SetHFixData replaces the stored set first, so the file write sees the current rows.
            pointFile.WriteHFixData();
        }

        /// <summary>
        /// Disposes designer components only when called from Dispose, not from a finalizer.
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
        /// Builds the controls and applies their text and layout from the form's resources. It
        /// wires the four buttons and FormClosing to their handlers; the list shows check boxes and
        /// six detail columns.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CalcHFix));
            this.label1 = new Label();
            this.comb_CalcType = new ComboBox();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.btn_Add = new Button();
            this.btn_Edit = new Button();
            this.btn_Delete = new Button();
            this.btn_CalcHFix = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comb_CalcType
            // 
            resources.ApplyResources(this.comb_CalcType, "comb_CalcType");
            this.comb_CalcType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comb_CalcType.FormattingEnabled = true;
            this.comb_CalcType.Name = "comb_CalcType";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5,
                this.columnHeader6});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // btn_Add
            // 
            resources.ApplyResources(this.btn_Add, "btn_Add");
            this.btn_Add.ForeColor = SystemColors.ControlText;
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new EventHandler(this.tool_Add_Click);
            // 
            // btn_Edit
            // 
            resources.ApplyResources(this.btn_Edit, "btn_Edit");
            this.btn_Edit.ForeColor = SystemColors.ControlText;
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.UseVisualStyleBackColor = true;
            this.btn_Edit.Click += new EventHandler(this.tool_Edit_Click);
            // 
            // btn_Delete
            // 
            resources.ApplyResources(this.btn_Delete, "btn_Delete");
            this.btn_Delete.ForeColor = SystemColors.ControlText;
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new EventHandler(this.tool_Delete_Click);
            // 
            // btn_CalcHFix
            // 
            resources.ApplyResources(this.btn_CalcHFix, "btn_CalcHFix");
            this.btn_CalcHFix.ForeColor = SystemColors.ControlText;
            this.btn_CalcHFix.Name = "btn_CalcHFix";
            this.btn_CalcHFix.UseVisualStyleBackColor = true;
            this.btn_CalcHFix.Click += new EventHandler(this.btn_CalcHFix_Click);
            // 
            // CalcHFix
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.btn_CalcHFix);
            this.Controls.Add(this.btn_Delete);
            this.Controls.Add(this.btn_Edit);
            this.Controls.Add(this.btn_Add);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.comb_CalcType);
            this.Controls.Add(this.label1);
            this.ForeColor = SystemColors.ControlText;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "CalcHFix";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.CalcHFix_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
