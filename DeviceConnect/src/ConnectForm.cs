/*
 * Hosts one device-settings form at a time inside the tab control, so only the selected tab holds
 * a live child form. The Selecting handler closes the current child before building the next one,
 * and cancels the tab switch if the child refuses to close. CurrForm is the single shared
 * reference that the tab handler, visibility sync and closing logic all act on. The Load handler
 * must run first, because the Selecting branches and CloseCurrForm use CurrForm without a null
 * check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace DeviceConnect
{
    public partial class ConnectForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// The embedded child form for the selected tab; it is null until the Load handler runs.
        /// </summary>
        private Form CurrForm;

        public bool ShowClose
        {
            set { this.pb_Exit.Visible = value; }
        }

        public bool ShowLine
        {
            set { this.pb_line.Visible = value; }
        }

        public bool ShowHeaderText
        {
            set { this.label1.Visible = value; }
        }

        public DockStyle FillTabControl
        {
            set 
            {this.tbc_devs.Dock=value;}
        }

        /// <summary>
        /// Removes PPS (index 5) first, then Sounder (index 1). Going in this order keeps index 5
        /// pointing at PPS, since removing index 1 first would shift every later page down by one.
        /// The tab control must hold at least six pages.
        /// </summary>
        public void DeleteTabControlItem()
        {
            this.tbc_devs.TabPages.RemoveAt(5);
            this.tbc_devs.TabPages.RemoveAt(1);
        }

        public ConnectForm()
        {
            this.InitializeComponent();
        }

        private void AntDev_Load(object sender, EventArgs e)
        {
            CurrForm = new GNSSForm();
            // A form must have TopLevel false before it can be added to another control's Controls
            // collection; WinForms throws otherwise.
            CurrForm.TopLevel = false;
            CurrForm.Dock = DockStyle.Fill;
            this.tabPage_Gnss.Controls.Add(CurrForm);
            CurrForm.Show();
            // Setting Parent to null takes the Attitude and Heading pages off the tab strip.
            this.tabPage_Attitude.Parent = null;
            this.tabPage_Heading.Parent = null;
        }

        /// <summary>
        /// On a modeless form, Close disposes it unless a Closing handler cancels. Still being
        /// alive afterwards therefore means the child refused, so the pending tab change is
        /// cancelled too.
        /// </summary>
        private bool CloseCurrForm(TabControlCancelEventArgs e)
        {
            CurrForm.Close();
            if (!CurrForm.IsDisposed)
            {
                e.Cancel = true;
                return false;
            }
            return true;
        }

        private void tabControl1_SelectedIndexChanged(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == tabPage_Gnss)
            {
                // If a GNSSForm is already shown, it is kept as it is rather than rebuilt.
                if (CurrForm.GetType() == typeof(GNSSForm) || !CloseCurrForm(e))
                    return;
                CurrForm = new GNSSForm();
                ((GNSSForm)CurrForm).TopLevel = false;
                ((GNSSForm)CurrForm).HideGNSSAntenna = false;
                CurrForm.Dock = DockStyle.Fill;
                e.TabPage.Controls.Add(CurrForm);
                CurrForm.Show();
            }
            else if(e.TabPage ==tabPage_PPS) 
            {
                if (CurrForm.GetType() == typeof(PPSNetForm) || !CloseCurrForm(e))
                    return;
                CurrForm = new PPSNetForm();
                ((PPSNetForm)CurrForm).TopLevel = false;
                CurrForm.Dock = DockStyle.Fill;            
                e.TabPage.Controls.Add(CurrForm);
                CurrForm.Show();
            }
            else if (e.TabPage == tabPage_Heading)
            {
                if (!CloseCurrForm(e))
                    return;
                CurrForm = new HeadingForm(HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceHeadingNet);
                ((HeadingForm)CurrForm).TopLevel = false;
                CurrForm.Dock = DockStyle.Fill;
                e.TabPage.Controls.Add(CurrForm);
                CurrForm.Show();
            }
            else if (e.TabPage == tabPage_Attitude)
            {              
                if (!CloseCurrForm(e))
                    return;
                CurrForm = new AttitudeForm(HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceAttitudeNet);
                ((AttitudeForm)CurrForm).TopLevel = false;
                CurrForm.Dock = DockStyle.Fill;
                e.TabPage.Controls.Add(CurrForm);
                CurrForm.Show();
            }
            else if (e.TabPage == tabPage_PRH)
            {
                // There is no type check here. A PRHForm left from the PRH2 tab is therefore
                // closed and replaced with one built on DevicePRH rather than DevicePRH2.
                if (!CloseCurrForm(e))
                    return;
                CurrForm = new PRHForm(HCollector.DataSturct.HiMaxSys.ProjectTask.DevicePRH);
                ((PRHForm)CurrForm).TopLevel = false;
                CurrForm.Dock = DockStyle.Fill;
                e.TabPage.Controls.Add(CurrForm);
                CurrForm.Show();
            }
            else if (e.TabPage == tabPage_PRH2)
            {
                if (!CloseCurrForm(e))
                    return;
                CurrForm = new PRHForm(HCollector.DataSturct.HiMaxSys.ProjectTask.DevicePRH2);
                ((PRHForm)CurrForm).TopLevel = false;
                CurrForm.Dock = DockStyle.Fill;
                e.TabPage.Controls.Add(CurrForm);
                CurrForm.Show();
            }
            else if (e.TabPage == tabPage_Sounder) 
            {
                if (CurrForm.GetType() == typeof(SounderForm) || !CloseCurrForm(e))
                    return;
                CurrForm = new SounderForm();
                ((SounderForm)CurrForm).TopLevel = false;
                CurrForm.Dock = DockStyle.Fill;
                e.TabPage.Controls.Add(CurrForm);
                CurrForm.Show();
            }
            else if (e.TabPage == tabPage_Integrated)
            {
                if (!CloseCurrForm(e))
                    return;
                CurrForm = new IntegratedForm(HCollector.DataSturct.HiMaxSys.ProjectTask.DeviceIntegrated);
                (CurrForm as IntegratedForm).TopLevel = false;
                CurrForm.Dock = DockStyle.Fill;
                e.TabPage.Controls.Add(CurrForm);
                CurrForm.Show();
            }
        }
 
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Keeps the embedded child's visibility matched to this form, since it has no window
            // of its own to hide.
            if(this.CurrForm!=null)
                CurrForm.Visible=this.Visible;
            base.OnVisibleChanged(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (CurrForm != null)
            {                
                // This form only closes if the child agrees to close. A child that cancels its own
                // closing keeps this form open as well.
                CurrForm.Close();
                if (!CurrForm.IsDisposed)
                    e.Cancel = true;
            }
            base.OnClosing(e);
        }

        private void PageMain_btn_Close_Click(object sender, EventArgs e)
        {
            // Owned forms close along with their owner, so closing the Owner also closes this
            // form.
            if (this.Owner != null)
                this.Owner.Close();
            else
                this.Close();
        }
    }
};
