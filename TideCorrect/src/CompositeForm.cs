/*
 * Lists the .res files in a TideTimeSerialCorrect folder beside the current project, lets the user
 * check some of them, and writes a tide correction value into every point of each checked file
 * using one of three methods. On load the list is filled and a station-picking subform is embedded
 * in formPanel. Changing the method combo swaps that embedded subform. The correct button casts
 * CurrentForm to the subform type for the selected index, reads the user's choice from it, then
 * rereads, corrects and rewrites each checked file. The status column and hintText report the
 * result for each file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Collector;
using HCollector;
using HCollector.DataSturct;
using SCollector;
using SCollector.FunctionClass;
using TideCorrect.FunctionClass;

namespace TideCorrect
{
    /// <summary>
    /// Borderless form with no taskbar entry whose list, method combo and embedded subform work
    /// together through the shared CurrentForm field.
    /// </summary>
    public class CompositeForm : Form
    {
        /// <summary>
        /// Supplies TideFiles to the station subform and TideAreas to the area subform.
        /// </summary>
        private TideManager Manager;
        /// <summary>
        /// The embedded subform. Its runtime type must match tideCorrectType.SelectedIndex, because
        /// TideCorrectButton casts it by that index.
        /// </summary>
        private Form CurrentForm;

        private IContainer components;
        private Panel mainPanel;
        /// <summary>
        /// Check-box list with name, status and time-range columns. Each item's Tag holds the full
        /// path of its .res file.
        /// </summary>
        private ListView resFilesListView;
        private Button correctButton;
        private ColumnHeader fileNameColumnHeader;
        private ColumnHeader stateColumnHeader;
        private ColumnHeader timeColumnHeader;
        private Label tideCorrectTypeLabel;
        /// <summary>
        /// Selected index picks the method: 0 multi-station, 1 area, 2 fixed value. Every switch in
        /// this class depends on this order.
        /// </summary>
        private ComboBox tideCorrectType;
        private LinkLabel selectAllLinkLabel;
        private LinkLabel antiSelectLinkLabel;
        private LinkLabel selectNoneLinkLabel;
        /// <summary>
        /// Read-only box that shows a per-mode hint and, after a run, the correction summary.
        /// </summary>
        private TextBox hintText;
        /// <summary>
        /// Host panel for the method-specific subform held in CurrentForm.
        /// </summary>
        private Panel formPanel;

        /// <summary>
        /// InitializeComponent must run first so that resFilesListView exists before its sorter is
        /// assigned.
        /// </summary>
        public CompositeForm(TideManager manager)
        {
            InitializeComponent();
            Manager = manager;
            // The Sort call at the end of the Load handler uses this comparer.
            resFilesListView.ListViewItemSorter = new Comparers.ListViewItemSorter();
        }

        /// <summary>
        /// Load handler, wired in InitializeComponent. It embeds the station subform, then adds one
        /// row for each .res file whose header and body both read and whose body has at least one
        /// point.
        /// </summary>
        private void ResFilesListViewDouble(object sender, EventArgs e)
        {
            // CurrentForm is still null here, so the SelectedIndexChanged this raises returns
            // early. The station subform is therefore created directly below instead of by that
            // handler.
            tideCorrectType.SelectedIndex = 0;
            CurrentForm = new Controls.TideStationsFrm(Manager.TideFiles);
            // A Form must stop being top-level before it can be added to another control's
            // Controls collection.
            CurrentForm.TopLevel = false;
            formPanel.Controls.Add(CurrentForm);
            CurrentForm.Show();

            // The folder must exist at load time, because DirectoryInfo.GetFiles throws for a
            // missing directory.
            DirectoryInfo Dir = new DirectoryInfo(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\TideTimeSerialCorrect");
            FileInfo[] Files = Dir.GetFiles("*.res");
            foreach(FileInfo res in Files)
            {
                // The header supplies the correction status and the start time. If it cannot be
                // read, the file is skipped with no row.
                ResFileInfo TemResFileInfo = ProjectMapFileEx.ReadResFileHead(res.FullName);
                if (TemResFileInfo == null)
                {
                    continue;
                }
                ListViewItem Item = new ListViewItem(Path.GetFileNameWithoutExtension(res.Name));
                Item.SubItems.Add(TemResFileInfo.bTideCorrect?Properties.Resources.Finish:Properties.Resources.NotFinish);
                // The whole file is read only to get the time of its last point. Unreadable or
                // empty files are left out, even though their item was already built.
                ResFileInfo ResFile = ProjectMapFileEx.ReadResFile(res.FullName);
                DateTime TemTime;
                if (ResFile == null)
                {
                    continue;
                }
                if (ResFile.Points.Length == 0)
                {
                    continue;
                }
                TemTime = ResFile.Points[ResFile.Points.Length-1].OrgData.Time;

                // The time column shows "start ~ end": the header's RecordTime, then the last
                // point's time converted by Units.ToDateTime.
                Item.SubItems.Add(TemResFileInfo.RecordTime + " ~ " + Units.ToDateTime(TemTime));
                // TideCorrectButton rereads the file from this path.
                Item.Tag= res.FullName;

                resFilesListView.Items.Add(Item);
            }
            resFilesListView.Sort();
        }

        /// <summary>
        /// Click handler for the correct button. For each checked file it rereads the file, fills
        /// every point's TideCorrect, sets bTideCorrect and writes the whole file back. SubItems[1]
        /// is the status column.
        /// </summary>
        private void TideCorrectButton(object sender, EventArgs e)
        {
            // With nothing checked, the handler returns without touching hintText.
            if (resFilesListView.CheckedItems.Count == 0)
                return;
            switch (tideCorrectType.SelectedIndex)
            {
                case 0:
                    //多站校正
                    TideFile[] SelectedTideFiles = ((Controls.TideStationsFrm)CurrentForm).SelectedTideStations;
                    // With no station selected, the handler returns without processing anything or
                    // updating hintText.
                    if (SelectedTideFiles.Length < 1)
                        return;
                    string StationMessage = Properties.Resources.Correcting + "\r\n";
                    foreach (int x in Enumerable.Range(0, resFilesListView.CheckedItems.Count))
                    {
                        string FileName = (string)resFilesListView.CheckedItems[x].Tag;
                        ResFileInfo ResFile = ProjectMapFileEx.ReadResFile(FileName);
                        if (ResFile == null)
                        {
                            resFilesListView.CheckedItems[x].SubItems[1].Text = Properties.Resources.CorrectError;
                            continue;
                        }
                        ResPointData[] ResPoints = ResFile.Points;
                        bool Success = true;
                        // The first point that fails stops this file. Points changed before that
                        // stay in memory only, because the write below is skipped.
                        foreach (int TemTideFileIndex in Enumerable.Range(0, ResPoints.Length))
                        {
                            CorrectPointInfo TemCorrectPointInfo = new CorrectPointInfo();
                            TemCorrectPointInfo.Time = ResPoints[TemTideFileIndex].OrgData.Time;
                            // PointXY is built north first, then east. The same order is used in
                            // all three methods.
                            TemCorrectPointInfo.Position = new PointXY(ResPoints[TemTideFileIndex].OrgData.SampleNorth, ResPoints[TemTideFileIndex].OrgData.SampleEast);
                            // On success, MultiStations leaves the result in CorrectValue through
                            // the ref parameter.
                            if (TideCorrectMethods.MultiStations(SelectedTideFiles, ref TemCorrectPointInfo))
                                ResPoints[TemTideFileIndex].TideCorrect = TemCorrectPointInfo.CorrectValue;
                            else
                            {
                                StationMessage += Properties.Resources.CorrectError + " " + Path.GetFileNameWithoutExtension(FileName) + ": " + Properties.Resources.CalculateError + "\r\n";
                                Success = false;
                                break;
                            }
                        }
                        if (!Success)
                        {
                            resFilesListView.CheckedItems[x].SubItems[1].Text = Properties.Resources.CorrectError;
                            continue;
                        }
                        // Points is the same array that was edited in place. Setting the flag
                        // marks the file as corrected in its header on the next load.
                        ResFile.bTideCorrect = true;
                        ResFile.Points = ResPoints;
                        if (ProjectMapFileEx.WriteResFile(FileName, ResFile))
                            resFilesListView.CheckedItems[x].SubItems[1].Text = Properties.Resources.CorrectSucceed;
                        else
                            resFilesListView.CheckedItems[x].SubItems[1].Text = Properties.Resources.CorrectError;
                    }
                    // The summary lists only calculation failures. Read and write failures show
                    // only in the status column.
                    hintText.Text = StationMessage + Properties.Resources.CorrectFinish + "\r\n";
                    break;
                case 1:
                    //区域校正
                    TideArea[] SelectedTideAreas = ((Controls.TideAreasFrm)CurrentForm).SelectedAreas;
                    string AreaMessage = Properties.Resources.Correcting + "\r\n";
                    foreach (int i in Enumerable.Range(0, resFilesListView.CheckedItems.Count))
                    {
                        string FileName = (string)resFilesListView.CheckedItems[i].Tag;
                        ResFileInfo ResFile = ProjectMapFileEx.ReadResFile(FileName);
                        if (ResFile == null)
                        {
                            resFilesListView.CheckedItems[i].SubItems[1].Text = Properties.Resources.CorrectError;
                            continue;
                        }
                        ResPointData[] ResPoints = ResFile.Points;
                        bool Success = true;
                        foreach (int index in Enumerable.Range(0, ResPoints.Length))
                        {
                            CorrectPointInfo TemCorrectPoint = new CorrectPointInfo();
                            TemCorrectPoint.Time = ResPoints[index].OrgData.Time;
                            TemCorrectPoint.Position = new PointXY(ResPoints[index].OrgData.SampleNorth, ResPoints[index].OrgData.SampleEast);
                            TideArea TemModel = null;
                            // Selected areas are tried in order, and the first match wins. A
                            // MultiStation-model area matches any position. Example: with areas [A
                            // not containing the point, B MultiStation], B is used. With [B, A], B
                            // is used even where A contains the point.
                            foreach (TideArea Model in SelectedTideAreas)
                            {
                                if (Model.Model == AreaModel.MultiStation)
                                {
                                    TemModel = Model;
                                    break;
                                }
                                if (Model.Contain(TemCorrectPoint.Position))
                                {
                                    TemModel = Model;
                                    break;
                                }
                            }
                            // No area covers this point, so the file is abandoned with a
                            // BiasCorrectError line.
                            if (TemModel == null)
                            {
                                AreaMessage += Properties.Resources.CorrectError + " " + Path.GetFileNameWithoutExtension(FileName) + ": " + Properties.Resources.BiasCorrectError + "\r\n";
                                Success = false;
                                break;
                            }
                            // AreaCorrect reports failure through its return value and fills
                            // CorrectValue through ref.
                            if (TideCorrectMethods.AreaCorrect(TemModel, ref TemCorrectPoint))
                                ResPoints[index].TideCorrect = TemCorrectPoint.CorrectValue;
                            else
                            {
                                AreaMessage += Properties.Resources.CorrectError + " " + Path.GetFileNameWithoutExtension(FileName) + ": " + Properties.Resources.CalculateError + "\r\n";
                                Success = false;
                                break;
                            }
                        }
                        if (!Success)
                        {
                            resFilesListView.CheckedItems[i].SubItems[1].Text = Properties.Resources.CorrectError;
                            continue;
                        }
                        ResFile.bTideCorrect = true;
                        ResFile.Points = ResPoints;
                        if (ProjectMapFileEx.WriteResFile(FileName, ResFile))
                            resFilesListView.CheckedItems[i].SubItems[1].Text = Properties.Resources.CorrectSucceed;
                        else
                            resFilesListView.CheckedItems[i].SubItems[1].Text = Properties.Resources.CorrectError;
                    }
                    hintText.Text = AreaMessage + Properties.Resources.CorrectFinish + "\r\n";
                    break;
                case 2:
                    // Read once, so every checked file gets the same fixed value.
                    double FixValue = ((Controls.FixTideFrm)CurrentForm).FixTideValue;
                    string FixMessage = Properties.Resources.Correcting + "\r\n";
                    foreach (int i in Enumerable.Range(0, resFilesListView.CheckedItems.Count))
                    {
                        string FileName = (string)resFilesListView.CheckedItems[i].Tag;
                        ResFileInfo ResFile = ProjectMapFileEx.ReadResFile(FileName);
                        if (ResFile == null)
                        {
                            resFilesListView.CheckedItems[i].SubItems[1].Text = Properties.Resources.CorrectError;
                            continue;
                        }
                        ResPointData[] ResPoints = ResFile.Points;
                        // The fixed method has no per-point failure path, so every readable checked file is
                        // written. Only a failed write marks an item as an error.
                        foreach (int index in Enumerable.Range(0, ResPoints.Length))
                        {
                            CorrectPointInfo TemCorrectPoint = new CorrectPointInfo();
                            TemCorrectPoint.Time = ResPoints[index].OrgData.Time;
                            TemCorrectPoint.Position = new PointXY(ResPoints[index].OrgData.SampleNorth, ResPoints[index].OrgData.SampleEast);
                            TideCorrectMethods.FixCorrect(FixValue, ref TemCorrectPoint);
                            ResPoints[index].TideCorrect = TemCorrectPoint.CorrectValue;
                        }
                        ResFile.bTideCorrect = true;
                        ResFile.Points = ResPoints;
                        if (ProjectMapFileEx.WriteResFile(FileName, ResFile))
                            resFilesListView.CheckedItems[i].SubItems[1].Text = Properties.Resources.CorrectSucceed;
                        else
                            resFilesListView.CheckedItems[i].SubItems[1].Text = Properties.Resources.CorrectError;
                    }

                    // No errors are added to this message, so it only brackets the run with start
                    // and finish text.
                    hintText.Text = FixMessage + Properties.Resources.CorrectFinish + "\r\n";
                    break;
            }
        }

        /// <summary>
        /// Checks every row.
        /// </summary>
        private void selectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int LinkIndex;
            for (LinkIndex = 0; LinkIndex < resFilesListView.Items.Count; LinkIndex++)
            {
                resFilesListView.Items[LinkIndex].Checked = true;

            }
        }

        /// <summary>
        /// Inverts each row's check state.
        /// </summary>
        private void AntiSelectLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (int fileIndex in Enumerable.Range(0, resFilesListView.Items.Count))
            {
                if (resFilesListView.Items[fileIndex].Checked)
                    resFilesListView.Items[fileIndex].Checked = false;
                else
                    resFilesListView.Items[fileIndex].Checked = true;
            }
        }

        /// <summary>
        /// Unchecks every row.
        /// </summary>
        private void selectNoneLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (int fileIndex in Enumerable.Range(0, resFilesListView.Items.Count))
            {
                resFilesListView.Items[fileIndex].Checked = false;
            }
        }

        /// <summary>
        /// Swaps the embedded subform to match the chosen method. The guard skips this until the
        /// Load handler has created the first subform.
        /// </summary>
        private void tideCorrectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentForm == null)
                return;
            switch (tideCorrectType.SelectedIndex)
            {
                case 0:
                    // The old subform is closed and replaced only when its type differs.
                    // Reselecting the current mode keeps the user's choices and only resets the
                    // hint.
                    if (CurrentForm.GetType() != typeof(Controls.TideStationsFrm))
                    {
                        CurrentForm.Close();
                        CurrentForm = new Controls.TideStationsFrm(Manager.TideFiles);
                        CurrentForm.TopLevel = false;
                        formPanel.Controls.Add(CurrentForm);
                        CurrentForm.Show();
                    }
                    hintText.Text = Properties.Resources.SelectTide;
                    break;
                case 1:
                    if (CurrentForm.GetType() != typeof(Controls.TideAreasFrm))
                    {
                        CurrentForm.Close();
                        CurrentForm = new Controls.TideAreasFrm(Manager.TideAreas);
                        CurrentForm.TopLevel = false;
                        formPanel.Controls.Add(CurrentForm);
                        CurrentForm.Show();
                    }
                    hintText.Text = Properties.Resources.SelectModel;
                    break;
                // Any index other than 0 or 1 gets the fixed-value subform. The combo holds three
                // items, so this case is index 2.
                default:
                    if (CurrentForm.GetType() != typeof(Controls.FixTideFrm))
                    {
                        CurrentForm.Close();
                        CurrentForm = new Controls.FixTideFrm();
                        CurrentForm.TopLevel = false;
                        formPanel.Controls.Add(CurrentForm);
                        CurrentForm.Show();
                    }
                    hintText.Text = Properties.Resources.CustomTime;
                    break;
            }
        }

        private void CompositeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Releases the components container, when there is one, before the base form cleans up its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Texts and positions come from the form's resources. The combo's three
        /// items must stay in the order that the switch statements expect, and Load and Click are
        /// wired here to ResFilesListViewDouble and TideCorrectButton.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CompositeForm));
            this.mainPanel = new Panel();
            this.antiSelectLinkLabel = new LinkLabel();
            this.correctButton = new Button();
            this.selectNoneLinkLabel = new LinkLabel();
            this.selectAllLinkLabel = new LinkLabel();
            this.hintText = new TextBox();
            this.resFilesListView = new ListView();
            this.fileNameColumnHeader = new ColumnHeader();
            this.stateColumnHeader = new ColumnHeader();
            this.timeColumnHeader = new ColumnHeader();
            this.formPanel = new Panel();
            this.tideCorrectTypeLabel = new Label();
            this.tideCorrectType = new ComboBox();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.antiSelectLinkLabel);
            this.mainPanel.Controls.Add(this.correctButton);
            this.mainPanel.Controls.Add(this.selectNoneLinkLabel);
            this.mainPanel.Controls.Add(this.selectAllLinkLabel);
            this.mainPanel.Controls.Add(this.hintText);
            this.mainPanel.Controls.Add(this.resFilesListView);
            this.mainPanel.Controls.Add(this.formPanel);
            this.mainPanel.Controls.Add(this.tideCorrectTypeLabel);
            this.mainPanel.Controls.Add(this.tideCorrectType);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // antiSelectLinkLabel
            // 
            resources.ApplyResources(this.antiSelectLinkLabel, "antiSelectLinkLabel");
            this.antiSelectLinkLabel.ForeColor = SystemColors.ControlText;
            this.antiSelectLinkLabel.LinkColor = SystemColors.ControlText;
            this.antiSelectLinkLabel.Name = "antiSelectLinkLabel";
            this.antiSelectLinkLabel.TabStop = true;
            this.antiSelectLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.AntiSelectLinkLabel_LinkClicked);
            // 
            // correctButton
            // 
            resources.ApplyResources(this.correctButton, "correctButton");
            this.correctButton.Name = "correctButton";
            this.correctButton.UseVisualStyleBackColor = true;
            this.correctButton.Click += new EventHandler(this.TideCorrectButton);
            // 
            // selectNoneLinkLabel
            // 
            resources.ApplyResources(this.selectNoneLinkLabel, "selectNoneLinkLabel");
            this.selectNoneLinkLabel.ForeColor = SystemColors.ControlText;
            this.selectNoneLinkLabel.LinkColor = SystemColors.ControlText;
            this.selectNoneLinkLabel.Name = "selectNoneLinkLabel";
            this.selectNoneLinkLabel.TabStop = true;
            this.selectNoneLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.selectNoneLinkLabel_LinkClicked);
            // 
            // selectAllLinkLabel
            // 
            resources.ApplyResources(this.selectAllLinkLabel, "selectAllLinkLabel");
            this.selectAllLinkLabel.ForeColor = SystemColors.ControlText;
            this.selectAllLinkLabel.LinkColor = SystemColors.ControlText;
            this.selectAllLinkLabel.Name = "selectAllLinkLabel";
            this.selectAllLinkLabel.TabStop = true;
            this.selectAllLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.selectAllLinkLabel_LinkClicked);
            // 
            // hintText
            // 
            resources.ApplyResources(this.hintText, "hintText");
            this.hintText.Name = "hintText";
            this.hintText.ReadOnly = true;
            // 
            // resFilesListView
            // 
            this.resFilesListView.BorderStyle = BorderStyle.FixedSingle;
            this.resFilesListView.CheckBoxes = true;
            this.resFilesListView.Columns.AddRange(new ColumnHeader[] {
            this.fileNameColumnHeader,
            this.stateColumnHeader,
            this.timeColumnHeader});
            resources.ApplyResources(this.resFilesListView, "resFilesListView");
            this.resFilesListView.FullRowSelect = true;
            this.resFilesListView.GridLines = true;
            this.resFilesListView.Name = "resFilesListView";
            this.resFilesListView.UseCompatibleStateImageBehavior = false;
            this.resFilesListView.View = View.Details;
            // 
            // fileNameColumnHeader
            // 
            resources.ApplyResources(this.fileNameColumnHeader, "fileNameColumnHeader");
            // 
            // stateColumnHeader
            // 
            resources.ApplyResources(this.stateColumnHeader, "stateColumnHeader");
            // 
            // timeColumnHeader
            // 
            resources.ApplyResources(this.timeColumnHeader, "timeColumnHeader");
            // 
            // formPanel
            // 
            resources.ApplyResources(this.formPanel, "formPanel");
            this.formPanel.Name = "formPanel";
            // 
            // tideCorrectTypeLabel
            // 
            resources.ApplyResources(this.tideCorrectTypeLabel, "tideCorrectTypeLabel");
            this.tideCorrectTypeLabel.Name = "tideCorrectTypeLabel";
            // 
            // tideCorrectType
            // 
            this.tideCorrectType.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.tideCorrectType, "tideCorrectType");
            this.tideCorrectType.Items.AddRange(new object[] {
            resources.GetString("tideCorrectType.Items"),
            resources.GetString("tideCorrectType.Items1"),
            resources.GetString("tideCorrectType.Items2")});
            this.tideCorrectType.Name = "tideCorrectType";
            this.tideCorrectType.SelectedIndexChanged += new EventHandler(this.tideCorrectType_SelectedIndexChanged);
            // 
            // CompositeForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "CompositeForm";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.ResFilesListViewDouble);
            this.FormClosing += new FormClosingEventHandler(this.CompositeForm_FormClosing);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
