/*
 * A Windows Forms dialog that exports survey run lines, their marks and saved mark drawings to a
 * DXF 2004 file. The constructor keeps the run-line names and applies the theme colours. The
 * button handler opens each name's .svy file read-only and turns every SingleRecord and
 * TrackRecord position into a polyline vertex through the current coordinate system. Depending on
 * the checkboxes, it also adds mark points, mark-number labels and run-line name labels, then
 * merges the drawings held by MarkManager and passes four arrays to DXFWritter. The "all" and
 * "none" boxes act as shortcuts over the option boxes, and each option handler clears "all" when
 * its box is unchecked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DXFReader;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib;
using HCollector.Controls;
using System.Windows.Forms;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 将测线及打标数据导出为DXF文件的窗体。
    /// </summary>
    public class SurveyDXFExport:Form
    {
        /// <summary>
        /// Disposed in Dispose only when it is not null; InitializeComponent here never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private CheckBox checkBox_AllSelect;
        private CheckBox checkBox_NoneSelect;
        private CheckBox checkBox_Trian;
        private CheckBox checkBox_Arc;
        private CheckBox checkBox_Point;
        private Button button1;
        /// <summary>
        /// Run-line names given to the constructor and read only by the export handler. The
        /// constructor does not check them, so the handler's loop relies on a non-null array once
        /// the save dialog returns OK.
        /// </summary>
        string[] runLineFilePath;
        /// <summary>
        /// The Settings folder under the user format directory, built with a trailing backslash in
        /// the constructor.
        /// </summary>
        string path;
        /// <summary>
        /// fileNames are the run-line names to export. Theme colours are copied to each control
        /// after InitializeComponent has created them, which is why this must follow that call.
        /// </summary>
        public SurveyDXFExport(string[] fileNames)
        {
            // This assignment does not depend on any control, so it can come before
            // InitializeComponent.
            path = HiMaxSys.UserFormatDirectoy + @"\Settings\";
            this.InitializeComponent();
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            // Controls holds only the group box's direct children, which are the eight checkboxes.
            // The button sits on the form itself, so it is styled separately below with the button
            // colour.
            foreach (Control f in this.groupBox1.Controls)
            {
                f.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                f.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            }
            this.button1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.button1.BackColor = HiMaxSys.themestyle.Button_backcolor;

            // An empty array is accepted: the export then writes only the saved mark drawings.
            runLineFilePath = fileNames;
        }

        /// <summary>
        /// 导出文件到DXF
        /// </summary>
        private void _exportDxf_Clicked(object e, EventArgs i)
        {
            // With "none" checked, the export is abandoned before any dialog is shown, and the
            // form stays open.
            if (checkBox_NoneSelect.Checked)
            {
                return;
            }

            // These four lists become the writer's final arrays. Saved mark drawings are added to
            // them first and run-line items second, so in each array the saved items come before
            // the run-line items.
            List<DXFText> lstText = new List<DXFText>();
            List<DXFPolyline> lstPolyline = new List<DXFPolyline>();
            List<DXFArc> lstArc = new List<DXFArc>();
            List<DXFPoint> lstPoint = new List<DXFPoint>();

            // The dialog's FileName is read at the end even if the user cancelled.
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Title = "DXF标准文件另存";
            saveDlg.Filter = "DXF标准文件(.dxf)|*.dxf";

            // Per-export collections: one polyline per opened run-line file, one point per mark,
            // and the text for both mark numbers and run-line names.
            List<DXFPolyline> lstRunLine = new List<DXFPolyline>();
            List<DXFPoint> lstMarkPoint = new List<DXFPoint>();
            List<DXFText> lstMarkText = new List<DXFText>();

            // If the save dialog is cancelled, no run lines are read, but the saved mark drawings
            // are still gathered. DXFSave2004 is then called with an empty file name, so the
            // failure message appears.
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                for (int n = 0; n < runLineFilePath.Length; n++)
                {
                    // Each name in the array is a bare run-line name; its line file is the one the
                    // line manager records, in the Data folder beside the current project file. The
                    // path field set in the constructor is not used here.
                    string fileName = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\Data\" + runLineFilePath[n] + @".svy";
                    SurveyFile sf = new SurveyFile();
                    // A file that fails to open is skipped with no message, and it adds no
                    // polyline and no labels.
                    bool opened = sf.Open(fileName, OpenMode.ReadOnly);
                    if (opened)
                    {
                        // Every run line is drawn in blue on layer "0" with line width 1.
                        DXFPolyline runLine = new DXFPolyline();
                        runLine.LayerColor = Color.Blue;
                        runLine.Flag = 0;
                        runLine.LayerName = "0";
                        runLine.LayerLineWidth = 1f;
                        runLine.SmoothType = 0;
                        List<DXFVertex> lstVertex = new List<DXFVertex>();

                        // All packets are read into memory at once before any vertex is built.
                        object[] arr_record = sf.ReadAllPackets();
                        #region 正式导出的代码部分start
                        foreach (object packet in arr_record)
                        {
                            // The typeof comparisons below use the exact runtime type, so a packet
                            // whose class derives from SingleRecord or TrackRecord matches neither
                            // branch.
                            Type type = packet.GetType();

                            // Only SingleRecord and TrackRecord packets add vertices. Every other
                            // packet type is skipped, and the vertices keep the order in which the
                            // packets were read.
                            if (type == typeof(SingleRecord))
                            {
                                SingleRecord pEPacket = (SingleRecord)packet;//当前采集点位置
                                DXFVertex vertex = new DXFVertex();
                                vertex.VertexType = 0;
                                // BLtoxy writes its outputs in (Y, X) order, so northing goes to
                                // vertex.Y and easting to vertex.X. Swapping the two ref arguments
                                // would mirror the drawing.
                                HiMaxSys.CurrentCoord.BLtoxy(pEPacket.SampleB, pEPacket.SampleL, ref vertex.Y, ref vertex.X);
                                lstVertex.Add(vertex);

                                // Only a record with a nonzero mark number gets a point and a text
                                // label, and only while checkBox3 is checked. Mark number 0 means
                                // the record carries no mark.
                                if (pEPacket.MarkNumber != 0 && checkBox3.Checked)
                                {
                                    // The mark gets its own x and y from a second BLtoxy call on
                                    // the same SampleB and SampleL, in the same (Y, X) order.
                                    double y = 0;
                                    double x = 0;
                                    HiMaxSys.CurrentCoord.BLtoxy(pEPacket.SampleB, pEPacket.SampleL, ref y, ref x);
                                    // A zero coordinate only triggers a warning. The mark point is
                                    // still added with those values, and this check exists only in
                                    // the SingleRecord branch.
                                    if (x == 0 || y == 0)
                                    {
                                        MessageBox.Show("记录点坐标有问题！！！");
                                    }
                                    var vtxar = new DXFPoint();
                                    vtxar.LayerColor = Color.Blue;
                                    vtxar.LayerName = "0";
                                    vtxar.Point.Y = y;
                                    vtxar.Point.X = x;
                                    lstMarkPoint.Add(vtxar);

                                    // Mark labels use height 2 in drawing units and share the
                                    // mark's blue colour and layer.
                                    var markText = new DXFText();
                                    markText.LayerColor = Color.Blue;
                                    markText.LayerName = "0";
                                    markText.TextHeight = 2;
                                    markText.Position.X = x;
                                    markText.Position.Y = y;
                                    // The alignment point is set equal to the insertion point so
                                    // the label stays on the mark whatever alignment the writer
                                    // applies.
                                    markText.TextAlignment.X = x;
                                    markText.TextAlignment.Y = y;
                                    // The label is the mark number in decimal, so mark 12 is shown
                                    // as "12".
                                    markText.Text = pEPacket.MarkNumber.ToString();

                                    lstMarkText.Add(markText);
                                }
                            }

                            // This is a separate if rather than else-if. That makes no difference
                            // here, because a packet has exactly one runtime type and cannot match
                            // both checks.
                            if (type == typeof(TrackRecord))
                            {
                                TrackRecord trPacket = (TrackRecord)packet;
                                DXFVertex vertex = new DXFVertex();
                                vertex.VertexType = 0;
                                // Same (Y, X) output order as the SingleRecord branch, so vertices
                                // from both packet kinds share one axis layout.
                                HiMaxSys.CurrentCoord.BLtoxy(trPacket.SampleB, trPacket.SampleL, ref vertex.Y, ref vertex.X);
                                lstVertex.Add(vertex);

                                if (trPacket.MarkNumber != 0 && checkBox3.Checked)
                                {
                                    double y = 0;
                                    double x = 0;
                                    // Unlike the SingleRecord branch, a zero coordinate here
                                    // raises no warning.
                                    HiMaxSys.CurrentCoord.BLtoxy(trPacket.SampleB, trPacket.SampleL, ref y, ref x);

                                    var vtxar = new DXFPoint();
                                    vtxar.LayerColor = Color.Blue;
                                    vtxar.LayerName = "0";
                                    vtxar.Point.Y = y;
                                    vtxar.Point.X = x;
                                    lstMarkPoint.Add(vtxar);

                                    var markText = new DXFText();
                                    markText.LayerColor = Color.Blue;
                                    markText.LayerName = "0";
                                    markText.TextHeight = 2;
                                    markText.Position.X = x;
                                    markText.Position.Y = y;
                                    markText.TextAlignment.X = x;
                                    markText.TextAlignment.Y = y;
                                    markText.Text = trPacket.MarkNumber.ToString();
                                    lstMarkText.Add(markText);
                                }
                            }
                        }
                        #endregion

                        // A file with no vertex-bearing packets still produces a polyline, with
                        // zero vertices, which the start/end labelling reports.
                        runLine.Vertexs = lstVertex.ToArray();
                        lstRunLine.Add(runLine);
                    }

                    // When this box is checked, the run-line name is placed at the first and the
                    // last vertex of the line, in red, so both ends of each line are labelled.
                    if (checkBox1.Checked && opened)
                    {
                        try
                        {
                            // lstRunLine only gains an entry when a file opens, so the line just
                            // read is its last entry. The empty catch swallows any other failure.
                            int idx = lstRunLine.Count - 1;
                            if (lstRunLine[idx].Vertexs.Length == 0)
                            {
                                // The message is shown once for each empty line, and the loop then
                                // goes on to the next name.
                                MessageBox.Show(Properties.Resources.RunlineHasNoPoint);
                            }
                            else
                            {
                                DXFText startText = new DXFText();
                                startText.LayerColor = Color.Red;
                                startText.LayerName = "0";
                                startText.TextHeight = 2;
                                // The label text is the RunlineName read from the opened file, not
                                // the name passed in the array.
                                startText.Text = sf.RunlineName;
                                startText.Position.X = lstRunLine[idx].Vertexs[0].X;
                                startText.Position.Y = lstRunLine[idx].Vertexs[0].Y;
                                lstMarkText.Add(startText);

                                DXFText endText = new DXFText();
                                endText.LayerColor = Color.Red;
                                endText.LayerName = "0";
                                endText.TextHeight = 2;
                                endText.Text = sf.RunlineName;
                                // For a line with one vertex, last is 0, so the start and end
                                // labels fall on the same spot.
                                int last = lstRunLine[idx].Vertexs.Length - 1;
                                endText.Position.X = lstRunLine[idx].Vertexs[last].X;
                                endText.Position.Y = lstRunLine[idx].Vertexs[last].Y;
                                lstMarkText.Add(endText);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Saved mark drawings are loaded on every export, whether or not any of their boxes
            // are checked. Their text and points are included together under checkBox_Point.
            MarkManager mark = new MarkManager();
            // The load happens on every click that passes the "none" check, including when the
            // save dialog was cancelled.
            mark.Load();
            var markdata = mark.GetMarkData();

            // The mark data's four collections are copied into new lists before they are filtered
            // by category below.
            List<DXFText> markTextList = new List<DXFText>(markdata.pro_TextList);
            List<DXFPolyline> markPolylineList = new List<DXFPolyline>(markdata.pro_PolylineList);
            List<DXFArc> markArcList = new List<DXFArc>(markdata.pro_ArcList);
            List<DXFPoint> markPointList = new List<DXFPoint>(markdata.pro_PointList);

            // checkBox_Point covers both the saved texts and the saved points, and checkBox_Trian
            // covers all saved polylines.
            if (checkBox_Point.Checked)
            {
                lstText.AddRange(markTextList);
                lstPoint.AddRange(markPointList);
            }
            if (checkBox_Trian.Checked)
            {
                lstPolyline.AddRange(markPolylineList);
            }
            if (checkBox_Arc.Checked)
            {
                lstArc.AddRange(markArcList);
            }
            // Run lines, mark points and all labels are always added. Only the saved-mark
            // categories depend on their checkboxes.
            lstText.AddRange(lstMarkText);
            lstPolyline.AddRange(lstRunLine);
            lstPoint.AddRange(lstMarkPoint);

            // The writer receives four arrays, and any of them may be empty.
            DXFWritter dxfWriter = new DXFWritter();

            dxfWriter.pro_TextList = lstText.ToArray();
            dxfWriter.pro_PointList = lstPoint.ToArray();
            dxfWriter.pro_PolylineList = lstPolyline.ToArray();
            dxfWriter.pro_ArcList = lstArc.ToArray();

            if (dxfWriter.DXFSave2004(saveDlg.FileName))
            {
                MessageBox.Show("DXF文件写入成功！");
            }
            else
            {
                MessageBox.Show(Properties.Resources.DXFExportFailed);
            }
            // The form closes after any attempt that reaches the save step, whether the write
            // succeeded or failed.
            this.Close();
        }

        /// <summary>
        /// An empty handler, attached to the form's Load event in InitializeComponent.
        /// </summary>
        private void SurveyDXFExport_Load(object e, EventArgs i)
        {

        }

        /// <summary>
        /// Clearing "all" does not clear the others; only checking it sets every option. The
        /// per-box handlers clear "all" when any option is unchecked.
        /// </summary>
        private void checkBox_AllSelect_CheckedChanged(object e, EventArgs i)
        {
            // Each assignment raises that box's CheckedChanged. Setting a box to true never clears
            // "all", because the option handlers act only when a box is unchecked. Clearing "none"
            // also raises its handler, which does nothing in that state.
            if (checkBox_AllSelect.Checked)
            {
                checkBox_NoneSelect.Checked = false;
                checkBox1.Checked = true;
                checkBox2.Checked = true;
                checkBox3.Checked = true;
                checkBox_Trian.Checked = true;
                checkBox_Arc.Checked = true;
                checkBox_Point.Checked = true;
            }
        }

        /// <summary>
        /// Unchecking "none" restores nothing, and checking any single option afterwards does not
        /// clear "none". Export stays blocked until "none" is unchecked.
        /// </summary>
        private void checkBox_NoneSelect_CheckedChanged(object e, EventArgs i)
        {
            if (checkBox_NoneSelect.Checked)
            {
                // Unchecking any box that was checked raises its handler, which already clears
                // "all". The explicit assignment below still clears "all" when none of these boxes
                // changed.
                checkBox1.Checked = false;
                checkBox2.Checked = false;
                checkBox3.Checked = false;
                checkBox_Point.Checked = false;
                checkBox_Trian.Checked = false;
                checkBox_Arc.Checked = false;
                // Setting "all" to false here raises its handler, which does nothing while it is
                // unchecked, so the two shortcuts do not loop.
                checkBox_AllSelect.Checked = false;
            }
        }

        /// <summary>
        /// The six option handlers follow one rule: unchecking clears "all". Checking never sets
        /// "all" again, even when every option ends up checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object e, EventArgs i)
        {
            if (!checkBox1.Checked)
            {
                checkBox_AllSelect.Checked = false;
            }
        }

        private void checkBox2_CheckedChanged(object e, EventArgs i)
        {
            if (!checkBox2.Checked)
            {
                checkBox_AllSelect.Checked = false;
            }
        }

        private void checkBox3_CheckedChanged(object e, EventArgs i)
        {
            if (!checkBox3.Checked)
            {
                checkBox_AllSelect.Checked = false;
            }
        }

        private void checkBox_Point_CheckedChanged(object e, EventArgs i)
        {
            if (!checkBox_Point.Checked)
            {
                checkBox_AllSelect.Checked = false;
            }
        }

        private void checkBox_Trian_CheckedChanged(object e, EventArgs i)
        {
            if (!checkBox_Trian.Checked)
            {
                checkBox_AllSelect.Checked = false;
            }
        }

        private void checkBox_Arc_CheckedChanged(object e, EventArgs i)
        {
            if (!checkBox_Arc.Checked)
            {
                checkBox_AllSelect.Checked = false;
            }
        }

        /// <summary>
        /// Standard Form disposal: the designer container is disposed only on explicit disposal,
        /// then the base form releases its own resources.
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
        /// Builds the controls and takes their text and layout from the form's resources. Each
        /// Checked value is set before its CheckedChanged handler is attached, so no handler runs
        /// during setup. The form starts with "all", checkBox1, checkBox3, point, arc and polyline
        /// checked, and "none" and checkBox2 unchecked, in a fixed tool window without minimize or
        /// maximize buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurveyDXFExport));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox_NoneSelect = new System.Windows.Forms.CheckBox();
            this.checkBox_AllSelect = new System.Windows.Forms.CheckBox();
            this.checkBox_Arc = new System.Windows.Forms.CheckBox();
            this.checkBox_Trian = new System.Windows.Forms.CheckBox();
            this.checkBox_Point = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.checkBox_NoneSelect);
            this.groupBox1.Controls.Add(this.checkBox_AllSelect);
            this.groupBox1.Controls.Add(this.checkBox_Arc);
            this.groupBox1.Controls.Add(this.checkBox_Trian);
            this.groupBox1.Controls.Add(this.checkBox_Point);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AccessibleDescription = null;
            this.checkBox1.AccessibleName = null;
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BackgroundImage = null;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Font = null;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox_NoneSelect
            // 
            this.checkBox_NoneSelect.AccessibleDescription = null;
            this.checkBox_NoneSelect.AccessibleName = null;
            resources.ApplyResources(this.checkBox_NoneSelect, "checkBox_NoneSelect");
            this.checkBox_NoneSelect.BackgroundImage = null;
            this.checkBox_NoneSelect.Font = null;
            this.checkBox_NoneSelect.Name = "checkBox_NoneSelect";
            this.checkBox_NoneSelect.UseVisualStyleBackColor = true;
            this.checkBox_NoneSelect.CheckedChanged += new System.EventHandler(this.checkBox_NoneSelect_CheckedChanged);
            // 
            // checkBox_AllSelect
            // 
            this.checkBox_AllSelect.AccessibleDescription = null;
            this.checkBox_AllSelect.AccessibleName = null;
            resources.ApplyResources(this.checkBox_AllSelect, "checkBox_AllSelect");
            this.checkBox_AllSelect.BackgroundImage = null;
            this.checkBox_AllSelect.Checked = true;
            this.checkBox_AllSelect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AllSelect.Font = null;
            this.checkBox_AllSelect.Name = "checkBox_AllSelect";
            this.checkBox_AllSelect.UseVisualStyleBackColor = true;
            this.checkBox_AllSelect.CheckedChanged += new System.EventHandler(this.checkBox_AllSelect_CheckedChanged);
            // 
            // checkBox_Arc
            // 
            this.checkBox_Arc.AccessibleDescription = null;
            this.checkBox_Arc.AccessibleName = null;
            resources.ApplyResources(this.checkBox_Arc, "checkBox_Arc");
            this.checkBox_Arc.BackgroundImage = null;
            this.checkBox_Arc.Checked = true;
            this.checkBox_Arc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Arc.Font = null;
            this.checkBox_Arc.Name = "checkBox_Arc";
            this.checkBox_Arc.UseVisualStyleBackColor = true;
            this.checkBox_Arc.CheckedChanged += new System.EventHandler(this.checkBox_Arc_CheckedChanged);
            // 
            // checkBox_Trian
            // 
            this.checkBox_Trian.AccessibleDescription = null;
            this.checkBox_Trian.AccessibleName = null;
            resources.ApplyResources(this.checkBox_Trian, "checkBox_Trian");
            this.checkBox_Trian.BackgroundImage = null;
            this.checkBox_Trian.Checked = true;
            this.checkBox_Trian.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Trian.Font = null;
            this.checkBox_Trian.Name = "checkBox_Trian";
            this.checkBox_Trian.UseVisualStyleBackColor = true;
            this.checkBox_Trian.CheckedChanged += new System.EventHandler(this.checkBox_Trian_CheckedChanged);
            // 
            // checkBox_Point
            // 
            this.checkBox_Point.AccessibleDescription = null;
            this.checkBox_Point.AccessibleName = null;
            resources.ApplyResources(this.checkBox_Point, "checkBox_Point");
            this.checkBox_Point.BackgroundImage = null;
            this.checkBox_Point.Checked = true;
            this.checkBox_Point.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Point.Font = null;
            this.checkBox_Point.Name = "checkBox_Point";
            this.checkBox_Point.UseVisualStyleBackColor = true;
            this.checkBox_Point.CheckedChanged += new System.EventHandler(this.checkBox_Point_CheckedChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.AccessibleDescription = null;
            this.checkBox3.AccessibleName = null;
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.BackgroundImage = null;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Font = null;
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AccessibleDescription = null;
            this.checkBox2.AccessibleName = null;
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.BackgroundImage = null;
            this.checkBox2.Font = null;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this._exportDxf_Clicked);
            // 
            // SurveyDXFExport
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SurveyDXFExport";
            this.Load += new System.EventHandler(this.SurveyDXFExport_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
