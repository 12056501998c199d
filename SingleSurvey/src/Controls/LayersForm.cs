/*
 * Shows chart layers as rows in a list and lets the user reorder them, toggle their visibility,
 * edit a layer's transparency colour in a property dialog, or rebuild the rows from a default
 * list. Each row keeps its ChartLayer in Tag, so the handlers change the layer objects directly
 * and then raise an event. The order is published by rewriting the LayerId list of the shared
 * LayerViewer and raising LayerChanged, and moving a row up or down publishes it at once. Changes
 * made in the property dialog come back through the same handlers the buttons use. The layer at
 * array index 0 and any layer with id 0 never get a row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HCollector.DataSturct;
using Collector;
using ControlLib;
using WindowsAPI;

namespace SingleSurvey.Controls
{
    public class LayersForm : Form
    {
        /// <summary>
        /// The open property dialog, or null; btnSet_Click opens one only when this is null, and
        /// frmP_FormClosing clears it again.
        /// </summary>
        FrmPropertyLayer frmP = null;
        /// <summary>
        /// The constructor replaces this instance with its argument; the LayerId list of whichever
        /// viewer is held receives the published order.
        /// </summary>
        LayerViewer lyViewer = new LayerViewer();
        /// <summary>
        /// The default list kept for btnReset_Click; rows built on reset tag these same objects, so
        /// later edits change them.
        /// </summary>
        private List<ChartLayer> chartLyList;

        /// <summary>
        /// Raised after lyViewer.LayerId is rewritten; the list is only refilled when a subscriber
        /// exists.
        /// </summary>
        public event EventHandler LayerChanged;
        public event EventHandler LayerVisibleChanged;
        public event EventHandler LayerTransparencyChanged;

        private IContainer components = null;
        private ListView listView;
        private Button btnOk;
        private Button btnUp;
        private Button btnDown;
        private ColumnHeader colName;
        private ColumnHeader colOrder;
        private Button btnVisible;
        private ImageList imageList;
        private Button btnReset;
        private ColumnHeader colVisible;
        private ColumnHeader colTransparent;
        private Button btnSet;
        private ColumnHeader colId;

        /// <summary>
        /// Rows come from chartLayerList, while chartLayerListDefault is kept only for reset.
        /// </summary>
        public LayersForm(List<ChartLayer> chartLayerList, List<ChartLayer> chartLayerListDefault,LayerViewer layerViewer)
        {
            InitializeComponent();
            InitForm();

            listView.Items.Clear();
            this.chartLyList = chartLayerListDefault;
            lyViewer = layerViewer;
            ChartLayer[] chartLayerArr = new ChartLayer[0];
            chartLayerArr = chartLayerList.ToArray();
            listView.BeginUpdate();

            // Runs from the last index down to 1, so the last layer is the top row and index 0
            // never becomes a row.
            for (int i = chartLayerArr.Count() - 1; i > 0; i--)
            {
                if (chartLayerArr[i].IdLayer != 0)
                {
                    ListViewItem lvItem = new ListViewItem(chartLayerArr[i].LayerName.ToString());
                    // Lets the transparency cell keep its own back colour instead of the row
                    // style.
                    lvItem.UseItemStyleForSubItems = false;
                    lvItem.SubItems.Add(chartLayerArr[i].IdLayer.ToString());
                    // Order column is 7 - i: with four layers, i = 3, 2, 1 give 4, 5, 6, the same
                    // numbers the move handlers assign to three rows.
                    lvItem.SubItems.Add((5 - i + 2).ToString());
                    if (chartLayerArr[i].CanShow)
                        lvItem.SubItems.Add("可见");
                    else
                        lvItem.SubItems.Add("不可见");
                    Color clrTransparent = chartLayerArr[i].TransparentColor;
                    // The colour cell shows the RGB values and is painted with that colour at full
                    // alpha.
                    lvItem.SubItems.Add("RGB:" + clrTransparent.R.ToString() + "," + clrTransparent.G.ToString() + "," + clrTransparent.B.ToString(),
                        lvItem.ForeColor, Color.FromArgb(255, clrTransparent.R, clrTransparent.G, clrTransparent.B), lvItem.Font);

                    // Every handler reads and changes the layer through this Tag.
                    lvItem.Tag = chartLayerArr[i];
                    // Image 0 is the visible icon and 1 the hidden one, matching the key names set
                    // in InitializeComponent.
                    lvItem.ImageIndex = (chartLayerArr[i].CanShow ? (0) : (1));
                    listView.Items.Add(lvItem);
                }
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// Only direct children whose exact type is ListView or Button are themed; subclasses and
        /// nested controls keep their colours.
        /// </summary>
        private void InitForm()
        {
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            foreach (Control c in this.Controls)
            {
                if (c.GetType() == typeof(ListView))
                {
                    (c as ListView).BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    (c as ListView).ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
                else if (c.GetType() == typeof(Button))
                {
                    (c as Button).BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    (c as Button).ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 0)
                return;

            listView.BeginUpdate();
            // MultiSelect is off, so at most one row moves; when it is already first nothing
            // moves, but renumbering and publishing still run.
            if (listView.SelectedItems[0].Index > 0)
            {
                foreach (ListViewItem lvItem in listView.SelectedItems)
                {
                    int iSelectedItemIndex = lvItem.Index;
                    listView.Items.RemoveAt(iSelectedItemIndex);
                    listView.Items.Insert(iSelectedItemIndex - 1, lvItem);
                }
            }

            // Renumbers top to bottom from 7 - Count up to 6; with three rows the order column
            // reads 4, 5, 6.
            int iOrder = listView.Items.Count;
            foreach (ListViewItem lvItem in listView.Items)
            {
                if (lvItem.SubItems.Count > 2)
                    lvItem.SubItems[2].Text = (7 - iOrder).ToString();
                iOrder--;
            }
            listView.EndUpdate();

            if (listView.Items.Count > 0 && listView.SelectedItems.Count > 0)
            {
                listView.Focus();
                listView.SelectedItems[0].Focused = true;
                listView.SelectedItems[0].EnsureVisible();
            }
            // Publishes the new order straight away.
            btnOk_Click(sender, e);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (listView.SelectedItems.Count == 0)
                return;

            listView.BeginUpdate();
            int iLast = listView.SelectedItems.Count - 1;
            // Moves only if the last selected row isn't already at the bottom; going from the last
            // selection backward keeps a moved row from shifting one still to move.
            if (listView.SelectedItems[iLast].Index < listView.Items.Count - 1)
            {
                for (int k = listView.SelectedItems.Count - 1; k >= 0; k--)
                {
                    ListViewItem lvItem = listView.SelectedItems[k];
                    int iSelectedItemIndex = lvItem.Index;
                    listView.Items.RemoveAt(iSelectedItemIndex);
                    listView.Items.Insert(iSelectedItemIndex + 1, lvItem);
                }
            }

            int iOrder = listView.Items.Count;
            foreach (ListViewItem lvItem in listView.Items)
            {
                if (lvItem.SubItems.Count > 2)
                    lvItem.SubItems[2].Text = (7 - iOrder).ToString();
                iOrder--;
            }
            listView.EndUpdate();

            if (listView.Items.Count > 0 && listView.SelectedItems.Count > 0)
            {
                listView.Focus();
                listView.SelectedItems[listView.SelectedItems.Count - 1].Focused = true;
                listView.SelectedItems[listView.SelectedItems.Count - 1].EnsureVisible();
            }
            btnOk_Click(sender, e);
        }

        /// <summary>
        /// Flips CanShow on each selected layer and updates its icon and visibility text to match.
        /// </summary>
        private void btnVisible_Click(object sender, EventArgs e)
        {
            bool bChanged = false;
            foreach (ListViewItem lvItem in listView.Items)
            {
                if (!lvItem.Selected)
                    continue;

                ChartLayer layer = (ChartLayer)lvItem.Tag;
                if (layer.CanShow)
                {
                    lvItem.ImageIndex = 1;
                    layer.CanShow = false;
                    bChanged = true;
                    if (lvItem.SubItems.Count > 3)
                        lvItem.SubItems[3].Text = "不可见";
                }
                else
                {
                    lvItem.ImageIndex = 0;
                    layer.CanShow = true;
                    bChanged = true;
                    if (lvItem.SubItems.Count > 3)
                        lvItem.SubItems[3].Text = "可见";
                }
            }

            // Fires once per click and only if some layer was toggled, so with no selection
            // nothing is raised.
            if (bChanged && LayerVisibleChanged != null)
            {
                LayerVisibleChanged(this, new EventArgs());
            }

            if (listView.Items.Count > 0 && listView.SelectedItems.Count > 0)
            {
                listView.Focus();
                listView.SelectedItems[0].Focused = true;
                listView.SelectedItems[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Rebuilds the rows from the default list with the same skipping and numbering as the
        /// constructor.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            listView.Items.Clear();
            ChartLayer[] chartLayerArr = new ChartLayer[0];
            chartLayerArr = chartLyList.ToArray();

            for (int i = chartLayerArr.Count() - 1; i > 0; i--)
            {
                if (chartLayerArr[i].IdLayer == 0)
                    continue;

                ListViewItem lvItem = new ListViewItem(chartLayerArr[i].LayerName);
                lvItem.UseItemStyleForSubItems = false;
                lvItem.SubItems.Add(chartLayerArr[i].IdLayer.ToString());
                lvItem.SubItems.Add((7 - i).ToString());
                lvItem.SubItems.Add(chartLayerArr[i].CanShow ? "可见" : "不可见");
                Color clrTransparent = chartLayerArr[i].TransparentColor;
                lvItem.SubItems.Add("RGB:" + clrTransparent.R.ToString() + "," + clrTransparent.G.ToString() + "," + clrTransparent.B.ToString(),
                    lvItem.ForeColor, Color.FromArgb(255, clrTransparent.R, clrTransparent.G, clrTransparent.B), lvItem.Font);
                lvItem.Tag = chartLayerArr[i];
                lvItem.ImageIndex = chartLayerArr[i].CanShow ? 0 : 1;
                listView.Items.Add(lvItem);
            }

            // LayerId is emptied even with no subscriber; with one, it is refilled with array
            // positions 0 to Count - 1, including position 0, which has no row, and not with the
            // layer ids.
            lyViewer.LayerId.Clear();
            if (LayerChanged != null)
            {
                for (int j = 0; j <= chartLayerArr.Count() - 1; j++)
                    lyViewer.LayerId.Add(j);
                LayerChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Opens the property dialog for the selected layer; any exception while building or
        /// showing it is caught and dropped.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem lvItem in listView.SelectedItems)
                {
                    ChartLayer item = (ChartLayer)lvItem.Tag;
                    if (frmP == null)
                    {
                        frmP = new FrmPropertyLayer(item.GetLayerProperty());
                        frmP.StartPosition = FormStartPosition.CenterScreen;
                        frmP.TransparentColorChange +=new Action<Color>(frmP_TransparentColorChange);
                        frmP.ShowStateChange += new Action<bool>(frmP_ShowStateChange);
                        frmP.FormClosing += new FormClosingEventHandler(frmP_FormClosing);
                        // ShowDialog blocks until the dialog closes; frmP_FormClosing then resets
                        // frmP so a later click can open it again.
                        frmP.ShowDialog();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void frmP_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the colour and visibility handlers before the dialog reference is released.
            frmP.TransparentColorChange -= new Action<Color>(frmP_TransparentColorChange);
            frmP.ShowStateChange -= new Action<bool>(frmP_ShowStateChange);
            frmP = null;
        }

        /// <summary>
        /// Applies the dialog's colour to each selected layer; the three-component FromArgb stores
        /// it at full alpha, while the cell's back colour takes the colour exactly as received.
        /// </summary>
        void frmP_TransparentColorChange(Color transParentColor)
        {
            listView.BeginUpdate();
            foreach (ListViewItem lvItem in listView.SelectedItems)
            {
                ((ChartLayer)(lvItem.Tag)).TransparentColor = Color.FromArgb(transParentColor.R, transParentColor.G, transParentColor.B);
                if (lvItem.SubItems.Count > 4)
                {
                    lvItem.SubItems[4].Text = "RGB:" + transParentColor.R.ToString() + "," + transParentColor.G.ToString() + "," + transParentColor.B.ToString();
                    lvItem.SubItems[4].BackColor = transParentColor;
                }
            }
            listView.EndUpdate();

            // Raised even when no row is selected and nothing was changed.
            if (LayerTransparencyChanged != null)
                LayerTransparencyChanged(this, new EventArgs());

            if (listView.Items.Count > 0 && listView.SelectedItems.Count > 0)
            {
                listView.Focus();
                ((ListViewItem)listView.SelectedItems[0]).Focused = true;
                listView.SelectedItems[0].EnsureVisible();
            }
        }
        /// <summary>
        /// isShow isn't read: each notification toggles the selected layers instead of setting them
        /// to the given state.
        /// </summary>
        void frmP_ShowStateChange(bool isShow)
        {
            btnVisible_Click(this, new EventArgs());
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            lyViewer.LayerId.Clear();
            if (LayerChanged != null)
            {
                // Inserting each id at index 0 reverses the rows: rows with ids 5, 3, 2 from top
                // to bottom give 2, 3, 5, and the final insert makes 0, 2, 3, 5, so the top row
                // comes last.
                for (int i = 0; i < listView.Items.Count; i++)
                {
                    if (listView.Items[i].Index >= 0)
                        lyViewer.LayerId.Insert(0, ((ChartLayer)(listView.Items[i].Tag)).IdLayer);
                }
                lyViewer.LayerId.Insert(0, 0);

                LayerChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Unpacks a GDI colour value laid out as 0x00BBGGRR, red in the low byte: 0x0040FF gives R
        /// 255, G 64, B 0. The top byte is ignored.
        /// </summary>
        public System.Drawing.Color FromGDIRGB(int rgb)
        {
            int r = 0xFF & rgb;
            int g = 0xFF00 & rgb;
            g >>= 8;
            int b = 0xFF0000 & rgb;
            b >>= 16;
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// components owns the image list, so disposing it frees the row icons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MultiSelect is set to false here, so the move handlers work on at most one row; image
        /// list slots 0 and 1 are the icons that rows switch between.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LayersForm));
            this.listView = new ListView();
            this.colName = new ColumnHeader();
            this.colId = new ColumnHeader();
            this.colOrder = new ColumnHeader();
            this.colVisible = new ColumnHeader();
            this.colTransparent = new ColumnHeader();
            this.imageList = new ImageList(this.components);
            this.btnOk = new Button();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.btnVisible = new Button();
            this.btnReset = new Button();
            this.btnSet = new Button();
            this.SuspendLayout();
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.Columns.AddRange(new ColumnHeader[] {
                this.colName,
                this.colId,
                this.colOrder,
                this.colVisible,
                this.colTransparent});
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HideSelection = false;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.SmallImageList = this.imageList;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colId
            // 
            resources.ApplyResources(this.colId, "colId");
            // 
            // colOrder
            // 
            resources.ApplyResources(this.colOrder, "colOrder");
            // 
            // colVisible
            // 
            resources.ApplyResources(this.colVisible, "colVisible");
            // 
            // colTransparent
            // 
            resources.ApplyResources(this.colTransparent, "colTransparent");
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, "visible.png");
            this.imageList.Images.SetKeyName(1, "hidden.png");
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Image = global::SingleSurvey.Properties.Resources.up;
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Image = global::SingleSurvey.Properties.Resources.down;
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnVisible
            // 
            resources.ApplyResources(this.btnVisible, "btnVisible");
            this.btnVisible.Name = "btnVisible";
            this.btnVisible.UseVisualStyleBackColor = true;
            this.btnVisible.Click += new EventHandler(this.btnVisible_Click);
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // btnSet
            // 
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.Name = "btnSet";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // LayersForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnVisible);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.listView);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayersForm";
            this.ResumeLayout(false);
        }
    }
}
