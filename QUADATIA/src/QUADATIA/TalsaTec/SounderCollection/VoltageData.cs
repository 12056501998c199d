/*
 * Decodes a status frame from a sounder into read-only values: battery voltage, a firmware version
 * string, the power of the two transducers and a device identifier. The constructor sets defaults,
 * and after that only GetFrombyte changes them. A frame is accepted only if it holds at least 16
 * bytes, byte 0 is zero and byte 1 is 0xCC. Otherwise the method returns false and leaves every
 * value as it was.
 */
using System;
using System.Text;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 多波束电压功能
    /// </summary>
    public class VoltageData
    {
        double _BatteryVoltage;
        /// <summary>
        /// 获取测深仪电池电压
        /// </summary>
        public double BatteryVoltage
        {
            get { return _BatteryVoltage; }
        }
        string _SounderVersion;
        /// <summary>
        /// 获取测深仪固件版友
        /// </summary>
        public string SounderVersion
        {
            get { return _SounderVersion; }
        }
        double _HBeamVoltage;
        /// <summary>
        /// 获取垂直换能器功率
        /// </summary>
        public double HBeamVoltage
        {
            get {return _HBeamVoltage;}  
        }
        double _LBeamVoltage;
        /// <summary>
        /// 获取倾斜换能器功率
        /// </summary>
        public double LBeamVoltage
        {
            get { return _LBeamVoltage; }
        }
        DeviceType _SounderMark;
        /// <summary>
        /// 测深仪识别码
        /// </summary>
        public DeviceType SounderMark
        {
            get { return _SounderMark; }
        }
        /// <summary>
        /// 构造函数,构造一个新的对象
        /// </summary>
        public VoltageData()
        {
            // These defaults stay in place until a frame with a matching header is parsed.
            _BatteryVoltage = 12;
            _SounderVersion = "";
            _HBeamVoltage = 0;
            _LBeamVoltage = 0;
            _SounderMark = DeviceType.Unknown;
            _SounderVersion = "";

        }
        /// <summary>
        /// 从接收到的缓冲区的数组中提取电压数据
        /// </summary>
        /// <param name="data">接收到的缓冲区的数组</param>
        /// <returns></returns>
        public bool GetFrombyte(byte[] data)
        {
            bool isRaw = false;
            // Checking the length first keeps every index from 0 to 15 in range; a null array
            // throws here instead.
            if (data.Length >= 16)
            {
                if (data[0]  == 0)
                {
                    if (data[1] == 0xCC)
                    {
                       
                        try
                        {
                            if ((data[8] & 0x0f) == 0)
                            {
                                string Tempvalue;
                                // For example, data[9] = 0x23 and data[8] = 0x40 give "V3.3.4".
                                Tempvalue = "V" + (((data[9] >> 4) + 1).ToString() + "." + ((data[9]) & 0x0f).ToString() + "." + ((data[8]) >> 4));
                                this._SounderVersion = Tempvalue;
                                
                            }
                            else
                            {
                                this._SounderVersion = "";
                            }

                        }
                        catch (Exception)
                        {
                            this._SounderVersion = "";

                        }
                        try
                        {
                            byte[] temp = { data[10], data[11] };
                            // Bytes 10–11 are read in machine byte order and cast to DeviceType;
                            // values the enum does not name are kept unchanged.
                            this._SounderMark = (DeviceType)BitConverter.ToUInt16(temp, 0);
                            // When byte 3 is 170, bytes 12–15 are parsed as ASCII text in the
                            // current culture, so "12.5" gives 12.5; text that fails to parse goes
                            // to the catch.
                            if (data[3] == 170)
                            {
                                byte[] TempArray = { data[12], data[13], data[14], data[15] };
                                _BatteryVoltage = Convert.ToDouble(System.Text.Encoding.ASCII.GetString(TempArray));
                            }
                            else
                            {
                                // Otherwise byte 2 is scaled, for example 180 * 0.067 + 0.4 =
                                // 12.46.
                                _BatteryVoltage = data[2] * 0.067 + 0.4;
                            }
                            if ((data[8] & 0x0f) == 0)
                            {
                                string Tempvalue;
                                Tempvalue = "V" + (((data[9] >> 4) + 1).ToString() + "." + ((data[9]) & 0x0f).ToString() + "." + ((data[8]) >> 4));
                                this._SounderVersion = Tempvalue;

                            }
                            else
                            {
                                this._SounderVersion = "";
                            }
                            // Only bytes 4 and 6 are read for power; bytes 5 and 7 are ignored.
                            _HBeamVoltage = data[4] * 0.213;
                            _LBeamVoltage = data[6] * 0.213;
    
                        }
                        catch
                        {
                            // After an exception, SounderMark may already hold the new value while
                            // the beam values keep their old ones.
                            _BatteryVoltage = 100;
                        }
                        // True is returned whenever the header matches, even if a parse step
                        // failed.
                        isRaw = true;
                    }
                    else
                    isRaw = false;
                }
                else
                isRaw = false;
            }
            else
                isRaw = false;
            return isRaw;
        }
    }
}
