/*
 * Shows cross-section profiles in a form made of stacked drawing panels. A SectionManager assigned
 * through the SectionManager property raises two events. A single current section is redrawn in
 * the main drawViewer panel, and the status bar shows its label. A checked batch of sections
 * rebuilds the whole panel list, with up to five new panels under the main one. Toolbar buttons
 * add, remove and reorder panels in drawViewerList, and zoom the main panel only.
 */
using HCollector.Controls;
using ResultView.FunctionClass;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ResultView.Controls
{
    public class SectionForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created once with the form and reused for its whole life. Section changes and both zoom
        /// buttons always target this instance, and it is re-added to drawViewerList after every
        /// batch clear.
        /// </summary>
        private HCollector.Controls.DrawViewer drawViewer = new HCollector.Controls.DrawViewer();
        /// <summary>
        /// The source of both section events. The form only reads from it through the handlers
        /// attached in the setter.
        /// </summary>
        private ResultView.FunctionClass.SectionManager sectionManager;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripPanel toolStripPanel1;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton addViewerBottomButton;
        private System.Windows.Forms.ToolStripButton addViewerFillButton;
        private System.Windows.Forms.ToolStripButton removeViewerButton;
        private System.Windows.Forms.ToolStripButton moveViewerUpButton;
        private System.Windows.Forms.ToolStripButton moveViewerDownButton;
        /// <summary>
        /// Holds every panel, including drawViewer. It is created in InitializeComponent, so
        /// nothing may use it before that call has run.
        /// </summary>
        private HCollector.Controls.DrawViewerList drawViewerList;
        private System.Windows.Forms.StatusStrip statusStrip;
        /// <summary>
        /// After each current-section change it holds the Lable of the last SectionBaseStruct
        /// received. Until then it shows the designer's placeholder text.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel physicalPositionStatusLabel;
        private System.Windows.Forms.ToolStripButton zoomOutButton;
        private System.Windows.Forms.ToolStripButton zoomInButton;

        /// <summary>
        /// The getter returns whatever was last assigned, including null. Assigning null subscribes
        /// to nothing.
        /// </summary>
        public ResultView.FunctionClass.SectionManager SectionManager
        {
            get
            {
                return sectionManager;
            }
            set
            {
                sectionManager = value;
                // Handlers are attached only here and are never detached. Setting the property
                // twice, even to the same manager, adds a second subscription and runs each
                // handler twice. A replaced manager keeps calling into this form.
                if (sectionManager != null)
                {
                    sectionManager.OnCurrentSectionChange += OnCurrentSectionChangeHandler;
                    sectionManager.OnCheckSection += OnCheckSectionHandler;
                }
            }
        }
        public SectionForm()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent because drawViewerList is created there. The
            // main panel is added with DockStyle.Fill, so it takes the space the toolbar and
            // status bar leave.
            this.AddMainViewer();
        }
        /// <summary>
        /// The new panel has no data. It is docked at the bottom of drawViewerList, and the next
        /// batch clears it.
        /// </summary>
        private void addViewerBottomButton_Click(object sender, EventArgs e)
        {
            DrawViewer viewer = new DrawViewer();
            drawViewerList.AddViewer(viewer, DockStyle.Bottom);
        }
        /// <summary>
        /// Same as the bottom button, but the empty panel is docked with DockStyle.Fill.
        /// </summary>
        private void addViewerFillButton_Click(object sender, EventArgs e)
        {
            DrawViewer viewer = new DrawViewer();
            drawViewerList.AddViewer(viewer, DockStyle.Fill);
        }
        private void removeViewerButton_Click(object sender, EventArgs e)
        {
            // The button acts on whichever panel drawViewerList treats as current. At design time
            // CurrentViewer is null.
            drawViewerList.RemoveViewer(drawViewerList.CurrentViewer);
        }
        /// <summary>
        /// The -1 and +1 offsets are passed straight to ChangeViewerIndex. Range handling at the
        /// first and last positions is left to drawViewerList.
        /// </summary>
        private void moveViewerUpButton_Click(object sender, EventArgs e)
        {
            drawViewerList.ChangeViewerIndex(drawViewerList.CurrentViewer, -1);
        }
        private void moveViewerDownButton_Click(object sender, EventArgs e)
        {
            drawViewerList.ChangeViewerIndex(drawViewerList.CurrentViewer, 1);
        }
        private void zoomOutButton_Click(object sender, EventArgs e)
        {
            // Both zoom buttons act only on drawViewer, never on the panels added for a batch.
            DrawViewer viewer = drawViewer;
            // The vertical scale is multiplied, so repeated clicks grow or shrink it
            // geometrically. Zooming out then in gives 0.9 × 1.2 = 1.08, not the starting scale. A
            // scale of zero stays zero.
            viewer.VScale = viewer.VScale * 0.9;
        }
        private void zoomInButton_Click(object sender, EventArgs e)
        {
            DrawViewer viewer = drawViewer;
            // Starting from 1.0, two clicks give 1.2, then 1.44.
            viewer.VScale = viewer.VScale * 1.2;
        }
        /// <summary>
        /// Only forwards the event. The null and type checks happen in SectionChange.
        /// </summary>
        private void OnCurrentSectionChangeHandler(ResultView.FunctionClass.Section section)
        {
            SectionChange(section);
        }
        private void OnCheckSectionHandler(ResultView.FunctionClass.Section[] sections)
        {
            // Every panel is cleared first, so a new batch replaces what was shown before rather
            // than adding to it. That includes the main panel holding drawViewer, which is added
            // back straight away so section changes and zoom stay visible.
            drawViewerList.RemoveAllViewer();
            this.AddMainViewer();
            // Each index i gets its own new DrawViewer, so drawViewer itself is not changed by a
            // batch.
            for (int i = 0; i < sections.Length; i++)
            {
                // At most five sections are drawn, at indices 0 to 4. Any sections after the fifth
                // are dropped without notice.
                if (i > 4)
                {
                    return;
                }
                ResultView.FunctionClass.SectionBaseStruct sectionBase = sections[i] as ResultView.FunctionClass.SectionBaseStruct;
                // A section that is not a SectionBaseStruct gets no panel, but its index is still
                // used up. If section 0 is skipped, no panel is added with DockStyle.Fill.
                if (sectionBase == null)
                {
                    continue;
                }
                // Each Datas entry becomes a point with Milleage as X and Height as Y, both
                // converted to float, in enumeration order. An empty Datas gives an empty array.
                List<System.Drawing.PointF> profilePoints = new List<System.Drawing.PointF>();
                foreach (ResultView.FunctionClass.SectionDataStruct sectionDataStruct in sectionBase.Datas)
                {
                    System.Drawing.PointF item = new System.Drawing.PointF((float)sectionDataStruct.Milleage, (float)sectionDataStruct.Height);
                    profilePoints.Add(item);
                }
                // The Channel entries are converted the same way. They form the second, blue
                // series.
                List<System.Drawing.PointF> channelPoints = new List<System.Drawing.PointF>();
                foreach (ResultView.FunctionClass.SectionDataStruct sectionDataStruct2 in sectionBase.Channel)
                {
                    System.Drawing.PointF item2 = new System.Drawing.PointF((float)sectionDataStruct2.Milleage, (float)sectionDataStruct2.Height);
                    channelPoints.Add(item2);
                }
                // XYReverse is set on the new panel before its data is loaded. SectionChange sets
                // it on drawViewer after loading.
                DrawViewer viewer = new DrawViewer();
                viewer.CoordMode = HCollector.Controls.CoordModeType.XYReverse;
                viewer.SetDisplayData(profilePoints.ToArray(), System.Drawing.Color.Black, sectionBase.Lable);
                // The string is the series name shown next to the Channel points. SectionChange
                // uses the same string.
                DisplayDataStruct value = new DisplayDataStruct("基准线", channelPoints.ToArray(), System.Drawing.Color.Blue);
                viewer.AddDisplayData(value);
                // Only the first section fills the remaining space. Each later one is docked at
                // the bottom, so the panels stack under it.
                if (i != 0)
                {
                    drawViewerList.AddViewer(viewer, DockStyle.Bottom);
                }
                else
                {
                    drawViewerList.AddViewer(viewer, DockStyle.Fill);
                }
            }
        }
        /// <summary>
        /// Called by the constructor and after each RemoveAllViewer. It always adds the same
        /// drawViewer instance with DockStyle.Fill.
        /// </summary>
        private void AddMainViewer()
        {
            drawViewerList.AddViewer(drawViewer, DockStyle.Fill);
        }
        /// <summary>
        /// This redraws only the main panel. Points are (Milleage, Height) in data order, and an
        /// empty list gives an empty curve. A section that is not a SectionBaseStruct leaves the
        /// chart and the status label unchanged.
        /// </summary>
        private void SectionChange(ResultView.FunctionClass.Section section)
        {
            // A null section also fails the as-cast and returns here.
            ResultView.FunctionClass.SectionBaseStruct sectionBase = section as ResultView.FunctionClass.SectionBaseStruct;
            if (sectionBase == null)
            {
                return;
            }
            List<System.Drawing.PointF> profilePoints = new List<System.Drawing.PointF>();
            foreach (ResultView.FunctionClass.SectionDataStruct sectionDataStruct in sectionBase.Datas)
            {
                System.Drawing.PointF item = new System.Drawing.PointF((float)sectionDataStruct.Milleage, (float)sectionDataStruct.Height);
                profilePoints.Add(item);
            }
            List<System.Drawing.PointF> channelPoints = new List<System.Drawing.PointF>();
            foreach (ResultView.FunctionClass.SectionDataStruct sectionDataStruct2 in sectionBase.Channel)
            {
                System.Drawing.PointF item2 = new System.Drawing.PointF((float)sectionDataStruct2.Milleage, (float)sectionDataStruct2.Height);
                channelPoints.Add(item2);
            }
            // SetDisplayData comes before AddDisplayData, so the reference line is added after the
            // profile. The status label is set from the same Lable as the chart title.
            drawViewer.SetDisplayData(profilePoints.ToArray(), System.Drawing.Color.Black, sectionBase.Lable);
            drawViewer.CoordMode = HCollector.Controls.CoordModeType.XYReverse;
            DisplayDataStruct value = new DisplayDataStruct("基准线", channelPoints.ToArray(), System.Drawing.Color.Blue);
            drawViewer.AddDisplayData(value);
            physicalPositionStatusLabel.Text = sectionBase.Lable;
        }
        /// <summary>
        /// Disposes the designer container only when called from Dispose(). Disposal of the
        /// controls themselves is left to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the toolbar, status bar and panel list. drawViewerList is added to Controls
        /// first, so WinForms docks the later-added status strip and top tool panel to their edges
        /// first, and the Fill-docked list takes the space between them. The four text buttons load
        /// images but show only their text. Both zoom buttons show only their images.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SectionForm));
            this.toolStripPanel1 = new System.Windows.Forms.ToolStripPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.addViewerBottomButton = new System.Windows.Forms.ToolStripButton();
            this.addViewerFillButton = new System.Windows.Forms.ToolStripButton();
            this.removeViewerButton = new System.Windows.Forms.ToolStripButton();
            this.moveViewerUpButton = new System.Windows.Forms.ToolStripButton();
            this.moveViewerDownButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.zoomInButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.physicalPositionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.drawViewerList = new HCollector.Controls.DrawViewerList();
            this.toolStripPanel1.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripPanel1
            // 
            this.toolStripPanel1.Controls.Add(this.toolStrip);
            this.toolStripPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStripPanel1.Location = new System.Drawing.Point(0, 0);
            this.toolStripPanel1.Name = "toolStripPanel1";
            this.toolStripPanel1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel1.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.toolStripPanel1.Size = new System.Drawing.Size(785, 25);
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.addViewerBottomButton,
                this.addViewerFillButton,
                this.removeViewerButton,
                this.moveViewerUpButton,
                this.moveViewerDownButton,
                this.zoomOutButton,
                this.zoomInButton
            });
            this.toolStrip.Location = new System.Drawing.Point(3, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(245, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // addViewerBottomButton
            // 
            this.addViewerBottomButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addViewerBottomButton.Image = ((System.Drawing.Image)(resources.GetObject("addViewerBottomButton.Image")));
            this.addViewerBottomButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addViewerBottomButton.Name = "addViewerBottomButton";
            this.addViewerBottomButton.Size = new System.Drawing.Size(36, 22);
            this.addViewerBottomButton.Text = "Add";
            this.addViewerBottomButton.Click += new System.EventHandler(this.addViewerBottomButton_Click);
            // 
            // addViewerFillButton
            // 
            this.addViewerFillButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addViewerFillButton.Image = ((System.Drawing.Image)(resources.GetObject("addViewerFillButton.Image")));
            this.addViewerFillButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addViewerFillButton.Name = "addViewerFillButton";
            this.addViewerFillButton.Size = new System.Drawing.Size(43, 22);
            this.addViewerFillButton.Text = "Insert";
            this.addViewerFillButton.Click += new System.EventHandler(this.addViewerFillButton_Click);
            // 
            // removeViewerButton
            // 
            this.removeViewerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.removeViewerButton.Image = ((System.Drawing.Image)(resources.GetObject("removeViewerButton.Image")));
            this.removeViewerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeViewerButton.Name = "removeViewerButton";
            this.removeViewerButton.Size = new System.Drawing.Size(36, 22);
            this.removeViewerButton.Text = "Del";
            this.removeViewerButton.Click += new System.EventHandler(this.removeViewerButton_Click);
            // 
            // moveViewerUpButton
            // 
            this.moveViewerUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.moveViewerUpButton.Image = ((System.Drawing.Image)(resources.GetObject("moveViewerUpButton.Image")));
            this.moveViewerUpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveViewerUpButton.Name = "moveViewerUpButton";
            this.moveViewerUpButton.Size = new System.Drawing.Size(36, 22);
            this.moveViewerUpButton.Text = "Up";
            this.moveViewerUpButton.Click += new System.EventHandler(this.moveViewerUpButton_Click);
            // 
            // moveViewerDownButton
            // 
            this.moveViewerDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.moveViewerDownButton.Image = ((System.Drawing.Image)(resources.GetObject("moveViewerDownButton.Image")));
            this.moveViewerDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveViewerDownButton.Name = "moveViewerDownButton";
            this.moveViewerDownButton.Size = new System.Drawing.Size(36, 22);
            this.moveViewerDownButton.Text = "Down";
            this.moveViewerDownButton.Click += new System.EventHandler(this.moveViewerDownButton_Click);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOutButton.Image = ((System.Drawing.Image)(resources.GetObject("zoomOutButton.Image")));
            this.zoomOutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.Size = new System.Drawing.Size(23, 22);
            this.zoomOutButton.Text = "zoomOutButton";
            this.zoomOutButton.Click += new System.EventHandler(this.zoomOutButton_Click);
            // 
            // zoomInButton
            // 
            this.zoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInButton.Image = ((System.Drawing.Image)(resources.GetObject("zoomInButton.Image")));
            this.zoomInButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.Size = new System.Drawing.Size(23, 22);
            this.zoomInButton.Text = "zoomInButton";
            this.zoomInButton.Click += new System.EventHandler(this.zoomInButton_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.physicalPositionStatusLabel
            });
            this.statusStrip.Location = new System.Drawing.Point(0, 708);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(785, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip";
            // 
            // physicalPositionStatusLabel
            // 
            this.physicalPositionStatusLabel.Name = "physicalPositionStatusLabel";
            this.physicalPositionStatusLabel.Size = new System.Drawing.Size(131, 17);
            this.physicalPositionStatusLabel.Text = "physicalPositionStatusLabel";
            // 
            // drawViewerList
            // 
            this.drawViewerList.BackColor = System.Drawing.SystemColors.Control;
            this.drawViewerList.CurrentViewer = null;
            this.drawViewerList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawViewerList.Location = new System.Drawing.Point(0, 25);
            this.drawViewerList.Name = "drawViewerList";
            this.drawViewerList.Size = new System.Drawing.Size(785, 683);
            this.drawViewerList.TabIndex = 0;
            // 
            // SectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 730);
            this.Controls.Add(this.drawViewerList);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStripPanel1);
            this.Name = "SectionForm";
            this.Text = "SectionForm";
            this.toolStripPanel1.ResumeLayout(false);
            this.toolStripPanel1.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
