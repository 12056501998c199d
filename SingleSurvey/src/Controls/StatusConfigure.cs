/*
 * Lets the user pick which survey status fields to show, and in what order, by moving entries
 * between an available list and a selected list. A caller sets SelectedInfo before the form loads,
 * which fills the selected list. The Load handler then fills the available list and drops every
 * entry already selected. Move, remove, up and down work only on the two list boxes. OK rebuilds
 * SelectedInfo from the selected list in on-screen order; Cancel leaves it as it was.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using HCollector.DataSturct;
using System.Linq;
using SingleSurvey.Properties;
namespace SingleSurvey.Controls
{
    public class StatusConfigure : Form
    {
        /// <summary>
        /// Setting this appends one list entry per item and does not clear the selected list, so it
        /// should be set once, before the form loads, for Load to filter the available list against
        /// it.
        /// </summary>
        public List<BaseStruct> SelectedInfo
        {
            get
            {
                return this.selectedinfo;
            }
            set
            {
                this.selectedinfo = value;
                foreach (BaseStruct item in this.selectedinfo)
                {
                    ComboxItem It = new ComboxItem(item.Name, item.Text);
                    this.lBox_Selected.Items.Add(It);
                }
            }
        }
        /// <summary>
        /// Set to an empty list in the constructor, so the getter returns a list even when the
        /// setter was never used.
        /// </summary>
        List<BaseStruct> selectedinfo;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Button btn_Down;
        private Button btn_Up;
        private Button btn_RemoveSelect;
        private Button btn_MoveSelect;
        private ListBox lBox_Selected;
        private ListBox lBox_Available;
        private Button btn_Cancle;
        private Button btn_OK;

        public StatusConfigure()
        {
            InitializeComponent();
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            btn_Cancle.BackColor = HiMaxSys.themestyle.Button_backcolor;
            btn_Cancle.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            btn_OK.BackColor = HiMaxSys.themestyle.Button_backcolor;
            btn_OK.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            // Every child of the group box gets the background colour first, and buttons then get
            // the button colour instead.
            foreach (Control item in groupBox1.Controls)
            {
                item.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                if (item is Button)
                {
                    item.BackColor = HiMaxSys.themestyle.Button_backcolor;
                }
            }
            this.selectedinfo = new List<BaseStruct>();
        }

        private void StatusConfigure_Load(object sender, EventArgs e)
        {
            // The order here is the order of the available list; it is not the order of the
            // output, which follows the selected list.
            List<ComboxItem> items = (new ComboxItem[]
                {
                    new ComboxItem(AllInfo.Status,Resources.SStatus),
                    new ComboxItem(AllInfo.StarNum,Resources.SConusmNum),
                    new ComboxItem(AllInfo.PDOP,Resources.SPDOP),
                    new ComboxItem(AllInfo.LOG,Resources.SDateNow),
                    new ComboxItem(AllInfo.Time,Resources.SGPSTime),
                    new ComboxItem(AllInfo.B,Resources.SBlatitude1),
                    new ComboxItem(AllInfo.L,Resources.SLatitude),
                    new ComboxItem(AllInfo.H,Resources.SGPSHegiht),
                    new ComboxItem(AllInfo.N,Resources.SgridX),
                    new ComboxItem(AllInfo.E,Resources.SgridY),
                    new ComboxItem(AllInfo.Height,Resources.SIMUHeight),
                    new ComboxItem(AllInfo.HighDepth,Resources.SDepthHigh),
                    new ComboxItem(AllInfo.LowDepth,Resources.SDepthLow),
                    new ComboxItem(AllInfo.Heading,Resources.SHeading1),
                    new ComboxItem(AllInfo.Speed,Resources.SSpeed),
                    new ComboxItem(AllInfo.BottomElevation,Resources.SBottomHigh),
                    new ComboxItem(AllInfo.SurveyLine,Resources.SSurveyLine),
                    new ComboxItem(AllInfo.DataCollection,Resources.SMeasureHigh),
                    new ComboxItem(AllInfo.Marking,Resources.SPaiMark),
                    new ComboxItem(AllInfo.Roll,Resources.SIMURoll),
                    new ComboxItem(AllInfo.Pitch,Resources.SIMUpicth),
                    new ComboxItem(AllInfo.Heave,Resources.SIMUHeave),
                    new ComboxItem(AllInfo.Headings,Resources.SIMUHeading),
                    new ComboxItem(AllInfo.Draught,Resources.STransdicer),
                    new ComboxItem(AllInfo.PingRate,Resources.SPingRate)
                }).ToList<ComboxItem>();
            // These three fields are offered only for the Sounder and SingleSurvey software types.
            if (HiMaxSys.SoftwareType == HiMaxType.Sounder || HiMaxSys.SoftwareType == HiMaxType.SingleSurvey)
            {
                items.Add(new ComboxItem(AllInfo.DepthDiff,Resources.SDepthContract));
                items.Add(new ComboxItem(AllInfo.Temp,Resources.STemperature));
                items.Add(new ComboxItem(AllInfo.SoundVolocity,Resources.SSoundVolocity_));
            }
            this.lBox_Available.Items.AddRange(items.ToArray());
            // Entries are compared by ToString text, not by reference, because the setter builds
            // new entries that are never the same objects as these. Both loops run backward so
            // removals do not shift indices still to be visited.
            for (int i = this.lBox_Selected.Items.Count - 1; i >= 0; i--)
            {
                for (int j = this.lBox_Available.Items.Count - 1; j >= 0; j--)
                {
                    if (this.lBox_Available.Items[j].ToString() == this.lBox_Selected.Items[i].ToString())
                    {
                        this.lBox_Available.Items.Remove(this.lBox_Available.Items[j]);
                    }
                }
            }
        }

        private void btn_MoveSelect_Click(object sender, EventArgs e)
        {
            // Every selected entry is added to the other list before any is removed, because
            // removing an item also drops it from SelectedItems. Removal then runs from the last
            // selected entry down, so the indices still to be read stay valid.
            if (this.lBox_Available.SelectedItems.Count > 0)
            {
                for (int i = 0; i < this.lBox_Available.SelectedItems.Count; i++)
                {
                    this.lBox_Selected.Items.Add(this.lBox_Available.SelectedItems[i]);
                }
                for (int j = this.lBox_Available.SelectedItems.Count - 1; j >= 0; j--)
                {
                    this.lBox_Available.Items.Remove(this.lBox_Available.SelectedItems[j]);
                }
            }
        }

        private void btn_RemoveSelect_Click(object sender, EventArgs e)
        {
            // With nothing selected both loops run zero times; the steps otherwise mirror the move
            // handler in the other direction.
            if (this.lBox_Selected.SelectedItems.Count >= 0)
            {
                for (int i = 0; i < this.lBox_Selected.SelectedItems.Count; i++)
                {
                    this.lBox_Available.Items.Add(this.lBox_Selected.SelectedItems[i]);
                }
                for (int j = this.lBox_Selected.SelectedItems.Count - 1; j >= 0; j--)
                {
                    this.lBox_Selected.Items.Remove(this.lBox_Selected.SelectedItems[j]);
                }
            }
        }

        /// <summary>
        /// Swaps the single selected entry with the one above it. For [A,B,C] with B at 1: A is
        /// copied to index 2, giving [A,B,A,C], and the old A at 0 is removed, giving [B,A,C].
        /// </summary>
        private void btn_Up_Click(object sender, EventArgs e)
        {
            int SelectedIndex = this.lBox_Selected.SelectedIndex;
            if (SelectedIndex > 0)
            {
                // When the entry is last there is no index after it to insert at, so the copy is
                // appended.
                if (SelectedIndex == this.lBox_Selected.Items.Count - 1)
                {
                    this.lBox_Selected.Items.Add(this.lBox_Selected.Items[SelectedIndex - 1]);
                }
                else
                {
                    this.lBox_Selected.Items.Insert(SelectedIndex + 1, this.lBox_Selected.Items[SelectedIndex - 1]);
                }
                this.lBox_Selected.Items.RemoveAt(SelectedIndex - 1);
            }
        }

        private void btn_Down_Click(object sender, EventArgs e)
        {
            int SelectedIndex = this.lBox_Selected.SelectedIndex;
            // Index -1 (no selection) and the last entry are excluded. For [A,B,C] with A at 0: B
            // is inserted at 0, giving [B,A,B,C], and the old B, now at 2, is removed, giving
            // [B,A,C].
            if (SelectedIndex >= 0 && SelectedIndex < this.lBox_Selected.Items.Count - 1)
            {
                this.lBox_Selected.Items.Insert(SelectedIndex, this.lBox_Selected.Items[SelectedIndex + 1]);
                this.lBox_Selected.Items.RemoveAt(SelectedIndex + 2);
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // With an empty selected list the handler returns without setting DialogResult or
            // closing, so the dialog stays open and SelectedInfo is left empty.
            this.selectedinfo = new List<BaseStruct>();
            if (this.lBox_Selected.Items.Count == 0)
            {
                return;
            }
            int i = 0;
            // Each entry's Data is cast back to AllInfo for the field id, and Number records its
            // position. For [B,A] that gives B as 0 and A as 1.
            foreach (ComboxItem it in this.lBox_Selected.Items)
            {
                BaseStruct b = new BaseStruct();
                b.Name = (AllInfo)it.Data;
                b.Text = it.Name;
                b.ViewValue = Resources.SText1;
                b.Number = i;
                b.IsSelected = true;
                this.selectedinfo.Add(b);
                i++;
            }
            // Setting DialogResult to OK tells a ShowDialog caller that SelectedInfo now holds the
            // new list.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void btn_Cancle_Click(object sender, EventArgs e)
        {
            // SelectedInfo is not touched here, so it still holds the list given to the setter, or
            // the empty list from the constructor.
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both list boxes use MultiExtended selection, which is why the move handlers loop over
        /// SelectedItems. The up and down handlers read only SelectedIndex.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusConfigure));
            this.groupBox1 = new GroupBox();
            this.btn_Down = new Button();
            this.btn_Up = new Button();
            this.btn_RemoveSelect = new Button();
            this.btn_MoveSelect = new Button();
            this.lBox_Selected = new ListBox();
            this.lBox_Available = new ListBox();
            this.btn_Cancle = new Button();
            this.btn_OK = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btn_Down);
            this.groupBox1.Controls.Add(this.btn_Up);
            this.groupBox1.Controls.Add(this.btn_RemoveSelect);
            this.groupBox1.Controls.Add(this.btn_MoveSelect);
            this.groupBox1.Controls.Add(this.lBox_Selected);
            this.groupBox1.Controls.Add(this.lBox_Available);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btn_Down
            // 
            resources.ApplyResources(this.btn_Down, "btn_Down");
            this.btn_Down.ImageKey = Resources.SImageKey;
            this.btn_Down.Name = "btn_Down";
            this.btn_Down.UseVisualStyleBackColor = true;
            this.btn_Down.Click += new EventHandler(this.btn_Down_Click);
            // 
            // btn_Up
            // 
            resources.ApplyResources(this.btn_Up, "btn_Up");
            this.btn_Up.ImageKey = Resources.SImageKey;
            this.btn_Up.Name = "btn_Up";
            this.btn_Up.UseVisualStyleBackColor = true;
            this.btn_Up.Click += new EventHandler(this.btn_Up_Click);
            // 
            // btn_RemoveSelect
            // 
            resources.ApplyResources(this.btn_RemoveSelect, "btn_RemoveSelect");
            this.btn_RemoveSelect.ImageKey = Resources.SImageKey;
            this.btn_RemoveSelect.Name = "btn_RemoveSelect";
            this.btn_RemoveSelect.UseVisualStyleBackColor = true;
            this.btn_RemoveSelect.Click += new EventHandler(this.btn_RemoveSelect_Click);
            // 
            // btn_MoveSelect
            // 
            resources.ApplyResources(this.btn_MoveSelect, "btn_MoveSelect");
            this.btn_MoveSelect.ImageKey = Resources.SImageKey;
            this.btn_MoveSelect.Name = "btn_MoveSelect";
            this.btn_MoveSelect.UseVisualStyleBackColor = true;
            this.btn_MoveSelect.Click += new EventHandler(this.btn_MoveSelect_Click);
            // 
            // lBox_Selected
            // 
            resources.ApplyResources(this.lBox_Selected, "lBox_Selected");
            this.lBox_Selected.FormattingEnabled = true;
            this.lBox_Selected.Name = "lBox_Selected";
            this.lBox_Selected.SelectionMode = SelectionMode.MultiExtended;
            // 
            // lBox_Available
            // 
            resources.ApplyResources(this.lBox_Available, "lBox_Available");
            this.lBox_Available.FormattingEnabled = true;
            this.lBox_Available.Name = "lBox_Available";
            this.lBox_Available.SelectionMode = SelectionMode.MultiExtended;
            // 
            // btn_Cancle
            // 
            resources.ApplyResources(this.btn_Cancle, "btn_Cancle");
            this.btn_Cancle.ImageKey = Resources.SImageKey;
            this.btn_Cancle.Name = "btn_Cancle";
            this.btn_Cancle.UseVisualStyleBackColor = true;
            this.btn_Cancle.Click += new EventHandler(this.btn_Cancle_Click);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.ImageKey = Resources.SImageKey;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // StatusConfigure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btn_Cancle);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StatusConfigure";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.StatusConfigure_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
