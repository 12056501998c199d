/*
 * Lets the user choose which of six fixed names stay in a list the caller passes in. Load ticks
 * the rows whose names are missing from that list, and OnClosing refills the same list with the
 * unticked names in array order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComDebug
{
    public class FrmMB2Sbase : Form
    {
        string[] SearchArry = {
            "通道名称",
            "规约名称",
            "采集器地址",
            "通道描述",
            "通讯方式",
            "任务切换时间",
        };
        List<string> listSearch = new List<string>();
        private IContainer components = null;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewCheckBoxColumn ColumnSelect;

        public FrmMB2Sbase(List<string> init)
        {
            InitializeComponent();
            // Holds the caller's own list, so what OnClosing writes is what the caller reads back.
            listSearch = init;
        }

        private void FrmSearch_Load(object sender, EventArgs e)
        {
            string[] arrys = SearchArry;
            for (int i = 0; i < arrys.Length; i++)
            {
                string str = arrys[i];
                bool del = true;
                // A ticked box means the name is left out.
                if (listSearch.Contains(str))
                    del = false;
                dataGridView1.Rows.Add(new object[] {str, del });
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            listSearch.Clear();
            // Ending the current-cell edit stores a just-clicked checkbox in Value before it is
            // read.
            dataGridView1.CurrentCell = null;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if ((bool)r.Cells[1].Value == true)
                    continue;
                // Row index matches the array index because rows were added in array order and
                // users cannot add or delete rows.
                listSearch.Add(SearchArry[r.Index]);
            }
            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMB2Sbase));
            DataGridViewCellStyle nameCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle selectCellStyle = new DataGridViewCellStyle();
            string fontName = Control.DefaultFont.FontFamily.Name;
            this.dataGridView1 = new DataGridView();
            this.ColumnName = new DataGridViewTextBoxColumn();
            this.ColumnSelect = new DataGridViewCheckBoxColumn();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnSelect});
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font(fontName, 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // ColumnName
            // 
            nameCellStyle.Font = new Font(fontName, 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ColumnName.DefaultCellStyle = nameCellStyle;
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnSelect
            // 
            selectCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            selectCellStyle.Font = new Font(fontName, 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            selectCellStyle.NullValue = false;
            this.ColumnSelect.DefaultCellStyle = selectCellStyle;
            resources.ApplyResources(this.ColumnSelect, "ColumnSelect");
            this.ColumnSelect.Name = "ColumnSelect";
            // 
            // FrmMB2Sbase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMB2Sbase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.FrmSearch_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
