/*
 * Replays a recorded data file packet by packet. The constructor reads every WaveData packet into
 * memory and closes the file. A Windows Forms timer then hands one packet per tick to
 * PlaybackDataTick subscribers and raises PlaybackEnd when the range runs out. The play range is
 * the half-open index span from m_NowPosition up to m_Count, set by either GetPlayBackRange
 * overload or by Goto, while GetFilInfo derives the file's first and last times and mark numbers.
 * Speed changes only the timer interval, and Start, Stop and End drive the timer.
 */
using System;
using System.Collections.Generic;
using QUADATIA.TalsaTec.SounderDataIO;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.FunctionClass;
using System.Windows.Forms;

namespace SounerDataIO._2.DataPlayback
{
    /// <summary>
    /// 回放处理类
    /// </summary>
    public class SounderPlayback
    {
        /// <summary>
        /// 数据回放委托
        /// </summary>
        public delegate void PlaybackDataTickHandler(WaveData data);

        /// <summary>
        /// 回放事件委托
        /// </summary>
        public delegate void PlaybackEventHandler();

        /// <summary>
        /// Subscribers receive one packet per tick; with none attached the tick does not advance
        /// the position.
        /// </summary>
        private PlaybackDataTickHandler playbackDataTick;
        private PlaybackEventHandler playbackEnd;
        /// <summary>
        /// Non-null only when Open succeeded; it is already closed after the constructor and serves
        /// as the "data loaded" flag checked by Start, GetFilInfo and the tick.
        /// </summary>
        private SounderDataFile m_File;
        private string m_Path;

        /// <summary>
        /// Multiplier of the timer interval, kept between 0.1 and 20; a larger value means a longer
        /// interval and so slower playback.
        /// </summary>
        private double m_Speed;
        /// <summary>
        /// Index of the next packet the tick will deliver.
        /// </summary>
        private int m_NowPosition;
        private System.Windows.Forms.Timer m_Timer;
        /// <summary>
        /// All packets read from the file, each cast to WaveData when used; null if the file did
        /// not open.
        /// </summary>
        private object[] m_DataArr;
        /// <summary>
        /// Set to -1 by the constructor, then to a mark number by GetFilInfo or the range methods.
        /// </summary>
        public int startmarkNumber;
        /// <summary>
        /// Exclusive end index of playback; 0 means play to the end of the array, and the tick also
        /// caps it at TotalCount.
        /// </summary>
        private int m_Count;
        /// <summary>
        /// Starts at 1 and is replaced by Goto with the count of mark points before the new
        /// position.
        /// </summary>
        private int m_MarkNumber;
        /// <summary>
        /// 文件起始标记点
        /// </summary>
        public int FileStartMark;
        /// <summary>
        /// 文件终止标记点
        /// </summary>
        public int FileEndtMark;
        /// <summary>
        /// 文件起始时间
        /// </summary>
        public DateTime FileStartTime;
        /// <summary>
        /// 文件终止时间
        /// </summary>
        public DateTime FileEndTime;
        /// <summary>
        /// 数据回放触发事件
        /// </summary>
        public event PlaybackDataTickHandler PlaybackDataTick
        {
            add
            {
                PlaybackDataTickHandler handler;
                PlaybackDataTickHandler handler2 = this.playbackDataTick;
                do
                {
                    handler = handler2;
                    // CompareExchange writes the combined delegate only if the field still holds
                    // the value read; otherwise it returns the newer value and the loop retries,
                    // so concurrent subscriptions are not lost.
                    handler2 = System.Threading.Interlocked.CompareExchange<PlaybackDataTickHandler>(ref this.playbackDataTick, (PlaybackDataTickHandler)Delegate.Combine(handler, value), handler2);
                }
                while (handler2 != handler);
            }
            remove
            {
                PlaybackDataTickHandler handler;
                PlaybackDataTickHandler handler2 = this.playbackDataTick;
                do
                {
                    handler = handler2;
                    // Same retry loop as add, using Delegate.Remove.
                    handler2 = System.Threading.Interlocked.CompareExchange<PlaybackDataTickHandler>(ref this.playbackDataTick, (PlaybackDataTickHandler)Delegate.Remove(handler, value), handler2);
                }
                while (handler2 != handler);
            }
        }
        /// <summary>
        /// 回放完成触发事件
        /// </summary>
        public event PlaybackEventHandler PlaybackEnd
        {
            add
            {
                PlaybackEventHandler handler;
                PlaybackEventHandler handler2 = this.playbackEnd;
                do
                {
                    handler = handler2;
                    handler2 = System.Threading.Interlocked.CompareExchange<PlaybackEventHandler>(ref this.playbackEnd, (PlaybackEventHandler)Delegate.Combine(handler, value), handler2);
                }
                while (handler2 != handler);
            }
            remove
            {
                PlaybackEventHandler handler;
                PlaybackEventHandler handler2 = this.playbackEnd;
                do
                {
                    handler = handler2;
                    handler2 = System.Threading.Interlocked.CompareExchange<PlaybackEventHandler>(ref this.playbackEnd, (PlaybackEventHandler)Delegate.Remove(handler, value), handler2);
                }
                while (handler2 != handler);
            }
        }
        /// <summary>
        /// 标记号
        /// </summary>
        public int MarkNumber
        {
            get { return m_MarkNumber; }
        }

