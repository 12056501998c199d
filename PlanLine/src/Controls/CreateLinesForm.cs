/*
 * Builds the point list for one planned line. Points come from AddPoint, AddLine, the coordinate
 * entry dialog or the coordinate library. Each list row shows grid north and east beside latitude
 * and longitude, while its Tag keeps the geographic point. Every change to the rows ends in
 * UpdateLinePoints, which rebuilds the point array in row order, raises LinePointsChanged and
 * enables saving once the line type has enough points. The constructor picks a parameter panel and
 * title from the shared planLineCls and sets the mode combo to its first entry, which also runs
 * UpdateLinePoints, so saving starts disabled for the four known line types. Saving hands
 * planLineCls to the DataSaved handlers and then empties the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Survey.Controls;
using Collector;
using PlanLine.FunctionClass;
using PlanLine.Properties;
using SurveyLib;
using HCollector.DataSturct;
using HCollector.Controls;
using Survey;

namespace PlanLine.Controls
{
    public partial class CreateLinesForm:SkinForm
    {
        /// <summary>
        /// 线条数据发生改变时引发事件
        /// </summary>
        public event LinePointsChangedHandler LinePointsChanged;

        /// <summary>
        /// Raised only by the save button. The sender passed is planLineCls, not the form, and the
        /// point list is cleared right after the handlers return.
        /// </summary>
        public event EventHandler   DataSaved;

        /// <summary>
        /// 选中坐标时引发事件
        /// </summary>
        public event LinePointsSelectedHandler LinePointsSelected;

        /// <summary>
        /// Receives the points in current row order; after a clear or a save the array is empty
        /// rather than null.
        /// </summary>
        public delegate void LinePointsChangedHandler(object sender, PointXY[] points);
        /// <summary>
        /// Receives the Tag of the list's focused item, which holds latitude in dNorth and
        /// longitude in dEast.
        /// </summary>
        public delegate void LinePointsSelectedHandler(object sender, PointXY point);
       
        /// <summary>
        /// The mode combo handler maps index 0 to Draw and any other index to Select.
        /// </summary>
        public enum Mode
        {
            Draw=0,
            Select=1
        }

        /// <summary>
        /// Read-only from outside; only the mode combo box handler changes it.
        /// </summary>
        public Mode CurrentMode
        {
            get { return mode; }
        }

        /// <summary>
        /// 画线操作类
        /// </summary>
        public DrawLineOperation DrawModel ;
        /// <summary>
        /// 线条参数数据操作类
        /// </summary>
        public static PlanLineCls planLineCls = new PlanLineCls();

        /// <summary>
        /// The row currently drawn with swapped colors by the selection handler, kept so its colors
        /// can be restored when another row is selected.
        /// </summary>
        ListViewItem focusedSubCtrl;
        Mode mode = Mode.Draw;

        public CreateLinesForm(PlanLineCls plc)
        {
            InitializeComponent();

            // planLineCls is static, so this assignment replaces the instance seen by every
            // CreateLinesForm. It must happen before DrawLineTypeComboBox, which reads its
            // LineType and casts it.
            planLineCls = plc;
            DrawModel = planLineCls.LineType;

            // Besides adding the parameter panel, this sets the mode combo to index 0, which fires
            // its handler and runs UpdateLinePoints on the still-empty list.
            DrawLineTypeComboBox();

            this.buttonSave.BackColor = HiMaxSys.themestyle.Button_backcolor;
            this.buttonSave.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            // These combo box colors are overwritten by the panelMain loop below, because the
            // combo box sits in panelMain and is not a Button.
            this.comboBoxMode.BackColor = HiMaxSys.themestyle.Button_backcolor;
            this.comboBoxMode.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            this.panelBottom.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.panelBottom.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            this.panelMain.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.panelMain.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            this.panelParameter.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.panelParameter.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            // These replace the save button colors set at the start, so the save button ends with
            // the background color, not the button color.
            this.buttonSave.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.buttonSave.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            // Buttons in panelMain get the button color; the combo box and list view fall to the
            // else branch and get the background color.
            foreach (Control item in this.panelMain.Controls)
            {
                if (item is Button)
                {
                    item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    item.BackColor = HiMaxSys.themestyle.Button_backcolor;
                }
                else
                {
                    item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    item.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                }
            }
        }

        /// <summary>
        /// Chooses the parameter control and window title from planLineCls.LineType. Each case
        /// casts planLineCls to the matching subclass, so the object must be of that type or the
        /// cast throws InvalidCastException. For any other line type no parameter control is added
        /// and the title is left as it is.
        /// </summary>
        void DrawLineTypeComboBox()
        {
            UserControl ucDraw=null;
            switch (planLineCls.LineType)
            {
                case DrawLineOperation.DoChannelLine:
                    ucDraw = new UcChannelLineParameter((ChannelLine )planLineCls);
                    this.Text = Resources.ChannelLine_Text;
                    break;
                case DrawLineOperation.DoAreaLine:
                    ucDraw = new UcAreaLineParameter((AreaLine)planLineCls);
                    this.Text = Resources.AreaLine_Text;
                    break;
                case DrawLineOperation.DoVerticlalLine:
                    ucDraw = new UcVerticlaLineParameter((VerticlaLine)planLineCls);
                    this.Text = Resources.VerticalLine_Text;
                    break;
                case DrawLineOperation.DoParallelLine:
                    ucDraw = new UcParalleLineParameter((ParalleLine)planLineCls);
                    this.Text = Resources.ParallelLine_Text;
                    break;
                default:
                    break;
            }
            if (ucDraw != null)
            {
                panelParameter.Controls.Add(ucDraw);
            }

            // Setting index 0 fires comboBoxMode_SelectedIndexChanged when the index actually
            // changes, putting the form in Draw mode.
            comboBoxMode.SelectedIndex = 0;
        }

        /// <summary>
        /// 添加坐标
        /// </summary>
        public void AddPoint(PointXY point)
        {
            // Rows are numbered from 0, so the new row's number equals the row count before it is
            // added.
            ListViewItem lvi1 = new ListViewItem((listViewPoints.Items.Count).ToString());

            double N = 0, E = 0;
            // point holds latitude in dNorth and longitude in dEast; BLtoxy turns them into grid N
            // and E for the first two data columns, and the point itself is kept in Tag.
            HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref N, ref E);

            // Columns are number, grid north, grid east, latitude, longitude. Grid values use the
            // "R" round-trip format so the shown text keeps every digit; the last argument picks
            // latitude (true) or longitude (false) formatting.
            lvi1.SubItems.AddRange(new string[] { N.ToString("R"), E.ToString("R"), point.dNorth.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true), point.dEast.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false) });
            lvi1.Tag = point;
            lvi1.Selected = true;
            listViewPoints.Items.Add(lvi1);
            listViewPoints.TopItem = lvi1;

            UpdateLinePoints();
        }
        /// <summary>
        /// 添加线条
        /// </summary>
        public void AddLine(Line line)
        {
            // Replaces any existing rows, so the list shows exactly the given line's points,
            // numbered 0 to Length-1.
            listViewPoints.Items.Clear();

            // The cast requires LinePoints to be a PointXY array at runtime; its points are read
            // as latitude and longitude, as in AddPoint.
            PointXY[] points = (PointXY[])line.LinePoints;

            for(int i=0;i<points.Length;i++)
            {
                PointXY point = points[i];

                int index = listViewPoints.Items.Count;

                ListViewItem lvi1 = new ListViewItem(index.ToString());


                double N = 0, E = 0;
                HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref N, ref E);

                lvi1.SubItems.AddRange(new string[] {N.ToString("R"),E.ToString("R"), point.dNorth.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true), point.dEast.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false) });
                lvi1.Tag = point;
                lvi1.Selected = true;
                listViewPoints.Items.Add(lvi1);
            }

            // Called once after all rows are added, so subscribers see a single change carrying
            // the whole line.
            UpdateLinePoints();
        }

        /// <summary>
        /// Row order defines point order, so inserts and deletes in the list directly reorder the
        /// line. Saving needs at least 2 points for channel, parallel and vertical lines and at
        /// least 3 for an area line. For example, 2 points enable saving a channel line but not an
        /// area line. For other line types the button state is left as it was.
        /// </summary>
        void UpdateLinePoints()
        {
            List<PointXY> list = new List<PointXY>();

            foreach (ListViewItem lvi in listViewPoints.Items)
            {
                list.Add((PointXY)lvi.Tag);
            }

            // Raised before the save button state is updated, with an empty array when there are
            // no rows.
            if (LinePointsChanged != null) LinePointsChanged(this, list.ToArray());

            DrawLineOperation type = planLineCls.LineType;

            switch (type)
            {
                case DrawLineOperation.DoChannelLine:
                case DrawLineOperation.DoParallelLine:
                case DrawLineOperation.DoVerticlalLine:
                    if (list.Count > 1)
                    {
                        buttonSave.Enabled = true;
                    }
                    else
                    {
                        buttonSave.Enabled = false;
                    }
                    break;
                case DrawLineOperation.DoAreaLine:
                    if (list.Count > 2)
                    {
                        buttonSave.Enabled = true;
                    }
                    else
                    {
                        buttonSave.Enabled = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// 编辑选中的坐标
        /// </summary>
        void buttonEdit_Click(object sender, EventArgs e)
        {
            // Edit works on the first selected row; the list allows only one selection.
            if (listViewPoints.SelectedItems.Count <= 0)
            {
                MessageBox.Show(Resources.NoPoints_error);
                return;
            }

            ListViewItem lvi = listViewPoints.SelectedItems[0];

            PointXY pos = (PointXY)lvi.Tag;
            double N = 0, E = 0;
            // The input dialog is given grid coordinates, so the stored latitude and longitude are
            // converted first.
            HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref N, ref E);

            Survey.Controls.CoordInputForm input = new Survey.Controls.CoordInputForm(new PointXY(N, E));
            // Places the dialog at the top centre of the list, in screen coordinates.
            input.AnchorPoint = listViewPoints.PointToScreen(new Point(listViewPoints.Width / 2, 0));

            DialogResult result=input.ShowDialog();
            if (result == DialogResult.OK)
            {
                PointXY point = input.Pos;

                double B = 0, L = 0;
                // The dialog returns grid north and east; xytoBL converts them back so all four
                // columns and the Tag agree. The row number column is not touched.
                HiMaxSys.CurrentCoord.xytoBL(point.dNorth, point.dEast, ref B, ref L);

                lvi.SubItems[1].Text = point.dNorth.ToString("R");
                lvi.SubItems[2].Text = point.dEast.ToString("R");
                lvi.SubItems[3].Text = B.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                lvi.SubItems[4].Text =L.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                lvi.Tag = new PointXY(B, L);

                UpdateLinePoints();
            }
        }
        /// <summary>
        /// 删除选中的坐标
        /// </summary>
        void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listViewPoints.SelectedItems.Count <= 0)
            {
                MessageBox.Show(Resources.NoPoints_error);
                return;
            }

            // Rows after the deleted one are renumbered one lower before removal. For example,
            // deleting row 1 of rows 0-3 turns 2 and 3 into 1 and 2, then removes the old row 1.
            int index = listViewPoints.Items.IndexOf(listViewPoints.SelectedItems[0]);
            for (int i = index + 1; i < listViewPoints.Items.Count; i++)
            {
                listViewPoints.Items[i].Text = (i - 1).ToString();
            }

            listViewPoints.Items.RemoveAt(index);

            // Selection moves to the first row, not to the neighbour of the deleted row.
            if (listViewPoints.Items.Count > 0)
            {
                listViewPoints.Items[0].Selected = true;
            }

            UpdateLinePoints();
        }
        /// <summary>
        /// 清空坐标
        /// </summary>
        void buttonClear_Click(object sender, EventArgs e)
        {
            // Clearing disables saving for the known line types and sends an empty array to
            // LinePointsChanged.
            listViewPoints.Items.Clear();
            UpdateLinePoints();
        }

        void buttonInsert_Click(object sender, EventArgs e)
        {
            // Insert needs a selected row because the new point goes in front of it.
            if (listViewPoints.SelectedIndices.Count <= 0)
            {
                MessageBox.Show(Resources.NoPoints_error);
                return;
            }

            // The dialog starts from a default point; the values entered are grid north and east.
            Survey.Controls.CoordInputForm input = new Survey.Controls.CoordInputForm(new PointXY());
            input.AnchorPoint = listViewPoints.PointToScreen(new Point(listViewPoints.Width / 2, 0));

            if (input.ShowDialog() != DialogResult.OK) return;

            PointXY pointB = input.Pos;
                
            double N = 0, E = 0;
            // Despite their names, N and E here receive latitude and longitude from xytoBL; they
            // fill the third and fourth columns and the Tag.
            HiMaxSys.CurrentCoord.xytoBL(pointB.dNorth, pointB.dEast, ref N, ref E);

            ListViewItem item = new ListViewItem();
            item.SubItems.AddRange(new string[] { pointB.dNorth.ToString("R"), pointB.dEast.ToString("R"), N.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true), E.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false) });
            item.Tag = new PointXY(N, E);
            item.Selected = true;

            // The new row takes the selected row's index and pushes it and every later row down by
            // one. For example, inserting at selected row 2 of rows 0-3 numbers the new row 2 and
            // renumbers the following rows 3 and 4.
            int index = listViewPoints.SelectedIndices[0];
            item.Text = index.ToString();
            listViewPoints.Items.Insert(index, item);

            for (int i = index + 1; i < listViewPoints.Items.Count; i++)
            {
                listViewPoints.Items[i].Text = i.ToString();
            }

            listViewPoints.TopItem = item;

            UpdateLinePoints();
        }

        /// <summary>
        /// Nothing happens, not even clearing, unless DataSaved has a subscriber. Otherwise the
        /// handlers run first and then the list is emptied, which disables saving again.
        /// </summary>
        public void buttonSave_Click(object sender, EventArgs e)
        {
            if (DataSaved != null)
            {
                DataSaved(planLineCls,new EventArgs());

                listViewPoints.Items.Clear();
                UpdateLinePoints();
            }
        }

        void listViewPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Restores the previously highlighted row to the list's normal colors before a new one
            // is highlighted.
            if (focusedSubCtrl != null)
            {
                focusedSubCtrl.ForeColor = this.listViewPoints.ForeColor;
                focusedSubCtrl.BackColor = this.listViewPoints.BackColor;
            }



            // The selected row is highlighted by swapping the list's foreground and background
            // colors.
            if (listViewPoints.SelectedItems.Count > 0)
            {
                focusedSubCtrl = this.listViewPoints.SelectedItems[0];
                this.focusedSubCtrl.ForeColor = this.listViewPoints.BackColor;
                this.focusedSubCtrl.BackColor = this.listViewPoints.ForeColor;
            }

            // Reports the point of FocusedItem, not of SelectedItems[0]; nothing is raised when no
            // item has focus.
            if (LinePointsSelected != null && this.listViewPoints.FocusedItem != null)
            {
                LinePointsSelected(this, (PointXY)this.listViewPoints.FocusedItem.Tag);
            }

        }

        void buttonAdd_Click(object sender, EventArgs e)
        {
            double N = 0, E = 0;

            Survey.Controls.CoordInputForm input = new Survey.Controls.CoordInputForm(new PointXY());
            input.AnchorPoint = listViewPoints.PointToScreen(new Point(listViewPoints.Width / 2, 0));

            if (input.ShowDialog() != DialogResult.OK) return;

            PointXY pointB = input.Pos;
            
            // The dialog returns grid north and east. xytoBL writes latitude and longitude into N
            // and E, which fill the last two columns and the Tag, so the Tag has the same form as
            // in AddPoint.
            HiMaxSys.CurrentCoord.xytoBL(pointB.dNorth, pointB.dEast, ref N, ref E);

            // The new row is numbered by the row count before it is appended, continuing the
            // 0-based numbering.
            int count = listViewPoints.Items.Count;

            ListViewItem item = new ListViewItem(count.ToString());
            item.SubItems.AddRange(new string[] { pointB.dNorth.ToString("R"), pointB.dEast.ToString("R"), N.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true), E.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false) });
            item.Tag = new PointXY(N, E);
            item.Selected = true;
            listViewPoints.Items.Add(item);
            listViewPoints.TopItem = item;
            
            UpdateLinePoints();
        }
        /// <summary>
        /// 模式 绘制 / 选择
        /// </summary>
        void comboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching back to Draw re-raises LinePointsChanged with the current rows; switching
            // to Select only records the mode.
            if (comboBoxMode.SelectedIndex == 0)
            {
                mode = Mode.Draw;
                UpdateLinePoints();

                return;
            }

            mode = Mode.Select;
        }

        void buttonCoordLibrary_Click(object sender, EventArgs e)
        {
            CoordLibraryForm f = new CoordLibraryForm(false);
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            // Positions the dialog from the list's screen position, offset downward by the list's
            // Bottom minus the dialog height.
            f.Location = listViewPoints.PointToScreen(new Point(0, listViewPoints.Bottom - f.Height));
            // If the dialog is not confirmed, nothing is added.
            if (f.ShowDialog() != DialogResult.OK) return;

            HCollector.FunctionClass.CoordLib[] csbs = f.CoordData;
            // Each library entry holds grid north and east. xytoBL writes its latitude and
            // longitude straight into the new point, which becomes the Tag, while the grid values
            // are shown unchanged in the first two columns.
            for (int i = 0; i < csbs.Length; i++)
            {
                PointXY point = new PointXY();
                HiMaxSys.CurrentCoord.xytoBL(csbs[i].Coord.dNorth, csbs[i].Coord.dEast, ref point.dNorth, ref point.dEast);
                
                ListViewItem lvi1 = new ListViewItem(listViewPoints.Items.Count.ToString());
                lvi1.SubItems.AddRange(new string[] { csbs[i].Coord.dNorth.ToString("R"), csbs[i].Coord.dEast.ToString("R"), point.dNorth.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true), point.dEast.ToFormatCoord(HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false)});
                lvi1.Tag=(PointXY)point;

                lvi1.Selected = true;
                listViewPoints.Items.Add(lvi1);
                listViewPoints.TopItem = lvi1;
            }

            // Runs once after all library points are appended, so subscribers get one update for
            // the whole batch.
            UpdateLinePoints();
        }
    }
}
