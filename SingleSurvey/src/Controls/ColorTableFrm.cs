/*
 * Shows an array of ColorTable ranges in an editable grid, one row per entry, with columns for
 * Min, Max, a colour swatch and a delete image. Each row's Tag holds its ColorTable, and the grid
 * handlers edit that Tag in place, so ColorTables is rebuilt from the Tags on every read. Ending a
 * Min/Max edit, picking a colour or deleting a row raises ValueChanged. The form takes its colours
 * from the shared theme once the rows are loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace SingleSurvey.Controls
{
    public class ColorTableFrm : Form
    {
        #region Members
        /// <summary>
        /// Raised after a Min/Max edit ends (even when bad input was reverted), after an accepted
        /// colour change, and after a row is deleted.
        /// </summary>
        public event EventHandler ValueChanged;
        /// <summary>
        /// Builds a new array on each read, in grid row order, so later edits are not seen by
        /// arrays already returned.
        /// </summary>
        public SCollector.FunctionClass.ColorTable[] ColorTables
        {
            get
            {
                List<SCollector.FunctionClass.ColorTable> l = new List<SCollector.FunctionClass.ColorTable>();
                foreach (DataGridViewRow row in dgvTable.Rows)
                {
                    // The grid's trailing new row also gets a Tag from dgvTable_RowsAdded, so it
                    // has to be skipped here.
                    if (row.Tag != null && !row.IsNewRow)
                        l.Add((SCollector.FunctionClass.ColorTable)row.Tag);
                }
                return l.ToArray();
            }
        }
        #endregion Members
        #region Constructors
        /// <summary>
        /// Adding each row also fires dgvTable_RowsAdded, which gives it a default Blue 0–0 entry;
        /// the values set below then replace that default.
        /// </summary>
        public ColorTableFrm(SCollector.FunctionClass.ColorTable[] table)
        {
            Color Backcolor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            Color forecolor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            InitializeComponent();
            dgvTable.Rows.Clear();

            foreach (SCollector.FunctionClass.ColorTable ct in table)
            {
                int index = dgvTable.Rows.Add();
                // F3 keeps three decimals in the cell, so 1.5 is shown as "1.500".
                dgvTable.Rows[index].Cells[0].Value = ct.Min.ToString("F3");
                dgvTable.Rows[index].Cells[1].Value = ct.Max.ToString("F3");

                dgvTable.Rows[index].Cells[2].Style.BackColor = ct.Color;
                dgvTable.Rows[index].Cells[2].Style.SelectionBackColor = ct.Color;


                ((DataGridViewImageCell)dgvTable.Rows[index].Cells[3]).Value = SingleSurvey.Properties.Resources.ColorInfo;
                // The given entry replaces the default Tag that dgvTable_RowsAdded set a moment
                // earlier.
                dgvTable.Rows[index].Tag = ct;

            }

            // Theme colours are set after the rows are filled, replacing the grid colours the
            // designer set.
            this.BackColor = Backcolor;
            this.ForeColor = forecolor;

            dgvTable.GridColor = forecolor;
            dgvTable.BackgroundColor = Backcolor;
            dgvTable.DefaultCellStyle.SelectionBackColor = forecolor;
            dgvTable.DefaultCellStyle.SelectionForeColor = Backcolor;
        }

        /// <summary>
        /// Wired to CellEndEdit, so it runs once each time an edit is committed, not on every
        /// change of a cell's value.
        /// </summary>
        void dgvTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewTextBoxCell cell;
            string newvalue = "";
            SCollector.FunctionClass.ColorTable colortab;
            if (e.ColumnIndex == 0)
            {
                cell = ((DataGridViewTextBoxCell)dgvTable.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                newvalue = (string)cell.Value;
                colortab = (SCollector.FunctionClass.ColorTable)dgvTable.Rows[e.RowIndex].Tag;
                try
                {
                    // double.Parse throws on text it cannot read or on a null value from a cleared
                    // cell, and the catch then puts the old bound back, e.g. "abc" over Min 2
                    // reverts to "2.000".
                    colortab.Min = double.Parse(newvalue);
                }
                catch
                {
                    cell.Value = colortab.Min.ToString("F3");
                }
                // Writes the edited entry back so that ColorTables returns the new bound.
                dgvTable.Rows[e.RowIndex].Tag = colortab;
            }
            else if (e.ColumnIndex == 1)
            {
                cell = ((DataGridViewTextBoxCell)dgvTable.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                newvalue = (string)cell.Value;
                colortab = (SCollector.FunctionClass.ColorTable)dgvTable.Rows[e.RowIndex].Tag;
                try
                {
                    colortab.Max = double.Parse(newvalue);
                }
                catch
                {
                    cell.Value = colortab.Max.ToString("F3");
                }
                dgvTable.Rows[e.RowIndex].Tag = colortab;
            }
            else
                return;

            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }
        /// <summary>
        /// Wired to CellClick, so a click anywhere in a cell counts, not only on its content.
        /// </summary>
        void dgvTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row index -1 and would fail on the Rows lookup.
            if (e.RowIndex < 0)
                return;

            if (e.ColumnIndex == 2)
            {
                DataGridViewTextBoxCell cell;
                ColorDialog colordialog;
                SCollector.FunctionClass.ColorTable colortab;

                cell = ((DataGridViewTextBoxCell)dgvTable.Rows[e.RowIndex].Cells[2]);
                colortab = (SCollector.FunctionClass.ColorTable)dgvTable.Rows[e.RowIndex].Tag;

                colordialog = new ColorDialog();
                // Seeding the dialog with the row's colour means Cancel leaves the swatch, the Tag
                // and the event untouched.
                colordialog.Color = colortab.Color;
                if (colordialog.ShowDialog() == DialogResult.OK)
                {
                    cell.Style.BackColor = colordialog.Color;
                    cell.Style.SelectionBackColor = colordialog.Color;
                    colortab.Color = colordialog.Color;

                    dgvTable.Rows[e.RowIndex].Tag = colortab;
                    if (ValueChanged != null)
                        ValueChanged(this, new EventArgs());
                }
            }
            // The placeholder new row cannot be removed, so clicks on its delete image are
            // ignored.
            if (e.ColumnIndex == 3 && !dgvTable.Rows[e.RowIndex].IsNewRow)
            {
                dgvTable.Rows.RemoveAt((e.RowIndex));
                if (ValueChanged != null)
                    ValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only the row at e.RowIndex is set up: it gets the delete image, a Blue swatch and a Blue
        /// 0–0 entry as its Tag.
        /// </summary>
        private void dgvTable_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            dgvTable.Rows[e.RowIndex].Cells[3].Value = SingleSurvey.Properties.Resources.ColorInfo;

            DataGridViewTextBoxCell cell;
            cell = (DataGridViewTextBoxCell)dgvTable.Rows[e.RowIndex].Cells[2];
            cell.Style.BackColor = Color.Blue;
            cell.Style.SelectionBackColor = Color.Blue;

            SCollector.FunctionClass.ColorTable colortab = new SCollector.FunctionClass.ColorTable();
            colortab.Color = Color.Blue;
            colortab.Min = 0;
            colortab.Max = 0;

            dgvTable.Rows[e.RowIndex].Tag = colortab;

            // The placeholder row keeps empty text cells; a row the user has committed shows "0"
            // for both bounds, matching its Tag.
            if (!dgvTable.Rows[e.RowIndex].IsNewRow)
            {
                dgvTable.Rows[e.RowIndex].Cells[0].Value = "0";
                dgvTable.Rows[e.RowIndex].Cells[1].Value = "0";
            }
        }

        private void ColorTableFrm_Load(object sender, EventArgs e)
        {
        }
        #endregion Constructors

        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colcolor;
        private System.Windows.Forms.DataGridViewImageColumn colOption;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the handler wiring: RowsAdded, CellEndEdit and CellClick.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorTableFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvTable = new System.Windows.Forms.DataGridView();
            this.colMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colcolor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOption = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvTable
            // 
            this.dgvTable.AccessibleDescription = null;
            this.dgvTable.AccessibleName = null;
            this.dgvTable.AllowUserToResizeColumns = false;
            this.dgvTable.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dgvTable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgvTable, "dgvTable");
            this.dgvTable.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvTable.BackgroundImage = null;
            this.dgvTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMin,
            this.colMax,
            this.colcolor,
            this.colOption});
            this.dgvTable.Font = null;
            this.dgvTable.MultiSelect = false;
            this.dgvTable.Name = "dgvTable";
            this.dgvTable.RowHeadersVisible = false;
            this.dgvTable.RowTemplate.Height = 23;
            this.dgvTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvTable.Tag = "winFancy";
            this.dgvTable.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvTable_RowsAdded);
            this.dgvTable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTable_CellValueChanged);
            this.dgvTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTable_CellContentClick);
            // 
            // colMin
            // 
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.colMin.DefaultCellStyle = dataGridViewCellStyle2;
            this.colMin.Frozen = true;
            resources.ApplyResources(this.colMin, "colMin");
            this.colMin.Name = "colMin";
            this.colMin.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colMax
            // 
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.colMax.DefaultCellStyle = dataGridViewCellStyle3;
            this.colMax.Frozen = true;
            resources.ApplyResources(this.colMax, "colMax");
            this.colMax.Name = "colMax";
            this.colMax.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colcolor
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Blue;
            this.colcolor.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colcolor, "colcolor");
            this.colcolor.Name = "colcolor";
            this.colcolor.ReadOnly = true;
            this.colcolor.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colcolor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colOption
            // 
            resources.ApplyResources(this.colOption, "colOption");
            this.colOption.Name = "colOption";
            this.colOption.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColorTableFrm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.dgvTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "ColorTableFrm";
            this.Load += new System.EventHandler(this.ColorTableFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