        /// <summary>
        /// 回放数据地址
        /// </summary>
        public string DataPath
        {
            get { return m_Path; }
            set { m_Path = value; }
        }

        /// <summary>
        /// 回放状态
        /// </summary>
        public PlaybackStatus Status
        {
            get
            {
                // Derived only from the timer, so a paused and an ended playback both report Stop.
                if (m_Timer.Enabled)
                    return PlaybackStatus.IsPlaying;
                else
                    return PlaybackStatus.Stop;
            }
        }

        /// <summary>
        /// 回放倍速
        /// </summary>
        public double Speed
        {
            get
            {
                return m_Speed;
            }
            set
            {
                int Interval;

                m_Speed = value;

                if (m_Speed <= 0.1)
                    m_Speed = 0.1;

                if (m_Speed >= 20)
                    m_Speed = 20;

                // Example: Speed 1 gives 50 ms, 2 gives 100 ms and 0.1 gives 5 ms; the Speed clamp
                // above already keeps the result within 5 to 1000.
                Interval = (int)(50 * m_Speed);

                if (Interval <= 5)
                    Interval = 5;

                if (Interval >= 1000)
                    Interval = 1000;

                m_Timer.Interval = Interval;
            }
        }

        /// <summary>
        /// 当前回放位置
        /// </summary>
        public int CurrentPosition
        {
            get
            {
                return m_NowPosition;
            }
        }

        /// <summary>
        /// 包数据总个数
        /// </summary>
        public int TotalCount
        {
            get
            {
                if (m_DataArr == null)
                    return 0;
                return m_DataArr.Length;
            }
        }
        /// <summary>
        /// 创建回放处理器
        /// </summary>
        /// <param name="fileName">数据文件名称</param>
        public SounderPlayback(string fileName)
        {
            startmarkNumber = -1;//设置起始标记为-1，播放时据当前文件长度，自动起始播放标记；
            m_MarkNumber = 1;
            m_Speed = 1;
            m_Path = fileName;
            m_File = new SounderDataFile();

            // On failure m_File is set to null and the array stays null, which makes Start return
            // false and the tick do nothing.
            if (!m_File.Open(m_Path, OpenMode.ReadOnly))
            {
                m_File = null;
            }
            else
            {
                m_File.FileVersion = GetVersionFromFileName(fileName);
                m_DataArr = m_File.ReadAllWaveDataPackets();
                m_File.Close();
            }

            // A Windows Forms timer raises Tick through the message loop of the creating thread,
            // so packets are delivered on that thread and playback needs a running message loop.
            m_Timer = new System.Windows.Forms.Timer();
            m_Timer.Interval = 50;
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
        }

        /// <summary>
        /// 根据文件名，确定文件的版本信息
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>返回文件版本信息</returns>
        private string GetVersionFromFileName(string fileName)
        {
            string s="simrad";

            try
            {
                string[] str1 = fileName.Split(new char[] { '_' });
                // Example: "line_sh1" splits into "line" and "sh1" and gives "simrad_sh1"; a name
                // that is just "sh1" has one part and keeps "simrad", as does any name whose last
                // underscore part is not exactly "sh1", such as "line_sh1.dat".
                if (str1[str1.Length - 1].Equals("sh1"))
                {
                    if (str1.Length > 1)
                        s = "simrad_sh1";
                }
            }
            catch
            { }
            // Any exception in the split or compare falls back to "simrad".
            return s;
        }
      
