/*
 * Shows the charts held by a map manager as a checkable list and lets the user show, hide, delete,
 * rename or locate them. Rows are built once from the manager's chart records when the form loads,
 * and each row keeps its record in Tag. Every edit changes that Tag, and the records of all rows
 * are then passed back to the manager in list order. Show, hide and delete act on checked rows,
 * while locating a chart acts on the selected row.
 */
using System;
using System.Windows.Forms;
#pragma warning restore 1591

namespace ChartENC
{
  /// <summary>
  /// A Reference Dialog to allow selection of a Chart
  /// </summary>
  public class ChartListForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// The only source and target of chart data: it supplies the records on load and receives every
    /// update, removal and view request. It is set once in the constructor.
    /// </summary>
    private Mariner.MapManager manager;
    private System.ComponentModel.IContainer components;
    private HCollector.Controls.ListViewEx listView;
    private System.Windows.Forms.ColumnHeader nameColumn;
    private System.Windows.Forms.ColumnHeader LIB_NAM;
    private System.Windows.Forms.ColumnHeader Phase2;
    private System.Windows.Forms.ColumnHeader ISSUE_DATE;
    private System.Windows.Forms.ColumnHeader EDTN_NO;
    private System.Windows.Forms.ColumnHeader UPDT_NO;
    private System.Windows.Forms.ColumnHeader UPDT_DATE;
    private System.Windows.Forms.ColumnHeader CommentColumn;
    private System.Windows.Forms.CheckBox showChartCheckBox;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button deleteButton;
    private System.Windows.Forms.Button removeAllButton;
    private System.Windows.Forms.Button selectAllButton;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.Button showPositionButton;
    private System.Windows.Forms.ToolTip toolTip1;

