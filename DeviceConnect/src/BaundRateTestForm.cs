/*
 * Finds the serial baud rate at which a connected positioning receiver, sounder, attitude sensor
 * or integrated device is sending data. Pressing Start launches a worker thread that walks
 * BaudList, which Load fills. For each rate it opens every configured device at that rate, listens
 * for about two seconds and closes it again, while the data handlers only raise the shared
 * flgReceiveData flag. The search ends at the first rate that yields data, when the list runs out,
 * or when the Start button or closing the form clears FlgContine. The worker changes labels and
 * the button only through Invoke, and closing the form aborts the worker and closes any driver
 * still held.
 */
using DeviceDriver;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using DeviceDriver.GpsDriver;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;

namespace DeviceConnect
{
    /// <summary>
    /// 波特率测试窗体
    /// </summary>
    public partial class BaundRateTestForm : HCollector.Controls.SkinForm
    {
        #region Field
        /// <summary>
        /// GPS
        /// </summary>
        private GpsDevice gsconfig;
        /// <summary>
        /// GNSS
        /// </summary>
        private GNSSDeviceNet GnssConfig;
        /// <summary>
        /// Sounder
        /// </summary>
        private SounderDevice soundconfig;
        /// <summary>
        /// Compass
        /// </summary>
        private AttitudeDeviceNet CompassConfig;
        /// <summary>
        /// Heading
        /// </summary>
        private HeadingDeviceNet HeadingConfig;
        /// <summary>
        /// PRH
        /// </summary>
        private PRHDevice prhConfig;
        /// <summary>
        /// PRH-Integrated
        /// </summary>
        private IntegratedDeviceConfig integratedDeviceConfig;

        /// <summary>
        /// GPS
        /// </summary>
        private QuadatiaGpsEx gpsdr;
        /// <summary>
        /// Sounder
        /// </summary>
        private QuadatiaSounder soundserex;
        /// <summary>
        /// Each field holds the driver opened by the latest probe of its kind, so GPSDisPose can
        /// unsubscribe and close it after a stop or when the form closes.
        /// </summary>
        private QuadatiaCompass compassdr;
        private DeviceDriver.IntegratedDriver.IntegratedDevice integrateddriver;
        /// <summary>
        /// 线程
        /// </summary>
        private Thread threadProgres;
        /// <summary>
        /// 串口是否有数据
        /// </summary>
        private bool flgReceiveData = false;

        /// <summary>
        /// 是否继续，主要用于异常时暂时停止
        /// </summary>
        private bool FlgContine = false;
        /// <summary>
        /// 待测试的波特率列表
        /// </summary>
        private List<int> BaudList = new List<int>();

        #endregion

        #region Function

        /// <summary>
        /// GPS-构造函数
        /// </summary>
        public BaundRateTestForm(GpsDevice gpssetting, SounderDevice soundersetting, PRHDevice prhsetting, IntegratedDeviceConfig integratedseeting = null)
        {
            InitializeComponent();
            this.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.FormBackgroundcolor;
            #region 控件颜色修改

            this.prhConfig = prhsetting;
            this.gsconfig = gpssetting;

            // Themes only the direct children of the form; the button colour set after the loop
            // overrides the background given here.
            foreach (Control r in this.Controls)
            {
                r.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                r.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            }
            this.soundconfig = soundersetting;
            if (integratedseeting != null)
            {
                this.integratedDeviceConfig = integratedseeting;
            }
            btn_Start.BackColor = HiMaxSys.themestyle.Button_backcolor;
            #endregion

        }

        /// <summary>
        /// GNSS-构造函数
        /// </summary>
        public BaundRateTestForm(GNSSDeviceNet gps, SounderDevice soundersetting, AttitudeDeviceNet compass, HeadingDeviceNet heading, IntegratedDeviceConfig integratedseeting = null)
        {
            InitializeComponent();
            #region 控件颜色修改
            foreach (Control r in this.Controls)
            {
                r.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                r.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            }
            btn_Start.BackColor = HiMaxSys.themestyle.Button_backcolor;
            this.soundconfig = soundersetting;
            this.CompassConfig = compass;
            this.HeadingConfig = heading;
            this.GnssConfig = gps;
            // The tests read the receiver and the sensor through gsconfig and prhConfig.
            this.gsconfig = gps;
            // The compass takes precedence: the heading sensor is probed only when no compass is
            // passed, because both share the single prhConfig field that TestCompass reads.
            this.prhConfig = (PRHDevice)compass ?? heading;
            if (integratedseeting != null)
            {
                this.integratedDeviceConfig = integratedseeting;
            }
            #endregion
            this.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
        }


