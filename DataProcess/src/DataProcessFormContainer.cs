/*
 * Hosts three tool windows in a maximized form's docking container and links them: a sampling
 * window filling the center, a parameter window docked right and a chart window docked bottom.
 * Parameter-window events are routed to sampling-window methods (open, smooth, sample, save, GPS,
 * time search) and to chart-window methods (redraw, line jump). Points picked in the sampling
 * window become the chart window's selected point. Closing the host closes all three children, and
 * the sampling window's own close events unhook the links, dispose it and message the owner.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using SounderCollection;
using Collector;
using ControlLib;
using SurveyLib;
using Crom.Controls.Docking;


namespace DataProcess
{
    public class DataProcessFormContainer : Form
    {    
        private System.ComponentModel.IContainer components;
    
        private DockContainer dockContainer1;

        private SamplingForm samplingForm;
        private ParasSetForm parasSetFrom;
        private ChartWindowForm get_data_form;

        /// <summary>
        /// InitializeComponent must run first, because InitializeDockForms adds the child forms to
        /// dockContainer1, which InitializeComponent creates.
        /// </summary>
        public DataProcessFormContainer()
        {
            InitializeComponent();
            InitializeDockForms();
        }

        /// <summary>
        /// Builds the dock container from the form's resources with a gray background and adds it
        /// to the form while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataProcessFormContainer));
            this.dockContainer1 = new Crom.Controls.Docking.DockContainer();
            this.SuspendLayout();

            // dockContainer1
            // 
            this.dockContainer1.AccessibleDescription = null;
            this.dockContainer1.AccessibleName = null;
            resources.ApplyResources(this.dockContainer1, "dockContainer1");
            this.dockContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(118)))), ((int)(((byte)(118)))));
            this.dockContainer1.BackgroundImage = null;
            this.dockContainer1.Font = null;
            this.dockContainer1.Name = "dockContainer1";

            // DataProcessFormContainer
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;

            //  添加容器
            this.Controls.Add(this.dockContainer1);
            this.Font = null;
            this.Icon = null;
            this.Name = "DataProcessFormContainer";

            this.WindowState = FormWindowState.Maximized;

            this.ResumeLayout(false);    
        }

        /// <summary>
        /// Build order matters: the parameter window takes the sampling window's data set and
        /// sampling object, and the chart window must exist before its handlers and survey line
        /// manager are attached to the parameter window.
        /// </summary>
        private void InitializeDockForms()
        {
            Crom.Controls.Docking.DockableFormInfo dockableFormInfo1 = null;
            Crom.Controls.Docking.DockableFormInfo dockableFormInfo2 = null;
            Crom.Controls.Docking.DockableFormInfo dockableFormInfo3 = null;

            // samplingForm
            // 
            this.samplingForm = new SamplingForm();
            samplingForm.Bounds = new Rectangle(200, 100, 550, 650);
            this.samplingForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            // With TopLevel set to false the form can be hosted as a child inside the dock
            // container, because a top-level form cannot be added as a control.
            this.samplingForm.TopLevel = false;
            this.samplingForm.ShowIcon = false;

            /*add form to dockContainer*/
            dockableFormInfo1 = dockContainer1.Add(samplingForm, zAllowedDock.All, new Guid("{49653731-20F3-4d94-AF48-FD541DDE5D1B}"));//采样窗口

            dockContainer1.DockForm(dockableFormInfo1, DockStyle.Fill,
                Crom.Controls.Docking.zDockMode.InContainer);

            // 参数设置窗口
            // 
            this.parasSetFrom = new ParasSetForm(this.samplingForm.SamplingDataSet, this.samplingForm.SamplingCls);
            parasSetFrom.Bounds = new Rectangle(200, 100, 280, 490);
            this.parasSetFrom.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.parasSetFrom.TopLevel = false;
            this.parasSetFrom.ShowIcon = false;

            //关联文件处理消息
            this.parasSetFrom.FileOpen += new ParasSetForm.FileOpenOperation(this.samplingForm.btnOpenfile_Click);
            this.parasSetFrom.SentToSmooth += new ParasSetForm.SendToSmooth(this.samplingForm.btnSmooth_Click);

            //关联采样触发更新，触发模式1
            this.parasSetFrom.SentToSamping += new ParasSetForm.SendToSamping(this.samplingForm.btnSampling_Click);
            this.parasSetFrom.SaveData += new ParasSetForm.SaveDataOperation(this.samplingForm.saveResFile);

            this.parasSetFrom.GPSConditionChange+=new ParasSetForm.GPSConditionChangeEventHandler(this.samplingForm.GPSConditionChange);

            this.parasSetFrom.SearchTimeData+=new Action<System.DateTime>(this.samplingForm.SelectTimeData);

            dockableFormInfo2 = dockContainer1.Add(parasSetFrom, zAllowedDock.All, new Guid("{49653731-20F3-4d94-AF48-FD541DDE5D1B}"));//参数设置窗口

            // 数据选择窗口
            // 
            this.get_data_form = new ChartWindowForm();
            get_data_form.Bounds = new Rectangle(200, 100, 400, 150);
            this.get_data_form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.get_data_form.TopLevel = false;
            this.get_data_form.ShowIcon = false;

            this.parasSetFrom.RecordDisplayChanged += new System.EventHandler(this.get_data_form.View_RedrawEvent);

            // Hands the chart window's survey line manager to the parameter window.
            this.parasSetFrom.surveyLineManager = this.get_data_form.surveyLineManager;

            this.parasSetFrom.LinesGoto += new ParasSetForm.LineGoto ( this.get_data_form.LineGoto);

            dockableFormInfo3 = dockContainer1.Add(get_data_form, zAllowedDock.All, new Guid("{49653731-20F3-4d94-AF48-FD541DDE5D1B}"));//数据选择窗口

            // The chart window is docked at the bottom and the parameter window at the right, both
            // inside the container.
            dockContainer1.DockForm(dockableFormInfo3,
                System.Windows.Forms.DockStyle.Bottom,
                Crom.Controls.Docking.zDockMode.InContainer);

            dockContainer1.DockForm(dockableFormInfo2,
                System.Windows.Forms.DockStyle.Right,
                Crom.Controls.Docking.zDockMode.InContainer);

            // These two handlers tie the host's cleanup to the sampling window's closing and
            // closed events.
            this.samplingForm.FormClosing += new FormClosingEventHandler(SamplingForm_FormClosing);
            this.samplingForm.FormClosed += new FormClosedEventHandler(Form1_FormClosed);

