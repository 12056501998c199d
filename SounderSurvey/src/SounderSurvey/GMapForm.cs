/*
 * Shows a GMap.NET map in a window and lets the user switch the tile access mode, jump to a typed
 * position, follow the GPS fix, and place, load and save red pin markers. Every marker goes
 * through DrawMarker into the static OverlayMarker. That overlay is shared by all instances of the
 * form, and saving reads it back as the first overlay on the map. The constructor builds and
 * reparents the controls, and Load then overrides the designer's map settings. A one-second timer
 * refreshes the centre labels and, when following is on, recenters the map from surveyInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Crom.Controls.Docking;
using GMap.NET.WindowsForms.Markers;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.MapProviders;

using SurveyLib;
using HCollector.DataSturct;
using System.IO;
using System.Text.RegularExpressions;
namespace SounderSurvey
{
    public class GMapForm : Form
    {        
        /// <summary>
        /// Only Position is read, and only by timer1_Tick while 信息显示 is checked. A null value is
        /// stored without a check and fails at that read.
        /// </summary>
        public BaseSurveyInfo surveyInfo;
        /// <summary>
        /// This overlay is static, so markers are shared by every GMapForm instance and stay after
        /// a window is closed.
        /// </summary>
        public static GMapOverlay OverlayMarker = new GMapOverlay("OverlayMarker");
        /// <summary>
        /// InitializeComponent has to come first because it creates the labels and mapControl that
        /// the following lines reparent.
        /// </summary>
        public GMapForm(BaseSurveyInfo surveyInfo)
        {
            InitializeComponent();
            // Labels are reparented onto the map so their transparent background shows the map
            // tiles rather than the form behind the map.
            latitudeValue_Label.Parent = mapControl;
            longitudeValue_Label.Parent =  mapControl;
            label2.Parent = mapControl;
            label3.Parent = mapControl;

            this.surveyInfo = surveyInfo;
        }
        /// <summary>
        /// Runs once when the form is first shown, after the constructor, so the values set here
        /// replace the designer values from InitializeComponent.
        /// </summary>
        private void GMapForm_Load(object sender, EventArgs e)
        {
            // Tile requests run with a zero timeout while the provider, cache and start position
            // are set up; the 1000 ms timeout is restored only after the initial position is
            // applied.
            GMapProvider.TimeoutMs = 0;
            ///地图服务器
            mapControl.MapProvider = GMapProviders.BingHybridMap;

            //数据存储地址
            mapControl.CacheLocation = Application.StartupPath + "\\MapTemp";
            // The "在线" item is paired with ServerOnly both here and in
            // onlineToolStripMenuItem_Click; keep the two in step when changing modes.
            mapControl.Manager.Mode = GMap.NET.AccessMode.ServerOnly;
            // The designer leaves the other two mode items unchecked, so after this line exactly
            // one mode item shows as checked.
            onlineToolStripMenuItem.Checked = true;

            // These limits replace the designer's MinZoom = MaxZoom = 2, and they are set before
            // Zoom = 10 so the zoom falls inside the range.
            mapControl.MinZoom = 1;
            mapControl.MaxZoom = 20;
            //设置地图放大倍数
            mapControl.Zoom = 10;
            mapControl.ShowCenter = true;
            mapControl.DragButton = MouseButtons.Left;
            //设置滚轮缩放
            mapControl.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionWithoutCenter;
            // The labels below are filled from the control's Position rather than from these
            // literals, so they show the value the map actually holds, with six decimals, for
            // example 32.037097.
            mapControl.Position = new PointLatLng(32.037097, 118.802816);

            latitudeValue_Label.Text = mapControl.Position.Lat.ToString("F6");
            longitudeValue_Label.Text = mapControl.Position.Lng.ToString("F6");

            // 设置延迟时间
            GMapProvider.TimeoutMs = 1000;

            // DrawMarker adds the overlay only if it is missing, so adding it here does not cause
            // a duplicate. Saving reads Overlays[0], so this must stay the first overlay added.
            this.mapControl.Overlays.Add(OverlayMarker);
        }
        /// <summary>
        /// 当前坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs every 1000 ms. While "信息显示" is checked, the map recenters on the GPS fix on
            // every tick, which overrides any drag by the user.
            if (showInfoToolStripMenuItem.Checked)
            {
                // Expects surveyInfo.Position to be a GPSInfo; any other type throws here.
                GPSInfo sp = (GPSInfo)surveyInfo.Position;
                mapControl.Position = new PointLatLng(sp.Latitude, sp.Longitude);
            }

            // The labels show the map centre, not the cursor or a marker.
            latitudeValue_Label.Text = mapControl.Position.Lat.ToString("F6");
            longitudeValue_Label.Text = mapControl.Position.Lng.ToString("F6");
        }
        #region 【缓存按钮函数】
        /// <summary>
        /// 导入图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportMap_Click(object sender, EventArgs e)
        {
            // The repaint makes the map redraw right after the import call instead of at its next
            // redraw.
            mapControl.ImportMap();
            mapControl.Invalidate();
        }
        /// <summary>
        /// 导出图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportMap_Click(object sender, EventArgs e)
        {
            mapControl.ExportMap();
        }
        /// <summary>
        /// 在线地图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each of the three mode handlers checks its own item and clears the other two, so the
            // menu always shows one checked mode that matches the mode it set.
            mapControl.Manager.Mode = GMap.NET.AccessMode.CacheOnly;
            readOnlyToolStripMenuItem.Checked = true;
            writeOnlyToolStripMenuItem.Checked = false; 
            onlineToolStripMenuItem.Checked = false;
        }
        private void onlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mapControl.Manager.Mode = GMap.NET.AccessMode.ServerOnly;
            readOnlyToolStripMenuItem.Checked = false;
            writeOnlyToolStripMenuItem.Checked = false;
            onlineToolStripMenuItem.Checked = true;
        }
        private void writeOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The 只写 item selects ServerAndCache, which reads tiles from both the server and the
            // cache.
            mapControl.Manager.Mode = GMap.NET.AccessMode.ServerAndCache;
            readOnlyToolStripMenuItem.Checked = false;
            writeOnlyToolStripMenuItem.Checked = true; 
            onlineToolStripMenuItem.Checked = false;
        }
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LocationForm locationForm = new LocationForm();
            List<double> lat_lng_loc = new List<double>();
            // If the dialog is cancelled, nothing changes and the empty list is never read.
            if (locationForm.ShowDialog() == DialogResult.OK)
            {
                // LocationForm must put a List<double> in Tag, with latitude at index 0 and
                // longitude at index 1.
                lat_lng_loc = (List<double>)locationForm.Tag;
                // A Tag list with fewer than two values throws here, and nothing in this handler
                // catches it. The labels are updated at once instead of waiting up to a second for
                // the timer.
                mapControl.Position = new PointLatLng(lat_lng_loc[0], lat_lng_loc[1]);
                latitudeValue_Label.Text = mapControl.Position.Lat.ToString("F6");
                longitudeValue_Label.Text = mapControl.Position.Lng.ToString("F6");
            }
        }
        private void showInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The timer reads Checked on its next tick, so following starts or stops up to 1000 ms
            // after the click.
            showInfoToolStripMenuItem.Checked = !showInfoToolStripMenuItem.Checked;
        }
        private void mapControl_DoubleClick(object sender, EventArgs e)
        {
            // DoubleClick only supplies EventArgs. This cast relies on the map raising it with
            // MouseEventArgs to get the click point.
            PointLatLng point = mapControl.FromLocalToLatLng(((MouseEventArgs)e).Location.X, ((MouseEventArgs)e).Location.Y);
            // Double-click markers go into the shared static overlay, so they also appear in other
            // open GMapForm windows and are written by the save handler.
            DrawMarker(OverlayMarker, point.Lat, point.Lng);
        }
        private void mapControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Refreshes the labels as soon as a drag ends, without waiting for the next timer
            // tick.
            latitudeValue_Label.Text = mapControl.Position.Lat.ToString("F6");
            longitudeValue_Label.Text = mapControl.Position.Lng.ToString("F6");
        }
        /// <summary>
        /// 默认画该标记
        /// </summary>
        /// <param name="overlay"></param>
        /// <param name="lat"></param>
        /// <param name="lng"></param>
        public void DrawMarker(GMapOverlay overlay,double lat,double lng)
        {
            PointLatLng pi = new PointLatLng(lat, lng);
            // A new pin is made on every call and nothing checks for an existing one, so the same
            // point can hold several stacked markers.
            GMarkerGoogle pin = new GMarkerGoogle(pi, GMarkerGoogleType.red_dot);
            overlay.Markers.Add(pin);
            // The marker is added before this check, so an overlay passed in that is not yet on
            // the map gets attached with its first marker.
            if (!mapControl.Overlays.Contains(overlay))
                mapControl.Overlays.Add(overlay);
            //工具提示
            pin.ToolTip = new GMapToolTip(pin);
            // The tooltip offset set below depends on this text's length. For 32.037097 and
            // 118.802816 the text has 26 characters, so (int)(26 / 2f) * 15 = 195 and the tip
            // moves 195 pixels left and 28 down. An odd length such as 27 gives 13.5, which
            // truncates to 13 and also gives 195.
            pin.ToolTipText = "纬度:" + lat.ToString("F6") + "\n经度:" + lng.ToString("F6");
            //设置tip文字样式
            pin.ToolTip.Font = new System.Drawing.Font("Geneva", 11f);
            //设置tip提示框标记填充
            pin.ToolTip.Fill = new SolidBrush(Color.FromArgb(100, Color.Black));
            //设置tip文字颜色
            pin.ToolTip.Foreground = Brushes.White;
            //tip文字内填充
            pin.ToolTip.TextPadding = new System.Drawing.Size(20, 20);
            //光标偏移量
            pin.ToolTip.Offset = new System.Drawing.Point(pin.Offset.X - (int)(pin.ToolTipText.Length / 2f) * 15, pin.Offset.Y + 28);
        }
        private void loadMarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens in the folder that holds the current project file.
            using (OpenFileDialog ofd = new OpenFileDialog()
            {
                AddExtension = true,
                DefaultExt = "txt",
                ValidateNames = true,
                Title = "打开文本文件",
                Filter = "文本文件(*.txt)|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true,
                //Set initial path on where the project files are stored.
                InitialDirectory = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath)
            })
            {
                if (ofd.ShowDialog()==DialogResult.OK)
                {
                    try
                    {
                        // The whole file is read into memory before any marker is drawn.
                        List<string> fileContents = System.IO.File.ReadLines(ofd.FileName).ToList();
                        // Index 0 is skipped because the save format writes a single "Markers"
                        // header line first.
                        for (int i = 1; i < fileContents.Count;i++)
                        {
                            // Only numbers with a decimal point match, so the marker's index is
                            // skipped and the latitude and longitude are the first two. A line with
                            // fewer throws; the catch shows the error message, and markers drawn from
                            // earlier lines remain on the map.
                            MatchCollection matches = Regex.Matches(fileContents[i], @"-?\d+\.\d+");
                            // For example, the saved line "Markers[1]={ 32.037097, 118.802816, };"
                            // yields 32.037097 and 118.802816, and "[1]" is ignored because it has
                            // no decimal point. If TryParse fails, the value stays at 0.
                            double a, b = 0;
                            double.TryParse(matches[0].Value, out a);
                            double.TryParse(matches[1].Value, out b);
                            // Loaded markers are added on top of the existing ones and the overlay
                            // is never cleared, so loading the same file twice doubles every
                            // marker.
                            DrawMarker(OverlayMarker, a, b);
                        }
                        // A file that holds only the header line, or no lines at all, draws
                        // nothing and still reports success.
                        MessageBox.Show("加载成功");
                        return;
                    }
                    catch
                    {
                        MessageBox.Show("打开出错，请重新打开！");
                        return;
                    }
                    
                }
            }
        }
        private void saveMarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The folder is created on first save and sits next to the current project file.
            string path = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\生物量图片数据0";
            // The folder is built from the same project path as the load dialog's start folder.
            if (Directory.Exists(path) == false)
            {
                Directory.CreateDirectory(path);
            }
            string text = "Markers" + Environment.NewLine;
            int count = 0;
            // Overlays[0] is OverlayMarker because Load added it first. ToList takes a snapshot
            // before the loop. For example, one marker at 32.037097, 118.802816 gives the line
            // "Markers[1]={ 32.037097, 118.802816, };" in a culture that uses a dot as the decimal
            // separator, and with no markers the file holds only the header.
            foreach (var item in mapControl.Overlays[0].Markers.ToList())
            {
                // The doubled braces emit literal { and }. Numbers use the current culture's
                // formatting.
                text += string.Format("Markers[{0}]={{ {1}, {2}, }};{3}", ++count, item.Position.Lat, item.Position.Lng, Environment.NewLine);
            }

            // The name is stamped to the second, so two saves within the same second write to the
            // same file.
            File.WriteAllText(path + "\\ImageHz" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt", text);
            // This message is reached only when the write succeeds; a failure in the folder
            // creation or the write throws out of the handler first.
            MessageBox.Show("保存成功");
        }

        /// <summary>
        /// components owns timer1 and contextMenuStrip1, which InitializeComponent created with it,
        /// so disposing it also disposes the timer. The static OverlayMarker is not touched and
        /// keeps its markers for later windows.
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
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showPositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapMarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadMarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.latitudeValue_Label = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.longitudeValue_Label = new System.Windows.Forms.Label();
            this.mapControl = new SounderSurvey.MapControl();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // timer1
            //
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // contextMenuStrip1
            //
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showPositionToolStripMenuItem,
            this.importImageToolStripMenuItem,
            this.mapModeToolStripMenuItem,
            this.mapMarkToolStripMenuItem,
            this.imageOptionsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 114);
            //
            // showPositionToolStripMenuItem
            //
            this.showPositionToolStripMenuItem.Name = "showPositionToolStripMenuItem";
            this.showPositionToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.showPositionToolStripMenuItem.Text = "定位";
            this.showPositionToolStripMenuItem.Click += new System.EventHandler(this.ExportMap_Click);
            //
            // 层5ToolStripMenuItem
            //
            this.importImageToolStripMenuItem.Name = "层5ToolStripMenuItem";
            this.importImageToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.importImageToolStripMenuItem.Text = "导入图片";
            this.importImageToolStripMenuItem.Click += new System.EventHandler(this.ImportMap_Click);
            //
            // layer6ToolStripMenuItem
            //
            this.mapModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineToolStripMenuItem,
            this.readOnlyToolStripMenuItem,
            this.writeOnlyToolStripMenuItem});
            this.mapModeToolStripMenuItem.Name = "layer6ToolStripMenuItem";
            this.mapModeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.mapModeToolStripMenuItem.Text = "地图模式";
            //
            // 在线ToolStripMenuItem
            //
            this.onlineToolStripMenuItem.Name = "在线ToolStripMenuItem";
            this.onlineToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.onlineToolStripMenuItem.Text = "在线";
            this.onlineToolStripMenuItem.Click += new System.EventHandler(this.onlineToolStripMenuItem_Click);
            //
            // 只读ToolStripMenuItem
            //
            this.readOnlyToolStripMenuItem.Name = "只读ToolStripMenuItem";
            this.readOnlyToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.readOnlyToolStripMenuItem.Text = "只读";
            this.readOnlyToolStripMenuItem.Click += new System.EventHandler(this.readOnlyToolStripMenuItem_Click);
            //
            // 只写ToolStripMenuItem
            //
            this.writeOnlyToolStripMenuItem.Name = "只写ToolStripMenuItem";
            this.writeOnlyToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.writeOnlyToolStripMenuItem.Text = "只写";
            this.writeOnlyToolStripMenuItem.Click += new System.EventHandler(this.writeOnlyToolStripMenuItem_Click);
            //
            // 批量打标ToolStripMenuItem
            //
            this.mapMarkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.showInfoToolStripMenuItem});
            this.mapMarkToolStripMenuItem.Name = "批量打标ToolStripMenuItem";
            this.mapMarkToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.mapMarkToolStripMenuItem.Text = "地图标点";
            //
            // 打开ToolStripMenuItem
            //
            this.openToolStripMenuItem.Name = "打开ToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.openToolStripMenuItem.Text = "打开";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            //
            // 经度ToolStripMenuItem
            //
            this.showInfoToolStripMenuItem.Name = "经度ToolStripMenuItem";
            this.showInfoToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.showInfoToolStripMenuItem.Text = "信息显示";
            this.showInfoToolStripMenuItem.Click += new System.EventHandler(this.showInfoToolStripMenuItem_Click);
            //
            // sendImageToActiveMapToolStripMenuItem
            //
            this.imageOptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadMarksToolStripMenuItem,
            this.saveMarksToolStripMenuItem});
            this.imageOptionsToolStripMenuItem.Name = "sendImageToActiveMapToolStripMenuItem";
            this.imageOptionsToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.imageOptionsToolStripMenuItem.Text = "影像选项";
            //
            // 保存ToolStripMenuItem
            //
            this.loadMarksToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.loadMarksToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.loadMarksToolStripMenuItem.Text = "加载打标坐标";
            this.loadMarksToolStripMenuItem.Click += new System.EventHandler(this.loadMarksToolStripMenuItem_Click);
            //
            // 保存ToolStripMenuItem1
            //
            this.saveMarksToolStripMenuItem.Name = "保存ToolStripMenuItem1";
            this.saveMarksToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.saveMarksToolStripMenuItem.Text = "保存打标坐标";
            this.saveMarksToolStripMenuItem.Click += new System.EventHandler(this.saveMarksToolStripMenuItem_Click);
            //
            // label2
            //
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(665, 382);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "纬度";
            //
            // latitudeValue_Label
            //
            this.latitudeValue_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.latitudeValue_Label.AutoSize = true;
            this.latitudeValue_Label.BackColor = System.Drawing.Color.Transparent;
            this.latitudeValue_Label.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.latitudeValue_Label.ForeColor = System.Drawing.Color.Red;
            this.latitudeValue_Label.Location = new System.Drawing.Point(696, 382);
            this.latitudeValue_Label.Name = "latitudeValue_Label";
            this.latitudeValue_Label.Size = new System.Drawing.Size(26, 12);
            this.latitudeValue_Label.TabIndex = 2;
            this.latitudeValue_Label.Text = "250015";
            //
            // label3
            //
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(665, 407);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "经度";
            //
            // longitudeValue_Label
            //
            this.longitudeValue_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.longitudeValue_Label.AutoSize = true;
            this.longitudeValue_Label.BackColor = System.Drawing.Color.Transparent;
            this.longitudeValue_Label.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.longitudeValue_Label.ForeColor = System.Drawing.Color.Red;
            this.longitudeValue_Label.Location = new System.Drawing.Point(696, 407);
            this.longitudeValue_Label.Name = "longitudeValue_Label";
            this.longitudeValue_Label.Size = new System.Drawing.Size(26, 12);
            this.longitudeValue_Label.TabIndex = 4;
            this.longitudeValue_Label.Text = "250015";
            //
            // mapControl
            //
            this.mapControl.Bearing = 0F;
            this.mapControl.CanDragMap = true;
            this.mapControl.ContextMenuStrip = this.contextMenuStrip1;
            this.mapControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapControl.EmptyTileColor = System.Drawing.Color.Navy;
            this.mapControl.GrayScaleMode = false;
            this.mapControl.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            this.mapControl.LevelsKeepInMemmory = 5;
            this.mapControl.Location = new System.Drawing.Point(0, 0);
            this.mapControl.MarkersEnabled = true;
            this.mapControl.MaxZoom = 2;
            this.mapControl.MinZoom = 2;
            this.mapControl.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.mapControl.Name = "mapControl";
            this.mapControl.NegativeMode = false;
            this.mapControl.PolygonsEnabled = true;
            this.mapControl.RetryLoadTile = 0;
            this.mapControl.RoutesEnabled = true;
            this.mapControl.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.mapControl.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.mapControl.ShowTileGridLines = false;
            this.mapControl.Size = new System.Drawing.Size(800, 450);
            this.mapControl.TabIndex = 0;
            this.mapControl.Zoom = 0D;
            this.mapControl.DoubleClick += new System.EventHandler(this.mapControl_DoubleClick);
            this.mapControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mapControl_MouseUp);
            //
            // GMapForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.longitudeValue_Label);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.latitudeValue_Label);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mapControl);
            this.Name = "GMapForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "地图视图";
            this.Load += new System.EventHandler(this.GMapForm_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private IContainer components;
        private MapControl mapControl;
        private Label latitudeValue_Label;
        private Label label3;
        private Label longitudeValue_Label;
        private Label label2;
        /// <summary>
        /// Enabled in InitializeComponent with a 1000 ms interval, so no code needs to start it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem showPositionToolStripMenuItem;
        private ToolStripMenuItem importImageToolStripMenuItem;
        private ToolStripMenuItem mapModeToolStripMenuItem;
        private ToolStripMenuItem onlineToolStripMenuItem;
        private ToolStripMenuItem readOnlyToolStripMenuItem;
        private ToolStripMenuItem writeOnlyToolStripMenuItem;
        private ToolStripMenuItem mapMarkToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem showInfoToolStripMenuItem;
        private ToolStripMenuItem imageOptionsToolStripMenuItem;
        private ToolStripMenuItem loadMarksToolStripMenuItem;
        private ToolStripMenuItem saveMarksToolStripMenuItem;
       
    }
}
