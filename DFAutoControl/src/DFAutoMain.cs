/*
 * Turns raw dual-frequency sounder frames into processed high- and low-frequency wave data and
 * hands them to subscribers through DataProcessComplete. Each frame is parsed by
 * theDataStruct.FromByte, and its high, low and range values go to theCalculate.Execute. The
 * byte-array overload then stamps ping times, strips the trailing time bytes and builds a
 * temperature-plus-PPS block before raising the event. The loop overload drains ByteList instead
 * and raises nothing. Both overloads share theDataStruct, theCalculate and ByteList, and touch
 * them only while holding Locker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUADATIA.TalsaTec.SounderCollection;
using DeviceDriver.GpsDriver;
using System.IO;
using HCollector.DataSturct;


namespace DFAutoControl
{
    /// <summary>
    /// 双频测深主控制类
    /// </summary>
    public class DFAutoMain
    {
        /// <summary>
        /// 加锁用对象
        /// </summary>
        private object Locker = new object();
        
        /// <summary>
        /// 串口数据临时存储列表
        /// </summary>
        private List<byte[]> ByteList = new List<byte[]>();
        /// <summary>
        /// 数据计算实例
        /// </summary>
        private DFDataCalculate theCalculate;   
        /// <summary>
        /// 双频测深仪数据结构体
        /// </summary>
        private DFDataStruct theDataStruct = new DFDataStruct();
        /// <summary>
        /// 测深数据处理是否启动标志
        /// </summary>
        private bool mDoProcess = true;           
        /// <summary>
        /// 定义上下行信息结构体
        /// </summary>
        private DFUpStateStruct DFUpState = new DFUpStateStruct();
        /// <summary>
        /// GPS数据缓冲区
        /// </summary>
        public List<GpsDataEx> GpsData = new List<GpsDataEx>();
        /// <summary>
        /// 定义首向结构体
        /// </summary>
        public CompassInfo CompassInfo;
        /// <summary>
        /// 定义电罗经状态结构体
        /// </summary>
        public HeadingInfo HeadingInfo;

        /// <summary>
        /// 测深数据处理完成委托事件          
        /// </summary>
        public event System.Action<WaveData, WaveData, byte[], byte[]> DataProcessComplete;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DFAutoMain()
        {
            // theCalculate gets its only instance here, while theDataStruct keeps the instance
            // from its field initializer.
            ByteList = new List<byte[]>();
            Locker = new object();
            theCalculate = new DFDataCalculate();
            DFUpState = new DFUpStateStruct();
            mDoProcess = true;
            GpsData = new List<GpsDataEx>();
        }
        /// <summary>
        /// 双频测深数据处理
        /// </summary>
        public void DataProcess()
        {           
            // Each pass takes Locker, so ByteList is read under the same lock that the byte-array
            // overload holds while parsing.
            while (mDoProcess)
            {
                lock (Locker)
                {
                    if (ByteList.Count != 0)
                    {
                        // Frames are handled in list order; a frame that fails to parse is
                        // skipped, and an exception from Execute only moves on to the next frame.
                        for (int i = 0; i < ByteList.Count; i++)
                        {
                            byte[] bytes = new byte[0];
                            bytes = ByteList[i];
                            if (theDataStruct.FromByte(bytes))
                            { 
                              try
                              {
                                theCalculate.Execute(theDataStruct.RawDataElementH, theDataStruct.RawDataElementL, theDataStruct.Range);
                              }
                              catch(Exception e)
                              {
                                  continue;
                              }
                            }
                        }
                        // Clearing after the whole batch, still inside the lock, means each queued
                        // frame is processed once.
                        ByteList.Clear();
                    }
                }
            }
        }
        /// <summary>
        /// 双频测深数据处理
        /// </summary>
        /// <param name="sourceData"></param>
        public void DataProcess(byte[] sourceData)
        {
            // Any exception from parsing, calculation, byte handling or an event handler ends the
            // call silently, without raising the event.
            try
            {
                //1.测量数据解析处理并且返回数据解析处理成功实时数据信息
                lock (Locker)
                {
                    //1.判断是否解析处理成功
                    if (theDataStruct.FromByte(sourceData))             //处理成功
                    {
                        //GPS数据存储
                        if (theDataStruct.GpsData.Count != 0)
                        {
                            // The GPS, compass and heading values are replaced only when the frame
                            // carried GPS entries; otherwise the previous values stay.
                            GpsData = theDataStruct.GpsData;
                            CompassInfo = theDataStruct.CompassInfo;
                            HeadingInfo = theDataStruct.HeadingInfo;

                        }  
                        // The event fires only when Execute reports success.
                        if (theCalculate.Execute(theDataStruct.RawDataElementH, theDataStruct.RawDataElementL, theDataStruct.Range))
                        {
                            // Time is set only on non-empty results, and a failed conversion
                            // leaves the previous Time in place.
                            if (theCalculate.ProcessedWaveDataH.ElementList.Length != 0)
                            {
                                try
                                {
                                    theCalculate.ProcessedWaveDataH.Time = ttt(theDataStruct.PingTime);
                                }
                                catch
                                {
                                    
                                }
                                    
                            }
                            if (theCalculate.ProcessedWaveDataL.ElementList.Length != 0)
                            {
                                try
                                {
                                    theCalculate.ProcessedWaveDataL.Time = ttt(theDataStruct.PingTime);
                                }
                                catch
                                {

                                }
                            }
                          //去掉时间间隔戳                            
                            List<byte> ByteList = new List<byte>(sourceData);
                            // Drops timeLen bytes from the end; a 100-byte frame with timeLen 8
                            // loses bytes 92 to 99 and passes on 92. If timeLen is larger than the
                            // frame, RemoveRange throws and the outer catch suppresses the event.
                            ByteList.RemoveRange(sourceData.Length - theDataStruct.timeLen, theDataStruct.timeLen);

                            sourceData = ByteList.ToArray();
                            // Temperature is rounded to at most one decimal by formatting and
                            // reparsing in the current culture, then encoded as four bytes in
                            // machine byte order.
                            byte[] Temp = BitConverter.GetBytes(float.Parse(theDataStruct.Temp.ToString("0.#")));
                            byte[] PPSStatus = BitConverter.GetBytes(theDataStruct.PPSStatus);
                            List<byte> tempList = Temp.ToList();
                            // The PPS status bytes follow the four temperature bytes in the extra
                            // array passed to the event.
                            tempList.AddRange(PPSStatus);
                            Temp = tempList.ToArray();
                       
                            // Handlers receive theCalculate's own result objects and run while
                            // Locker is still held.
                            DataProcessComplete?.Invoke(theCalculate.ProcessedWaveDataH, theCalculate.ProcessedWaveDataL,sourceData, Temp);
                        }

                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 保存解析数据
        /// </summary>
        /// <param name="o"></param>
        private void Save(string o)
        {
            // The file name carries a timestamp down to the second, placed beside the current
            // project path's directory.
            var path = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\数据" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
            FileStream track = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            try
            {
                BinaryWriter writeToFile = new BinaryWriter(track);
                // BinaryWriter.Write(string) stores a length prefix before the UTF-8 text.
                writeToFile.Write(o);               
                writeToFile.Close();
                track.Close();
            }
            finally
            {
                // The finally block releases the stream even when the write throws.
                if (track != null)
                {
                    track.Dispose();
                }
            }
        }
       
        /// <summary>
        /// 时间转换
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private DateTime ttt(double o)
        {
            // Input is milliseconds since the epoch, which is read as local time. For example,
            // 3,600,000 ms gives one hour past the epoch, and a TimeZone of 8 then makes it nine
            // hours.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Local);
            DateTime ss = startTime.AddMilliseconds(o);
            DateTime ff = ss.AddHours(HiMaxSys.CurrentDisplayConfig.TimeZone);
            return ff;
        }
    }
}
