/*
 * Holds the latest message of type MSG. Each write to GetNew records the time, passes Data to
 * subscribers and, when the value is true, restarts a one-shot timer. If the timer fires while
 * GetNew is still true, the callback swaps in a fresh MSG and sets GetNew to false, so subscribers
 * are notified again, now with the empty message. TimeOut is set in seconds, and -1 keeps the
 * timer from ever firing.
 */
namespace DeviceDriver.GpsDriver
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// 作为实时数据对象，采用定时清理方式，解决当接受端中断探测或中断获取时，无法实时更新数据的问题。
    /// 具体做法为：置GetNew=true时启动定时器，
    /// 当到达指定清空时间，若GetNew仍为true，则清空Data并置GetNew=false
    /// </summary>
    public class RealTimeDataEx<MSG> where MSG : new()
    {
        /// <summary>
        /// 用于存放需要进行数据更新的消息
        /// </summary>
        public MSG Data;
        /// <summary>
        /// One-shot timer. It is created stopped, armed by the GetNew setter and stopped again by
        /// the callback.
        /// </summary>
        private System.Threading.Timer timer;
        private bool getNew;
        public delegate void GetNewDataHandler(MSG m);
        private double passMiliSecond;
        /// <summary>
        /// Stored in milliseconds, or -1. It is passed straight to Timer.Change as the due time,
        /// where -1 means never fire.
        /// </summary>
        private int timeOut;

        /// <summary>
        /// Starts with an empty message and the clearing timer stopped; TimeOut is -1 (no clearing) until set.
        /// </summary>
        public RealTimeDataEx()
        {
            this.Data = new MSG();
            this.timeOut = -1;
            this.timer = new System.Threading.Timer(TimerCallback, null, Timeout.Infinite, Timeout.Infinite);
        }

        private void TimerCallback(object state)
        {
            // Setting GetNew to false makes the next check fail, so the loop normally ends after
            // one clearing pass.
            while (true)
            {
                if (this.GetNew)
                {
                    this.timer.Change(Timeout.Infinite, Timeout.Infinite);//暂停定时器。

                    // Replaces the object instead of changing it, so handlers that kept the old
                    // Data still hold the old values.
                    this.Data = new MSG();
                    this.GetNew = false;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 最近一次将GetNew置为true时的系统时间（Environment.TickCount，以ms为单位）
        /// </summary>
        public double PassMiliSecond
        {
            get { return this.passMiliSecond; }
            set { this.passMiliSecond = value; }
        }

        /// <summary>
        /// 如果TimeOut=-1，则禁止该功能
        /// </summary>
        public int TimeOut
        {
            set
            {
                if (value != -1)
                {
                    // For example, setting 5 stores 5000 ms, and the getter divides it back and
                    // returns 5.
                    this.timeOut = value * 1000;
                }
                else
                {
                    this.timeOut = value;
                }
            }
            get
            {
                if (this.timeOut == -1)
                {
                    return this.timeOut;
                }
                else
                {
                    return (this.timeOut / 1000);
                }
            }
        }

        public event GetNewDataHandler GetNewData;

        /// <summary>
        /// 设置实时数据
        /// </summary>
        public bool GetNew
        {
            set
            {
                if (value)
                {
                    this.passMiliSecond = Environment.TickCount;
                    // Stopping before re-arming moves the deadline to TimeOut after this write.
                    // With timeOut at -1 the due time is infinite, so nothing is ever cleared.
                    this.timer.Change(Timeout.Infinite, Timeout.Infinite);//暂停定时器。
                    this.timer.Change(this.timeOut, -1);
                }

                // Handlers run on every write, true or false, before getNew changes, so a handler
                // that reads GetNew still sees the previous value.
                if (this.GetNewData != null)
                {
                    Delegate[] arr = this.GetNewData.GetInvocationList();
                    List<GetNewDataHandler> invalidHandler = new List<GetNewDataHandler>();
                    //delegate可以叠加使用实现多播，因此需要用for循环按数组逐个调用delegate
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // Each handler is called on its own, so an exception from one does not
                        // skip the others.
                        GetNewDataHandler del = (GetNewDataHandler)arr[i];
                        try
                        {
                            del(this.Data);
                        }
                        catch (ObjectDisposedException) { invalidHandler.Add(del); }
                        catch (InvalidOperationException) { }//end delegate；
                        catch (Exception ex) { ex.ToString(); }
                    }

                    // Handlers that threw ObjectDisposedException are unsubscribed only after the
                    // loop. Other exceptions are ignored and their handlers stay subscribed.
                    foreach (var invalidDel in invalidHandler)
                    {
                        this.GetNewData -= invalidDel;//删除已失效的delegate；
                    }
                }

                this.getNew = value;
            }
            get
            {
                return this.getNew;
            }
        }
    }
}
