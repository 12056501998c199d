/*
 * Lets the user pick an update package, check it, and apply it, with all progress shown in one
 * text box. On the UI thread, the update click reads a timestamp from the file name and compares
 * it with the installed release time in the UpdateInfoSys singleton. It can also compare a SHA1
 * hash, and asks to close the running program before going on. A background thread then unzips the
 * package and copies files into place, passing every UI change back through the Invoke helpers.
 * The end state is stored on the single OK/Cancel button's Tag, which decides whether its click
 * cancels, exits or restarts a program.
 */
using RalreDor.DataStruct;
using RalreDor.Function;
using RalreDor.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
/// <summary>
/// Automatical update
/// </summary>
namespace RalreDor.Controls
{
    /// <summary>
    /// Update window
    /// </summary>
    public class AutoUpdate : Form
    {
        /// <summary>
        /// Set only while the left button is held down on the form, so the form follows the mouse
        /// only during a left-button drag.
        /// </summary>
        private bool isDrag;
        /// <summary>
        /// Holds the click point negated and adjusted by the frame border, so adding it to the
        /// screen cursor position gives the new form location.
        /// </summary>
        private Point mousePos;
        /// <summary>
        /// Read by picture_Paint to choose the border colour of the close picture.
        /// </summary>
        private bool isMouseIn;
        /*申明线程:用于更新包的提取并更新*/
        private Thread updateThread;
        /// <summary>
        /// 发送需要显示版本已安装的信号
        /// </summary>
        public Action<ShowType> SendWareInstalledOperaSignal;

        /// <summary>
        /// Designer container; the tooltip is created with it, so Dispose releases the tooltip
        /// through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbtitle;
        private System.Windows.Forms.PictureBox picture;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPackage;
        private System.Windows.Forms.Button btUpdateAnyWare;
        private System.Windows.Forms.Label lblPackage;
        private System.Windows.Forms.TextBox tbUrl;
        private System.Windows.Forms.CheckBox chbUpdateAny;
        private System.Windows.Forms.Button btOK_Cancel;
        private System.Windows.Forms.Button btUpdate;
        private System.Windows.Forms.TextBox richText;
        private System.Windows.Forms.OpenFileDialog fileDialog;

        /// <summary>
        /// All layout and event wiring happens in InitializeComponent; Load then sets the starting
        /// button state.
        /// </summary>
        public AutoUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When a current program name is known, that name becomes the title and the Cancel state
        /// shows the update button. Otherwise only a Close button is shown, so no update can be
        /// started from this form.
        /// </summary>
        private void AutoUpdate_Load(object sender, EventArgs e)
        {
            if (UpdateInfoSys.Instance.CurwareName != "")
            {
                lbtitle.Text = UpdateInfoSys.Instance.CurwareName;
                btClose(ButtonType.Cancel);
            }
            else
            {
                lbtitle.Text = Resources.auto2;
                btClose(ButtonType.Close);
            }
            return;
        }