        #endregion


        /// <summary>
        /// 开始按键反初纳
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Start_Click(object sender, EventArgs e)
        {
            // FlgContine is true only while the worker is looping, so a click during a test is a
            // stop request. The button stays disabled until ThreadExcuteafter re-enables it. The
            // worker sees the cleared flag only after all probes for the current rate finish,
            // which takes up to about eight seconds with all four devices configured.
            if (FlgContine)
            {
                //测试中则停止
                btn_Start.Text = Properties.Resources.Frm_UDPSet_Stopping;
                btn_Start.Enabled = false;
                lbl_baud.Text = "";
                FlgContine = false;
                return;
            }

            // FlgContine is set by the worker itself, so a second click before the worker starts
            // still reaches here; the IsAlive check keeps a second thread from being started.
            if (threadProgres == null || !threadProgres.IsAlive)
            {
                StartThread();
            }
        }

        #region 波特率测试
        /// <summary>
        /// 启动测试线程
        /// </summary>
        private void StartThread()
        {
            threadProgres = new Thread(new ThreadStart(ThreadFunction));
            // Copies the UI thread's culture settings so culture-dependent code on the worker
            // behaves as it would on the UI thread.
            threadProgres.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            threadProgres.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            threadProgres.Start();
        }

        /// <summary>
        /// 线程执行
        /// </summary>
        private void ThreadFunction()
        {
            // Both flags are reset at the start of every run; flgReceiveData is also written by
            // the driver data handlers.
            FlgContine = true;
            flgReceiveData = false;

            try
            {
                // Invoke needs a window handle, so each UI step is skipped when the handle does
                // not exist.
                if (IsHandleCreated)
                {
                    this.Invoke(new EventHandler(ThreadExcuteBefore));
                }

                // Rates are tried in BaudList order. For a receiver sending at 9600 with only
                // gsconfig set, the 19200 and 38400 probes each take two seconds. Data then
                // arrives during the 9600 probe, i becomes 3, and the loop exits after about six
                // seconds.
                int i = 0;
                //逐个波特率测试，直到收到数据或被停止
                while (i < BaudList.Count && !flgReceiveData && FlgContine)
                {
                    // Every configured device is probed at the same rate before the flag is
                    // checked, so data from any one device ends the search for all of them; each
                    // test sets BaudRate on its settings before opening the port.
                    TestGps(BaudList[i]);
                    TestSounder(BaudList[i]);
                    TestCompass(BaudList[i]);
                    TestIntegrated(BaudList[i]);
                    i++;
                }

                // A stop takes precedence over received data, so a run stopped after data arrived
                // only releases the drivers and shows no rate.
                if (!FlgContine)
                {
                    if (IsHandleCreated)
                    {
                        this.Invoke(new EventHandler(ThreadStopped));
                    }
                }
                else if (flgReceiveData)
                {
                    if (IsHandleCreated)
                    {
                        this.Invoke(new EventHandler(ThreadSynced));
                    }
                }
                else
                {
                    // Reached when every rate was tried without data, or at once when BaudList is
                    // empty.
                    if (IsHandleCreated)
                    {
                        this.Invoke(new EventHandler(ThreadUnSynced));
                    }
                }
            }
            catch { }

            // Runs after the catch as well, so the button is restored even when a probe throws an
            // ordinary exception.
            if (IsHandleCreated)
            {
                this.Invoke(new EventHandler(ThreadExcuteafter));
            }
            // Clearing both flags last lets the next click start a fresh run instead of being read
            // as a stop request.
            flgReceiveData = false;
            FlgContine = false;
        }
        /// <summary>
        /// 测试GPS波特率
        /// </summary>
        /// <param name="BaudRate">波特率</param>
        private void TestGps(int BaudRate)
        {
            // With no receiver configured, this probe returns at once and adds no delay.
            if (gsconfig == null) { return; }

            GpsDevice a = gsconfig;
            a.BaudRate = BaudRate;

            //为确保正常运行，需要一个从COM打开，关闭完整过程
            gpsdr = (QuadatiaGpsEx)DeviceManager.OpenQuadatiaGps(a, QuadatiaCommunication.Close);

            //检测串口是否有数据存在
            while (true)
            {
                // If the port did not open, the method returns without waiting and gpsdr keeps
                // that driver for GPSDisPose; the while loop otherwise runs exactly once.
                if (!gpsdr.Comm.IsOpen) { return; }
                // The handler is attached only for the two-second window and detached before
                // Close, so this driver stops setting the flag once its window ends.
                gpsdr.DataAnalyzer.Msg.Position.GetNewData += Position_GetNewData;
                Thread.Sleep(2000);
                gpsdr.DataAnalyzer.Msg.Position.GetNewData -= Position_GetNewData;
                gpsdr.Close();
                break;
            }
        }