        /// <summary>
        /// 开始回放 
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            // Resumes from m_NowPosition, so after Stop playback continues where it paused.
            if (m_File == null)
                return false;
            m_Timer.Start();
            return true;
        }

        /// <summary>
        /// 根据时间范围计算回放范围
        /// </summary>
        /// <param name="start">起始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns></returns>
        public bool GetPlayBackRange(DateTime start, DateTime end)
        {
            bool isMark = false;
            int markNumber = 0;//索引的标记号
            int i = 0;
            WaveData wave = null;

            // Reset so that if no mark reaches end it stays 0, which the tick reads as play to the
            // last packet.
            m_Count = 0;
            i = 0;
            while (true)
            {
                if (i >= m_DataArr.Length)
                    break;

                wave = m_DataArr[i] as WaveData;
                // Only mark points are tested, so a range found here always starts and ends on a
                // mark.
                if (wave.IsMarkPoint)
                {
                    markNumber++;

                    //判断起始时间，符合的包是第几个下标
                    if (DateTime.Compare(start, wave.Time) <= 0 && !isMark)
                    {
                        // The first mark whose time is at or after start becomes the play
                        // position, and startmarkNumber its 1-based ordinal among marks; if none
                        // qualifies, the position is left unchanged.
                        m_NowPosition = i;
                        startmarkNumber = markNumber;
                        isMark = true;
                    }

                    if (DateTime.Compare(end, wave.Time) <= 0)
                    {
                        // The end is exclusive, so i + 2 plays the matching mark and the packet
                        // after it; a match at index 40 gives m_Count 42, delivering indices up to
                        // 41, and the tick caps it at TotalCount.
                        m_Count = i + 2;
                        break;
                    }
                }
                i++;
            }

            // Returns true whether or not a start or end was found.
            return true;
        }

        /// <summary>
        /// 计算回放范围
        /// </summary>
        /// <param name="start">起始包</param>
        /// <param name="end">结束包</param>
        /// <returns></returns>
        public bool GetPlayBackRange(int start, int end)
        {
            int i = 0;
            // Ordinal of the current mark counting from 1, used for marks whose stored MarkNumber
            // is 0.
            int MarkID = 0;
            bool isMarked = false;
            WaveData wave = null;

            // Unlike the time overload, m_Count is not reset here, so an end that is never reached
            // leaves its previous value in place.
            while (true)
            {
                if (i >= m_DataArr.Length)
                    break;
                wave = m_DataArr[i] as WaveData;
                if (wave.IsMarkPoint)
                {
                    MarkID++;
                    // Unnumbered marks are matched by their ordinal and numbered marks by their
                    // stored MarkNumber; only the ordinal branch records startmarkNumber.
                    if (wave.MarkNumber == 0)
                    {
                        if (start <= MarkID && !isMarked)
                        {
                            m_NowPosition = i;
                            startmarkNumber = start;
                            isMarked = true;
                        }

                        if (end <= MarkID)
                        {
                            m_Count = i + 2;
                            break;
                        }
                    }
                    else
                    {
                        if (start <= wave.MarkNumber && !isMarked)
                        {
                            m_NowPosition = i;
                            isMarked = true;
                        }

                        if (end <= wave.MarkNumber)
                        {
                            m_Count = i + 2;
                            break;
                        }
                    }
                }
                i++;
            }

            return true;
        }