        #region 自定义窗体移动
        private void AutoUpdate_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isDrag = false;
            }
        }

        /// <summary>
        /// Example with a zero border: a click at (30,10) stores (-30,-10), and the cursor at
        /// screen (500,300) then puts the form at (470,290).
        /// </summary>
        private void AutoUpdate_MouseMove(object sender, MouseEventArgs e)
        {
            Point point = new Point();
            /*移动窗体
             */
            if (isDrag)
            {
                point = Control.MousePosition;
                point.Offset(this.mousePos.X, this.mousePos.Y);
                this.Location = point;
            }
        }

        /// <summary>
        /// Any button other than left resets the offset but leaves isDrag unchanged.
        /// </summary>
        private void AutoUpdate_MouseDown(object sender, MouseEventArgs e)
        {
            /*窗体只能移动左键按下时
             */
            if (e.Button == MouseButtons.Left)
            {
                isDrag = true;/*左键按下时，值设置为可移动*/
                // Stored as a negative offset so MouseMove can use Point.Offset instead of
                // subtracting.
                this.mousePos = new Point(-e.X - SystemInformation.FrameBorderSize.Width, -e.Y - SystemInformation.FrameBorderSize.Height);/*记录下当前鼠标的位置*/
            }
            else
            {
                this.mousePos = new Point();
            }
        }

        /*关闭按钮单击，程序退出*/
        private void picture_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not just this form.
            Application.Exit();
        }
        #endregion

        /*鼠标移动离开关闭按钮*/
        private void picture_MouseLeave(object sender, EventArgs e)
        {
            // Clearing isMouseIn here and setting it in MouseMove keeps the image and the painted
            // border colour in step.
            this.picture.BackgroundImage = Resources.close;
            this.isMouseIn = false;
        }

        /*鼠标移动进入关闭按钮*/
        private void picture_MouseMove(object sender, MouseEventArgs e)
        {
            this.picture.BackgroundImage = Resources.close_1;
            this.isMouseIn = true;
        }

        /// <summary>
        /// 边框绘制
        /// </summary>
        private void picture_Paint(object sender, PaintEventArgs e)
        {
            // A highlight colour while the cursor is over the picture, otherwise the window
            // colour, so the border blends into the background.
            Pen pen = null;
            if (this.isMouseIn)
            {
                pen = new Pen(Color.FromKnownColor(KnownColor.ActiveCaption));/*在关闭按钮上时设计的边框绘制颜色*/
            }
            else
            {
                pen = new Pen(Color.FromKnownColor(KnownColor.Window));/*默认的边框绘制颜色*/
            }
            /*边框绘制
             */
            e.Graphics.DrawRectangle(pen, e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.X + e.ClipRectangle.Width - 1, e.ClipRectangle.Y + e.ClipRectangle.Height - 1);
        }

        /*对OK按钮和Cancel按钮的Click事件进行处理*/
        private void btOK_Cancel_Click(object sender, EventArgs e)
        {
            // Dispatches on the Tag string that btClose stored. Until btClose runs, the designer
            // Tag is empty and no branch matches.
            string processName;
            string programPath;
            if (btOK_Cancel.Tag.ToString() == ButtonType.Cancel.ToString())
            {
                ///发送需要显示版本已安装的信号
                if (SendWareInstalledOperaSignal != null)
                {
                    // Cancel leaves the form open and only raises the signal, if anyone has
                    // subscribed to it.
                    SendWareInstalledOperaSignal.Invoke(ShowType.Init);
                }
                return;
            }
            else if (btOK_Cancel.Tag.ToString() == ButtonType.Close.ToString())
            {
                Application.Exit();
                return;
            }
            else if (btOK_Cancel.Tag.ToString() == ButtonType.Restart.ToString())
            {
                // IsOutStart was set by the update thread when files were staged in the cache. In
                // that case the service executable is started instead of the program.
                if (UpdateInfoSys.Instance.IsOutStart)
                {
                    /*启动主服务*/
                    programPath = Application.StartupPath + @"\HiMAXService" + @".exe".ToLower();
                    /*判断文件是否存在*/
                    if (File.Exists(programPath))
                    {
                        Process.Start(programPath);
                    }
                    else
                    {
                        MessageBox.Show(Resources.serviceNotExist);
                    }
                }
                else
                {
                    /*重启系统【控制窗体】*/
                    processName = UpdateInfoSys.Instance.CurStatus.ProcessName;
                    // The executable is looked up in the startup folder under the process name
                    // recorded in the current status, with a lowercase extension.
                    programPath = Application.StartupPath + @"\" + processName + @".exe".ToLower();
                    /*判断文件是否存在*/
                    if (File.Exists(programPath))
                    {
                        /*启动窗体*/
                        Process.Start(programPath);
                    }
                    else
                    {
                        /*应用程序不在当前目录,提示*/
                        MessageBox.Show(Resources.appNotExist);
                    }
                }
                // The flag is cleared and the application exits even when the executable was
                // missing and only a message was shown.
                UpdateInfoSys.Instance.IsOutStart = false;
                Application.Exit();
            }
        }

        /// <summary>
        /// 按钮可视状态
        /// </summary>
        /// <param name="a">按钮类型</param>
        private void btClose(ButtonType a)
        {
            // The single OK/Cancel button carries the state. Continue and Restart both store the
            // Restart tag, so they click the same way and differ only in the text shown.
            switch (a)
            {
                case ButtonType.Cancel:
                    this.btUpdate.Visible = true;
                    this.btOK_Cancel.Visible = true;
                    this.btOK_Cancel.Tag = ButtonType.Cancel.ToString();
                    this.btOK_Cancel.Text = Resources.cancel;
                    break;
                case ButtonType.Continue:
                    this.btUpdate.Visible = false;
                    this.btOK_Cancel.Visible = true;
                    this.btOK_Cancel.Tag = ButtonType.Restart.ToString();
                    this.btOK_Cancel.Text = Resources.continues;
                    break;
                case ButtonType.Restart:
                    this.btUpdate.Visible = false;
                    this.btOK_Cancel.Visible = true;
                    this.btOK_Cancel.Tag = ButtonType.Restart.ToString();
                    this.btOK_Cancel.Text = Resources.restart;
                    break;
                case ButtonType.Close:
                    this.btUpdate.Visible = false;
                    this.btOK_Cancel.Visible = true;
                    this.btOK_Cancel.Tag = ButtonType.Close.ToString();
                    this.btOK_Cancel.Text = Resources.btnClose;
                    break;
            }
        }

        /*按钮可视状态：句柄已创建时通过窗体线程设置*/
        private void btCloseInvoke(ButtonType type)
        {
            // Needed because btClose is also reached from the update thread. Invoke blocks the
            // caller until the UI thread has applied the change. Before a handle exists, it runs
            // directly.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    btClose(type);
                }));
            }
            else
            {
                btClose(type);
            }
        }

        /*调用下载程序 - 包操作基础方法*/
        private void updatePackage(string pkgFilePath)
        {
            // Runs the slow file work off the UI thread, so the form keeps repainting while
            // progress lines are added.
            try
            {
                /*判断类型，启动线程*/
                if (this.updateThread != null)
                {
                    // Any earlier update thread is aborted, so only one thread is ever referenced
                    // by updateThread.
                    this.updateThread.Abort();
                    this.updateThread = null;
                }
                this.updateThread = new Thread(delegate ()
                {
                    try
                    {
                        string tempExtractPath = UpdateInfoSys.Instance.CacheDirectory + Resources.updateDir;
                        // The package is given the zip extension from the resources. When the
                        // chosen file already has that extension, isSamePackage is true and it is
                        // neither copied nor deleted.
                        string localupdate = System.IO.Path.ChangeExtension(pkgFilePath, Resources.ZipExtension.ToLower());
                        bool isSamePackage = string.Equals(System.IO.Path.GetFullPath(localupdate), System.IO.Path.GetFullPath(pkgFilePath), StringComparison.OrdinalIgnoreCase);
                        if (!isSamePackage && File.Exists(localupdate))
                        {
                            // A leftover copy with the zip name is removed first, since File.Copy
                            // without overwrite throws if the target exists.
                            File.Delete(localupdate);
                        }
                        if (!isSamePackage)
                        {
                            File.Copy(pkgFilePath, localupdate);
                        }
                        if (!File.Exists(localupdate))
                        {
                            VF_ShowInfoInvoke(Resources.packageInvalid, false);
                            SetBtnEnabledInvoke(true);
                            btCloseInvoke(ButtonType.Cancel);
                            return;
                        }
                        /*解压缩补丁文件*/
                        PKGCompressor.UnzipFile(localupdate, tempExtractPath);
                        VF_ShowInfoInvoke(Resources.updatecompleted, false);
                        /*删除补丁包*/
                        if (!isSamePackage)
                        {
                            // Only the temporary copy is deleted; the user's own file is kept.
                            File.Delete(localupdate);
                        }
                        // The file list is taken from a folder in the cache directory named after
                        // the package. This same folder is deleted after the copy loop.
                        tempExtractPath = System.IO.Path.GetFullPath(UpdateInfoSys.Instance.CacheDirectory + @"\" + System.IO.Path.GetFileNameWithoutExtension(localupdate));
                        string[] dirs = InfoDetection.GetFileList(tempExtractPath);
                        // An empty or missing file list counts as an invalid package, and the form
                        // goes back to the Cancel state.
                        if (dirs == null || dirs.Length == 0)
                        {
                            VF_ShowInfoInvoke(Resources.packageInvalid, false);
                            SetBtnEnabledInvoke(true);
                            btCloseInvoke(ButtonType.Cancel);
                            return;
                        }
                        // Every listed file counts toward progress, including ones skipped by the
                        // folder check below.
                        int DirectoryCount = dirs.Length;
                        string startupPath = Application.StartupPath;
                        bool isFirstUpdateFile = true;
                        int updateFileCount = 0;
                        for (int i = 0; i < DirectoryCount; i++)
                        {
                            string fileDir = System.IO.Path.GetDirectoryName(dirs[i]);
                            // Only files under the scanned root are copied. Replacing that root in
                            // the path keeps relative subfolders. For example, root\sub\a.dll goes
                            // to destination\sub.
                            if (fileDir.StartsWith(tempExtractPath))
                            {
                                // Files flagged by InfoArrange are not copied into the program
                                // folder. They are staged in the cache so they can be applied
                                // after the service is started from btOK_Cancel_Click.
                                if (InfoArrange.IsUpdateFile(dirs[i]))
                                {
                                    /*需由服务更新的文件，复制到缓存目录*/
                                    string oldUrl = UpdateInfoSys.Instance.CacheDirectory + Resources.oldAssemblyDir;
                                    // The staging folder is cleared only once, before the first
                                    // staged file. Old leftovers are removed, but files staged
                                    // earlier in this run are kept.
                                    if (isFirstUpdateFile)
                                    {
                                        if (Directory.Exists(oldUrl))
                                        {
                                            GenFileProcess.DeleteFolder1(oldUrl);
                                        }
                                        isFirstUpdateFile = false;
                                    }
                                    string newAssemblyDir = fileDir.Replace(tempExtractPath, oldUrl);
                                    if (!Directory.Exists(newAssemblyDir))
                                    {
                                        Directory.CreateDirectory(newAssemblyDir);
                                    }
                                    GenFileProcess.CopyFile(dirs[i], newAssemblyDir);
                                    // A non-zero count later chooses the Continue path and sets
                                    // IsOutStart.
                                    updateFileCount++;
                                }
                                else
                                {
                                    /*其他文件直接复制到程序目录*/
                                    string processInfo = fileDir.Replace(tempExtractPath, startupPath);
                                    if (!Directory.Exists(processInfo))
                                    {
                                        Directory.CreateDirectory(processInfo);
                                    }
                                    GenFileProcess.CopyFile(dirs[i], processInfo);
                                }
                            }
                            string versionOldInfo = dirs[i].Replace(tempExtractPath, "");
                            // The progress percentage is taken from the one-based index. With 4
                            // files, the first line reads 25.00% and the last reads 100.00%.
                            float progress = (i + 1) * 100f / DirectoryCount;
                            string updatepasckgeInfo = string.Concat(new string[] { Resources.progressStr, progress.ToString("0.00"), "% ", Resources.copyFileStr, ": ", versionOldInfo });
                            VF_ShowInfoInvoke(updatepasckgeInfo, false);
                        }
                        if (Directory.Exists(tempExtractPath))
                        {
                            GenFileProcess.DeleteFolder(tempExtractPath);
                        }
                        // Buttons stay disabled from the update click until this point, so a
                        // second update cannot start while files are being copied.
                        SetBtnEnabledInvoke(true);
                        if (updateFileCount > 0)
                        {
                            // Staged files are applied through the service, so the later click
                            // starts the service instead of the program.
                            UpdateInfoSys.Instance.IsOutStart = true;
                            VF_ShowInfoInvoke(Resources.updateFilesPending, false);
                            btCloseInvoke(ButtonType.Continue);
                        }
                        else
                        {
                            // All files went straight to the program folder, so the Restart state
                            // just relaunches the program.
                            UpdateInfoSys.Instance.IsOutStart = false;
                            VF_ShowInfoInvoke(Resources.updateFinished, false);
                            /*新版本为当前的版本*/
                            btCloseInvoke(ButtonType.Restart);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure during copying or unzipping reports its message and returns
                        // to the Cancel state. Files already copied stay where they are.
                        VF_ShowInfoInvoke(ex.Message, false);
                        SetBtnEnabledInvoke(true);
                        btCloseInvoke(ButtonType.Cancel);
                    }
                });
                // The worker copies the UI thread's cultures, so resource strings and number
                // formatting in progress lines match the form.
                this.updateThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                this.updateThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                /*是否设置为后台线程*/
                this.updateThread.IsBackground = true;
                /*启动线程*/
                this.updateThread.Start();
            }
            catch (Exception)
            {
                // Reached only if creating or starting the thread fails. Buttons are re-enabled,
                // but the button state is left as it was.
                this.updateThread = null;
                SetBtnEnabledInvoke(true);
            }
        }

        /*需要执行包操作：程序运行时需先关闭*/
        private bool executeUpdateCore()
        {
            // Returns true when the target process is not running. If it is running, returns true
            // only if the user confirms with OK and the kill succeeds. Refusing or a failed kill
            // returns false.
            bool executeValue = true;
            if (ProcessManager.ProcessIsActive(UpdateInfoSys.Instance.CurStatus.ProcessName))
            {
                if (MessageBox.Show(Resources.NecessityMsg, Resources.NecessityTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    if (!ProcessManager.KillProcessByName(UpdateInfoSys.Instance.CurStatus.ProcessName))
                    {
                        executeValue = false;
                    }
                }
                else
                {
                    executeValue = false;
                }
            }
            return executeValue;
        }

        /*窗体按钮可操作性*/
        private void set_btn_Enabled(bool enableValue)
        {
            // The package text box and hash text box are not included, so they stay editable while
            // an update runs.
            this.btUpdate.Enabled = enableValue;
            this.btUpdateAnyWare.Enabled = enableValue;
            this.chbUpdateAny.Enabled = enableValue;
            this.btOK_Cancel.Enabled = enableValue;
        }

        #region 窗体设置
        /*提示信息输出功能 - UI效果*/
        private void VF_ShowInfo(string msg, bool isClear)
        {
            // Every caller passes false, so messages build up as a log, one line each.
            if (isClear)
            {
                this.richText.Text = msg;
            }
            else
            {
                this.richText.AppendText(string.Concat(msg, "\r\n"));
            }
        }

        /*提示信息输出功能：句柄已创建时通过窗体线程输出*/
        private void VF_ShowInfoInvoke(string msg, bool isClear)
        {
            // Called from both the UI thread and the update thread. Invoke makes sure the text box
            // is changed only on its own thread.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    VF_ShowInfo(msg, isClear);
                }));
            }
            else
            {
                VF_ShowInfo(msg, isClear);
            }
        }

        /*按钮可操作性：句柄已创建时通过窗体线程设置*/
        private void SetBtnEnabledInvoke(bool enable)
        {
            // Same rule as VF_ShowInfoInvoke, for button enabling.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    set_btn_Enabled(enable);
                }));
            }
            else
            {
                set_btn_Enabled(enable);
            }
        }
        #endregion

        #region ...
        /*选择更新包*/
        private void btUpdateAnyWare_Click_1(object sender, EventArgs e)
        {
            // The text box changes only when a file is confirmed with OK. Cancelling the dialog
            // keeps the previous path.
            this.fileDialog.Multiselect = false;
            /*指定默认文件路径*/
            this.fileDialog.InitialDirectory = Application.StartupPath;
            this.fileDialog.Title = Resources.selectFile;
            /*设置文件类型*/
            this.fileDialog.Filter = Resources.filterStr;
            /*判断是否选中升级包，选中文件的绝对路径*/
            if (this.fileDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtPackage.Text = this.fileDialog.FileName;
            }
            else
            {
                return;
            }
        }

        /*勾选哈希校验*/
        private void chbUpdateAny_CheckedChanged_1(object sender, EventArgs e)
        {
            // Shows or hides the hash input. The checkbox state is read again when the update
            // button is clicked, whether or not the box is visible.
            if (this.chbUpdateAny.Checked == true)
            {
                this.lblPackage.Visible = true;
                tbUrl.Visible = true;
            }
            else
            {
                this.lblPackage.Visible = false;
                tbUrl.Visible = false;
            }
        }

        /*升级步骤一：检查更新包并更新*/
        private void btUdpate_Click_1(Object sender, EventArgs e)
        {
            // Buttons are disabled first. Every early return below re-enables them and sets the
            // Cancel state, so the form is never left locked.
            SetBtnEnabledInvoke(false);
            string packageFilePath = txtPackage.Text;
            bool isCheckHash = chbUpdateAny.Checked;
            string filePathInfo = tbUrl.Text;
            /*检测更新包是否存在*/
            if (packageFilePath == "" || !File.Exists(packageFilePath))
            {
                VF_ShowInfo(Resources.packernotexist, false);
                SetBtnEnabledInvoke(true);
                btCloseInvoke(ButtonType.Cancel);
                return;
            }
            /*包命名检查*/
            VF_ShowInfo(Resources.checkName, false);
            string fileName = Path.GetFileNameWithoutExtension(packageFilePath);
            string[] txtUrlInfos = null;
            // A name without an underscore cannot hold the timestamp token and is rejected before
            // splitting.
            if (!fileName.Contains("_"))
            {
                VF_ShowInfo(Resources.nameError, false);
                SetBtnEnabledInvoke(true);
                btCloseInvoke(ButtonType.Cancel);
                return;
            }
            txtUrlInfos = fileName.Split('_');
            string upDateTimeStr = "";
            // Takes the first underscore-separated token that starts with the update resource
            // prefix and is 13 characters long.
            for (int j = 0; j < txtUrlInfos.Length; j++)
            {
                //此处实现的是打日期时的更新包功能
                if (txtUrlInfos[j].StartsWith(Resources.update) && txtUrlInfos[j].Length == 13)
                {
                    upDateTimeStr = txtUrlInfos[j];
                    break;
                }
            }
            string[] dateFormats = new string[] { "yyyyMMddHHmm" };
            DateTime upDateTime;
            // Substring(1) drops one leading character and parses the remaining 12 as yyyyMMddHHmm
            // in the invariant culture. A prefix longer than one character, or any non-date
            // digits, makes parsing fail and the name is rejected.
            if (upDateTimeStr == "" || !DateTime.TryParseExact(upDateTimeStr.Substring(1, upDateTimeStr.Length - 1), dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out upDateTime))
            {
                VF_ShowInfo(Resources.nameError, false);
                SetBtnEnabledInvoke(true);
                btCloseInvoke(ButtonType.Cancel);
                return;
            }
            /*指定的更新包不比当前版本新则return*/
            if (!(UpdateInfoSys.Instance.CurStatus.ReleaseTime < upDateTime))
            {
                VF_ShowInfo(Resources.versionNotNewer, false);
                SetBtnEnabledInvoke(true);
                btCloseInvoke(ButtonType.Cancel);
                return;
            }
            VF_ShowInfo(Resources.newVersionFound, false);
            if (isCheckHash)
            {
                if (filePathInfo == "")
                {
                    VF_ShowInfo(Resources.FileHashValue, false);
                    SetBtnEnabledInvoke(true);
                    btCloseInvoke(ButtonType.Cancel);
                    return;
                }
                // The typed hash is lowercased and compared exactly. It matches only if the
                // computed string has no uppercase letters and is otherwise identical.
                filePathInfo = filePathInfo.ToLower();
                string hashStr = DataValidation.GetSHA1HashFromFile(packageFilePath, false);
                /*检查哈希值是否一致*/
                if (!filePathInfo.Equals(hashStr))
                {
                    VF_ShowInfo(Resources.notHashRight, false);
                    SetBtnEnabledInvoke(true);
                    btCloseInvoke(ButtonType.Cancel);
                    return;
                }
                VF_ShowInfo(Resources.hashRight, false);
            }
            VF_ShowInfo(Resources.WarePackage, false);
            // Closing the running program is asked for only after all checks pass. If the user
            // refuses or the kill fails, the form moves to the Close state, where a click exits
            // the application.
            if (this.executeUpdateCore())
            {
                // Returns at once; the background thread reports progress and re-enables the
                // buttons itself.
                updatePackage(packageFilePath);
            }
            else
            {
                VF_ShowInfo(Resources.updateCanceled, false);
                SetBtnEnabledInvoke(true);
                btCloseInvoke(ButtonType.Close);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, then the form and its child controls through the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control's text, position and size come from the form's resource file through
        /// ApplyResources. The code here adds colours, tooltips and event wiring. The form has no
        /// border, which is why dragging and closing are handled by the mouse handlers and the
        /// close picture.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdate));
            this.lbtitle = new System.Windows.Forms.Label();
            this.picture = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtPackage = new System.Windows.Forms.TextBox();
            this.btUpdateAnyWare = new System.Windows.Forms.Button();
            this.lblPackage = new System.Windows.Forms.Label();
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.chbUpdateAny = new System.Windows.Forms.CheckBox();
            this.btOK_Cancel = new System.Windows.Forms.Button();
            this.btUpdate = new System.Windows.Forms.Button();
            this.richText = new System.Windows.Forms.TextBox();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            this.SuspendLayout();
            // 
            // lbtitle
            // 
            resources.ApplyResources(this.lbtitle, "lbtitle");
            this.lbtitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbtitle.Name = "lbtitle";
            this.toolTip.SetToolTip(this.lbtitle, resources.GetString("lbtitle.ToolTip"));
            // 
            // picture
            // 
            resources.ApplyResources(this.picture, "picture");
            this.picture.BackgroundImage = Resources.close;
            this.picture.Name = "picture";
            this.picture.TabStop = false;
            this.toolTip.SetToolTip(this.picture, resources.GetString("picture.ToolTip"));
            this.picture.Click += new System.EventHandler(this.picture_Click);
            this.picture.Paint += new System.Windows.Forms.PaintEventHandler(this.picture_Paint);
            this.picture.MouseLeave += new System.EventHandler(this.picture_MouseLeave);
            this.picture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_MouseMove);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // txtPackage
            // 
            resources.ApplyResources(this.txtPackage, "txtPackage");
            this.txtPackage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPackage.Name = "txtPackage";
            this.toolTip.SetToolTip(this.txtPackage, resources.GetString("txtPackage.ToolTip"));
            // 
            // btUpdateAnyWare
            // 
            resources.ApplyResources(this.btUpdateAnyWare, "btUpdateAnyWare");
            this.btUpdateAnyWare.BackColor = System.Drawing.SystemColors.Window;
            this.btUpdateAnyWare.Name = "btUpdateAnyWare";
            this.toolTip.SetToolTip(this.btUpdateAnyWare, resources.GetString("btUpdateAnyWare.ToolTip"));
            this.btUpdateAnyWare.UseVisualStyleBackColor = false;
            this.btUpdateAnyWare.Click += new System.EventHandler(this.btUpdateAnyWare_Click_1);
            // 
            // lblPackage
            // 
            resources.ApplyResources(this.lblPackage, "lblPackage");
            this.lblPackage.Name = "lblPackage";
            this.toolTip.SetToolTip(this.lblPackage, resources.GetString("lblPackage.ToolTip"));
            // 
            // tbUrl
            // 
            resources.ApplyResources(this.tbUrl, "tbUrl");
            this.tbUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbUrl.Name = "tbUrl";
            this.toolTip.SetToolTip(this.tbUrl, resources.GetString("tbUrl.ToolTip"));
            // 
            // chbUpdateAny
            // 
            resources.ApplyResources(this.chbUpdateAny, "chbUpdateAny");
            this.chbUpdateAny.Name = "chbUpdateAny";
            this.toolTip.SetToolTip(this.chbUpdateAny, resources.GetString("chbUpdateAny.ToolTip"));
            this.chbUpdateAny.UseVisualStyleBackColor = true;
            this.chbUpdateAny.CheckedChanged += new System.EventHandler(this.chbUpdateAny_CheckedChanged_1);
            // 
            // btOK_Cancel
            // 
            resources.ApplyResources(this.btOK_Cancel, "btOK_Cancel");
            this.btOK_Cancel.BackColor = System.Drawing.SystemColors.Window;
            this.btOK_Cancel.Name = "btOK_Cancel";
            this.btOK_Cancel.Tag = "";
            this.toolTip.SetToolTip(this.btOK_Cancel, resources.GetString("btOK_Cancel.ToolTip"));
            this.btOK_Cancel.UseVisualStyleBackColor = false;
            this.btOK_Cancel.Click += new System.EventHandler(this.btOK_Cancel_Click);
            // 
            // btUpdate
            // 
            resources.ApplyResources(this.btUpdate, "btUpdate");
            this.btUpdate.BackColor = System.Drawing.SystemColors.Window;
            this.btUpdate.Name = "btUpdate";
            this.toolTip.SetToolTip(this.btUpdate, resources.GetString("btUpdate.ToolTip"));
            this.btUpdate.UseVisualStyleBackColor = false;
            this.btUpdate.Click += new System.EventHandler(this.btUdpate_Click_1);
            // 
            // richText
            // 
            resources.ApplyResources(this.richText, "richText");
            this.richText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richText.Name = "richText";
            this.toolTip.SetToolTip(this.richText, resources.GetString("richText.ToolTip"));
            // 
            // fileDialog
            // 
            resources.ApplyResources(this.fileDialog, "fileDialog");
            // 
            // AutoUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.richText);
            this.Controls.Add(this.btUpdate);
            this.Controls.Add(this.btOK_Cancel);
            this.Controls.Add(this.chbUpdateAny);
            this.Controls.Add(this.tbUrl);
            this.Controls.Add(this.lblPackage);
            this.Controls.Add(this.btUpdateAnyWare);
            this.Controls.Add(this.txtPackage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbtitle);
            this.Controls.Add(this.picture);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpdate";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.AutoUpdate_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AutoUpdate_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AutoUpdate_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AutoUpdate_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