        /// <summary>
        /// 获取GPS的新数据
        /// </summary>
        /// <param name="_dataSource"></param>
        private void Position_GetNewData(QUADATIA.CommunicationLibrary.GpsPoint _dataSource)
        {
            // Any position update counts as proof that the current rate is right; the point itself
            // is not examined.
            flgReceiveData = true;
        }

        /// <summary>
        /// 测试声纳波特率
        /// </summary>
        /// <param name="BaudRate"></param>
        private void TestSounder(int BaudRate)
        {
            if (soundconfig == null) { return; }

            SounderDevice a = soundconfig;
            a.BaudRate = BaudRate;
            //为确保正常运行，需要一个从COM打开，关闭完整过程
            soundserex = (QuadatiaSounder)DeviceManager.OpenQuadatiaSounder(a);
            // As in the GPS probe, a port that fails to open skips the listening window and the
            // next device is tried.
            if (soundserex.Comm.IsOpen)
            {
                soundserex.OnData += SoundserexOndata;

                //检测串口是否有数据存在
                while (true)
                {
                    // The loop breaks after a single sleep, giving the sounder the same fixed
                    // two-second window.
                    Thread.Sleep(2000);
                    break;
                }
                soundserex.OnData -= SoundserexOndata;
                soundserex.Close();
            }
            else
            {
                return;
            }
        }
        /// <summary>
        /// 测试声纳数据接受
        /// </summary>
        /// <param name="inFo"></param>
        /// <param name="rowData"></param>
        private void SoundserexOndata(DepthInfo inFo, byte[] rowData)
        {
            // Callbacks with a zero Flag are ignored; any other flag value marks data as received.
            if (inFo.Flag == 0x00)
            {
                return;
            }
            flgReceiveData = true;

        }
        /// <summary>
        /// 测试姿态波特率
        /// </summary>
        /// <param name="BaudRate"></param>
        private void TestCompass(int BaudRate)
        {
            if (prhConfig == null) { return; }
            PRHDevice conFigNew = prhConfig;
            conFigNew.BaudRate = BaudRate;
            // Opened with the rate just set; the handler listens for two seconds and is removed
            // before Close.
            compassdr = (QuadatiaCompass)DeviceManager.OpenQuadatiaCompass(conFigNew);
            if (compassdr.Comm.IsOpen)
            {
                compassdr.OnData += CompassdrOndata;

                //检测串口是否有数据存在(姿态仪)2秒找不到认为通讯不上
                Thread.Sleep(2000);
            }
            else
            {
                return;
            }
            compassdr.OnData -= CompassdrOndata;
            compassdr.Close();
        }
        private void CompassdrOndata(CompassInfo info, byte[] rowData)
        {
            // Same rule as the sounder handler: only a non-zero Flag counts as received data.
            if (info.Flag == 0x00)
            {
                return;
            }
            flgReceiveData = true;
        }


        /// <summary>
        /// 测试集成设备
        /// </summary>
        /// <param name="BaudRate"></param>
        private void TestIntegrated(int BaudRate)
        {
            // Skipped when no integrated device was passed to the constructor, which stores it
            // only when it is non-null.
            if (integratedDeviceConfig == null) { return; }
            IntegratedDeviceConfig conFigNew = integratedDeviceConfig;
            conFigNew.BaudRate = BaudRate;
            integrateddriver = (DeviceDriver.IntegratedDriver.IntegratedDevice)DeviceManager.OpenIntegratedDevice(integratedDeviceConfig);
            if (integrateddriver.Comm.IsOpen)
            {
                integrateddriver.OnData += Integrateddriver_OnData1;

                //检测串口是否有数据存在(姿态仪)2秒找不到认为通讯不上
                Thread.Sleep(2000);
            }
            else
            {
                return;
            }
            integrateddriver.OnData -= Integrateddriver_OnData1;
            integrateddriver.Close();
        }

        /// <summary>
        /// 采集数据的处理
        /// </summary>
        /// <param name="info"></param>
        /// <param name="rowData"></param>
        private void Integrateddriver_OnData1(HCollector.DataSturct.IntegratedInfo info, byte[] rowData)
        {
            // Only a non-zero Flag marks data as received, as in the other handlers.
            if (info.Flag == 0x00)
            {
                return;
            }
            flgReceiveData = true;
        }

