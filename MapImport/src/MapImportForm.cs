/*
 * Lists and manages the files kept in a ShowingInfo folder beside the current project, and lets
 * the user choose which of them are shown by ticking rows in the list. On load the list is filled
 * from that folder's TIF and DXF files, plus PNG when IsShow is set, and each row is ticked when
 * the project's map settings report it as shown. The add and replace buttons copy a chosen file
 * into the folder and add a row only if that name is not listed yet. The depth-format button lists
 * files by their own paths without copying them. When the form closes, the names of the ticked
 * rows are written back to the map settings and saved with the project.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System.Drawing.Text;
using MapImport.Properties;

namespace MapImport
{
    public partial class MapImportForm : SkinForm
    {
        /// <summary>
        /// 导出信息的路径
        /// </summary>
        string ShowingInfoPath;
        /// <summary>
        /// Map settings taken from the current project at construction; the load handler asks them
        /// which file names start ticked.
        /// </summary>
        MapConfig configInfo;
        /// <summary>
        /// 导出信息时是否显示本个窗体
        /// </summary>
        public bool IsShow;
        /// <summary>
        /// 显示关闭按钮
        /// </summary>
        public bool ShowClose
        {
            set
            {
                pic_Close.Visible = value;
            }
        }
        /// <summary>
        /// 显示右侧的线
        /// </summary>
        public bool ShowLine
        {
            set
            {
                pic_Line.Visible = value;
            }
        }
        /// <summary>
        /// 显示标题文本
        /// </summary>
        public bool ShowHeaderText
        {
            set
            {
                lab_Header.Visible = value;
            }
        }
        /// <summary>
        /// 填满窗体
        /// </summary>
        public DockStyle FillForm
        {
            // Sets Dock on the left panel only, not on the form.
            set
            {
                pan_Left.Dock = value;
            }
        }
        /// <summary>
        /// Leaves IsShow false and never calls InitControl, so the three replace buttons keep their
        /// designer visibility and loading lists only TIF and DXF files.
        /// </summary>
        public MapImportForm()
        {
            InitializeComponent();
            //导出结果路径
            ShowingInfoPath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\ShowingInfo";
            // The folder is created here because DirectoryInfo.GetFiles in the load handler throws
            // when the folder is missing.
            if (!Directory.Exists(ShowingInfoPath))
            {
                Directory.CreateDirectory(ShowingInfoPath);
            }
            configInfo = HiMaxSys.ProjectTask.MapParam;
        }
        public MapImportForm(bool flag)
        {
            InitializeComponent();
            // IsShow is set before InitControl, so the same flag drives both button visibility and
            // the load filter.
            IsShow = flag;
            InitControl(IsShow);

            //导出结果路径
            ShowingInfoPath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\ShowingInfo";
            if (!Directory.Exists(ShowingInfoPath))
            {
                Directory.CreateDirectory(ShowingInfoPath);
            }
            configInfo = HiMaxSys.ProjectTask.MapParam;
        }
        public void InitControl(bool able)
        {
            this.btn_ReplaceFile.Visible = able;
            this.btn_ReplaceFile2.Visible = able;
            this.btn_ReplaceFile3.Visible = able;
        }
        /// <summary>
        /// 窗体加载完成时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MapImportForm_Load(object sender, EventArgs e)
        {
            // Only files directly in the folder are read; subfolders are not searched.
            var files = new System.IO.DirectoryInfo(this.ShowingInfoPath).GetFiles();
            this.listView_FileList.BeginUpdate();
            this.listView_FileList.Items.Clear();
            foreach (var file in files)
            {
                // Upper-casing lets ".tif", ".Tif" and ".TIF" all match the same test.
                var fileType = file.Extension.ToUpper();
                if (IsShow)
                {
                    if (fileType != ".TIF" && fileType != ".DXF" && fileType != ".PNG")
                    {
                        continue;
                    }
                }
                else if (fileType != ".TIF" && fileType != ".DXF")
                {
                    continue;
                }
                var name = Path.GetFileName(file.FullName);
                var item = new ListViewItem(name);
                // Rows are ticked from the saved settings, so a file on disk that the settings
                // don't report as shown starts unticked.
                item.Checked = configInfo.IsShow(name);
                // The second column holds the full path, which the delete handler uses to find the
                // file on disk.
                item.SubItems.Add(file.FullName);
                this.listView_FileList.Items.Add(item);
            }
            this.listView_FileList.EndUpdate();
        }

        private void btn_AddFile_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Title = Resources.qpL4hZFSKP;
            dialog.Filter = "*.dxf|*.dxf";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var name = Path.GetFileName(dialog.FileName);
                var path = Path.Combine(this.ShowingInfoPath, name);

                // A file larger than 52428800 bytes only triggers a message; the import still goes
                // on.
                if (new FileInfo(dialog.FileName).Length > 52428800)
                {
                    MessageBox.Show(Resources.W514OZcJnW, Resources.vh24lUFlFK);
                }

                // The DXF is opened before anything is copied, so a file that fails to open never
                // reaches the folder.
                if (new DXFReader.DXFDataReader(dialog.FileName).DXFOpen() == false)
                {
                    MessageBox.Show(Resources.Hqn4WIMSdP + name + Resources.qIS43LcS7K);
                    return;
                }

                // The overwrite question is asked only when a file of that name already exists in
                // the folder; answering No leaves it untouched.
                if (File.Exists(path) && MessageBox.Show(name + Resources.GpX470TcA2,
                    Resources.vh24lUFlFK, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                try
                {
                    // Overwrite is passed as true because any existing copy was either absent or
                    // already approved above.
                    File.Copy(dialog.FileName, path, true);
                    // A given name always maps to the same path in the folder, so an existing row
                    // already points at the new copy. New rows start unticked, so they are saved
                    // as shown only if the user ticks them.
                    if (!Existed(name))
                    {
                        var item = new ListViewItem(name); 
                        item.SubItems.Add(path);
                        listView_FileList.Items.Add(item);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
 
        private bool Existed(string fileName)
        {
            foreach (var item in this.listView_FileList.Items)
            {
                // SubItems[0] is the row's own text. The test is a case-sensitive ordinal match,
                // so "Map.dxf" and "map.dxf" count as different files.
                var name = ((ListViewItem)item).SubItems[0].Text;
                if (name == fileName)
                {
                    return true;
                }
            }
            return false;
        }
 
        private void pic_Close_Click(object sender, EventArgs e)
        {
            // Hosted in an owner, the owner is closed instead, which also closes this owned form
            // and runs its FormClosed handler.
            if (this.Owner == null)
            {
                this.Close();
            }
            else
            {
                this.Owner.Close();
            }
        }
         
 
        /// <summary>
        /// 离开窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MapImportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Rows are collected in list order, and only ticked rows are kept.
            List<string> lst = new List<string>();
            foreach (var item in listView_FileList.Items)
            {
                if (!((ListViewItem)item).Checked)
                {
                    continue;
                }
                // File names are stored, not full paths; the load handler matches them by name the
                // same way.
                lst.Add(((ListViewItem)item).SubItems[0].Text);
            }

            // The names are assigned first so that the following save writes them out with the
            // project parameters.
            HCollector.DataSturct.HiMaxSys.ProjectTask.MapParam.FilesName = lst.ToArray();
            HCollector.DataSturct.HiMaxSys.ProjectTask.SaveParam(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
        }

        /// <summary>
        /// 导入深度格式文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SelectDepthFormat_Click(object sender, EventArgs e)
        {
            var frmDepthFormat = new DepthFormatFrm();
            if (frmDepthFormat.ShowDialog() == DialogResult.OK)
            {
                // Rows added here keep the paths returned by the dialog, so these files are not
                // copied into the folder, and they start unticked.
                string[] ss = frmDepthFormat.ImportFilePath;
                for(int i = 0; i < ss.Length; i ++)
                {
                    string fileName = Path.GetFileName(ss[i]);
                    // Names already listed are skipped, so a second file with the same name is
                    // ignored.
                    if (Existed(fileName))
                    {
                        continue;
                    }
                    ListViewItem item = new ListViewItem(fileName);
                    item.SubItems.Add(ss[i]);
                    listView_FileList.Items.Add(item);

                }
            }
        }
        /// <summary>
        ///  删除列表文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteFileList_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; with none selected nothing
            // happens.
            if (this.listView_FileList.SelectedItems.Count <= 0)
            {
                return;
            }

            try
            {
                var item = listView_FileList.SelectedItems[0];
                // The file is deleted before the row is removed, so if deletion throws the row
                // stays. For rows added through the depth-format dialog, this path is the picked
                // file's own location.
                File.Delete(item.SubItems[1].Text);
                listView_FileList.Items.Remove(item);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
   

        /// <summary>
        /// 替换本文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ReplaceFile_Click(object sender, EventArgs e)
        {
            // Works like the add handler but does not open the DXF first, so any file passing the
            // filter is copied.
            var dialog = new OpenFileDialog();
            dialog.Title = Resources.qpL4hZFSKP;
            dialog.Filter = "*.dxf|*.dxf";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var name = Path.GetFileName(dialog.FileName);
                var path = Path.Combine(this.ShowingInfoPath, name);

                if (new FileInfo(dialog.FileName).Length > 52428800)
                {
                    MessageBox.Show(Resources.W514OZcJnW, Resources.vh24lUFlFK);
                }

                if (File.Exists(path) && MessageBox.Show(name + Resources.GpX470TcA2, Resources.vh24lUFlFK, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                try
                {
                    File.Copy(dialog.FileName, path, true);
                    if (!Existed(name))
                    {
                        var item = new ListViewItem(name);
                        item.SubItems.Add(path);
                        listView_FileList.Items.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// 替换图纸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ReplaceFile2_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Title = Resources.qpL4hZFSKP;
            // The dialog filter comes from resources instead of a fixed DXF pattern.
            dialog.Filter = Resources.K1sVNFDW1w;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var name = Path.GetFileName(dialog.FileName);
                var path = Path.Combine(this.ShowingInfoPath, name);

                if (new FileInfo(dialog.FileName).Length > 52428800)
                {
                    MessageBox.Show(Resources.W514OZcJnW, Resources.vh24lUFlFK);
                }

                if (File.Exists(path) && MessageBox.Show(name + Resources.GpX470TcA2, Resources.vh24lUFlFK, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                try
                {
                    File.Copy(dialog.FileName, path, true);
                    if (!Existed(name))
                    {
                        var item = new ListViewItem(name);
                        item.SubItems.Add(path);
                        listView_FileList.Items.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// 替换图纸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ReplaceFile3_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Title = Resources.qpL4hZFSKP;
            // Any file type is accepted, but after reloading the form lists only TIF and DXF
            // files, plus PNG when IsShow is set.
            dialog.Filter = "*.*|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var name = Path.GetFileName(dialog.FileName);
                var path = Path.Combine(this.ShowingInfoPath, name);

                if (new FileInfo(dialog.FileName).Length > 52428800)
                {
                    MessageBox.Show(Resources.W514OZcJnW, Resources.vh24lUFlFK);
                }

                if (File.Exists(path) && MessageBox.Show(name + Resources.GpX470TcA2, Resources.vh24lUFlFK, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                try
                {
                    File.Copy(dialog.FileName, path, true);
                    if (!Existed(name))
                    {
                        var item = new ListViewItem(name);
                        item.SubItems.Add(path);
                        listView_FileList.Items.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }
}
