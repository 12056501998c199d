/*
 * Holds a GNSS receiver's latest outputs, each in its own RealTimeDataEx wrapper with a GetNew
 * flag and a TimeOut. These outputs are position with accuracy, ephemeris per satellite, PDOP and
 * DOP, base coordinates and distance, PPS, UTC time, general GPS information, velocity, azimuth
 * and the RTCM 1021/1023 transformation and grid parameters. The constructor creates the wrappers
 * and assigns most of them a timeout. The properties hand out the wrappers themselves, so callers
 * read and update them through these references. Reading Position may first copy the accuracy
 * values from the GST wrapper into the position data, and Reset clears the GetNew flag of every
 * wrapper.
 */
using System;
using System.Collections.Generic;
using QUADATIA.CommunicationLibrary;
using QUADATIA.Data;
using HCollector.DataSturct;

namespace DeviceDriver.GpsDriver
{
    /// <summary>
    /// gps数据存储类，一般用于接收机模块存储数据
    /// </summary>
    public class GpsDataEx : IDataType
    {
        /// <summary>
        /// Position wrapper; its Data also carries XRms, YRms and HRms, which the Position getter
        /// may overwrite from m_rmsEx.
        /// </summary>
        RealTimeDataEx<GpsPoint> m_positionSigmaEx; //位置
        RealTimeDataEx<Dictionary<int, satellite>> m_ephemerisEx;//星历数据键为sat
        RealTimeDataEx<double> m_pdopEx; //pdop
        RealTimeDataEx<BasePoint> m_basePosEx;     //基站坐标
        RealTimeDataEx<PPSInfo> m_ppsEx; //pps
        RealTimeDataEx<DateTime> m_timeEx; //UTC时间
        RealTimeDataEx<GpsInformation> m_gpsInformationEx;

        /// <summary>
        /// GST values; besides being exposed through Rms, their xrms, yrms and hrms are what the
        /// Position getter copies into the position.
        /// </summary>
        RealTimeDataEx<GST> m_rmsEx;//epoch rms
        RealTimeDataEx<Dop> m_dopEx; //dop

        RealTimeDataEx<XYZ> m_baseDistanceEx; //基站距离和速度

        RealTimeDataEx<QUADATIA.CommunicationLibrary.velocity> m_velocityEx;//速度

        RealTimeDataEx<CorsTranPara> m_rtcm1021Ex; //位置转换参数
        RealTimeDataEx<CorsGridPara> m_rtcm1023Ex; //格网化参数

        /// <summary>
        /// Defaults to true; being protected, a derived class can set it false, and then the
        /// Position getter leaves XRms, YRms and HRms as they are.
        /// </summary>
        protected bool m_rms_from_gst = true;
        RealTimeDataEx<double> m_AziDegree;//方位角

        public bool IsVerified;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GpsDataEx()
        {
            m_positionSigmaEx = new RealTimeDataEx<GpsPoint>();
            m_ephemerisEx = new RealTimeDataEx<Dictionary<int, satellite>>();
            m_pdopEx = new RealTimeDataEx<double>();
            m_basePosEx = new RealTimeDataEx<BasePoint>();
            m_ppsEx = new RealTimeDataEx<PPSInfo>();
            m_timeEx = new RealTimeDataEx<DateTime>();
            m_gpsInformationEx = new RealTimeDataEx<GpsInformation>();
            m_rmsEx = new RealTimeDataEx<GST>();
            m_dopEx = new RealTimeDataEx<Dop>();
            m_baseDistanceEx = new RealTimeDataEx<XYZ>();
            m_velocityEx = new RealTimeDataEx<velocity>();
            m_rtcm1021Ex = new RealTimeDataEx<CorsTranPara>();
            m_rtcm1023Ex = new RealTimeDataEx<CorsGridPara>();

            // Timeouts differ per wrapper. Position, PDOP, GST, DOP, base distance and velocity
            // get 5, ephemeris gets 30 and azimuth 10. Base position, time, GPS information and
            // the RTCM 1021/1023 parameters get -1. m_ppsEx is given no timeout here and keeps
            // whatever the wrapper starts with.
            m_positionSigmaEx.TimeOut = 5;
            m_ephemerisEx.TimeOut = 30;
            m_pdopEx.TimeOut = 5;
            m_basePosEx.TimeOut = -1;
            m_timeEx.TimeOut = -1;
            m_gpsInformationEx.TimeOut = -1;
            m_rmsEx.TimeOut = 5;
            m_dopEx.TimeOut = 5;
            m_rtcm1021Ex.TimeOut = -1;
            m_rtcm1023Ex.TimeOut = -1;
            m_baseDistanceEx.TimeOut = 5;
            m_velocityEx.TimeOut = 5;
            // The azimuth wrapper is created here rather than with the others above, but it is
            // still created before any property or Reset can reach it.
            m_AziDegree = new RealTimeDataEx<double>();
            m_AziDegree.TimeOut = 10;
        }

