/*
 * Runs a borderless online-update window. A one-shot timer tick checks that a public host name
 * resolves and fetches a remote update description into PageSource, and the update button then
 * parses it on a background thread. If the parsed version equals ConfigReader.VersionKey, the
 * window is rearranged to show the change log. Otherwise a fixed list of related programs is shut
 * down, the files are downloaded through DownloadFile with the progress bar, Update.exe is
 * launched unless the user cancelled, the new version is recorded and the application exits. The
 * cancelUpdate and isClosedSysUpdate flags carry the outcome between these steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using RalreDor.Controls.Component;
using RalreDor.Common.Utilities;
using ApeFree.ApeForms;

namespace RalreDor.Controls
{
    public partial class AutoUpdateOL : Form
    {
        public AutoUpdateOL()
        {
            // Builds the designer controls, including timer1, whose Tick handler is wired with a
            // 500 ms interval.
            InitializeComponent();
        }

        private void AutoUpdateOL_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void closebutton1_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, whose handler does nothing, so this is a plain close.
            Close();
        }

        /// <summary>
        /// 用来记住移动窗体的起始位置
        /// </summary>
        private Point mouse_offset;

        private void AutoUpdateOL_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Stores the press point in client coordinates; later moves shift the form by the
                // pointer's distance from it, so the pressed point stays under the cursor.
                mouse_offset = e.Location;
                this.MouseMove += AutoUpdateOL_MouseMove;
            }
        }

        private void AutoUpdateOL_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Example: pressed at (10,10) and now at (15,12) gives an offset of (5,2), and the
                // form moves 5 right and 2 down.
                var offset = new System.Drawing.Point(e.X - mouse_offset.X, e.Y - mouse_offset.Y);
                Location += new Size(offset);
            }
        }

        private string newVer = string.Empty;
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disables the timer first so the check runs once per tick even if a later step throws
            // or returns early.
            timer1.Enabled = false;
            label2.Text = "检查更新中...";
            this.BackColor = Color.Gainsboro;
            panelUp.BackColor = Color.DarkGreen;
            panel8.Visible = true;
            // Hides panel8 by taking it out of the form; XML adds it back only when no update is
            // needed.
            this.Controls.Remove(panel8);
            try
            {


                CloseButton.Enabled = true;

                // A public host name that resolves to at least one address counts as network
                // access. A resolution failure throws and lands in the general catch below.
                if (Dns.GetHostAddresses("www.baidu.com").GetLength(0) != 0)
                {
                    UpdateButton.Enabled = true;
                    ISMainUpdateCheck = true;
                    // Fills PageSource, which XML later parses; nothing is parsed here.
                    PageSource = DownloadHTTPRequest.GetPageSource(@"https://updates.example/linkeddata/goodsPrice/update.txt", Config.AppConfig.UserId, Config.AppConfig.User, Config.AppConfig.AuthId);
                }
                else
                {
                    UpdateButton.Enabled = false;
                    isClosedSysUpdate = false;
                    CloseButton.Enabled = true;
                    label2.Text = "与服务器连接不稳定";
                }


            }
            catch (WebException wex)
            {
                // Clearing isClosedSysUpdate marks that the update did not complete; it is set
                // back to true only at the end of AutoUpdate.
                isClosedSysUpdate = false;
                CloseButton.Enabled = true;
                UpdateButton.Enabled = false;
                label2.Text = "网络请求异常";
                return;
            }
            catch (Exception ex)
            {
                SysLogHelper.LogError("检测更新时出现异常：" + ex);
                label2.Text = "更新失败";
                isClosedSysUpdate = false;
                CloseButton.Enabled = true;
                return;
            }
        }

        private bool ISMainUpdateCheck = false;


        int m_i = 1;
        int m_maximum = 1;
        int m_minimum = -1;
        delegate void SetFinishCreate();
        //最大值 
        public int Maximum
        {
            get
            {
                // Falls back to 100 unless the stored maximum is positive and above the stored
                // minimum; with the initial fields (1 and -1) it returns 1.
                if (m_maximum > 0 && m_maximum > m_minimum)
                    return m_maximum;
                else
                    return 100;
            }
            set
            {
                // Only positive values above the current minimum are accepted; for example 0 or -5
                // leave m_maximum unchanged, while 50 makes the getter return 50.
                if (value > 0 && value > m_minimum)
                {
                    m_maximum = value;
                }
            }
        }
        //最小值
        public int Minimum
        {
            get
            {
                // The initial m_minimum of -1 fails the positive test, so the getter returns -1
                // until a positive value below the maximum is set.
                if (m_minimum > 0 && m_minimum < m_maximum)
                    return m_minimum;
                else
                    return -1;
            }
            set
            {
                if (value > 0 && value < m_maximum)
                {
                    m_minimum = value;
                }
            }
        }



        void dialog()
        {
            // When called from a worker thread, queues itself on the UI thread with BeginInvoke
            // and returns without waiting for it to run.
            if (this.InvokeRequired)
            {
                SetFinishCreate delegateInstance = new SetFinishCreate(dialog);
                this.BeginInvoke(delegateInstance, new object[] { });
            }
            else
            {
                label2.Text = "正在更新";
                label2.Update();
                // Reads the Maximum property, not AutoUpdate's parameter of the same name.
                sysAutoUpdateProgressbar.Maximum = Maximum;
                sysAutoUpdateProgressbar.Visible = true;
            }
        }

        string PageSource = "";
        /// <summary>
        /// Public so callers can tell whether the last update run finished; failures in the timer
        /// check set it to false.
        /// </summary>
        public bool isClosedSysUpdate = true;

        private void XML()
        {
            XMLplug xp = new XMLplug();

            // PageSource must already hold the text fetched in timer1_Tick, or the parse works on
            // an empty string.
            xp.data(PageSource);//传入远程网页源文件

            // Close is disabled during the check and re-enabled only when the versions differ.
            CloseButton.Enabled = false;

            newVer = xp.Version;
            label2.Text = "最新：" + xp.Version + "，当前：" + Common.Utilities.ConfigReader.VersionKey;
            UpdateText.Text = "在线更新正在为您升级至V" + xp.Version;
            StringBuilder sd = new StringBuilder();

            foreach (string item in xp.Logger)
            {
                sd.AppendLine(item);
            }

            // Drops the last two characters, which removes the line break AppendLine added after
            // the final log entry.
            UpdateTxt.Text = sd.ToString().Substring(0, sd.ToString().Length - 2);

            if (xp.Version != ConfigReader.VersionKey)
            {
                CloseButton.Enabled = true;
            }

            // Versions are compared as exact strings, so any textual difference, even in
            // formatting, leads to an update.
            if (ConfigReader.VersionKey == xp.Version)
            {
                UpdateButton.Visible = false;
                label2.BackColor = Color.SeaGreen;

                ExplainLinkLabel.Visible = false;
                label3.Visible = false;
                UpdateText.Visible = false;
                sysAutoUpdateProgressbar.Visible = false;
                panel8.Visible = true;
                panel10.Visible = false;
                // Returns panel8 to the form and resizes the window so the change log box fills
                // the lower part, then shows the window centred on screen.
                this.panel8.Location = new System.Drawing.Point(0, 130);
                label2.Location = new System.Drawing.Point(462, 15);
                panel6.Visible = false;
                UpdateTxt.Visible = true;
                this.Controls.Add(panel8);
                panelUp.Size = new System.Drawing.Size(596, 322);
                this.Size = new System.Drawing.Size(608, 322);
                panel8.Size = new System.Drawing.Size(596, 158);
                UpdateTxt.Size = new System.Drawing.Size(578, 138);
                UpdateTxt.Multiline = true;
                this.CenterToScreen();
                this.ShowInTaskbar = true;
                this.Show();
                return;
            }

            // Hands the download URLs, the size value and the expected hashes from the description
            // to AutoUpdate.
            AutoUpdate(xp.URL, xp.Maxi, xp.Hash);
        }

        /// <summary>
        /// 自动更新
        /// </summary>
        /// <param name="updateURL"></param>
        /// <param name="Maximum"></param>
        private void AutoUpdate(string[] updateURL, int Maximum, string[] Hash)
        {
            StringBuilder sd = new StringBuilder();

            #region 关闭进程

            // Keys are executable names and values are window titles. Keys must be unique because
            // Add throws on a repeat, while titles may repeat, as two entries do here.
            Dictionary<string, string> exeNameDic = new Dictionary<string, string>();
            exeNameDic.Add("HIMAXSP.exe", "金工贸销售单");
            exeNameDic.Add("ZBBSP.exe", "金销售单");
            exeNameDic.Add("XSPM.exe", "金销榜");
            exeNameDic.Add("PlayMedia.exe", "播放器");
            exeNameDic.Add("System.exe", "系统管理");
            exeNameDic.Add("VipCustomersDataBank.exe", "会员客户数据库");
            exeNameDic.Add("BasicData.exe", "基础数据管理");
            exeNameDic.Add("BIManager.exe", "大数据后台");
            exeNameDic.Add("Regist.exe", "大数据后台");
            exeNameDic.Add("SharePurchasing.exe", "发包");
            exeNameDic.Add("ShopDataBankSet.exe", "数据库维护");
            exeNameDic.Add("UserLogin.exe", "登陆界面");
            exeNameDic.Add("MoreShow_Sale.exe", "大屏数据展示");
            exeNameDic.Add("SQLServerService.exe", "数据后台");


            try
            {
                label2.Text = "方式一正在关闭程序...";
                label2.Update();
                foreach (KeyValuePair<string, string> kvp in exeNameDic)
                {
                    // Takes the text before the first dot as the process name, so "HIMAXSP.exe"
                    // becomes "HIMAXSP"; a process is killed only when its main window title
                    // matches exactly.
                    foreach (Process process in Process.GetProcessesByName(kvp.Key.Split('.')[0]))
                    {
                        if (process.MainWindowTitle.Equals(kvp.Value))
                        {
                            process.Kill();
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                sd.AppendLine("方式一关闭出现异常：" + exe.ToString());
                SysLogHelper.LogError("方式一关闭时出现异常：" + exe.ToString());
            }

            // The second pass targets windows rather than processes, so it can reach programs the
            // first pass left running; each pass has its own try, so a failure in one does not
            // skip the other.
            try
            {
                label2.Text = "方式二正在关闭程序...";
                label2.Update();
                foreach (var kv in exeNameDic)
                {
                    if (UITools.IsRunningProcess(kv.Key))
                    {
                        //根据进程名字得到窗口句柄
                        var handle = NativeMethods.FindWindow(kv.Key, kv.Value);
                        if (handle == IntPtr.Zero)
                        {
                            //根据窗口的标题得到句柄
                            handle = NativeMethods.FindWindow(null, kv.Key);
                            if (handle == IntPtr.Zero)
                            {
                                continue;
                            }
                        }
                        if (handle != IntPtr.Zero)
                        {
                            UITools.CloseProcess(handle);
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                sd.AppendLine("方式二关闭出现异常:" + exe.ToString());
                SysLogHelper.LogError("方式二关闭时出现异常：" + exe.ToString());
            }

            #endregion

            //调用动态委托下载
            label3.Text = updateURL.Length + " 个大小为476M的文件";
            label3.Update();
            // The parameter hides the property, so this scales only the local value, for example
            // 476 to 487424, which goes to DownloadFile; the progress bar limit comes from the
            // property in dialog.
            Maximum = Maximum * 1024;
            dialog();
            using (DownloadFile obj = new DownloadFile(updateURL, Maximum, this.panel8, this.Statement, this.sysAutoUpdateProgressbar, Hash))
            {
                // A cancelled download that produced no file list re-enables Close, hides panel8
                // and still records the new version.
                if (obj.isCancel && obj.updatedFile == null)
                {
                    CloseButton.Enabled = true;
                    panel8.Visible = false;
                    this.Refresh();
                    ConfigReader.AddUpdateKeyCongif(newVer);
                }

                Action<string[]> WriteTxt = updatedFile =>
                    {
                        // A non-null list names files that had problems; it is appended, with a
                        // timestamp and the current version, to Log.txt in the startup folder.
                        if (updatedFile != null)
                        {
                            string str = "";
                            foreach (string s in updatedFile)
                            {
                                str += s + Environment.NewLine;
                            }
                            StreamWriter strWriter = new StreamWriter(Application.StartupPath + "\\Log.txt", true);
                            try
                            {
                                strWriter.Write(DateTime.Now + Environment.NewLine + "更新版本:" + ConfigReader.VersionKey + Environment.NewLine + "存在异常文件："
                                                   + Environment.NewLine + str);
                            }
                            catch (Exception ex)
                            {
                                SysLogHelper.LogError("自动更新时日志写异常：" + ex);
                            }
                            finally
                            {
                                strWriter.Dispose();
                            }
                        }
                        else
                        {
                            string cancel = "取消";
                            // A null list counts as a cancel, which stops Update.exe from being
                            // launched below.
                            cancelUpdate = true;
                            SysLogHelper.LogError("自动更新时操作：" + cancel);
                        }
                    };
                WriteTxt(obj.updatedFile);
            }

            label3.Text = "";
            label3.Update();
            label2.Text = "";
            label2.Update();
            // Update.exe is started only when the run was not cancelled and the downloaded HiMAXSP
            // file exists in the current directory.
            if (!cancelUpdate && File.Exists(Environment.CurrentDirectory + @"\newest-www.HiMAXSP.exe"))
            {
                Process.Start(new ProcessStartInfo()
                {
                    FileName = Environment.CurrentDirectory + @"\Update.exe",
                    WorkingDirectory = Environment.CurrentDirectory
                });
            }
            // Runs on every path through here, so the new version is recorded even after a cancel,
            // before the flags are reset and the application exits.
            ConfigReader.AddUpdateKeyCongif(newVer);
            cancelUpdate = false;
            isClosedSysUpdate = true;
            Application.Exit();
        }



        private bool isDownloaded = false;

        public delegate void SetTextCallback(string text);

        public void test(string text)
        {
            // Uses Invoke rather than BeginInvoke, so a worker thread waits until the title has
            // been set.
            if (this.InvokeRequired)
            {
                SetTextCallback st = new SetTextCallback(test);
                this.Invoke(st, new object[] { text });
            }
            else
            {
                this.Text = text;
            }
        }


        [DllImport("user32.dll")]
        public static extern int SystemParametersInfo(int uAction, int uParam, ref int lpvParam, int fuWinIni);

        //软件自动升级
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            // Disables both buttons so a second click cannot start another check while XML is
            // running.
            CloseButton.Enabled = false;
            UpdateButton.Enabled = false;
            Thread thread = new Thread(XML)
            {
                IsBackground =  true
            };
            thread.Start();
        }

        private bool cancelUpdate = false;
        private void CancelUpdate_Click(object sender, EventArgs e)
        {
            // Sets the flag before closing so that any update step that checks it sees the cancel.
            cancelUpdate = true;
            Close();
        }


    }
}
