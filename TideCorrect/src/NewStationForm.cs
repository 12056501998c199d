/*
 * Hosts two child forms, NewStation and NewArea, and switches between them in the left panel of a
 * split container using the buttons in the right panel. The constructor first reads the project's
 * point files into survey lines and a bounding rectangle, then passes both to NewArea. When
 * isStation is true, NewStation opens as its own modal window and the constructor blocks until it
 * closes; otherwise NewStation is embedded in the panel and shown. Closing the form saves the
 * current tide, raises InfoUpdata and closes both child forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HCollector.DataSturct;
using Collector;
using TideCorrect.FunctionClass;
using TideCorrect.Controls;
using SCollector.FunctionClass;

namespace TideCorrect
{
    public partial class NewStationForm : Form
    {
        public event EventHandler InfoUpdata;
        private NewStation newStation;
        private NewArea newArea;
        /// <summary>
        /// Bounding rectangle of every survey point, filled by SingleFileReader; it must be
        /// complete before NewArea is constructed.
        /// </summary>
        private AreaRect tmpRect;
        private TideManager tidemanager;
        public bool typeFlg;
        private List<DrawLineStruct> rulines = new List<DrawLineStruct>();

        public NewStationForm(TideManager tidemanager, bool isStation)
        {
            InitializeComponent();
            this.tidemanager = tidemanager;
            // Must run before NewArea is built, because it fills tmpRect and rulines.
            SingleFileReader();
            newStation = new NewStation(tidemanager);
            if (isStation)
                newStation.StartPosition = FormStartPosition.CenterScreen;
            else
            {
                newStation.FormBorderStyle = FormBorderStyle.None;
                newStation.TopLevel = false;
                newStation.Dock = DockStyle.Fill;
                this.splitContainer1.Panel1.Controls.Add(newStation);
            }
            newArea = new NewArea(tmpRect,tidemanager);
            newArea.getStationPosition(tidemanager.TideFiles);
            newArea.SetSurveyLine(rulines);
            newArea.TopLevel = false;
            newArea.Dock = DockStyle.Fill;
            if (isStation)
                newStation.ShowDialog();
            else
                newStation.Show();
        }
        /// <summary>
        /// 读取测线文件，计算测区范围
        /// </summary>
        private void SingleFileReader()
        {
            bool hasPoint = false;
            // Reads each .res file in the Point folder next to the current project path.
            foreach (FileInfo fi in new DirectoryInfo(Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\Point\").GetFiles("*.res"))
            {
                ResFileInfo fileItem = (ResFileInfo)ProjectMapFileEx.ReadResFile(fi.FullName);
                if (fileItem == null)
                    continue;
                List<PointF> pts = new List<PointF>();
                for (int i = 0; i <fileItem.Points.Length; i++)
                {
                    // PointF gets north as X and east as Y.
                    double tmpLat = fileItem.Points[i].OrgData.SampleNorth,
                       tmpLon= fileItem.Points[i].OrgData.SampleEast;
                    pts.Add(new PointF((float)tmpLat, (float)tmpLon));
                    // hasPoint spans all files, so only the first point overall seeds the
                    // rectangle, and that point skips the positive-coordinate check.
                    if (!hasPoint)
                    {
                        tmpRect.ToEast = tmpRect.ToWest = tmpLon;
                        tmpRect.ToNorth = tmpRect.ToSouth = tmpLat;
                        hasPoint = true;
                        continue;
                    }
                    // A non-positive coordinate stops reading the rest of this file. The bad point
                    // is already in pts, so it stays in the line but never widens the rectangle.
                    if (!(tmpLon > 0 && tmpLat > 0))
                    {
                        MessageBox.Show(Path.GetFileNameWithoutExtension(fi.Name) + Properties.Resources.PointCoordinateError);
                        break;
                    }
                    // Example: points (10,20) then (12,18) give North 12, South 10, East 20, West
                    // 18.
                    if (tmpLat > tmpRect.ToNorth)
                        tmpRect.ToNorth = tmpLat;
                    if (tmpLat < tmpRect.ToSouth)
                        tmpRect.ToSouth = tmpLat;
                    if (tmpLon > tmpRect.ToEast)
                        tmpRect.ToEast = tmpLon;
                    if (tmpLon < tmpRect.ToWest)
                        tmpRect.ToWest = tmpLon;
                }
                DrawLineStruct line = new DrawLineStruct();
                line.Name = fi.FullName;
                line.Line = pts.ToArray();
                rulines.Add(line);
            }
        }
        /// <summary>
        /// Returns to the station view, disables itself, enables the area button and redraws the
        /// tide info.
        /// </summary>
        private void FormClosedBtn_Click(object sender, EventArgs e)
        {
            newStation.Visible = true;
            newArea.Visible = false;
            this.FormClosedBtn.Enabled = false;
            this.comFormClosedBtn.Enabled = true;
            this.CancelBtn.Enabled = false;
            newStation.DrawTideInfo();
        }

        private void comFormClosedBtn_Click(object sender, EventArgs e)
        {
            // Saves the tide being edited before switching to the area view. The area is re-added
            // to the panel and its station positions are refreshed from TideFiles on every click.
            newStation.SaveCurrentTide();
            newStation.Visible = false;
            splitContainer1.Panel1.Controls.Add(newArea);
            newArea.getStationPosition(tidemanager.TideFiles);
            newArea.Show();
            this.FormClosedBtn.Enabled = true;
            this.comFormClosedBtn.Enabled = false;
            this.CancelBtn.Visible = true;
            this.CancelBtn.Enabled = true;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // typeFlg is read only at Load, so it must be set after construction and before the
            // form is shown.
            if (typeFlg)
            {
                FormClosedBtn.Enabled = false;
                FormClosedBtn.Visible = true;
                comFormClosedBtn.Visible = true;
                CancelBtn.Enabled = false;
                CancelBtn.Visible = true;
            }
            else
            {
                FormClosedBtn.Visible = false;
                comFormClosedBtn.Visible = false;
                CancelBtn.Visible = false;
            }
        }

        private void NewStationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves before notifying listeners, so InfoUpdata handlers see the saved tide.
            newStation.SaveCurrentTide();
            if (InfoUpdata != null) InfoUpdata(sender, e);
            newArea.Close();
            newStation.Close();
            this.comFormClosedBtn.Enabled = true;
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