/*For the chart Window's display*/

            samplingForm.PointSelected += new DepthControl.MouseDownEventHandle(PointSelectedHandler);
        }
        
        /// <summary>
        /// Builds a PointXY from the picked record's SampleB and SampleL. For example, SampleB 30.5
        /// and SampleL 120.2 give the point (30.5, 120.2), which is passed on only when the chart
        /// window exists.
        /// </summary>
        private void PointSelectedHandler(object sender, ProcessData e)
        {

            PointXY point = new PointXY(e.OriginalData.SampleB, e.OriginalData.SampleL); 

            if (get_data_form != null)
                get_data_form.SelectedPoint = point;
        }

        /// <summary>
        /// Unhooks the handlers that link the parameter and chart windows to the sampling window. A
        /// new delegate with the same target and method equals the one added, so it can be removed,
        /// and removing one that is absent does nothing.
        /// </summary>
        void SamplingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.parasSetFrom.FileOpen -= new ParasSetForm.FileOpenOperation(this.samplingForm.btnOpenfile_Click);
            this.parasSetFrom.SentToSmooth -= new ParasSetForm.SendToSmooth(this.samplingForm.btnSmooth_Click);
            this.parasSetFrom.SentToSamping -= new ParasSetForm.SendToSamping(this.samplingForm.btnSampling_Click);
            this.parasSetFrom.SentToSmooth -= new ParasSetForm.SendToSmooth(this.samplingForm.btnSmooth_Click);
            this.parasSetFrom.SentToSamping -= new ParasSetForm.SendToSamping(this.samplingForm.btnSampling_Click);
            this.parasSetFrom.RecordDisplayChanged -= new System.EventHandler(this.get_data_form.View_RedrawEvent);
            this.parasSetFrom.LinesGoto -= new ParasSetForm.LineGoto(this.get_data_form.LineGoto);
            this.samplingForm.PointSelected -= new DepthControl.MouseDownEventHandle(PointSelectedHandler);
        }

        /// <summary>
        /// Disposes the sampling window only if it is not already disposed, then sends message
        /// 0x720 to the owner. Owner must be set, or reading its Handle throws.
        /// </summary>
        void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!this.samplingForm.IsDisposed)
                this.samplingForm.Dispose();
            WindowsAPI.WinAPI.SendMessage(this.Owner.Handle, 0x720, 0, 0);
        }

        /// <summary>
        /// Closes each child window before the base handler runs, and the IsDisposed check skips
        /// the sampling window once it has been disposed.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (!samplingForm.IsDisposed)
                samplingForm.Close();
            parasSetFrom.Close();
            get_data_form.Close();
            
            base.OnClosing(e);
        }
        /// <summary>
        /// Disposes the component container only when disposing is true and it is non-null, then
        /// lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


    }
}
