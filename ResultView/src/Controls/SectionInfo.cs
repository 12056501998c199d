/*
 * A Windows Forms window that lists the sections held by a SectionManager in a checkable tree and
 * shows the selected section's node coordinates in a grid beside it. The tree is built once on
 * load from manager.Sections. Each Horizon section becomes a parent node whose children are its
 * base vertical section and then one node per horizon subsection; any other section becomes a
 * single top-level node. Selecting a node makes its section the manager's current section and
 * fills the grid, and checking nodes pushes the checked children to the manager. The manager's
 * current-section event moves the tree selection back in step. Buttons export horizon subsection
 * data to a text file, add data through the manager, and apply channel data from a design dialog.
 */
namespace ResultView.Controls
{
    using Collector;
    using ResultView.FunctionClass;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class SectionInfo : Form
    {
        /// <summary>
        /// Shared section model: the tree, the checked set and the current section are all read
        /// from or written to it.
        /// </summary>
        private SectionManager manager;
        private IContainer components = null;
        private Panel LeftPanel;
        private Panel ViewOPToolStrip1;
        private Panel RightPanel;
        private Splitter colspiliter;
        private Splitter secsplit;
        private SaveFileDialog saveFileDialog1;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private Button button1;
        private Button button2;
        private TreeView seclist;
        private DataGridView secdetail;
        private DataGridViewTextBoxColumn Column3;

        public SectionInfo(SectionManager sections)
        {
            this.InitializeComponent();
            this.manager = sections;
            if (this.manager != null)
            {
                // Lets a current-section change made through the manager elsewhere move the
                // selection in this tree.
                this.manager.OnCurrentSectionChange += new SectionManager.OnCurrentSectionChangeEventHandler(this.SectionInfo_OnCurrentSectionChange);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LeftPanel = new Panel();
            this.seclist = new TreeView();
            this.RightPanel = new Panel();
            this.secdetail = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.colspiliter = new Splitter();
            this.secsplit = new Splitter();
            this.button2 = new Button();
            this.button1 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.button6 = new Button();
            this.button7 = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.ViewOPToolStrip1 = new Panel();
            this.LeftPanel.SuspendLayout();
            this.ViewOPToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secdetail)).BeginInit();
            this.RightPanel.SuspendLayout();
            base.SuspendLayout();
            //
            // LeftPanel
            //
            this.LeftPanel.Controls.Add(this.seclist);
            this.LeftPanel.Dock = DockStyle.Left;
            this.LeftPanel.Location = new Point(0, 0);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Size = new Size(0x6a, 370);
            this.LeftPanel.TabIndex = 0;
            //
            // seclist
            //
            this.seclist.CheckBoxes = true;
            this.seclist.Dock = DockStyle.Fill;
            this.seclist.Location = new Point(0, 0);
            this.seclist.Name = "seclist";
            this.seclist.Size = new Size(0x6a, 370);
            this.seclist.TabIndex = 0;
            this.seclist.AfterSelect += new TreeViewEventHandler(this.seclist_AfterSelect);
            this.seclist.AfterCheck += new TreeViewEventHandler(this.seclist_AfterCheck);
            //
            // RightPanel
            //
            this.RightPanel.Controls.Add(this.secdetail);
            this.RightPanel.Dock = DockStyle.Fill;
            this.RightPanel.Location = new Point(0x6d, 0);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new Size(307, 370);
            this.RightPanel.TabIndex = 0;
            //
            // secdetail
            //
            this.secdetail.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.secdetail.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column3 });
            this.secdetail.Dock = DockStyle.Fill;
            this.secdetail.Location = new Point(0, 0);
            this.secdetail.Name = "secdetail";
            this.secdetail.RowHeadersVisible = false;
            this.secdetail.RowTemplate.Height = 0x17;
            this.secdetail.Size = new Size(307, 370);
            this.secdetail.TabIndex = 0;
            //
            // Column1
            //
            this.Column1.HeaderText = "序号";
            this.Column1.Name = "Column1";
            //
            // Column2
            //
            this.Column2.HeaderText = "N坐标";
            this.Column2.Name = "Column2";
            //
            // Column3
            //
            this.Column3.HeaderText = "E坐标";
            this.Column3.Name = "Column3";
            //
            // colspiliter
            //
            this.colspiliter.Dock = DockStyle.Right;
            this.colspiliter.Location = new Point(416, 0);
            this.colspiliter.Name = "colspiliter";
            this.colspiliter.Size = new Size(3, 370);
            this.colspiliter.TabIndex = 1;
            this.colspiliter.TabStop = false;
            //
            // secsplit
            //
            this.secsplit.Location = new Point(106, 0);
            this.secsplit.Name = "secsplit";
            this.secsplit.Size = new Size(3, 370);
            this.secsplit.TabIndex = 0;
            this.secsplit.TabStop = false;
            //
            // button2
            //
            this.button2.Location = new Point(6, 0xe4);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x4b, 0x17);
            this.button2.TabIndex = 0;
            this.button2.Text = "添加";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            //
            // button1
            //
            this.button1.Location = new Point(6, 0x43);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x4b, 0x17);
            this.button1.TabIndex = 0;
            this.button1.Text = "删除";
            this.button1.UseVisualStyleBackColor = true;
            //
            // button4
            //
            this.button4.Location = new Point(6, 0xab);
            this.button4.Name = "button4";
            this.button4.Size = new Size(0x4b, 0x17);
            this.button4.TabIndex = 0;
            this.button4.Text = "编辑";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.EditSection);
            //
            // button5
            //
            this.button5.Location = new Point(6, 0x77);
            this.button5.Name = "button5";
            this.button5.Size = new Size(0x4b, 0x17);
            this.button5.TabIndex = 0;
            this.button5.Text = "导入";
            this.button5.UseVisualStyleBackColor = true;
            //
            // button6
            //
            this.button6.Location = new Point(6, 0x11a);
            this.button6.Name = "button6";
            this.button6.Size = new Size(0x4b, 0x17);
            this.button6.TabIndex = 0;
            this.button6.Text = "导出";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            //
            // button7
            //
            this.button7.Location = new Point(6, 12);
            this.button7.Name = "button7";
            this.button7.Size = new Size(0x4b, 0x17);
            this.button7.TabIndex = 0;
            this.button7.Text = "统计";
            this.button7.UseVisualStyleBackColor = true;
            //
            // ViewOPToolStrip1
            //
            this.ViewOPToolStrip1.Controls.Add(this.button2);
            this.ViewOPToolStrip1.Controls.Add(this.button4);
            this.ViewOPToolStrip1.Controls.Add(this.button5);
            this.ViewOPToolStrip1.Controls.Add(this.button6);
            this.ViewOPToolStrip1.Controls.Add(this.button1);
            this.ViewOPToolStrip1.Controls.Add(this.button7);
            this.ViewOPToolStrip1.Dock = DockStyle.Right;
            this.ViewOPToolStrip1.Location = new Point(419, 0);
            this.ViewOPToolStrip1.Name = "ViewOPToolStrip1";
            this.ViewOPToolStrip1.Size = new Size(87, 370);
            this.ViewOPToolStrip1.TabIndex = 0;
            //
            // SectionInfo
            //
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(506, 370);
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.colspiliter);
            this.Controls.Add(this.ViewOPToolStrip1);
            this.Controls.Add(this.secsplit);
            this.Controls.Add(this.LeftPanel);
            this.Name = "SectionInfo";
            this.Text = "SectionInfo";
            this.LeftPanel.ResumeLayout(false);
            this.ViewOPToolStrip1.ResumeLayout(false);
            this.RightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.secdetail)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // RefreshList appends nodes without clearing the tree, so each call adds another full
            // copy; it runs only here.
            this.RefreshList();
        }

        /// <summary>
        /// Only one level of children is searched. A node that has children is never compared
        /// itself, only its children are, and a childless top-level node is compared directly.
        /// Setting SelectedNode to a different node raises AfterSelect, which writes the same
        /// section back to manager.CurrSection.
        /// </summary>
        private void SectionInfo_OnCurrentSectionChange(Section sec)
        {
            foreach (TreeNode node in this.seclist.Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    foreach (TreeNode node2 in node.Nodes)
                    {
                        Section tag = (Section) node2.Tag;
                        if (tag == sec)
                        {
                            this.seclist.SelectedNode = node2;
                        }
                    }
                }
                else if (((Section) node.Tag) == sec)
                {
                    this.seclist.SelectedNode = node;
                }
            }
        }

        private void RefreshList()
        {
            foreach (Section section in this.manager.Sections)
            {
                if (section.Type == SectionType.Horizon)
                {
                    SectionHorizonStruct tag = section as SectionHorizonStruct;
                    TreeNode node = new TreeNode();
                    node.Text = "水平断面";
                    node.Tag = tag;
                    TreeNode child = new TreeNode();
                    child.Text = "基础二维断面";
                    child.Tag = tag.BaseVerticalSection;
                    node.Nodes.Add(child);
                    // Subsection nodes follow the base vertical section node, in HorizonSections
                    // order, and are labelled with each subsection's Lable.
                    foreach (SectionBaseStruct baseSection in tag.HorizonSections)
                    {
                        TreeNode childNode = new TreeNode();
                        childNode.Text = baseSection.Lable;
                        childNode.Tag = baseSection;
                        node.Nodes.Add(childNode);
                    }
                    this.seclist.Nodes.Add(node);
                }
                else
                {
                    SectionBaseStruct sectionBase = section as SectionBaseStruct;
                    TreeNode node = new TreeNode();
                    node.Text = "断面";
                    node.Tag = sectionBase;
                    this.seclist.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole checked set on every check change. Only second-level nodes whose Tag
        /// is a SectionBaseStruct count, so checking a top-level node adds nothing and does not
        /// check its children. For example, two checked children under one horizon node give a
        /// two-element array.
        /// </summary>
        private void seclist_AfterCheck(object sender, TreeViewEventArgs e)
        {
            List<Section> list = new List<Section>();
            foreach (TreeNode node in this.seclist.Nodes)
            {
                foreach (TreeNode child in node.Nodes)
                {
                    if (child.Checked)
                    {
                        SectionBaseStruct tag = child.Tag as SectionBaseStruct;
                        if (tag != null)
                        {
                            list.Add(tag);
                        }
                    }
                }
            }
            this.manager.CheckedSections = list.ToArray();
        }

        private void seclist_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SectionBaseStruct tag = (SectionBaseStruct) this.seclist.SelectedNode.Tag;
            if (tag != null)
            {
                // The previous current section is cleared before the new one is flagged, so
                // through this form only one section at a time carries Selected.
                if (this.manager.CurrSection != null)
                {
                    this.manager.CurrSection.Selected = false;
                }
                tag.Selected = true;
                this.manager.CurrSection = tag;
                this.secdetail.Rows.Clear();
                // Each row holds the point index and its north and east values to three decimals;
                // for example, a dNorth of 12.5 shows as "12.500".
                for (int i = 0; i < tag.NodesXY.Length; i++)
                {
                    this.secdetail.Rows.Add(new object[] { i.ToString(), tag.NodesXY[i].dNorth.ToString("#0.000"), tag.NodesXY[i].dEast.ToString("#0.000") });
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Adding data is left entirely to the manager, and the tree is not rebuilt afterwards.
            this.manager.InsertData();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // FileMode.Create overwrites any existing file at the chosen path.
                using (FileStream stream = new FileStream(this.saveFileDialog1.FileName, FileMode.Create))
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    Section[] sections = this.manager.Sections;
                    for (int i = 0; i < sections.Length; i++)
                    {
                        // Only Horizon sections are written, and other section types produce no
                        // output. Each subsection writes its label line and then one line per data
                        // item, with mileage and height separated by a tab, such as
                        // "103.250\t5.000".
                        if (sections[i].Type == SectionType.Horizon)
                        {
                            SectionHorizonStruct horizonSection = sections[i] as SectionHorizonStruct;
                            if (horizonSection != null)
                            {
                                foreach (SectionBaseStruct baseSection in horizonSection.HorizonSections)
                                {
                                    writer.WriteLine(baseSection.Lable);
                                    foreach (SectionDataStruct data in baseSection.Datas)
                                    {
                                        string str = data.Milleage.ToString("#0.000") + "\t" + data.Height.ToString("#0.000");
                                        writer.WriteLine(str);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void EditSection(object sender, EventArgs e)
        {
            SectionDesign design = new SectionDesign();
            // Cancelling the dialog leaves every section unchanged.
            if (design.ShowDialog() == DialogResult.OK)
            {
                foreach (Section section in this.manager.Sections)
                {
                    if (section.Type == SectionType.Horizon)
                    {
                        SectionHorizonStruct horizon = section as SectionHorizonStruct;
                        if (horizon != null)
                        {
                            // The channel data goes to every horizon subsection of every section,
                            // whatever is selected or checked in the tree.
                            foreach (SectionBaseStruct sub in horizon.HorizonSections)
                            {
                                sub.Channel = design.ChannelData.ToArray();
                            }
                        }
                    }
                }
            }
        }
    }
}
