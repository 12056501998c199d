/*
 * Keeps an ordered, numbered list of survey points in a borderless form and reports the whole list
 * to subscribers whenever the buttons or AddLine change it. Each row shows grid north and east
 * plus formatted latitude and longitude, while its Tag holds a Collector.PointXY whose dNorth and
 * dEast carry latitude and longitude. Points typed in as grid values go through xytoBL before
 * storing, and AddLine goes the other way with BLtoxy for display. After each edit GetExistPons
 * gathers the Tags in row order and raises OnShape; selection changes raise OnSelectedPoint. The
 * row text is the zero-based row index, so deleting and inserting renumber the rows after the
 * change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
namespace Survey.Controls
{
    partial class ScreenPointTool : Form
    {
        #region 事件
        /// <summary>
        /// The array holds points in list order, each with latitude in dNorth and longitude in
        /// dEast.
        /// </summary>
        internal delegate void PointEventHandler(object sender, Collector.PointXY[] points);
        internal delegate void MarkPointEventHandler(object sender, Collector.PointXY point);

        /// <summary>
        /// Backing delegate for OnShape, kept as a field so the class can raise the event itself;
        /// null while nobody has subscribed.
        /// </summary>
        PointEventHandler pomEvent;
        internal event PointEventHandler OnShape
        {
            add { pomEvent += value; }
            remove { pomEvent -= value; }
        }

        /// <summary>
        /// Backing delegate for OnShapeInvoked, raised only through OnShapeInvoke.
        /// </summary>
        EventHandler invokeEvent;
        internal event EventHandler OnShapeInvoked
        {
            add { invokeEvent += value; }
            remove { invokeEvent -= value; }
        }

        /// <summary>
        /// Backing delegate for OnSelectedPoint, raised from listView_SelectedIndexChanged with the
        /// focused row's point.
        /// </summary>
        MarkPointEventHandler mEvent;

        internal event MarkPointEventHandler OnSelectedPoint
        {
            add { mEvent += value; }
            remove { mEvent -= value; }
        }
        /// <summary>
        /// 触发事件
        /// </summary>
        public void OnShapeInvoke(object sender, EventArgs e)
        {
            // The method has an event-handler signature so it can be wired to other events; its
            // own sender and e are ignored and the form is passed as sender instead.
            if (invokeEvent != null)
            {
                this.invokeEvent(this, new EventArgs());
            }
        }
        #endregion
        /// <summary>
        /// The row currently drawn with swapped colors, so the next selection change can restore
        /// it.
        /// </summary>
        private ListViewItem lastSelectedItem;

        internal ScreenPointTool()
        {
            InitializeComponent();
            // ApplyTheme runs after InitializeComponent so the theme colors overwrite the designer
            // and resource values.
            ApplyTheme();
        }

        private void ApplyTheme()
        {
            this.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            foreach (Control control in this.Controls)
            {
                // The exact type check matches plain Button and ListView instances only, not
                // subclasses; any other control is left as is.
                if (control.GetType() == typeof(Button))
                {
                    control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                    control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
                if (control.GetType() == typeof(ListView))
                {
                    control.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
                    control.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
                }
            }
        }

        /// <summary>
        /// Rebuilds the full point array from the row Tags each time rather than sending the single
        /// change, so subscribers get the complete current list, or an empty array after the list
        /// is cleared.
        /// </summary>
        private void GetExistPons()
        {
            List<Collector.PointXY> points = new List<Collector.PointXY>();
            foreach (ListViewItem item in listView.Items)
            {
                points.Add((Collector.PointXY)item.Tag);
            }
            if (pomEvent != null)
            {
                this.pomEvent(this, points.ToArray());
            }
        }

        /// <summary>
        /// Expects latitude in point.dNorth and longitude in point.dEast; the point is stored as
        /// the Tag unchanged and only converted to grid values for the two display columns.
        /// </summary>
        public void AddLine(Collector.PointXY point)
        {
            // The count is read before the add, so in a list of three rows the new row gets the
            // text "3", matching its index.
            ListViewItem item = new ListViewItem(listView.Items.Count.ToString());
            double dNorth = 0, dEast = 0;
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref dNorth, ref dEast);
            HCollector.DataSturct.CoordUnits unit = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit;
            // Subitems 1 to 4 hold north, east, latitude and longitude, the same positions
            // ionButton_Choice_Click rewrites; "0.######" keeps at most six decimals, so
            // 123.4567891 shows as 123.456789 and 5.0 as 5.
            item.SubItems.AddRange(new string[] { dNorth.ToString("0.######"), dEast.ToString("0.######"), HCollector.DataSturct.Units.ToFormatCoord(point.dNorth, unit, true), HCollector.DataSturct.Units.ToFormatCoord(point.dEast, unit, false) });
            item.Tag = point;
            item.Selected = true;
            listView.Items.Add(item);
            listView.TopItem = item;
            GetExistPons();
        }

        internal void ClearPoints()
        {
            // Unlike ionButton_DelAll_Click this does not raise OnShape, so subscribers keep the
            // old list until the next edit.
            listView.Items.Clear();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (this.components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void ionButton_ReturmLine_Click(object sender, EventArgs e)
        {
            //删除选中的点
            if (listView.SelectedItems.Count <= 0)
            {
                return;
            }
            // Rows after the removed one are renumbered first, while their indices are still the
            // old ones: with rows 0 to 3 and row 1 removed, rows 2 and 3 get the texts 1 and 2,
            // then row 1 is removed.
            int index = listView.Items.IndexOf(listView.SelectedItems[0]);
            for (int i = index + 1; i < listView.Items.Count; i++)
            {
                listView.Items[i].Text = (i - 1).ToString();
            }
            listView.Items.RemoveAt(index);
            if (listView.Items.Count > 0)
            {
                // Selection moves to the first row, not to the neighbour of the deleted one.
                listView.Items[0].Selected = true;
            }
            GetExistPons();
        }

        private void ionButton_DelAll_Click(object sender, EventArgs e)
        {
            listView.Items.Clear();
            this.GetExistPons();
        }

        private void ionButton_Insert_Click(object sender, EventArgs e)
        {
            // A selected row is required because the new point is placed in front of it.
            if (this.listView.SelectedIndices.Count <= 0)
            {
                return;
            }
            // The dialog starts from a default PointXY rather than from the selected row's values.
            Collector.PointXY point = default(Collector.PointXY);
            Survey.Controls.CoordInputForm Form = new Survey.Controls.CoordInputForm(point);
            // Anchors the dialog at the top centre of the list view, in screen coordinates.
            Form.AnchorPoint = this.listView.PointToScreen(new System.Drawing.Point(this.listView.Width / 2, 0));

            if (Form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Collector.PointXY pos = Form.Pos;
            double dBLat = 0, dBLon = 0;
            // The dialog returns grid north and east; they are converted to latitude and longitude
            // for the Tag and the last two columns.
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref dBLat, ref dBLon);
            HCollector.DataSturct.CoordUnits unit = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit;

            ListViewItem item = new ListViewItem();
            item.SubItems.AddRange(new string[] { pos.dNorth.ToString("0.######"), pos.dEast.ToString("0.######"), HCollector.DataSturct.Units.ToFormatCoord(dBLat, unit, true), HCollector.DataSturct.Units.ToFormatCoord(dBLon, unit, false) });
            item.Tag = new Collector.PointXY(dBLat, dBLon);
            item.Selected = true;

            // Inserting at the selected index puts the new point before the selected one: with row
            // 2 selected among four rows, the new row takes index 2 and text "2", and the loop
            // renames the old rows 2 and 3 to 3 and 4.
            int index = this.listView.SelectedIndices[0];
            item.Text = index.ToString();
            listView.Items.Insert(index, item);
            for (int i = index + 1; i < listView.Items.Count; i++)
            {
                listView.Items[i].Text = i.ToString();
            }
            listView.TopItem = item;
            GetExistPons();
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selection is highlighted by swapping the list's fore and back colors on that
            // row, after restoring the colors of the previously highlighted row.
            if (lastSelectedItem != null)
            {
                lastSelectedItem.ForeColor = listView.ForeColor;
                lastSelectedItem.BackColor = listView.BackColor;
            }
            if (listView.SelectedItems.Count > 0)
            {
                lastSelectedItem = listView.SelectedItems[0];
                lastSelectedItem.ForeColor = listView.BackColor;
                lastSelectedItem.BackColor = listView.ForeColor;
            }
            // The point sent comes from the focused item, which can differ from the selected one;
            // nothing is sent when no item has focus.
            if (mEvent != null && listView.FocusedItem != null)
            {
                this.mEvent(this, (Collector.PointXY)listView.FocusedItem.Tag);
            }
        }

        private void ionButton_Choice_Click(object sender, EventArgs e)
        {
            if (this.listView.SelectedItems.Count <= 0)
            {
                return;
            }
            ListViewItem item = this.listView.SelectedItems[0];
            Collector.PointXY point = (Collector.PointXY)item.Tag;
            double dNorth = 0, dEast = 0;
            // The stored latitude and longitude are turned back into grid values so the dialog
            // opens on the row's current position in the form the user types.
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref dNorth, ref dEast);

            Survey.Controls.CoordInputForm Form = new Survey.Controls.CoordInputForm(new Collector.PointXY(dNorth, dEast));
            Form.AnchorPoint = this.listView.PointToScreen(new System.Drawing.Point(this.listView.Width / 2, 0));

            Collector.PointXY ret;
            if (Form.ShowDialog() == DialogResult.OK)
            {
                ret = Form.Pos;
            }
            else
            {
                return;
            }

            double dBLat = 0, dBLon = 0;
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ret.dNorth, ret.dEast, ref dBLat, ref dBLon);
            HCollector.DataSturct.CoordUnits unit = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit;
            // Only the value columns and the Tag change; the row number and position stay the
            // same, and OnShape then reports the edited list.
            item.SubItems[1].Text = ret.dNorth.ToString("0.######");
            item.SubItems[2].Text = ret.dEast.ToString("0.######");
            item.SubItems[3].Text = HCollector.DataSturct.Units.ToFormatCoord(dBLat, unit, true);
            item.SubItems[4].Text = HCollector.DataSturct.Units.ToFormatCoord(dBLon, unit, false);
            Collector.PointXY rett = new Collector.PointXY(dBLat, dBLon);
            item.Tag = rett;
            GetExistPons();
        }

        private void ionButton_Grid_Click(object sender, EventArgs e)
        {
            // Appends a point at the end of the list from grid values typed into the dialog;
            // cancelling leaves the list and subscribers untouched.
            Collector.PointXY point = default(Collector.PointXY);
            Survey.Controls.CoordInputForm Form = new Survey.Controls.CoordInputForm(point);
            Form.AnchorPoint = this.listView.PointToScreen(new System.Drawing.Point(this.listView.Width / 2, 0));

            if (Form.ShowDialog() == DialogResult.OK)
            {
                point = Form.Pos;
            }
            else
            {
                return;
            }

            double dBLat = 0, dBLon = 0;

            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(point.dNorth, point.dEast, ref dBLat, ref dBLon);
            HCollector.DataSturct.CoordUnits unit = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit;

            ListViewItem item = new ListViewItem(listView.Items.Count.ToString());
            item.SubItems.AddRange(new string[] { point.dNorth.ToString("0.######"), point.dEast.ToString("0.######"), HCollector.DataSturct.Units.ToFormatCoord(dBLat, unit, true), HCollector.DataSturct.Units.ToFormatCoord(dBLon, unit, false) });

            Collector.PointXY p = new Collector.PointXY(dBLat, dBLon);
            item.Tag = p;
            item.Selected = true;
            listView.Items.Add(item);
            listView.TopItem = item;
            GetExistPons();
        }

        private void ionButton_Library_Click(object sender, EventArgs e)
        {
            HCollector.Controls.CoordLibraryForm form = new HCollector.Controls.CoordLibraryForm(false);

            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Places the library window's top left at the list view's left edge, raised by the
            // window's height, converted to screen coordinates.
            form.Location = this.listView.PointToScreen(new Point(0, this.listView.Bottom - form.Height));

            if (form.ShowDialog() == DialogResult.OK)
            {
                // Library coordinates are grid north and east; each is converted to latitude and
                // longitude and appended in the returned order, numbered on from the current
                // count.
                HCollector.FunctionClass.CoordLib[] coords = form.CoordData;
                for (int i = 0; i < coords.Length; i++)
                {
                    Collector.PointXY position = new Collector.PointXY(coords[i].Coord.dNorth, coords[i].Coord.dEast);
                    double dBLat = 0, dBLon = 0;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(position.dNorth, position.dEast, ref dBLat, ref dBLon);
                    HCollector.DataSturct.CoordUnits unit = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit;
                    ListViewItem item = new ListViewItem(listView.Items.Count.ToString());

                    item.SubItems.AddRange(new string[] { position.dNorth.ToString("0.######"), position.dEast.ToString("0.######"), HCollector.DataSturct.Units.ToFormatCoord(dBLat, unit, true), HCollector.DataSturct.Units.ToFormatCoord(dBLon, unit, false) });

                    Collector.PointXY rett = new Collector.PointXY(dBLat, dBLon);
                    item.Tag = rett;
                    item.Selected = true;

                    listView.Items.Add(item);
                    listView.TopItem = item;
                }
                // OnShape is raised once after all library points are added, not per point, and
                // not at all when the window is cancelled.
                GetExistPons();
            }
        }
    }
}
