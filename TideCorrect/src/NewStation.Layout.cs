/*
 * Builds the NewStation window in one pass. It creates every control, chart part, menu and the
 * background worker, applies each one's resource-backed properties, nests the controls into panels
 * and group boxes, and subscribes the form's handler methods to their events. Layout and
 * initialization are paused on each container and ISupportInitialize control before any property
 * is set, and released only at the end, so nothing lays out or initializes against half-set
 * values. Several events share one handler, so changing such a handler affects every menu item or
 * grid event wired to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace TideCorrect
{
	public partial class NewStation : Form
	{
		/// <summary>
		/// Must run before any other code touches these fields, since each one is null until
		/// assigned here. Calling it a second time would create a fresh set of controls and
		/// subscribe every handler again.
		/// </summary>
		private void BuildStationLayout()
		{
			// Created first because both ContextMenuStrip constructors below take it. Disposing
			// this container disposes those two menus along with it.
			this.components = new Container();
			// Each ApplyResources call below loads that object's stored properties under the key
			// string it is given. Each control's Name is set from the same key, so the two stay
			// paired.
			ComponentResourceManager resources = new ComponentResourceManager(typeof(NewStation));
			// These styles, the chart area and the four series are locals. Once handed to their
			// columns and chart, they are reachable only through those owners.
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			ChartArea chartArea = new ChartArea();
			Series series = new Series();
			Series series2 = new Series();
			Series series3 = new Series();
			Series series4 = new Series();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			this.stationGroup = new GroupBox();
			this.dtgvStation = new DataGridView();
			this.stationNameColumn = new DataGridViewTextBoxColumn();
			this.stationXColumn = new DataGridViewTextBoxColumn();
			this.stationYColumn = new DataGridViewTextBoxColumn();
			this.stationMenu = new ContextMenuStrip(this.components);
			this.helpMenuItemUpdate = new ToolStripMenuItem();
			this.selectMenuItem = new ToolStripMenuItem();
			this.fileMenuItemSave = new ToolStripMenuItem();
			this.fileMenuItemClose = new ToolStripMenuItem();
			this.helpMenuItemAbout = new ToolStripMenuItem();
			this.chartGroup = new GroupBox();
			this.tideChart = new Chart();
			this.previewBox = new PictureBox();
			this.statusStrip = new StatusStrip();
			this.progressBar = new ToolStripProgressBar();
			this.statusLabel = new ToolStripStatusLabel();
			this.tideDataGroup = new GroupBox();
			this.dataGrid = new DataGridView();
			this.tideDateColumn = new DataGridViewTextBoxColumn();
			this.tideHourColumn = new DataGridViewTextBoxColumn();
			this.tideLevelColumn = new DataGridViewTextBoxColumn();
			this.gridContextMenu = new ContextMenuStrip(this.components);
			this.newMenuItem = new ToolStripMenuItem();
			this.editMenuItem2 = new ToolStripMenuItem();
			this.addMenuItem = new ToolStripMenuItem();
			this.moveUpMenuItem = new ToolStripMenuItem();
			this.deleteMenuItem = new ToolStripMenuItem();
			this.chartSplitter = new Splitter();
			this.chartPanel = new Panel();
			this.stationPanel = new Panel();
			this.tideDataPanel = new Panel();
			this.editGroupBox = new GroupBox();
			this.offsetMinutesUpDown = new NumericUpDown();
			this.autoSaveCheckBox = new CheckBox();
			this.refreshButton = new Button();
			this.offsetUpDown = new NumericUpDown();
			this.endDatePicker = new DateTimePicker();
			this.datePicker = new DateTimePicker();
			this.actionButton = new Button();
			this.stationLabel = new Label();
			this.endLabel = new Label();
			this.startLabel = new Label();
			this.mainMenu = new MenuStrip();
			this.fileMenuItemOpen = new ToolStripMenuItem();
			this.fileMenuItem = new ToolStripMenuItem();
			this.editMenuItem = new ToolStripMenuItem();
			this.exportMenuItem = new ToolStripMenuItem();
			this.saveMenuItem = new ToolStripMenuItem();
			this.exitMenuItem = new ToolStripMenuItem();
			this.contentPanel = new Panel();
			this.loadWorker = new BackgroundWorker();
			// Each SuspendLayout or BeginInit here pairs with a ResumeLayout or EndInit at the end
			// of the method. Without them, every property set would trigger layout or
			// initialization work on partly configured controls.
			this.stationGroup.SuspendLayout();
			((ISupportInitialize)this.dtgvStation).BeginInit();
			this.stationMenu.SuspendLayout();
			this.chartGroup.SuspendLayout();
			((ISupportInitialize)this.tideChart).BeginInit();
			((ISupportInitialize)this.previewBox).BeginInit();
			this.statusStrip.SuspendLayout();
			this.tideDataGroup.SuspendLayout();
			((ISupportInitialize)this.dataGrid).BeginInit();
			this.gridContextMenu.SuspendLayout();
			this.chartPanel.SuspendLayout();
			this.stationPanel.SuspendLayout();
			this.tideDataPanel.SuspendLayout();
			this.editGroupBox.SuspendLayout();
			((ISupportInitialize)this.offsetMinutesUpDown).BeginInit();
			((ISupportInitialize)this.offsetUpDown).BeginInit();
			this.mainMenu.SuspendLayout();
			this.contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// stationGroup
			// 
			resources.ApplyResources(this.stationGroup, (string)GetResourceString(2996));
			// The station grid is the only child of stationGroup.
			this.stationGroup.Controls.Add(this.dtgvStation);
			this.stationGroup.Name = (string)GetResourceString(2996);
			this.stationGroup.TabStop = false;
			// 
			// dtgvStation
			// 
			resources.ApplyResources(this.dtgvStation, (string)GetResourceString(3018));
			// With row deletion, column resizing and row resizing closed to the user, the station
			// grid's shape changes only through code.
			this.dtgvStation.AllowUserToDeleteRows = false;
			this.dtgvStation.AllowUserToResizeColumns = false;
			this.dtgvStation.AllowUserToResizeRows = false;
			this.dtgvStation.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dtgvStation.BackgroundColor = SystemColors.Control;
			this.dtgvStation.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			// Columns take indexes 0, 1 and 2 in this array's order. Any handler that reads cells
			// by position depends on that order.
			this.dtgvStation.Columns.AddRange(new DataGridViewColumn[]
			{
				this.stationNameColumn,
				this.stationXColumn,
				this.stationYColumn
			});
			this.dtgvStation.MultiSelect = false;
			this.dtgvStation.Name = (string)GetResourceString(3018);
			// The grid and all three of its columns are read-only. The edit events wired below,
			// CellBeginEdit, CellEndEdit and CellValidating, are raised only after ReadOnly is
			// cleared on both the grid and the cell's column.
			this.dtgvStation.ReadOnly = true;
			this.dtgvStation.RowHeadersVisible = false;
			this.dtgvStation.RowTemplate.Height = 23;
			// Full-row selection combined with MultiSelect off means at most one row is selected
			// at a time. The SelectionChanged handler therefore sees either one row or none.
			this.dtgvStation.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dtgvStation.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.OnStationSelectionChanged);
			// A click on a cell's content raises both CellClick and CellContentClick.
			// UpdateButtonStates then runs twice for that click and must give the same result on
			// the repeat call.
			this.dtgvStation.CellClick += new DataGridViewCellEventHandler(this.UpdateButtonStates);
			this.dtgvStation.CellContentClick += new DataGridViewCellEventHandler(this.UpdateButtonStates);
			this.dtgvStation.CellEndEdit += new DataGridViewCellEventHandler(this.OnStationCellEndEdit);
			// One press and release raises CellMouseDown and then CellMouseClick. Both go to
			// OnStationCellMouseDown, so it runs twice per click.
			this.dtgvStation.CellMouseClick += new DataGridViewCellMouseEventHandler(this.OnStationCellMouseDown);
			this.dtgvStation.CellMouseDown += new DataGridViewCellMouseEventHandler(this.OnStationCellMouseDown);
			this.dtgvStation.CellValidating += new DataGridViewCellValidatingEventHandler(this.ValidateCellInput);
			// A click that moves to another row usually raises both CurrentCellChanged and
			// SelectionChanged. OnLoadStateChanged and ApplySelectedCellValue can both run for a
			// single move.
			this.dtgvStation.CurrentCellChanged += new EventHandler(this.OnLoadStateChanged);
			this.dtgvStation.KeyDown += new KeyEventHandler(this.OnGridKeyDown);
			this.dtgvStation.SelectionChanged += new EventHandler(this.ApplySelectedCellValue);
			// 
			// stationNameColumn
			// 
			dataGridViewCellStyle.Font = new Font((string)GetResourceString(2094), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.stationNameColumn.DefaultCellStyle = dataGridViewCellStyle;
			resources.ApplyResources(this.stationNameColumn, (string)GetResourceString(3044));
			this.stationNameColumn.Name = (string)GetResourceString(3044);
			this.stationNameColumn.ReadOnly = true;
			// 
			// stationXColumn
			// 
			dataGridViewCellStyle2.NullValue = null;
			this.stationXColumn.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.stationXColumn, (string)GetResourceString(3100));
			this.stationXColumn.Name = (string)GetResourceString(3100);
			this.stationXColumn.ReadOnly = true;
			// 
			// stationYColumn
			// 
			dataGridViewCellStyle3.Font = new Font((string)GetResourceString(2094), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.stationYColumn.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.stationYColumn, (string)GetResourceString(3156));
			this.stationYColumn.Name = (string)GetResourceString(3156);
			this.stationYColumn.ReadOnly = true;
			// 
			// stationMenu
			// 
			resources.ApplyResources(this.stationMenu, (string)GetResourceString(3212));
			// Items appear top to bottom in this array's order.
			this.stationMenu.Items.AddRange(new ToolStripItem[]
			{
				this.helpMenuItemUpdate,
				this.selectMenuItem,
				this.fileMenuItemSave,
				this.fileMenuItemClose,
				this.helpMenuItemAbout
			});
			this.stationMenu.Name = (string)GetResourceString(3212);
			// 
			// helpMenuItemUpdate
			// 
			resources.ApplyResources(this.helpMenuItemUpdate, (string)GetResourceString(3250));
			this.helpMenuItemUpdate.Name = (string)GetResourceString(3250);
			// Each menu item below gets its own Click subscription. Some of these handlers are
			// shared with other menus.
			this.helpMenuItemUpdate.Click += new EventHandler(this.AddStationClick);
			// 
			// selectMenuItem
			// 
			resources.ApplyResources(this.selectMenuItem, (string)GetResourceString(3272));
			this.selectMenuItem.Name = (string)GetResourceString(3272);
			this.selectMenuItem.Click += new EventHandler(this.OnRowSelected);
			// 
			// fileMenuItemSave
			// 
			resources.ApplyResources(this.fileMenuItemSave, (string)GetResourceString(3290));
			this.fileMenuItemSave.Name = (string)GetResourceString(3290);
			// RefreshTideGrid also handles clicks on editMenuItem2 and saveMenuItem, so all three
			// items run the same code.
			this.fileMenuItemSave.Click += new EventHandler(this.RefreshTideGrid);
			// 
			// fileMenuItemClose
			// 
			resources.ApplyResources(this.fileMenuItemClose, (string)GetResourceString(3318));
			this.fileMenuItemClose.Name = (string)GetResourceString(3318);
			// GenerateTideSeries is also the Click handler for deleteMenuItem and exitMenuItem.
			// The three items behave identically whatever their displayed text.
			this.fileMenuItemClose.Click += new EventHandler(this.GenerateTideSeries);
			// 
			// helpMenuItemAbout
			// 
			resources.ApplyResources(this.helpMenuItemAbout, (string)GetResourceString(3354));
			this.helpMenuItemAbout.Name = (string)GetResourceString(3354);
			this.helpMenuItemAbout.Click += new EventHandler(this.ImportTideFile);
			// 
			// chartGroup
			// 
			resources.ApplyResources(this.chartGroup, (string)GetResourceString(3386));
			// Controls added first sit at the front of the z-order. Where tideChart and previewBox
			// overlap, the chart is drawn over the preview box.
			this.chartGroup.Controls.Add(this.tideChart);
			this.chartGroup.Controls.Add(this.previewBox);
			this.chartGroup.Name = (string)GetResourceString(3386);
			this.chartGroup.TabStop = false;
			// 
			// tideChart
			// 
			resources.ApplyResources(this.tideChart, (string)GetResourceString(3408));
			// Both axes draw their major grid lines dark gray in a dash-dot-dot pattern.
			chartArea.AxisX.MajorGrid.LineColor = Color.DarkGray;
			chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
			chartArea.AxisY.MajorGrid.LineColor = Color.DarkGray;
			chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.DashDotDot;
			// Transparent colors mean no cursor line is drawn on either axis.
			chartArea.CursorX.LineColor = Color.Transparent;
			chartArea.CursorY.LineColor = Color.Transparent;
			// Every series below sets its ChartArea to this same key. The key must keep matching
			// this Name, or the series would point at an area that does not exist.
			chartArea.Name = (string)GetResourceString(3424);
			this.tideChart.ChartAreas.Add(chartArea);
			this.tideChart.Name = (string)GetResourceString(3408);
			// The first and third series keep the default chart type and palette color. The second
			// and fourth are red point series. Series are drawn in collection order, so later
			// series appear over earlier ones.
			series.ChartArea = (string)GetResourceString(3424);
			series.Name = (string)GetResourceString(3448);
			series2.ChartArea = (string)GetResourceString(3424);
			series2.ChartType = SeriesChartType.Point;
			series2.Color = Color.Red;
			series2.Name = (string)GetResourceString(3466);
			series3.ChartArea = (string)GetResourceString(3424);
			series3.Name = (string)GetResourceString(3484);
			series4.ChartArea = (string)GetResourceString(3424);
			series4.ChartType = SeriesChartType.Point;
			series4.Color = Color.Red;
			series4.Name = (string)GetResourceString(3502);
			this.tideChart.Series.Add(series);
			this.tideChart.Series.Add(series2);
			this.tideChart.Series.Add(series3);
			this.tideChart.Series.Add(series4);
			// The handler runs on MouseClick, that is, after the button is released over the
			// chart, not when it is pressed.
			this.tideChart.MouseClick += new MouseEventHandler(this.ChartMouseDown);
			// 
			// previewBox
			// 
			resources.ApplyResources(this.previewBox, (string)GetResourceString(3520));
			this.previewBox.Name = (string)GetResourceString(3520);
			this.previewBox.TabStop = false;
			// 
			// statusStrip
			// 
			resources.ApplyResources(this.statusStrip, (string)GetResourceString(282));
			// The progress bar comes before the label in the strip.
			this.statusStrip.Items.AddRange(new ToolStripItem[]
			{
				this.progressBar,
				this.statusLabel
			});
			this.statusStrip.Name = (string)GetResourceString(282);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, (string)GetResourceString(3546));
			this.progressBar.Name = (string)GetResourceString(3546);
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, (string)GetResourceString(310));
			// AutoToolTip shows the label's text as a tooltip, which keeps a cut-off status
			// message readable.
			this.statusLabel.AutoToolTip = true;
			this.statusLabel.BackColor = Color.Transparent;
			this.statusLabel.Name = (string)GetResourceString(310);
			// 
			// tideDataGroup
			// 
			resources.ApplyResources(this.tideDataGroup, (string)GetResourceString(3574));
			// The tide data grid is the only child of tideDataGroup.
			this.tideDataGroup.Controls.Add(this.dataGrid);
			this.tideDataGroup.Name = (string)GetResourceString(3574);
			this.tideDataGroup.TabStop = false;
			// 
			// dataGrid
			// 
			resources.ApplyResources(this.dataGrid, (string)GetResourceString(3596));
			// With adding and deleting closed to the user and the grid read-only, rows change only
			// through code. RowsRemoved below therefore fires only on removals made by code.
			this.dataGrid.AllowUserToAddRows = false;
			this.dataGrid.AllowUserToDeleteRows = false;
			// Users may drag columns into new display positions. That changes each column's
			// DisplayIndex but not its index, so handlers should look cells up by index or name.
			this.dataGrid.AllowUserToOrderColumns = true;
			this.dataGrid.AllowUserToResizeColumns = false;
			this.dataGrid.AllowUserToResizeRows = false;
			this.dataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGrid.BackgroundColor = SystemColors.Control;
			this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGrid.Columns.AddRange(new DataGridViewColumn[]
			{
				this.tideDateColumn,
				this.tideHourColumn,
				this.tideLevelColumn
			});
			// The grid opens this menu on right-click by itself. The CellMouseDown handler below
			// also runs on that same press.
			this.dataGrid.ContextMenuStrip = this.gridContextMenu;
			this.dataGrid.Name = (string)GetResourceString(3596);
			this.dataGrid.ReadOnly = true;
			this.dataGrid.RowTemplate.Height = 23;
			this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGrid.CellEndEdit += new DataGridViewCellEventHandler(this.CommitCellEdit);
			this.dataGrid.CellMouseDown += new DataGridViewCellMouseEventHandler(this.ShowContextMenuOnRightClick);
			// Row headers stay visible on this grid, giving RowPostPaint a header area to draw
			// into after each row paints.
			this.dataGrid.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.DrawRowHeaderNumbers);
			this.dataGrid.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.OnRowsRemoved);
			// CurrentCellChanged is also raised when code moves the current cell or clears the
			// rows. PlotTideSeries can therefore run during bulk changes, not only on user clicks.
			this.dataGrid.CurrentCellChanged += new EventHandler(this.PlotTideSeries);
			// 
			// tideDateColumn
			// 
			dataGridViewCellStyle4.Font = new Font((string)GetResourceString(2094), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.tideDateColumn.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.tideDateColumn, (string)GetResourceString(3624));
			this.tideDateColumn.Name = (string)GetResourceString(3624);
			this.tideDateColumn.ReadOnly = true;
			// 
			// tideHourColumn
			// 
			resources.ApplyResources(this.tideHourColumn, (string)GetResourceString(3642));
			this.tideHourColumn.Name = (string)GetResourceString(3642);
			this.tideHourColumn.ReadOnly = true;
			// 
			// tideLevelColumn
			// 
			resources.ApplyResources(this.tideLevelColumn, (string)GetResourceString(3660));
			this.tideLevelColumn.Name = (string)GetResourceString(3660);
			this.tideLevelColumn.ReadOnly = true;
			// 
			// gridContextMenu
			// 
			resources.ApplyResources(this.gridContextMenu, (string)GetResourceString(1848));
			this.gridContextMenu.Items.AddRange(new ToolStripItem[]
			{
				this.newMenuItem,
				this.editMenuItem2,
				this.addMenuItem,
				this.moveUpMenuItem,
				this.deleteMenuItem
			});
			this.gridContextMenu.Name = (string)GetResourceString(1848);
			// Opening passes a CancelEventArgs to ContextMenuOpening. Setting Cancel there keeps
			// the menu from appearing.
			this.gridContextMenu.Opening += new CancelEventHandler(this.ContextMenuOpening);
			// 
			// newMenuItem
			// 
			resources.ApplyResources(this.newMenuItem, (string)GetResourceString(1924));
			this.newMenuItem.Name = (string)GetResourceString(1924);
			this.newMenuItem.Click += new EventHandler(this.ClearTidesClick);
			// 
			// editMenuItem2
			// 
			resources.ApplyResources(this.editMenuItem2, (string)GetResourceString(3678));
			this.editMenuItem2.Name = (string)GetResourceString(3678);
			this.editMenuItem2.Click += new EventHandler(this.RefreshTideGrid);
			// 
			// addMenuItem
			// 
			resources.ApplyResources(this.addMenuItem, (string)GetResourceString(3708));
			this.addMenuItem.Name = (string)GetResourceString(3708);
			// OnOpenFileClick is also the Click handler of the main menu's fileMenuItem.
			this.addMenuItem.Click += new EventHandler(this.OnOpenFileClick);
			// 
			// moveUpMenuItem
			// 
			resources.ApplyResources(this.moveUpMenuItem, (string)GetResourceString(3730));
			this.moveUpMenuItem.Name = (string)GetResourceString(3730);
			// OnSaveFileClick is also the Click handler of the main menu's editMenuItem.
			this.moveUpMenuItem.Click += new EventHandler(this.OnSaveFileClick);
			// 
			// deleteMenuItem
			// 
			resources.ApplyResources(this.deleteMenuItem, (string)GetResourceString(3754));
			this.deleteMenuItem.Name = (string)GetResourceString(3754);
			// This is the second of three items sharing GenerateTideSeries.
			this.deleteMenuItem.Click += new EventHandler(this.GenerateTideSeries);
			// 
			// chartSplitter
			// 
			resources.ApplyResources(this.chartSplitter, (string)GetResourceString(1948));
			this.chartSplitter.Name = (string)GetResourceString(1948);
			this.chartSplitter.TabStop = false;
			// 
			// chartPanel
			// 
			resources.ApplyResources(this.chartPanel, (string)GetResourceString(18));
			// If these three panels are docked through their resource values, docking runs from
			// the end of the collection backwards. tideDataPanel takes its edge first, the
			// splitter settles against it, and stationPanel gets what remains, so reordering these
			// Add calls changes the layout.
			this.chartPanel.Controls.Add(this.stationPanel);
			this.chartPanel.Controls.Add(this.chartSplitter);
			this.chartPanel.Controls.Add(this.tideDataPanel);
			this.chartPanel.Name = (string)GetResourceString(18);
			// 
			// stationPanel
			// 
			resources.ApplyResources(this.stationPanel, (string)GetResourceString(3778));
			// stationPanel holds the tide data group, not the station grid. The station grid sits
			// in tideDataPanel below.
			this.stationPanel.Controls.Add(this.tideDataGroup);
			this.stationPanel.Name = (string)GetResourceString(3778);
			// 
			// tideDataPanel
			// 
			resources.ApplyResources(this.tideDataPanel, (string)GetResourceString(3794));
			this.tideDataPanel.Controls.Add(this.stationGroup);
			this.tideDataPanel.Controls.Add(this.editGroupBox);
			this.tideDataPanel.Name = (string)GetResourceString(3794);
			// 
			// editGroupBox
			// 
			resources.ApplyResources(this.editGroupBox, (string)GetResourceString(1646));
			// The group box holds the offset inputs, both date pickers, both buttons, the checkbox
			// and the three labels.
			this.editGroupBox.Controls.Add(this.offsetMinutesUpDown);
			this.editGroupBox.Controls.Add(this.autoSaveCheckBox);
			this.editGroupBox.Controls.Add(this.refreshButton);
			this.editGroupBox.Controls.Add(this.offsetUpDown);
			this.editGroupBox.Controls.Add(this.endDatePicker);
			this.editGroupBox.Controls.Add(this.datePicker);
			this.editGroupBox.Controls.Add(this.actionButton);
			this.editGroupBox.Controls.Add(this.stationLabel);
			this.editGroupBox.Controls.Add(this.endLabel);
			this.editGroupBox.Controls.Add(this.startLabel);
			this.editGroupBox.Name = (string)GetResourceString(1646);
			this.editGroupBox.TabStop = false;
			// 
			// offsetMinutesUpDown
			// 
			resources.ApplyResources(this.offsetMinutesUpDown, (string)GetResourceString(3810));
			this.offsetMinutesUpDown.Name = (string)GetResourceString(3810);
			// The int array gives the decimal's bits as low, middle and high words, then flags.
			// {30, 0, 0, 0} is 30 with scale 0, which fits NumericUpDown's default 0–100 range
			// unless ApplyResources set other limits.
			this.offsetMinutesUpDown.Value = new decimal(new int[] { 30, 0, 0, 0 });
			// 
			// autoSaveCheckBox
			// 
			resources.ApplyResources(this.autoSaveCheckBox, (string)GetResourceString(3838));
			this.autoSaveCheckBox.Name = (string)GetResourceString(3838);
			this.autoSaveCheckBox.UseVisualStyleBackColor = true;
			// CheckedChanged is also raised when code sets Checked, not only on user clicks.
			this.autoSaveCheckBox.CheckedChanged += new EventHandler(this.OnOffsetCheckChanged);
			// 
			// refreshButton
			// 
			resources.ApplyResources(this.refreshButton, (string)GetResourceString(3860));
			this.refreshButton.Name = (string)GetResourceString(3860);
			this.refreshButton.UseVisualStyleBackColor = true;
			// The refresh button's click is handled by OnSelectedRowChanged.
			this.refreshButton.Click += new EventHandler(this.OnSelectedRowChanged);
			// 
			// offsetUpDown
			// 
			resources.ApplyResources(this.offsetUpDown, (string)GetResourceString(3884));
			// The control displays three decimal places.
			this.offsetUpDown.DecimalPlaces = 3;
			// {10000, 0, 0, 0} is 10000. For the minimum, int.MinValue sets only the sign bit of
			// the flags word, giving -10000 with scale 0. The allowed range is therefore
			// -10000.000 to 10000.000, and the default Value of 0 lies inside it.
			this.offsetUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.offsetUpDown.Minimum = new decimal(new int[] { 10000, 0, 0, int.MinValue });
			this.offsetUpDown.Name = (string)GetResourceString(3884);
			// 
			// endDatePicker
			// 
			resources.ApplyResources(this.endDatePicker, (string)GetResourceString(3916));
			// AllowDrop lets the picker receive drag-and-drop events, but no drag handler is
			// subscribed here.
			this.endDatePicker.AllowDrop = true;
			// Time format with ShowUpDown shows a spin box for the time instead of a drop-down
			// calendar.
			this.endDatePicker.Format = DateTimePickerFormat.Time;
			this.endDatePicker.Name = (string)GetResourceString(3916);
			this.endDatePicker.ShowUpDown = true;
			// 
			// datePicker
			// 
			resources.ApplyResources(this.datePicker, (string)GetResourceString(3950));
			// With the Custom format, the displayed text follows CustomFormat, which this method
			// does not set, so it comes from ApplyResources or the control's default.
			this.datePicker.Format = DateTimePickerFormat.Custom;
			this.datePicker.Name = (string)GetResourceString(3950);
			// 
			// actionButton
			// 
			resources.ApplyResources(this.actionButton, (string)GetResourceString(3984));
			this.actionButton.Name = (string)GetResourceString(3984);
			this.actionButton.UseVisualStyleBackColor = true;
			// The action button's click is handled by RefreshSelectedRow.
			this.actionButton.Click += new EventHandler(this.RefreshSelectedRow);
			// 
			// stationLabel
			// 
			resources.ApplyResources(this.stationLabel, (string)GetResourceString(1224));
			this.stationLabel.Name = (string)GetResourceString(1224);
			// 
			// endLabel
			// 
			resources.ApplyResources(this.endLabel, (string)GetResourceString(4016));
			this.endLabel.Name = (string)GetResourceString(4016);
			// 
			// startLabel
			// 
			resources.ApplyResources(this.startLabel, (string)GetResourceString(4032));
			this.startLabel.Name = (string)GetResourceString(4032);
			// 
			// mainMenu
			// 
			resources.ApplyResources(this.mainMenu, (string)GetResourceString(4048));
			// exportMenuItem has no Click handler of its own. It only opens the drop-down holding
			// saveMenuItem and exitMenuItem.
			this.mainMenu.Items.AddRange(new ToolStripItem[]
			{
				this.fileMenuItemOpen,
				this.fileMenuItem,
				this.editMenuItem,
				this.exportMenuItem
			});
			this.mainMenu.Name = (string)GetResourceString(4048);
			// 
			// fileMenuItemOpen
			// 
			resources.ApplyResources(this.fileMenuItemOpen, (string)GetResourceString(4072));
			this.fileMenuItemOpen.Name = (string)GetResourceString(4072);
			// This main-menu item calls OnAddStationClick. That is a different handler from
			// AddStationClick, which the station menu's first item uses.
			this.fileMenuItemOpen.Click += new EventHandler(this.OnAddStationClick);
			// 
			// fileMenuItem
			// 
			resources.ApplyResources(this.fileMenuItem, (string)GetResourceString(2702));
			this.fileMenuItem.Name = (string)GetResourceString(2702);
			this.fileMenuItem.Click += new EventHandler(this.OnOpenFileClick);
			// 
			// editMenuItem
			// 
			resources.ApplyResources(this.editMenuItem, (string)GetResourceString(4090));
			this.editMenuItem.Name = (string)GetResourceString(4090);
			this.editMenuItem.Click += new EventHandler(this.OnSaveFileClick);
			// 
			// exportMenuItem
			// 
			resources.ApplyResources(this.exportMenuItem, (string)GetResourceString(4116));
			this.exportMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.saveMenuItem,
				this.exitMenuItem
			});
			this.exportMenuItem.Name = (string)GetResourceString(4116);
			// 
			// saveMenuItem
			// 
			resources.ApplyResources(this.saveMenuItem, (string)GetResourceString(4142));
			this.saveMenuItem.Name = (string)GetResourceString(4142);
			// This is the third item wired to RefreshTideGrid.
			this.saveMenuItem.Click += new EventHandler(this.RefreshTideGrid);
			// 
			// exitMenuItem
			// 
			resources.ApplyResources(this.exitMenuItem, (string)GetResourceString(4170));
			this.exitMenuItem.Name = (string)GetResourceString(4170);
			// This is the third item wired to GenerateTideSeries.
			this.exitMenuItem.Click += new EventHandler(this.GenerateTideSeries);
			// 
			// contentPanel
			// 
			resources.ApplyResources(this.contentPanel, (string)GetResourceString(4200));
			// If docked by resources, chartPanel is laid out first and chartGroup takes the
			// remaining space, because docking runs from the end of the collection.
			this.contentPanel.Controls.Add(this.chartGroup);
			this.contentPanel.Controls.Add(this.chartPanel);
			this.contentPanel.Name = (string)GetResourceString(4200);
			// 
			// loadWorker
			// 
			this.loadWorker.WorkerReportsProgress = true;
			// DoWork runs on a thread-pool thread. SaveTidesInBackground must not touch controls
			// directly.
			this.loadWorker.DoWork += new DoWorkEventHandler(this.SaveTidesInBackground);
			// 
			// NewStation
			// 
			resources.ApplyResources(this, (string)GetResourceString(808));
			// With scaling turned off, sizes and positions from resources are used as they are, at
			// any DPI or system font.
			this.AutoScaleMode = AutoScaleMode.None;
			// The form gets its children in this order: contentPanel, statusStrip, mainMenu. If
			// all three are docked, the menu and status strip claim their edges before
			// contentPanel takes the rest.
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.mainMenu);
			// MainMenuStrip makes mainMenu the form's menu for Alt-key activation and MDI menu
			// merging.
			this.MainMenuStrip = this.mainMenu;
			this.Name = (string)GetResourceString(4216);
			this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
			// Shown is raised only the first time the form is displayed, so RefreshStationGrid
			// runs once, after all control handles exist.
			this.Shown += new EventHandler(this.RefreshStationGrid);
			// This Paint subscription is on the form's own surface, not on the chart, so
			// OnChartPaint runs whenever the form repaints.
			this.Paint += new PaintEventHandler(this.OnChartPaint);
			// ResumeLayout(false) releases each container without running the layout it deferred.
			// The statusStrip, editGroupBox, mainMenu and the form itself then call PerformLayout
			// to run one pass.
			this.stationGroup.ResumeLayout(false);
			((ISupportInitialize)this.dtgvStation).EndInit();
			this.stationMenu.ResumeLayout(false);
			this.chartGroup.ResumeLayout(false);
			((ISupportInitialize)this.tideChart).EndInit();
			((ISupportInitialize)this.previewBox).EndInit();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.tideDataGroup.ResumeLayout(false);
			((ISupportInitialize)this.dataGrid).EndInit();
			this.gridContextMenu.ResumeLayout(false);
			this.chartPanel.ResumeLayout(false);
			this.stationPanel.ResumeLayout(false);
			this.tideDataPanel.ResumeLayout(false);
			this.editGroupBox.ResumeLayout(false);
			this.editGroupBox.PerformLayout();
			((ISupportInitialize)this.offsetMinutesUpDown).EndInit();
			((ISupportInitialize)this.offsetUpDown).EndInit();
			this.mainMenu.ResumeLayout(false);
			this.mainMenu.PerformLayout();
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			// This final pass lays out the whole form, which also lays out the nested panels
			// released above with false.
			this.PerformLayout();
		}
	}
}