    /// <summary>
    /// Show/Hide the show position button
    /// </summary>
    public bool ShowPositionButton
    {
      get { return showPositionButton.Visible; }
      set { showPositionButton.Visible = value; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="manager"><see cref="Mariner.MapManager"/></param>
    public ChartListForm(Mariner.MapManager manager)
    {
      // This must run before the handler is attached, because listView is created here; attaching
      // first would dereference a null field.
      InitializeComponent();
      this.manager = manager;
      listView.LostFocus += new EventHandler(listView_LostFocus);
    }

    void listView_LostFocus(object sender, EventArgs e)
    {
      // If focus moved to another control in the panel, such as a button, it goes back to the
      // list.
      foreach (Control c in panel1.Controls)
      {
        if (c.Focused == true)
        {
          listView.Focus();
          break;
        }
      }
    }

    /// <summary>
    /// Clears and rebuilds every row from the given array, so an empty array leaves an empty list.
    /// BeginUpdate and EndUpdate keep the list from redrawing after each added row.
    /// </summary>
    private void UpdateListView(Collector.MapInfo[] mapInfos)
    {
      int i;
      Collector.MapInfo mapInfo;
      ListViewItem item;

      listView.BeginUpdate();
      listView.Items.Clear();
      for (i = 0; i < mapInfos.Length; i++)
      {
        mapInfo = mapInfos[i];

        item = new ListViewItem("");
        // With the item text, this gives eight sub-items, indexes 0 to 7, one per column.
        item.SubItems.AddRange(new string[]{"", "", "", "", "", "", ""});
        // A chart without a data file stays as a blank row with no image, but its Tag is still
        // set, so later updates pass it back to the manager.
        if (mapInfo.DataFileName != null)
        {
          // Only the bare file name is shown; for example "maps/abc.000" becomes "abc".
          item.SubItems[0].Text = System.IO.Path.GetFileNameWithoutExtension(mapInfo.DataFileName);
          item.SubItems[1].Text = mapInfo.MapName;
          item.SubItems[2].Text = mapInfo.Scale.ToString();
          item.SubItems[3].Text = mapInfo.IssueDate;
          item.SubItems[4].Text = mapInfo.EditionNumber;
          item.SubItems[5].Text = mapInfo.UpdateNumber;
          item.SubItems[6].Text = mapInfo.UpdateDate;
          item.SubItems[7].Text = mapInfo.Agency;

          // Image 0 marks a shown chart and image 1 a hidden one.
          item.ImageIndex = mapInfo.IsShow ? 0 : 1;
        }
        item.Tag = mapInfo;

        listView.Items.Add(item);
      }
      listView.EndUpdate();
    }

    void ChartListForm_Resize(object sender, EventArgs e)
    {
      // The space below the list is one button height plus 10 pixels, e.g. 300 - 23 - 10 = 267.
      listView.Height = this.Height - selectAllButton.Height - 10;
    }

    private void ChartListForm_Load(object sender, EventArgs e)
    {
      listView.AddSubItem = true;
      // Column 1 is set up as editable here, and it is the only column that
      // listView_SubItemChanged writes back.
      listView.AddEditableCell(-1, 1);
      // The rows are filled only here, so later changes in the manager appear only after the form
      // is loaded again.
      UpdateListView(manager.MapsInformation);
    }

    /// <summary>
    /// Gathers the record from each row's Tag, so every row must have a Tag set by UpdateListView.
    /// </summary>
    private void UpdateMaps()
    {
      System.Collections.Generic.List<Collector.MapInfo> mapInfos =
        new System.Collections.Generic.List<Collector.MapInfo>();

      foreach (ListViewItem item in listView.Items)
        mapInfos.Add((Collector.MapInfo)item.Tag);
      // The manager gets every row in list order, so its maps mirror the list.
      manager.UpdateMaps(mapInfos.ToArray());
    }

    void listView_SubItemChanged(object sender, HCollector.Controls.SubItemChangedEventArgs e)
    {
      // Only the title in column 1 is written back; edits to other columns are ignored.
      if (e.col != 1)
        return;
      // e.row is used directly as an index into Items, so it has to be a valid row.
      Collector.MapInfo mapInfo = (Collector.MapInfo)listView.Items[e.row].Tag;
      mapInfo.MapName = e.content;
      // Writing the value back to Tag keeps the change even if MapInfo is a value type, where the
      // cast yields a copy.
      listView.Items[e.row].Tag = mapInfo;
      // A single rename still sends the whole list to the manager.
      UpdateMaps();
    }

    /// <summary>
    /// Wired to the check box's CheckedChanged event, so it runs whether the box is ticked or
    /// cleared.
    /// </summary>
    void CheckAllClick(object sender, EventArgs e)
    {
      foreach (ListViewItem item in listView.Items)
      {
        // Only checks or unchecks rows; visibility changes when Show or Hide is clicked.
        item.Checked = showChartCheckBox.Checked;
      }
    }

    /// <summary>
    /// Sets each checked row to isShow. Rows already in that state are left unchanged, but the
    /// manager still gets the full list whenever at least one row is checked.
    /// </summary>
    void ChangeShow(bool isShow)
    {
      Collector.MapInfo mapInfo;
      // With nothing checked, the manager is not updated.
      if (listView.CheckedItems.Count == 0)
        return;
      foreach (ListViewItem item in listView.CheckedItems)
      {
        mapInfo = (Collector.MapInfo)item.Tag;
        if (mapInfo.IsShow != isShow)
        {
          mapInfo.IsShow = isShow;
          item.ImageIndex = mapInfo.IsShow ? 0 : 1;
          item.Tag = mapInfo;
        }
      }
      UpdateMaps();
    }

    void ShowAllClick(object sender, EventArgs e)
    {
      ChangeShow(true);
      // The view is refreshed even when ChangeShow returned early because no rows were checked.
      manager.UpdateToView();
    }

    void RemoveAllClick(object sender, EventArgs e)
    {
      // Wired to removeAllButton; it hides the checked charts and does not delete them.
      ChangeShow(false);
      manager.UpdateToView();
    }

    void DeleteClick(object sender, EventArgs e)
    {
      if (listView.CheckedItems.Count == 0)
        return;
      // Only a Yes answer goes on; No or closing the box leaves the list and the manager
      // unchanged.
      if (System.Windows.Forms.DialogResult.Yes !=
        MessageBox.Show(Properties.Resources.deleteTheSelectedMaps,
          Properties.Resources.deleteMaps, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        return;

      System.Collections.Generic.List<Collector.MapInfo> mapInfos =
        new System.Collections.Generic.List<Collector.MapInfo>();

      listView.BeginUpdate();
      // CheckedItems changes as items are removed, so the charts are collected in one pass and
      // removed in a second, and the manager is told only after the list is updated.
      foreach (ListViewItem item in listView.CheckedItems)
        mapInfos.Add((Collector.MapInfo)item.Tag);
      foreach (ListViewItem item in listView.CheckedItems)
        listView.Items.Remove(item);
      listView.EndUpdate();
      // Only the deleted records go to the manager; UpdateMaps is not called here.
      manager.RemoveMaps(mapInfos.ToArray());
      manager.UpdateToView();
    }

    void ShowPositionClick(object sender, EventArgs e)
    {
      // With an empty list nothing is selected or shown.
      if (listView.Items.Count <= 0)
        return;
      // With no selection, the first chart is selected and used.
      if (listView.SelectedItems.Count == 0)
        listView.Items[0].Selected = true;
      // MultiSelect is off, so at most one item is selected, and index 0 is that item.
      Collector.MapInfo mapInfo = (Collector.MapInfo)listView.SelectedItems[0].Tag;
      manager.ViewChart(mapInfo);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // imageList1 and toolTip1 were created with this container, so disposing the container also
      // disposes them.
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartListForm));
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.showChartCheckBox = new System.Windows.Forms.CheckBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.showPositionButton = new System.Windows.Forms.Button();
      this.deleteButton = new System.Windows.Forms.Button();
      this.removeAllButton = new System.Windows.Forms.Button();
      this.selectAllButton = new System.Windows.Forms.Button();
      this.listView = new HCollector.Controls.ListViewEx();
      this.nameColumn = new System.Windows.Forms.ColumnHeader();
      this.LIB_NAM = new System.Windows.Forms.ColumnHeader();
      this.Phase2 = new System.Windows.Forms.ColumnHeader();
      this.ISSUE_DATE = new System.Windows.Forms.ColumnHeader();
      this.EDTN_NO = new System.Windows.Forms.ColumnHeader();
      this.UPDT_NO = new System.Windows.Forms.ColumnHeader();
      this.UPDT_DATE = new System.Windows.Forms.ColumnHeader();
      this.CommentColumn = new System.Windows.Forms.ColumnHeader();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "ENC-button-Display.png");
      this.imageList1.Images.SetKeyName(1, "ENC-button-Hide.png");
      // 
      // showChartCheckBox
      // 
      resources.ApplyResources(this.showChartCheckBox, "showChartCheckBox");
      this.showChartCheckBox.Name = "showChartCheckBox";
      this.toolTip1.SetToolTip(this.showChartCheckBox, resources.GetString("showChartCheckBox.ToolTip"));
      this.showChartCheckBox.UseVisualStyleBackColor = true;
      this.showChartCheckBox.CheckedChanged += new System.EventHandler(this.CheckAllClick);
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.showPositionButton);
      this.panel1.Controls.Add(this.deleteButton);
      this.panel1.Controls.Add(this.removeAllButton);
      this.panel1.Controls.Add(this.selectAllButton);
      this.panel1.Controls.Add(this.listView);
      this.panel1.Controls.Add(this.showChartCheckBox);
      this.panel1.Name = "panel1";
      this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
      // 
      // showPositionButton
      // 
      resources.ApplyResources(this.showPositionButton, "showPositionButton");
      this.showPositionButton.Name = "showPositionButton";
      this.toolTip1.SetToolTip(this.showPositionButton, resources.GetString("showPositionButton.ToolTip"));
      this.showPositionButton.UseVisualStyleBackColor = true;
      this.showPositionButton.Click += new System.EventHandler(this.ShowPositionClick);
      // 
      // deleteButton
      // 
      resources.ApplyResources(this.deleteButton, "deleteButton");
      this.deleteButton.Name = "deleteButton";
      this.toolTip1.SetToolTip(this.deleteButton, resources.GetString("deleteButton.ToolTip"));
      this.deleteButton.UseVisualStyleBackColor = true;
      this.deleteButton.Click += new System.EventHandler(this.DeleteClick);
      // 
      // removeAllButton
      // 
      resources.ApplyResources(this.removeAllButton, "removeAllButton");
      this.removeAllButton.Name = "removeAllButton";
      this.toolTip1.SetToolTip(this.removeAllButton, resources.GetString("removeAllButton.ToolTip"));
      this.removeAllButton.UseVisualStyleBackColor = true;
      this.removeAllButton.Click += new System.EventHandler(this.RemoveAllClick);
      // 
      // selectAllButton
      // 
      resources.ApplyResources(this.selectAllButton, "selectAllButton");
      this.selectAllButton.Name = "selectAllButton";
      this.toolTip1.SetToolTip(this.selectAllButton, resources.GetString("selectAllButton.ToolTip"));
      this.selectAllButton.UseVisualStyleBackColor = true;
      this.selectAllButton.Click += new System.EventHandler(this.ShowAllClick);
      // 
      // listView
      // 
      resources.ApplyResources(this.listView, "listView");
      this.listView.CheckBoxes = true;
      this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.LIB_NAM,
            this.Phase2,
            this.ISSUE_DATE,
            this.EDTN_NO,
            this.UPDT_NO,
            this.UPDT_DATE,
            this.CommentColumn});
      this.listView.FullRowSelect = true;
      this.listView.GridLines = true;
      this.listView.HideSelection = false;
      this.listView.MultiSelect = false;
      this.listView.Name = "listView";
      this.listView.SmallImageList = this.imageList1;
      this.toolTip1.SetToolTip(this.listView, resources.GetString("listView.ToolTip"));
      this.listView.UseCompatibleStateImageBehavior = false;
      this.listView.View = System.Windows.Forms.View.Details;
      this.listView.SubItemChanged += new HCollector.Controls.ListViewEx.SubItemChangedHandler(this.listView_SubItemChanged);
      // 
      // nameColumn
      // 
      resources.ApplyResources(this.nameColumn, "Name");
      // 
      // LIB_NAM
      // 
      resources.ApplyResources(this.LIB_NAM, "LIB_NAM");
      // 
      // Phase2
      // 
      resources.ApplyResources(this.Phase2, "Phase2");
      // 
      // ISSUE_DATE
      // 
      resources.ApplyResources(this.ISSUE_DATE, "ISSUE_DATE");
      // 
      // EDTN_NO
      // 
      resources.ApplyResources(this.EDTN_NO, "EDTN_NO");
      // 
      // UPDT_NO
      // 
      resources.ApplyResources(this.UPDT_NO, "UPDT_NO");
      // 
      // UPDT_DATE
      // 
      resources.ApplyResources(this.UPDT_DATE, "UPDT_DATE");
      // 
      // CommentColumn
      // 
      resources.ApplyResources(this.CommentColumn, "CommentColumn");
      // 
      // ChartListForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "ChartListForm";
      this.ShowInTaskbar = false;
      this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.Load += new System.EventHandler(this.ChartListForm_Load);
      this.Resize += new System.EventHandler(this.ChartListForm_Resize);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