        /// <summary>
        /// 计算文件起始点 
        /// </summary>
        /// <returns></returns>
        public bool GetFilInfo()
        {
            int MarkID = 0;
            bool isMarked = false;
            int i = 0;
            WaveData wave = null;

            // Returns false when the file did not open or held no packets, leaving the public
            // fields unchanged.
            if (m_File == null)
                return false;

            if (m_DataArr.Length < 1)
                return false;

            // Times come from the first and last packets, whether or not they are marks.
            FileStartTime = ((WaveData)m_DataArr[0]).Time;
            FileEndTime = ((WaveData)m_DataArr[m_DataArr.Length - 1]).Time;

            i = 0;
            while (true)
            {
                if (i >= m_DataArr.Length)
                    break;

                wave = m_DataArr[i] as WaveData;
                if (wave.IsMarkPoint)
                {
                    MarkID++;
                    // The first numbered mark sets FileStartMark and ends the scan; before one is
                    // found, the first unnumbered mark gives an ordinal start of 1 and
                    // FileEndtMark tracks the count of marks seen. Example: three unnumbered marks
                    // give start 1 and end 3; marks numbered 101 to 105 give start 101, with the
                    // end set by the backward scan.
                    if (wave.MarkNumber != 0)
                    {
                        FileStartMark = wave.MarkNumber;
                        startmarkNumber = FileStartMark;
                        break;
                    }

                    if (!isMarked)
                    {
                        FileStartMark = MarkID;
                        startmarkNumber = FileStartMark;
                        isMarked = true;
                    }
                    FileEndtMark = MarkID;
                }
                i++;
            }

            // Scans back from the last packet down to index 1 for the last numbered mark; when
            // there is none, FileEndtMark keeps the ordinal count from the forward scan.
            i = m_DataArr.Length - 1;
            while (true)
            {
                if (i <= 0) 
                    break;

                wave = m_DataArr[i] as WaveData;
                //从后向前查找带标记号的标记点
                if (wave.IsMarkPoint && wave.MarkNumber != 0)
                {
                    FileEndtMark = wave.MarkNumber;
                    break;
                }
                i--;
            }

            return true;
        }

        void m_Timer_Tick(object sender, EventArgs e)
        {
            if (m_File == null)
                return;

            if (m_DataArr == null)
                return;

            // These checks run on every tick, so a range set while playing takes effect on the
            // next tick.
            if (m_Count == 0)
                m_Count = TotalCount;

            if (m_Count > TotalCount)
                m_Count = TotalCount;

            if (m_NowPosition >= m_Count)
            {
                End();
                return;
            }

            // The position advances only after a handler has received the packet.
            if (playbackDataTick != null)
            {
                playbackDataTick((WaveData)m_DataArr[m_NowPosition]);
                m_NowPosition++;
            }
        }

        /// <summary>
        /// 暂停播放
        /// </summary>
        public void Stop()
        {
            // Keeps m_NowPosition and m_Count, so Start resumes the same range.
            m_Timer.Stop();
        }

        /// <summary>
        /// 结束播放
        /// </summary>
        public void End()
        {
            m_Timer.Stop();
            // Rewinds and clears the range, so the next Start plays the whole file unless a range
            // is set again.
            m_NowPosition = 0;
            m_Count = 0;
            if (playbackEnd != null)
                playbackEnd();
        }

        /// <summary>
        /// 加速
        /// </summary>
        public void SpeedUp()
        {
            // Lowering Speed shortens the interval; the step is 0.1 at or below 1 and 1 above,
            // e.g. 3 to 2 to 1 to 0.9, stopping at 0.1.
            if (m_Speed <= 1)
                Speed = Speed - 0.1;
            else
                Speed = Speed - 1;
        }

        /// <summary>
        /// 减速
        /// </summary>
        public void SpeedDown()
        {
            // Raising Speed lengthens the interval, e.g. 1 to 1.1 to 2.1, capped at 20.
            if (m_Speed <= 1)
                Speed = Speed + 0.1;
            else
                Speed = Speed + 1;
        }

        /// <summary>
        /// 指定开始回放的位置
        /// </summary>
        /// <param name="per">位置所在比例</param>
        public WaveData Goto(double per)
        {
            WaveData wave = null;
            int i = 0;
            int count = 0;

            if (m_DataArr == null)
                return null;

            if (m_DataArr.Length <= 0)
                return null;
            if (per < 0)
                per = 0;
            // A per of 1 or more is pulled back to 0.9, not to the last packet.
            if (per >= 1)
                per = 0.9;

            // Example: with 200 packets, per 0.25 gives index 50 and per 1 gives 180; because per
            // is now below 1, the index stays inside the array.
            m_NowPosition = (int)(per * TotalCount);
            wave = (WaveData)m_DataArr[m_NowPosition];

            // Counts mark points strictly before the new position, so MarkNumber becomes 0 when
            // the position is at or before the first mark.
            while (true)
            {
                if (i >= m_NowPosition)
                    break;
                if (((WaveData)m_DataArr[i]).IsMarkPoint)
                    count++;
                i++;
            }

            m_MarkNumber = count;

            // m_Count is not changed, so playback from the new position still stops where the
            // current range ends.
            return wave;
        }

    }
}
