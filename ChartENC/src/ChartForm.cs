/*
 * Hosts one embedded child form at a time inside a borderless window and swaps it when the user
 * changes tab or radio selection. On load, the MapENC function is checked through CurrentDog, the
 * shared MapManager is initialized from the last five bytes of the formatted DogNumber, and a
 * ChartListForm goes into the first tab; either failure shows a message and closes. The tab and
 * radio handlers share one sequence: return if the wanted type is already shown, close the current
 * child, stop if it is still undisposed, otherwise build the new child on the same MapManager and
 * embed it. m_SubForm is the state they all share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Mariner;
using HCollector.DataSturct;


namespace ChartENC
{
    public partial class ChartForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// One instance is passed to every child form, so each view uses the manager that Init
        /// configured.
        /// </summary>
        private MapManager m_MapManager;
        /// <summary>
        /// Null until ChartForm_Load succeeds; while null, the Selecting handler cancels every tab
        /// change.
        /// </summary>
        private Form m_SubForm;
        private Panel panel1;
        private TabControl tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Panel panel2;
        private PictureBox pictureBox_min;
        private PictureBox pictureBox_close;
        private Label label1;
        private PictureBox pictureBox4;
        private RadioButton radioButton_List;
        private RadioButton radioButton_CJ63;
        private RadioButton radioButton_S63;

        public ChartForm()
        {
            m_MapManager = new MapManager();
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Keeps the embedded child's visibility in step with this form.
            if (m_SubForm != null)
            {
                m_SubForm.Visible = this.Visible;
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing the child first lets it refuse: if it is still undisposed after Close, this
            // form's close is cancelled too.
            if (m_SubForm != null)
            {
                m_SubForm.Close();
                if (!m_SubForm.IsDisposed)
                {
                    e.Cancel = true;
                }
            }
            base.OnClosing(e);
        }

        private void ChartForm_Load(object sender, EventArgs e)
        {
            string strMsg = "";
            // A failed check shows strMsg and closes through Load_Radio, so the window does not
            // stay open without a child.
            if (!HCollector.DataSturct.HiMaxSys.CurrentDog.CheckFunction(HCollector.FunctionClass.FunctionItem.MapENC, ref strMsg))
            {
                MessageBox.Show(strMsg);
                Load_Radio(this, new EventArgs());
                return;
            }

            int proposedID = HCollector.DataSturct.HiMaxSys.CurrentDog.DogNumber;
            List<byte> listData = new List<byte>();
            // Only the trailing five bytes are kept: with 7 bytes, RemoveRange(0, 2) leaves bytes
            // 2 to 6; with five or fewer, nothing is removed.
            listData.AddRange(Collector.StringStream.GetBytes(proposedID.ToString("<dog-number-format>")));
            if (listData.Count > 5)
            {
                listData.RemoveRange(0, (listData.Count - 5));
            }

            // An Init failure shows the IniError resource and closes the same way as a failed
            // check.
            if (!m_MapManager.Init(listData.ToArray(), "<chart-init-key>"))
            {
                MessageBox.Show(global::ChartENC.Properties.Resources.IniError);
                Load_Radio(this, new EventArgs());
                return;
            }

            this.m_SubForm = new ChartListForm(m_MapManager);

            // 取消顶层窗口
            m_SubForm.TopLevel = false;
            // A Form can be added to another control's Controls only once TopLevel is false; this
            // list form goes into tabPage1 without being sized to panel1.
            this.tabPage1.Controls.Add(this.m_SubForm);
            this.m_SubForm.Show();
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (m_SubForm == null)
            {
                e.Cancel = true;
                return;
            }

            // The first tab expects a ChartListForm; if one is already shown, the switch goes
            // ahead unchanged.
            if (e.TabPage == tabPage1)
            {
                // 在第一个TabPage中，绑定ListForm
                if (m_SubForm.GetType() == typeof(ChartListForm))
                    return;

                m_SubForm.Close();
                if (!m_SubForm.IsDisposed)
                {
                    // The child refused to close, so the tab switch is cancelled and the tab and
                    // child stay matched.
                    e.Cancel = true;
                    return;
                }

                this.m_SubForm = new ChartListForm(m_MapManager);

                // 取消顶层窗口
                m_SubForm.TopLevel = false;
                this.tabPage1.Controls.Add(this.m_SubForm);
                this.m_SubForm.Show();
            }
            else if (e.TabPage == tabPage2)
            {
                // Any of the three second-tab forms counts as current, so returning to this tab
                // keeps whichever one the radio buttons chose.
                if (m_SubForm.GetType() == typeof(CJ63Form)
                    || m_SubForm.GetType() == typeof(S63Form)
                    || m_SubForm.GetType() == typeof(S57Form))
                    return;

                m_SubForm.Close();
                if (!m_SubForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }

                // The radio buttons pick the form; the designer checks S63 first, and S57Form is
                // built when List is checked.
                if (this.radioButton_CJ63.Checked == true)
                {
                    this.m_SubForm = new CJ63Form(m_MapManager);
                }
                else if (this.radioButton_S63.Checked == true)
                {
                    this.m_SubForm = new S63Form(m_MapManager);
                }
                else
                {
                    this.m_SubForm = new S57Form(m_MapManager);
                }

                // 取消顶层窗口
                m_SubForm.TopLevel = false;
                // Second-tab children fill the bordered panel1 rather than the whole tab.
                m_SubForm.Size = panel1.Size;
                this.panel1.Controls.Add(this.m_SubForm);
                this.m_SubForm.Show();
            }
        }

        private void Load_Form(object sender, EventArgs e)
        {
        }

        private void Load_Radio(object sender, EventArgs e)
        {
            // Closes the owner when there is one, otherwise this form; it is also the close
            // picture box's click handler.
            if (this.Owner != null)
            {
                this.Owner.Close();
            }
            else
            {
                this.Close();
            }
        }

        private void Rd_Check_S57(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button being cleared and for the one being set;
            // this guard acts only on the newly checked one.
            if (this.radioButton_List.Checked != true)
                return;

            if (m_SubForm.GetType() == typeof(S57Form))
                return;

            m_SubForm.Close();
            if (!m_SubForm.IsDisposed)
            {
                // The current child refused to close, so the button for the form still shown is
                // checked again; that handler then returns early because its form type is current.
                if (m_SubForm.GetType() == typeof(S63Form))
                    this.radioButton_S63.Checked = true;
                else if (m_SubForm.GetType() == typeof(CJ63Form))
                    this.radioButton_CJ63.Checked = true;
                return;
            }

            this.m_SubForm = new S57Form(m_MapManager);

            // 取消顶层窗口
            m_SubForm.TopLevel = false;
            m_SubForm.Size = panel1.Size;
            this.panel1.Controls.Add(this.m_SubForm);
            this.m_SubForm.Show();
        }

        private void RdCheck_Cj63(object sender, EventArgs e)
        {
            // Same sequence as Rd_Check_S57, targeting CJ63Form.
            if (this.radioButton_CJ63.Checked != true)
                return;

            if (m_SubForm.GetType() == typeof(CJ63Form))
                return;

            m_SubForm.Close();
            if (!m_SubForm.IsDisposed)
            {
                if (m_SubForm.GetType() == typeof(S63Form))
                    this.radioButton_S63.Checked = true;
                else if (m_SubForm.GetType() == typeof(S57Form))
                    this.radioButton_List.Checked = true;
                return;
            }

            this.m_SubForm = new CJ63Form(m_MapManager);

            // 取消顶层窗口
            m_SubForm.TopLevel = false;
            m_SubForm.Size = panel1.Size;
            this.panel1.Controls.Add(this.m_SubForm);
            this.m_SubForm.Show();
        }

        private void Rd_Check_S63(object sender, EventArgs e)
        {
            // Same sequence as Rd_Check_S57, targeting S63Form.
            if (this.radioButton_S63.Checked != true)
                return;

            if (m_SubForm.GetType() == typeof(S63Form))
                return;

            m_SubForm.Close();
            if (!m_SubForm.IsDisposed)
            {
                if (m_SubForm.GetType() == typeof(CJ63Form))
                    this.radioButton_CJ63.Checked = true;
                else if (m_SubForm.GetType() == typeof(S57Form))
                    this.radioButton_List.Checked = true;
                return;
            }

            this.m_SubForm = new S63Form(m_MapManager);

            // 取消顶层窗口
            m_SubForm.TopLevel = false;
            m_SubForm.Size = panel1.Size;
            this.panel1.Controls.Add(this.m_SubForm);
            this.m_SubForm.Show();
        }
    }
}