        /// <summary>
        /// 窗体退出的资源释放
        /// </summary>
        private void GPSDisPose()
        {
            // Each driver field still holds the last driver opened, even after a probe closed it,
            // so Close can be called on a driver that is already closed.
            if (gpsdr != null)
            {
                //强制带起COM口，以方便后续COM口的正常开启
                gpsdr.DataAnalyzer.Msg.Position.GetNewData -= Position_GetNewData;
                gpsdr.Close();
                gpsdr = null;
            }
            // Each driver is unsubscribed, closed and its field cleared, so a second call finds
            // nothing left to close.
            if (soundserex != null)
            {
                soundserex.OnData -= SoundserexOndata;
                soundserex.Close();
                soundserex = null;
            }
            if (compassdr != null)
            {
                compassdr.OnData -= CompassdrOndata;
                compassdr.Close();
                compassdr = null;
            }
            if (integrateddriver != null)
            {
                integrateddriver.OnData -= Integrateddriver_OnData1;
                integrateddriver.Close();
                integrateddriver = null;
            }
        }
        #endregion
        #region CodeFlash

        private void BaundRateTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the flags stops the loop at its next check. Abort then interrupts the
            // worker, any exception it raises is discarded, and GPSDisPose closes whatever drivers
            // remain.
            FlgContine = false;
            flgReceiveData = false;
            if (threadProgres != null)
            {
                try
                {
                    threadProgres.Abort();
                }
                catch { }
            }
            GPSDisPose();
        }

        /// <summary>
        /// Disposes only the designer components; the device drivers are released in FormClosing
        /// instead.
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
        /// 加载波特率修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaundRateTest_Load(object sender, EventArgs e)
        {
            #region 设置修改
            // This order is the search order, so the first rate in the list that yields data is
            // the one reported; Load runs once per form, so the list is filled once.
            BaudList.Add(19200);
            BaudList.Add(38400);
            BaudList.Add(9600);
            BaudList.Add(4800);
            BaudList.Add(57600);
            BaudList.Add(115200);
            BaudList.Add(256000);
            #endregion
        }

        #endregion

        #region 线程参数

        /// <summary>
        /// 启动线程函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThreadExcuteBefore(object sender, EventArgs e)
        {
            // Puts the button into its stop role while the search runs; the caption shows the test
            // is in progress.
            btn_Start.Text = Properties.Resources.Frm_UDPSet_Stop;
            lbl_baud.Text = Properties.Resources.Frm_UDP_Synchronic;
            lbl_baud.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// 停止后释放设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThreadStopped(object sender, EventArgs e)
        {
            // Invoked only for a stopped search, releasing drivers that may still be open or
            // subscribed.
            GPSDisPose();
        }

        /// <summary>
        /// 同步成功，显示波特率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThreadSynced(object sender, EventArgs e)
        {
            // Each configured device overwrites the label in turn, so the last non-null of
            // gsconfig, soundconfig, prhConfig and integratedDeviceConfig decides which BaudRate
            // is shown.
            lbl_baud.ForeColor = System.Drawing.Color.Lime;
            if (gsconfig != null)
            {
                lbl_baud.Text = Properties.Resources.frm_GPS3DConfig_BaudRate + gsconfig.BaudRate.ToString();
            }
            if (soundconfig != null)
            {
                lbl_baud.Text = Properties.Resources.frm_GPS3DConfig_BaudRate + soundconfig.BaudRate.ToString();
            }
            if (prhConfig != null)
            {
                lbl_baud.Text = Properties.Resources.frm_GPS3DConfig_BaudRate + prhConfig.BaudRate.ToString();
            }
            if (integratedDeviceConfig != null)
            {
                lbl_baud.Text = Properties.Resources.frm_GPS3DConfig_BaudRate + integratedDeviceConfig.BaudRate.ToString();
            }
        }

        /// <summary>
        /// 同步失败函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThreadUnSynced(object sender, EventArgs e)
        {
            lbl_baud.ForeColor = System.Drawing.Color.Red;
            // Shown when no rate in BaudList produced data from any configured device.
            lbl_baud.Text = Properties.Resources.baundratetest0;
        }

        /// <summary>
        /// 线程结束，恢复按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThreadExcuteafter(object sender, EventArgs e)
        {
            // Re-enables the button that a stop request disabled and restores its start caption
            // for the next run.
            btn_Start.Text = Properties.Resources.Frm_UDPSet_Start;
            btn_Start.Enabled = true;
        }

        #endregion
    }
}
