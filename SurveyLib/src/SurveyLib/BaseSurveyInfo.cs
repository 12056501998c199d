/*
 * Keeps the latest GPS, heading, roll/pitch/heave (RPH), PPS and alarm values for a survey,
 * together with time-windowed buffers of GPS, heading and RPH samples that producers fill through
 * the AddBuffer overloads. Readers take a locked copy of a buffer through its array property and
 * search that copy without the lock, interpolating a position, heading or attitude at a requested
 * time from the nearest valid samples on either side. GetTrackRecord and GetCTrackRecord combine
 * one GPS fix with the latest heading and RPH values, the project's device offsets and the antenna
 * height to produce a corrected sample point. Setting Position, PPS or AlarmTexts raises its event
 * at once, while heading and RPH listeners are told only when OnHeadingChanged or OnRPHChanged is
 * called after AddBuffer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Collector;

namespace SurveyLib
{
    /// <summary>
    /// 测量信息类,主要涵盖了GPS和罗经数据,并且把其中的数据分为两类:
    /// 1.记录信息,这些数据的类型是GPSInfo或HeadingInfo,这些数据的特点是广播出去后
    /// 就被其他任务保存下来,当记录信息被更新的时候,是没有必要去触发一个更新任务
    /// 的,而是当其他任务向系统申请数据的时候才把最新的系统数据传递出去;
    /// 2.显示信息,这些数据的类型多为数值类或字符串类,这些数据广播出去后被其他任务
    /// 保存或显示一个时间周期,而系统主动定时或不定时的再次发出这个数据,所以可以
    /// 通过数据更新事件主动把数据显示出来.
    /// </summary>
    public class BaseSurveyInfo
    {
        /// <summary>
        /// 延时扫取时间
        /// </summary>
        protected int DelayBufferTime = 120000;

        /// <summary>
        /// 是否正在记录
        /// </summary>
        public bool Recording;
        /// <summary>
        /// 测线名
        /// </summary>
        public string SurveyLineName;

        #region 记录信息:GPS定位信息
        /// <summary>
        /// GPS接受机信息
        /// </summary>
        private GPSInfo m_GPS;
        /// <summary>
        /// GPS改变的时候
        /// </summary>
        private EventHandler PositionChangedEvent;
        /// <summary>
        /// 当前GPS接受机信息,当GPS信息保存之后会触发这个事件
        /// </summary>
        public GPSInfo Position { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_GPS; }[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set {
            // The new fix is stored before handlers run, so a handler that reads Position sees
            // this value; no buffer is touched here, so AddBuffer must also be called for the fix
            // to take part in interpolation.
            m_GPS = value;
            if (PositionChangedEvent != null)
                PositionChangedEvent(this, new EventArgs());
        } }
        /// <summary>
        /// Custom accessors keep subscribers in the private PositionChangedEvent field, which the
        /// Position setter invokes directly.
        /// </summary>
        public event EventHandler PositionChanged {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add {
            EventHandler loggerSynchronized, logger, newLogger;
            // Lock-free update: read the current delegate, build the combined list, and publish it
            // with CompareExchange only if the field still holds what was read; if another thread
            // changed it in between, the loop retries with the fresh value so no subscription is
            // lost.
            do {
                loggerSynchronized = this.PositionChangedEvent;
                logger = loggerSynchronized;
                newLogger = (EventHandler)Delegate.Combine(logger, value);
                loggerSynchronized = System.Threading.Interlocked.CompareExchange<EventHandler>(ref PositionChangedEvent, newLogger, logger);
            } while ((object)loggerSynchronized != (object)logger);
            }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove {
            EventHandler loggerSynchronized, logger, newLogger;
            // Same retry loop as add; Delegate.Remove drops the last occurrence of value, yields
            // null when it was the only handler, and leaves the list as it was when value was
            // never subscribed.
            do {
                logger = this.PositionChangedEvent;
                loggerSynchronized = logger;
                newLogger = (EventHandler)Delegate.Remove(logger, value);
                loggerSynchronized = System.Threading.Interlocked.CompareExchange<EventHandler>(ref PositionChangedEvent, newLogger, logger);
            } while ((object)loggerSynchronized != (object)logger);
        } }
        #endregion
        /// <summary>
        /// 是否开启GPS
        /// </summary>
        public bool GpsOpened;

        /// <summary>
        /// GPS的信息数组
        /// </summary>
        private List<GPSInfo> m_GPSBuffer;
        /// <summary>
        /// 多线程访问的对象
        /// </summary>
        private object m_GPSBufferObject;
        /// <summary>
        /// 当前GPS信息缓冲,
        /// 每个GPS信息存在2分钟
        /// </summary>
        public GPSInfo[] GPSInfoBuffer {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            // The copy is made under the GPS lock so callers can scan the returned array while
            // AddBuffer keeps appending on another thread.
            object loggerSynchronized = m_GPSBufferObject;
            bool lockTaken = false;
            try {
                // Enter with lockTaken lets the finally block release the monitor only when it was
                // actually acquired.
                System.Threading.Monitor.Enter(loggerSynchronized, ref lockTaken);
                // ToArray returns a new array, so later adds or ClearBuffer do not alter what the
                // caller holds; returning inside try still runs the finally that releases the
                // lock.
                return m_GPSBuffer.ToArray();
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(loggerSynchronized);
            } } }
        /// <summary>
        /// 添加GPS信息到GPS缓冲
        /// </summary>
        /// <param name="value">GPS信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddBuffer(GPSInfo value)
        {
            object loggerSynchronized = m_GPSBufferObject;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(loggerSynchronized, ref lockTaken);
                // Fixes are appended at the end, so the list stays in arrival order, which
                // GetTargetPosition relies on when it scans from the end backwards.
                m_GPSBuffer.Add(value);
                // Only the single oldest entry is dropped per call, when its Flag differs from the
                // new one by more than DelayBufferTime (120000); e.g. with Flags 0, 1000, …
                // already buffered, adding Flag 121000 removes the entry with Flag 0. Index 0
                // always exists here because value was just added.
                if (Math.Abs(value.Flag - m_GPSBuffer[0].Flag) > DelayBufferTime)
                    m_GPSBuffer.RemoveAt(0);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(loggerSynchronized);
            }
        }
        /// <summary>
        /// 根据当前时间获取目标位置,用插值算法获取精确的位置
        /// </summary>
        /// <param name="time">当前时间</param>
        /// <param name="pos">目标信息</param>
        /// <returns>操作成功返回真</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTargetPosition(DateTime time, ref GPSInfo pos)
        {
            // Takes a locked copy through GPSInfoBuffer and interpolates in that copy, so the
            // search itself runs without holding the buffer lock.
            return GetTargetPosition(GPSInfoBuffer, time, ref pos);
        }
        /// <summary>
        /// 根据当前时间获取目标位置,用插值算法获取精确的位置
        /// </summary>
        /// <param name="time">当前时间</param>
        /// <param name="pos">目标信息</param>
        /// <returns>操作成功返回真</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTargetPosition(GPSInfo[] buffer, DateTime time, ref GPSInfo pos)
        {
            // Interpolation needs a valid fix on each side of time, so fewer than two entries can
            // never succeed.
            if (buffer.Length < 2)
                return false;
            GPSInfo low = null, high = null;
            TimeSpan span;
            // Scans from the newest entry backwards: each valid sample at or after time overwrites
            // high, and the first sample before time becomes low and ends the scan. E.g. samples
            // at 10.0 s, 10.2 s, 10.4 s and time 10.25 s: 10.4 becomes high, then 10.2 becomes low
            // and the loop stops.
            for (int max = buffer.Length - 1; max >= 0; max--)
            {
                // Samples with Quality 0 are skipped entirely, so they can neither bracket the
                // time nor end the scan.
                if (buffer[max].Quality == 0)
                    continue;
                span = buffer[max].Time.Subtract(time);
                if (span.TotalMilliseconds >= 0)
                    high = buffer[max];
                else
                    low = buffer[max];
                if (low != null && high != null)
                    break;
            }
            // Fails when time lies outside the valid buffered range, e.g. after the newest valid
            // fix, because no extrapolation is done.
            if (low == null || high == null)
                return false;
            span = high.Time.Subtract(low.Time);
            // Valid fixes more than 5000 ms apart are treated as a gap and never interpolated
            // across.
            if (span.TotalMilliseconds > 5000)
                return false;
            // dLowS is the distance from the earlier fix to time and dHighS from time to the later
            // fix; each weights the opposite endpoint, so the nearer fix counts more.
            span = time.Subtract(low.Time);
            double dLowS = span.TotalMilliseconds;
            span = high.Time.Subtract(time);
            double dHighS = span.TotalMilliseconds;
            // Since low is before time and high at or after it, the sum equals the gap between the
            // two fixes; below 1 ms the earlier fix is copied instead, avoiding a division by a
            // near-zero span.
            if (dLowS + dHighS < 1)
            {
                pos = (GPSInfo)low.Clone();
                return true;
            }
            // Both fixes are projected with one converter built from the earlier fix's longitude,
            // the blend is done on the plane north/east values, and the same converter turns the
            // result back.
            CoordConvert c = new CoordConvert(low.Longitude);
            PointXY pLow = c.BLtoxy(low.Latitude, low.Longitude);
            PointXY pHigh = c.BLtoxy(high.Latitude, high.Longitude);
            PointXY pTemp = new PointXY();
            // Linear blend: with dLowS = 200 and dHighS = 800 the result is 0.8 × low + 0.2 ×
            // high, so heights 10 and 20 give 12; north and east are blended the same way.
            double height = (low.Heigh * dHighS + high.Heigh * dLowS) / (dLowS + dHighS);
            pTemp.dNorth = (pLow.dNorth * dHighS + pHigh.dNorth * dLowS) / (dLowS + dHighS);
            pTemp.dEast = (pLow.dEast * dHighS + pHigh.dEast * dLowS) / (dLowS + dHighS);
            // xyToBL returns latitude in dNorth and longitude in dEast, which is how they are
            // copied into pos below.
            pTemp = c.xyToBL(pTemp.dNorth, pTemp.dEast);
            pos = new GPSInfo();
            pos.Time = time;
            // Quality, speed, satellite count and PDOP are taken from the later fix rather than
            // interpolated.
            pos.Quality = high.Quality;
            pos.Speed = high.Speed;
            pos.StarNum = high.StarNum;
            pos.PDOP = high.PDOP;
            // Flag is set to the later fix's Flag minus dHighS, e.g. Flag 50000 with dHighS 300
            // gives 49700, placing the result on the same Flag scale as the buffered fixes.
            pos.Flag = (int)Math.Abs(high.Flag - dHighS);
            pos.Latitude = pTemp.dNorth;
            pos.Longitude = pTemp.dEast;
            pos.Heigh = height;
            return true;
        }
        #region 记录信息:Heading信息
        /// <summary>
        /// Heading信息
        /// </summary>
        private HeadingInfo m_Heading;
        /// <summary>
        /// Heading改变的时候
        /// </summary>
        private EventHandler HeadingChangedEvent;
        /// <summary>
        /// 罗经信息,当罗经信息保存之后会触发这个事件
        /// </summary>
        public HeadingInfo Heading { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_Heading; } }

        /// <summary>
        /// 新添加罗经信息
        /// </summary>
        /// <param name="value">罗经信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddBuffer(HeadingInfo value)
        {
            // The current heading is replaced before buffering, but HeadingChanged is not raised
            // here; it fires only through OnHeadingChanged.
            m_Heading = value;
            object loggerSynchronized = m_HeadingInfoBufferObject;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(loggerSynchronized, ref lockTaken);
                m_HeadingInfoBuffer.Add(m_Heading);
                // The oldest entry is dropped only when the new Flag is more than DelayBufferTime
                // ahead of it; a new Flag that is equal or lower leaves the buffer growing.
                if (value.Flag - m_HeadingInfoBuffer[0].Flag > DelayBufferTime)
                    m_HeadingInfoBuffer.RemoveAt(0);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(loggerSynchronized);
            }
        }
        /// <summary>
        /// 发出罗经改变的通知事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnHeadingChanged()
        {
            // AddBuffer never raises HeadingChanged, so this call is the only way listeners learn
            // of a new heading.
            if (HeadingChangedEvent != null)
                    HeadingChangedEvent(this, new EventArgs());
        }
        /// <summary>
        /// 当前罗经信息缓冲
        /// </summary>
        public HeadingInfo[] HeadingInfoBuffer {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            // Same locked-copy pattern as GPSInfoBuffer, guarded by the heading lock object.
            object loggerSynchronized = m_HeadingInfoBufferObject;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(loggerSynchronized, ref lockTaken);
                return m_HeadingInfoBuffer.ToArray();
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(loggerSynchronized);
            }
            }
        }
        /// <summary>
        /// 罗经信息改变事件
        /// </summary>
        public event EventHandler HeadingChanged {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add {
            // Same CompareExchange retry loop as PositionChanged, applied to HeadingChangedEvent.
            EventHandler loggerSynchronized, logger, newLogger;
            do {
                loggerSynchronized = HeadingChangedEvent;
                logger = loggerSynchronized;
                newLogger = (EventHandler)Delegate.Combine(logger, value);
                loggerSynchronized = System.Threading.Interlocked.CompareExchange<EventHandler>(ref HeadingChangedEvent, newLogger, logger);
            } while ((object)loggerSynchronized != (object)logger);
            }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove {
            EventHandler loggerSynchronized, logger, newLogger;
            do {
                logger = HeadingChangedEvent;
                loggerSynchronized = logger;
                newLogger = (EventHandler)Delegate.Remove(logger, value);
                loggerSynchronized = System.Threading.Interlocked.CompareExchange<EventHandler>(ref HeadingChangedEvent, newLogger, logger);
            } while ((object)loggerSynchronized != (object)logger);
        } }
        /// <summary>
        /// 考虑平滑滤波获取对应时间的罗经数据
        /// </summary>
        /// <param name="time">目标时间</param>
        /// <param name="head">目标罗经</param>
        /// <returns>操作成功返回真</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTargetHeading(DateTime time, ref double head)
        {
            // Works on a locked copy of the heading buffer so the search holds no lock.
            return GetTargetHeading(HeadingInfoBuffer, time, ref head);
        }
        /// <summary>
        /// 考虑平滑滤波获取对应时间的罗经数据
        /// </summary>
        /// <param name="time">目标时间</param>
        /// <param name="head">目标罗经</param>
        /// <returns>操作成功返回真</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTargetHeading(HeadingInfo[] buffer, DateTime time, ref double head)
        {
            // Unlike position, a single valid sample close to time is enough, so one entry can
            // succeed.
            if (buffer.Length < 1)
                return false;
            HeadingInfo low = null, high = null;
            TimeSpan span;
            // Same backwards bracketing scan as GetTargetPosition: high ends as the earliest valid
            // sample at or after time, low as the latest one before it.
            for (int max = buffer.Length - 1; max >= 0; max--)
            {
                if (buffer[max].Quality == 0)
                    continue;
                span = buffer[max].Time.Subtract(time);
                if (span.TotalMilliseconds >= 0)
                    high = buffer[max];
                else
                    low = buffer[max];
                if (low != null && high != null)
                    break;
            }
            // Fails only when the buffer holds no sample with non-zero Quality.
            if (low == null && high == null)
                return false;
            // Only samples at or after time exist: the nearest one is used as is if within 2000
            // ms, converted from degrees to radians, e.g. 90 becomes about 1.5708.
            if (low == null)
            {
                span = high.Time.Subtract(time);
                if (Math.Abs(span.TotalMilliseconds) > 2000)
                    return false;
                head = high.Heading * System.Math.PI / 180d;
                return true;
            }
            // Only samples before time exist: the latest one is used if within 2000 ms.
            if (high == null)
            {
                span = low.Time.Subtract(time);
                if (Math.Abs(span.TotalMilliseconds) > 2000)
                    return false;
                head = low.Heading * System.Math.PI / 180d;
                return true;
            }
            // Weights as in GetTargetPosition; no limit on the gap between the two samples is
            // applied here.
            span = high.Time.Subtract(time);
            double dHighS = span.TotalMilliseconds;
            span = time.Subtract(low.Time);
            double dLowS = span.TotalMilliseconds;
            // Samples within 1 ms of each other return the earlier heading unblended.
            if ((dLowS + dHighS) <= 1)
            {
                head = low.Heading * System.Math.PI / 180d;
                return true;
            }
            // A difference of 180 degrees or more is taken as crossing north, so the larger
            // heading is shifted down by 360 and the blend runs through 0. E.g. low 350, high 10,
            // dLowS 400, dHighS 600: low becomes -10, (600 × -10 + 400 × 10) / 1000 = -2, then
            // +360 gives 358.
            if (Math.Abs(low.Heading - high.Heading) >= 180)
            {
                double lowHeading = low.Heading;
                double highHeading = high.Heading;
                if (lowHeading > highHeading)
                    lowHeading -= 360;
                else
                    highHeading -= 360;
                head = (dHighS * lowHeading + dLowS * highHeading) / (dLowS + dHighS);
                // Brings a negative blend back into 0–360 before the radian conversion.
                if (head < 0)
                    head += 360;
            }
            else
                head = (dHighS * low.Heading + dLowS * high.Heading) / (dLowS + dHighS);
            // All branches blend in degrees; the result is returned in radians.
            head = head * System.Math.PI / 180;
            return true;
        }
        #endregion
        #region 记录信息:RPH信息
        /// <summary>
        /// RPH信息
        /// </summary>
        private RPHInfo m_RPH;
        /// <summary>
        /// RPH改变的事件代理
        /// </summary>
        private EventHandler RPHChangedEvent;
        /// <summary>
        /// 当前RPH信息,当RPH信息更新之后就会调用RPHChanged事件
        /// </summary>
        public RPHInfo RPH { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_RPH; } }
        /// <summary>
        /// 调用RPH改变的事件代理
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnRPHChanged()
        {
            // AddBuffer never raises RPHChanged, so this call is the only way listeners learn of
            // new attitude data.
            if (RPHChangedEvent != null)
                RPHChangedEvent(this, new EventArgs());
        }
        /// <summary>
        /// 添加当前RPH信息
        /// </summary>
        /// <param name="value">RPH信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddBuffer(RPHInfo value)
        {
            // The current RPH value is replaced before buffering; no event is raised here.
            this.m_RPH = value;
            object loggerSynchronized = m_RPHInfoBufferObject;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(loggerSynchronized, ref lockTaken);
                m_RPHInfoBuffer.Add(m_RPH);
                // Same one-entry-per-call trimming as the heading buffer, by Flag difference
                // against DelayBufferTime.
                if (value.Flag - m_RPHInfoBuffer[0].Flag > DelayBufferTime)
                    m_RPHInfoBuffer.RemoveAt(0);
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(loggerSynchronized);
            }
        }
        /// <summary>
        /// 当前RPH信息缓冲
        /// </summary>
        public RPHInfo[] RPHInfoBuffer {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            // Locked copy of the RPH buffer, guarded by its own lock object.
            object loggerSynchronized = m_RPHInfoBufferObject;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(loggerSynchronized, ref lockTaken);
                return m_RPHInfoBuffer.ToArray();
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(loggerSynchronized);
            } } }
        /// <summary>
        /// RPH预算改变事件驱动
        /// </summary>
        public event EventHandler RPHChanged {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add {
            // Same CompareExchange retry loop as PositionChanged, applied to RPHChangedEvent.
            EventHandler loggerSynchronized, logger, newLogger;
            do {
                logger = this.RPHChangedEvent;
                loggerSynchronized = logger;
                newLogger = (EventHandler)Delegate.Combine(logger, value);
                loggerSynchronized = System.Threading.Interlocked.CompareExchange<EventHandler>(ref RPHChangedEvent, newLogger, logger);
            } while ((object)loggerSynchronized != (object)logger);
            }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove {
            EventHandler loggerSynchronized, logger, newLogger;
            do {
                logger = this.RPHChangedEvent;
                loggerSynchronized = logger;
                newLogger = (EventHandler)Delegate.Remove(logger, value);
                loggerSynchronized = System.Threading.Interlocked.CompareExchange<EventHandler>(ref RPHChangedEvent, newLogger, logger);
            } while ((object)loggerSynchronized != (object)logger);
        } }
        /// <summary>
        /// 返回制定时间附近的RPH信息
        /// </summary>
        /// <param name="time">制定时间</param>
        /// <param name="pitch">纵摇角</param>
        /// <param name="roll">横摇角</param>
        /// <param name="heave">垂直位移</param>
        /// <returns>返回时间成功返回真</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTargetRPH(DateTime time, ref double pitch, ref double roll, ref double heave)
        {
            // Works on a locked copy of the RPH buffer so the search holds no lock.
            return GetTargetRPH(this.RPHInfoBuffer, time, ref pitch, ref roll, ref heave);
        }
        /// <summary>
        /// 在RPH序列中插值获取制定时间附近的RPH
        /// </summary>
        /// <param name="time">目标时间</param>
        /// <param name="pitch">纵摇角</param>
        /// <param name="roll">横摇角</param>
        /// <param name="heave">垂直位移</param>
        /// <returns>操作成功返回真</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTargetRPH(RPHInfo[] buffer, DateTime time, ref double pitch, ref double roll, ref double heave)
        {
            // One valid sample close to time is enough, so a single entry can succeed.
            if (buffer.Length < 1)
                return false;
            RPHInfo low = null, high = null;
            TimeSpan span;
            for (int max = buffer.Length - 1; max >= 0; max--)
            {
                // A sample counts only if both PitchValid and RollValid bits are set; HeaveValid
                // is checked separately later, so a sample without heave can still bracket the
                // time.
                if ((buffer[max].Quality & RPHInfo.RPHQuality.PitchValid) == 0
                    || (buffer[max].Quality & RPHInfo.RPHQuality.RollValid) == 0)
                    continue;
                span = buffer[max].Time.Subtract(time);
                if (span.TotalMilliseconds >= 0)
                    high = buffer[max];
                else
                    low = buffer[max];
                if (low != null && high != null)
                    break;
            }
            // Fails only when no sample has both pitch and roll valid.
            if (low == null && high == null)
                return false;
            // Only samples at or after time exist: the nearest is used if within 1000 ms, a
            // tighter window than heading's 2000 ms.
            if (low == null)
            {
                span = high.Time.Subtract(time);
                if (Math.Abs(span.TotalMilliseconds) > 1000)
                    return false;
                pitch = high.Pitch * Math.PI / 180;
                roll = high.Roll * Math.PI / 180;
                // Heave is written only when flagged valid; otherwise the caller's value is left
                // as passed in, so callers must initialise it.
                if ((high.Quality & RPHInfo.RPHQuality.HeaveValid) != 0)
                    heave = high.Heave;
                return true;
            }
            if (high == null)
            {
                // Only samples before time exist: the latest is used under the same 1000 ms limit.
                span = low.Time.Subtract(time);
                if (Math.Abs(span.TotalMilliseconds) > 1000)
                    return false;
                pitch = low.Pitch * Math.PI / 180;
                roll = low.Roll * Math.PI / 180;
                if ((low.Quality & RPHInfo.RPHQuality.HeaveValid) != 0)
                    heave = low.Heave;
                return true;
            }
            span = high.Time.Subtract(time);
            double dHighS = span.TotalMilliseconds;
            span = time.Subtract(low.Time);
            double dLowS = span.TotalMilliseconds;
            // Heave validity is read per end so each bracketing sample can contribute heave
            // independently of pitch and roll.
            bool lowHeave = (low.Quality & RPHInfo.RPHQuality.HeaveValid) != 0;
            bool highHeave = (high.Quality & RPHInfo.RPHQuality.HeaveValid) != 0;
            // Blends when the two samples are more than 1 ms apart; pitch and roll are weighted
            // like heading but without any wrap-around handling, then converted to radians.
            if ((dLowS + dHighS) > 1)
            {
                pitch = (dHighS * low.Pitch + dLowS * high.Pitch) / (dHighS + dLowS) * Math.PI / 180d;
                roll = (dHighS * low.Roll + dLowS * high.Roll) / (dHighS + dLowS) * Math.PI / 180;
                // Heave is blended only when both ends have it; with one valid end that value is
                // used, and with neither the caller's heave stays unchanged.
                if (lowHeave && highHeave)
                    heave = (dHighS * low.Heave + dLowS * high.Heave) / (dHighS + dLowS);
                else if (lowHeave)
                    heave = low.Heave;
                else if (highHeave)
                    heave = high.Heave;
            }
            else
            {
                // Samples within 1 ms of each other: the earlier one is used, with heave only if
                // it is flagged valid.
                pitch = low.Pitch * Math.PI / 180;
                roll = low.Roll * Math.PI / 180;
                if (lowHeave)
                    heave = low.Heave;
            }
            return true;
        }
        #endregion
        #region 系统PPS信息
        /// <summary>
        /// 系统PPS信息
        /// </summary>
        private PPSInfo m_PPS;
        /// <summary>
        /// PPS改变的时候的预置代理
        /// </summary>
        private EventHandler PPSChangedEvent;
        /// <summary>
        /// 是否开启PPS
        /// </summary>
        public bool PPSOpened;
        /// <summary>
        /// PPS改变的代理
        /// </summary>
        public event EventHandler PPSChanged {
        // Same CompareExchange retry loop as PositionChanged, applied to PPSChangedEvent.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add {
            EventHandler loggerSynchronized, logger, newLogger;
            do {
                logger = this.PPSChangedEvent;
                loggerSynchronized = logger;
                newLogger = (EventHandler)Delegate.Combine(logger, value);
                loggerSynchronized = System.Threading.Interlocked.CompareExchange<EventHandler>(ref PPSChangedEvent, newLogger, logger);
            } while ((object)loggerSynchronized != (object)logger);
            }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove {
            EventHandler loggerSynchronized, logger, newLogger;
            do {
                logger = this.PPSChangedEvent;
                loggerSynchronized = logger;
                newLogger = (EventHandler)Delegate.Remove(logger, value);
                loggerSynchronized = System.Threading.Interlocked.CompareExchange<EventHandler>(ref PPSChangedEvent, newLogger, logger);
            } while ((object)loggerSynchronized != (object)logger);
        } }
        /// <summary>
        /// 当前的PPS信息
        /// </summary>
        public PPSInfo PPS { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_PPS; }[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set {
            // Stores the new PPS value before notifying, so handlers that read PPS see it.
            m_PPS = value;
            if (PPSChangedEvent != null)
                PPSChangedEvent(this, new EventArgs());
        } }
        #endregion
        #region 测量点计算
        /// <summary>
        /// 获取船中心测量记录,这里面包含了roll和pitch纠正
        /// </summary>
        /// <param name="curPos">Gps坐标</param>
        /// <returns>记录完测量值</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TrackRecord GetTrackRecord(GPSInfo curPos)
        {
            // All corrections start at zero, so a stale or invalid sensor contributes nothing
            // beyond the fixed mounting offsets added below.
            double pitch = 0, roll = 0, heave = 0, head = 0;
            double height = 0;
            TrackRecord recSample = null;
            // Uses the latest RPH and heading values, not the interpolated buffers, read once into
            // locals so each stays consistent even if replaced meanwhile.
            RPHInfo rph = RPH;
            HeadingInfo Head = Heading;
            TimeSpan span = rph.Time.Subtract(curPos.Time);
            // Attitude and heave apply only when the RPH value is within 2000 ms of the fix; pitch
            // and roll need both validity bits, heave needs its own.
            if (Math.Abs(span.TotalMilliseconds) < 2000)
            {
                if ((rph.Quality & RPHInfo.RPHQuality.RollValid) != 0
                    && (rph.Quality & RPHInfo.RPHQuality.PitchValid) != 0)
                {
                    pitch = rph.Pitch / 180d * System.Math.PI;
                    roll = rph.Roll / 180d * System.Math.PI;
                }
                if ((rph.Quality & RPHInfo.RPHQuality.HeaveValid) != 0)
                    heave = rph.Heave;
            }
            span = Head.Time.Subtract(curPos.Time);
            // Heading needs non-zero Quality and the same 2000 ms window; otherwise 0 is used
            // before the offset is added.
            if (Math.Abs(span.TotalMilliseconds) < 2000 && Head.Quality != 0)
                head = Head.Heading / 180d * System.Math.PI;
            else
                head = 0;
            recSample = new TrackRecord();
            recSample.Time = curPos.Time;
            // The fix is projected with a converter built from its own longitude; the same
            // converter turns the corrected point back later.
            CoordConvert c = new CoordConvert(curPos.Longitude);
            PointXY ps = c.BLtoxy(curPos.Latitude, curPos.Longitude);
            PointXY s = new PointXY();
            height = curPos.Heigh;
            DevicePosition dp = HiMaxSys.ProjectTask.DevicePositionParam;
            // Horizontal differences between the GPS and transducer positions from
            // DevicePositionParam; these and the antenna height are passed negated to
            // GetWorkPositionA.
            double PosTDeltaX = dp.GpsPosX - dp.TransducerPosX;
            double PosTDeltaY = dp.GpsPosY - dp.TransducerPosY;
            double GpsH = HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
            NavFlag.XYH pf;
            // Mounting offsets in degrees are added as radians after the sensor checks, so they
            // apply even when the sensor value was left at zero; e.g. HeadingOffset 1.5 adds about
            // 0.0262 rad.
            head += dp.HeadingOffset / 180f * Math.PI;
            pitch += dp.PitchOffset / 180f * Math.PI;
            roll += dp.RollOffset / 180f * Math.PI;
            // The result's X, Y and H are used as the north, east and height of the corrected
            // point.
            pf = NavFlag.GetWorkPositionA(-PosTDeltaX,
            -PosTDeltaY,
            -GpsH,
            ps.dNorth, ps.dEast, height,
            head, pitch, roll);
            s.dNorth = pf.X;
            s.dEast = pf.Y;
            height = pf.H;
            // The heave correction uses the offset-adjusted pitch and roll and is subtracted from
            // the height.
            height -= CorrectHeave(heave, pitch, roll);
            PointXY bl = new PointXY();
            // Converts the corrected point back to latitude and longitude, stored as SampleB and
            // SampleL.
            bl = c.xyToBL(s.dNorth, s.dEast);
            recSample.SampleB = bl.dNorth;
            recSample.SampleL = bl.dEast;
            // CurrentCoord fills SampleNorth, SampleEast and WaterHeight through ref parameters
            // from the corrected latitude, longitude and height.
            HiMaxSys.CurrentCoord.BLHtoxyh(bl.dNorth, bl.dEast, height, ref recSample.SampleNorth, ref recSample.SampleEast,
                ref recSample.WaterHeight);
            recSample.Height = height;
            return recSample;
        }

        /// <summary>
        /// 船艉记录方法,在记录的时候包含了roll和pitch纠正
        /// 但是沒有突出吃水和换能器与天线的关系
        /// </summary>
        /// <param name="curPos">Gps坐标</param>
        /// <returns>记录完测量值</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TrackRecord GetCTrackRecord(GPSInfo curPos)
        {
            // Sensor selection matches GetTrackRecord: latest RPH and heading, each used only
            // within 2000 ms of the fix and only when flagged valid.
            double pitch = 0, roll = 0, heave = 0, head = 0;
            double height = 0;
            TrackRecord recSample = null;
            RPHInfo rph = RPH;
            HeadingInfo Head = Heading;
            TimeSpan dtSpan = rph.Time.Subtract(curPos.Time);
            if (Math.Abs(dtSpan.TotalMilliseconds) < 2000)
            {
                if ((rph.Quality & RPHInfo.RPHQuality.RollValid) != 0
                    && (rph.Quality & RPHInfo.RPHQuality.PitchValid) != 0)
                {
                    pitch = rph.Pitch / 180d * System.Math.PI;
                    roll = rph.Roll / 180d * System.Math.PI;
                }
                if ((rph.Quality & RPHInfo.RPHQuality.HeaveValid) != 0)
                    heave = rph.Heave;
            }
            dtSpan = Head.Time.Subtract(curPos.Time);
            if (Math.Abs(dtSpan.TotalMilliseconds) < 2000 && Head.Quality != 0)
                head = Head.Heading / 180d * System.Math.PI;
            else
                head = 0;
            recSample = new TrackRecord();
            recSample.Time = curPos.Time;
            CoordConvert c = new CoordConvert(curPos.Longitude);
            PointXY ps = c.BLtoxy(curPos.Latitude, curPos.Longitude);
            PointXY s = new PointXY();
            height = curPos.Heigh;
            // Offsets are read from DevicePositionParam each time and added in radians, as in
            // GetTrackRecord.
            head += HiMaxSys.ProjectTask.DevicePositionParam.HeadingOffset / 180f * Math.PI;
            pitch += HiMaxSys.ProjectTask.DevicePositionParam.PitchOffset / 180f * Math.PI;
            roll += HiMaxSys.ProjectTask.DevicePositionParam.RollOffset / 180f * Math.PI;
            double GpsH = HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
            // Horizontal offsets are zero here, so only the antenna height and attitude shift the
            // point passed in from the fix.
            NavFlag.XYH pf = NavFlag.GetWorkPositionA(0, 0,
            -GpsH,
            ps.dNorth, ps.dEast, height,
            head, pitch, roll);
            s.dNorth = pf.X;
            s.dEast = pf.Y;
            height = pf.H;
            // Heave correction is subtracted after GetWorkPositionA, using the offset-adjusted
            // angles.
            height -= CorrectHeave(heave, pitch, roll);
            PointXY bl = new PointXY();
            bl = c.xyToBL(s.dNorth, s.dEast);
            HiMaxSys.CurrentCoord.BLHtoxyh(bl.dNorth, bl.dEast, height, ref recSample.SampleNorth, ref recSample.SampleEast,
                ref recSample.WaterHeight);
            recSample.Height = height;
            // SampleB and SampleL are the fix's own latitude and longitude, while north, east and
            // water height come from the corrected point computed above.
            recSample.SampleB = curPos.Latitude;
            recSample.SampleL = curPos.Longitude;
            return recSample;
        }
        #endregion
        #region 系统报警信息
        /// <summary>
        /// 系统的报警信息
        /// </summary>
        private string[] m_Alarms;
        /// <summary>
        /// 报警改变的代理
        /// </summary>
        private EventHandler AlarmChangedEvent;
        /// <summary>
        /// 报警文本
        /// </summary>
        public string[] AlarmTexts { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_Alarms; }[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set {
            // Stores the new array before notifying; the constructor's empty array keeps this
            // non-null until a caller assigns otherwise.
            m_Alarms = value;
            if (AlarmChangedEvent != null)
                AlarmChangedEvent(this, new EventArgs());
        }
        }
        /// <summary>
        /// 报警文本改变的改变的时候的通知
        /// </summary>
        public event EventHandler AlarmChanged {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add {
            // Same CompareExchange retry loop as the other events, applied to AlarmChangedEvent.
            EventHandler loggerSynchronized, logger, newLogger;
            do {
                logger = this.AlarmChangedEvent;
                newLogger = (EventHandler)Delegate.Combine(logger, value);
                loggerSynchronized = System.Threading.Interlocked.CompareExchange<EventHandler>(ref AlarmChangedEvent, newLogger, logger);
            } while ((object)loggerSynchronized != (object)logger);
            }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove {
            EventHandler loggerSynchronized, logger, newLogger;
            do {
                logger = this.AlarmChangedEvent;
                newLogger = (EventHandler)Delegate.Remove(logger, value);
                loggerSynchronized = System.Threading.Interlocked.CompareExchange<EventHandler>(ref AlarmChangedEvent, newLogger, logger);
            } while ((object)loggerSynchronized != (object)logger);
        } }
        #endregion

        /// <summary>
        /// 清除设备缓冲
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ClearBuffer()
        {
            // Each buffer is cleared under its own lock, one after another, so no two locks are
            // ever held together; the current Position, Heading and RPH values are not reset.
            object loggerSynchronized = m_HeadingInfoBufferObject;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(loggerSynchronized, ref lockTaken);
                m_HeadingInfoBuffer.Clear();
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(loggerSynchronized);
            }
            loggerSynchronized = m_RPHInfoBufferObject;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(loggerSynchronized, ref lockTaken);
                this.m_RPHInfoBuffer.Clear();
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(loggerSynchronized);
            }
            loggerSynchronized = m_GPSBufferObject;
            lockTaken = false;
            try {
                System.Threading.Monitor.Enter(loggerSynchronized, ref lockTaken);
                this.m_GPSBuffer.Clear();
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(loggerSynchronized);
            }
        }
        /// <summary>
        /// 修正升沉
        /// </summary>
        /// <param name="heave">升沉</param>
        /// <param name="pitch">纵摇</param>
        /// <param name="roll">横摇</param>
        /// <returns>修正的高程</returns>
        protected double CorrectHeave(double heave, double pitch, double roll)
        {
            // Passes the negated PRH X and Y offsets and the PRH height to HeaveCorrect.Correct
            // together with heave, pitch and roll; callers pass pitch and roll in radians with
            // mounting offsets already added.
            DevicePosition dp = HiMaxSys.ProjectTask.DevicePositionParam;
            HeaveCorrect hc = new HeaveCorrect() { Heave = heave, Pitch = pitch, Roll = roll };
            return hc.Correct(-dp.PRHPosX, -dp.PRHPosY, dp.PRHPosH);
        }
        /// <summary>
        /// 辅助设备是否开启
        /// </summary>
        public bool AssistDeviceOpened;
        /// <summary>
        /// 辅助设备标志
        /// </summary>
        public int AssistFlag;
        /// <summary>
        /// 第二辅助设备是否开启
        /// </summary>
        public bool AssistDevice2Opened;
        /// <summary>
        /// 第二辅助设备标志
        /// </summary>
        public int Assist2Flag;
        /// <summary>
        /// 组合设备是否开启
        /// </summary>
        public bool IntegratedDeviceOpened;
        /// <summary>
        /// 组合设备标志
        /// </summary>
        public int IntegratedFlag;
        public float Temp;
        public float Rate;
        public bool IsHD680;
        /// <summary>
        /// 罗经缓冲
        /// </summary>
        private List<HeadingInfo> m_HeadingInfoBuffer;
        /// <summary>
        /// RPH缓冲
        /// </summary>
        private List<RPHInfo> m_RPHInfoBuffer;
        /// <summary>
        /// 多线程访问罗经对象
        /// </summary>
        private object m_HeadingInfoBufferObject;
        /// <summary>
        /// 多线程访问RPH对象
        /// </summary>
        private object m_RPHInfoBufferObject;
        /// <summary>
        /// 初始化测量信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BaseSurveyInfo()
        {
            // Every reference field starts non-null here, so the properties and GetTrackRecord
            // have default values to read before any data arrives.
            m_GPS = new GPSInfo();
            m_PPS = new PPSInfo();
            m_HeadingInfoBuffer = new List<HeadingInfo>();
            m_GPSBuffer = new List<GPSInfo>();
            m_Heading = new HeadingInfo();
            m_Alarms = new string[0];
            SurveyLineName = string.Empty;
            m_RPHInfoBuffer = new List<RPHInfo>();
            m_RPH = new RPHInfo();
            // The lock objects must exist before any AddBuffer, buffer property or ClearBuffer
            // call, all of which lock on them.
            m_GPSBufferObject = new object();
            m_HeadingInfoBufferObject = new object();
            m_RPHInfoBufferObject = new object();
        }
    }
}