        /// <summary>
        /// 获取解算点的坐标和精度信息
        /// </summary>
        public virtual RealTimeDataEx<GpsPoint> Position
        {
            get
            {
                // The copy runs only while the GST wrapper's GetNew is true, which Reset clears,
                // and m_rms_from_gst is true. Both wrappers' Data are dereferenced, so neither may
                // be null at that moment.
                if (m_rmsEx.GetNew && m_rms_from_gst)
                {
                    // The values are written into m_positionSigmaEx.Data on every read while the
                    // condition holds, replacing any RMS set by other code. Example: a GST with
                    // xrms 0.012, yrms 0.015 and hrms 0.030 makes the position report XRms 0.012,
                    // YRms 0.015 and HRms 0.030.
                    m_positionSigmaEx.Data.XRms = m_rmsEx.Data.xrms;
                    m_positionSigmaEx.Data.YRms = m_rmsEx.Data.yrms;
                    m_positionSigmaEx.Data.HRms = m_rmsEx.Data.hrms;
                }
                return m_positionSigmaEx;
            }
            protected set
            {
                m_positionSigmaEx = value;
            }
        }

        /// <summary>
        /// 星历数据
        /// </summary>
        public virtual RealTimeDataEx<Dictionary<int, satellite>> Ephemeris
        {
            get
            {
                return m_ephemerisEx;
            }
            protected set
            {
                m_ephemerisEx = value;
            }
        }

        /// <summary>
        /// 获取PDOP
        /// </summary>
        public virtual RealTimeDataEx<double> Pdop
        {
            get
            {
                return m_pdopEx;
            }
            protected set
            {
                m_pdopEx = value;
            }
        }

        /// <summary>
        /// 获取基站坐标
        /// </summary>
        public virtual RealTimeDataEx<BasePoint> BasePos
        {
            get
            {
                return m_basePosEx;
            }
            protected set
            {
                m_basePosEx = value;
            }
        }

        /// <summary>
        /// 接收机PPS数据
        /// </summary>
        public virtual RealTimeDataEx<PPSInfo> PPS
        {
            get
            {
                return m_ppsEx;
            }
            // Unlike most setters in this class, this one and GpsInformation's are public, so
            // outside code can replace the wrapper; Reset then clears the flag of the replacement.
            set
            {
                m_ppsEx = value;
            }
        }

        /// <summary>
        /// 接收机时间
        /// </summary>
        public virtual RealTimeDataEx<DateTime> Time
        {
            get
            {
                return m_timeEx;
            }
            protected set
            {
                m_timeEx = value;
            }
        }

        /// <summary>
        /// GPS信息
        /// </summary>
        public RealTimeDataEx<GpsInformation> GpsInformation
        {
            get
            {
                return m_gpsInformationEx;
            }
            set
            {
                m_gpsInformationEx = value;
            }
        }

        /// <summary>
        /// 解算点GST数据，用于获取精度信息
        /// </summary>
        public RealTimeDataEx<GST> Rms
        {
            get
            {
                return m_rmsEx;
            }
            protected set
            {
                m_rmsEx = value;
            }
        }

        /// <summary>
        /// 接收机DOP数据
        /// </summary>
        public RealTimeDataEx<Dop> DOP
        {
            get
            {
                return m_dopEx;
            }
            protected set
            {
                m_dopEx = value;
            }
        }

        /// <summary>
        /// 基站距离
        /// </summary>
        public RealTimeDataEx<XYZ> BaseDistance
        {
            get
            {
                return m_baseDistanceEx;
            }
            protected set
            {
                m_baseDistanceEx = value;
            }
        }

        /// <summary>
        /// 速度
        /// </summary>
        public RealTimeDataEx<velocity> Velocity
        {
            get
            {
                return m_velocityEx;
            }
            protected set
            {
                m_velocityEx = value;
            }
        }

        /// <summary>
        /// 位置转换参数
        /// </summary>
        public RealTimeDataEx<CorsTranPara> Rtcm1021
        {
            get
            {
                return m_rtcm1021Ex;
            }
            protected set
            {
                m_rtcm1021Ex = value;
            }
        }

        /// <summary>
        /// 格网化参数
        /// </summary>
        public RealTimeDataEx<CorsGridPara> Rtcm1023
        {
            get
            {
                return m_rtcm1023Ex;
            }
            protected set
            {
                m_rtcm1023Ex = value;
            }
        }

        /// <summary>
        /// 方位角
        /// </summary>
        public RealTimeDataEx<double> AziDegree
        {
            get
            {
                return m_AziDegree;
            }
            protected set
            {
                m_AziDegree = value;
            }
        }

        /// <summary>
        /// 判断基站坐标是否可用
        /// </summary>
        public virtual bool IsBasePos
        {
            // Always true in this class; being virtual, a derived receiver class can report its
            // base coordinates as unusable.
            get { return true; }
        }

        /// <summary>
        /// 重置所有数据的更新标志
        /// </summary>
        public virtual void Reset()
        {
            // Only the GetNew flags are cleared; stored data and timeouts stay as they are. All
            // fourteen wrappers are listed one by one, so a wrapper that is not listed here keeps
            // its flag.
            m_positionSigmaEx.GetNew = false;
            m_ephemerisEx.GetNew = false;
            m_pdopEx.GetNew = false;
            m_basePosEx.GetNew = false;
            m_ppsEx.GetNew = false;          
            m_timeEx.GetNew = false;
            m_gpsInformationEx.GetNew = false;
            // Clearing this flag also stops the Position getter from copying the GST RMS values
            // until the GST wrapper is flagged new again.
            m_rmsEx.GetNew = false;
            m_dopEx.GetNew = false;
            m_rtcm1021Ex.GetNew = false;
            m_rtcm1023Ex.GetNew = false;
            m_baseDistanceEx.GetNew = false;
            m_velocityEx.GetNew = false;
            m_AziDegree.GetNew = false;
        }
    }
}
