/*
 * Persists groups of device settings as string values in a ParamSetting.ini file beside the
 * executable. Each subclass of the abstract base declares its settings as public string fields.
 * Its Save and Load methods walk those fields by reflection and write or read one entry per field,
 * using the field name as the key. Load passes each field's current value as the read default, so
 * callers can assign defaults before calling it. Every class passes the same first argument to the
 * INI reader and writer.
 */
using System;
using System.Windows.Forms;
using HCollector.FunctionClass;
//参数设置的类
namespace ComDebug
{
    public abstract class ParamSetting
    {
        /// <summary>
        /// The path is built from Application.StartupPath, so the file is found beside the
        /// executable whatever the working directory is. The field is protected, so the
        /// public-field reflection in the subclasses never treats it as a setting.
        /// </summary>
        protected INIClass iniClass = new INIClass((Application.StartupPath + "\\") + "ParamSetting.ini");
        //加载
        public abstract void Load();
        //保存
        public abstract void Save();
    }

    //GPS 参数设置
    public class GPS_ParamSetting : ParamSetting
    {
        #region 基准点坐标参数定义
        public string BasePositionLat;              //基站纬度值
        public string BasePositionLong;             //基站经度值
        public string BasePositionH;                //基准点高度坐标值
        public string BasePositionAnH;              //基准点天线高度值
        #endregion

        #region 定位参数设置
        public string DateLinkMode;                 //解算模式（静态，动态，自适应）
        public string DiffStatus;                   //差分模式（不定位，定位）
        public string RefType;                      //坐标参考系
        public string Ecutoff;                      //截止高度角
        public string HeadingSet;                   //航向解析
        #endregion

        #region 定位参数设置-接收卫星类型
        public string EnableGlonass;                //定位星座
        public string EnableBD2;                    //定位星座
        public string EnableGPS;                    //定位星座
        public string EnableQZSS;                   //定位星座
        public string EnableGalileo;                //定位星座
        #endregion

        #region 定位参数设置-数据链
        public string EnableRGlonass;               //发射数据链
        public string EnableRBD2;                   //发射数据链
        public string EnableRGPS;                   //发射数据链
        public string EnableRQZSS;                  //发射数据链
        public string EnableRGalileo;               //发射数据链
        #endregion

        #region 定位参数设置-发射电台
        public string RadioChannel;                 //电台通道
        public string SkyBaute;                     //电台波特率
        public string Power;                        //射频功率
        public string RadioType;                    //电台类型
        #endregion

        #region 差分修正参数
        public string DiffMode;                     //差分修正模式
        public string OutPutType;                   //输出差分类型
        #endregion

        #region GGA输出使能
        public string EnadleSendGGA;                //GGA输出使能
        public string SendGGAIntelval;              //GGA输出间隔
        #endregion
        
        #region 流动站设置最小可用卫星
        /// <summary>
        /// Kept as a string like every other setting, because Load and Save do no numeric
        /// conversion.
        /// </summary>
        public string RoverSettingSatelliteNumber;
        #endregion

        //保存GPS_ParamSetting
        public override void Save()
        {
            // GetFields() with no flags returns only public fields, so every public string
            // declared above becomes one entry, and adding a public field adds an entry with no
            // other change.
            foreach (System.Reflection.FieldInfo field in typeof(GPS_ParamSetting).GetFields())
            {
                // ToString is called directly on the value, so every field must be non-null before
                // Save; a field that was never assigned or loaded throws here.
                iniClass.WriteValue("\\" + "ParamSetting.ini", field.Name, field.GetValue(this).ToString());
            }
        }
        //加载GPS_ParamSetting
        public override void Load()
        {
            // Convert.ToString turns a null field into an empty string before it is passed as
            // ReadString's default. For example, if DiffMode holds "1", that "1" is what is
            // offered as its default. Keys are field names, so renaming a field leaves its old
            // saved entry unread.
            foreach (System.Reflection.FieldInfo field in typeof(GPS_ParamSetting).GetFields())
            {
                //将GPS_ParamSetting类的成员field赋初值，值来自于ParamSetting.ini文件
                field.SetValue(this, iniClass.ReadString("\\" + "ParamSetting.ini", field.Name, Convert.ToString(field.GetValue(this))));
            }
        }
    }

    //GPS 无限或者GPRS参数设置
    public class GPS_WirelessSetting : ParamSetting
    {
        public string WirelessType;                 //通信类型
        public string WirelessApn;
        public string WirelessIP;
        public string WirelessPort;
        public string WirelessServerType;
        public string WirelessCorsNode;             //选择CORS修改节点
        public string WirelessUserName;
        public string WirelessPassword;
        public string WirelessCityNumber;           //8位的城市区域代码,比如广州电信区域代码是02112121
        public string WirelessGroupNumber;          //长度是五位,比如"$CMD,12345"
        public string VpnUserName;							    //用户名
        public string VpnPassword;                  //密码
        public override void Save()
        {
            // Same reflection save as GPS_ParamSetting, applied to the twelve fields of this
            // class, and with the same requirement that none of them is null.
            foreach (System.Reflection.FieldInfo field in typeof(GPS_WirelessSetting).GetFields())
            {
                iniClass.WriteValue("\\" + "ParamSetting.ini", field.Name, field.GetValue(this).ToString());
            }
        }
        public override void Load()
        {
            // Reads each wireless field by its own name, offering the field's current value as the
            // default, exactly as GPS_ParamSetting.Load does.
            foreach (System.Reflection.FieldInfo field in typeof(GPS_WirelessSetting).GetFields())
            {
                field.SetValue(this, iniClass.ReadString("\\" + "ParamSetting.ini", field.Name, Convert.ToString(field.GetValue(this))));
            }
        }

    }
  
    //Beacon 参数设置
    public class Beacon_ParamSetting : ParamSetting
    {
        public string BeaconMode;                  //标签工作模式
        public string Frequency;
        public string Rate;
        public string Station;
        
        public override void Save()
        {
            // Writes the four beacon fields, each of which must already hold a non-null value.
            foreach (System.Reflection.FieldInfo field in typeof(Beacon_ParamSetting).GetFields())
            {
                iniClass.WriteValue("\\" + "ParamSetting.ini", field.Name, field.GetValue(this).ToString());
            }
        }

        public override void Load()
        {
            // Loads the four beacon fields by name, offering their current values as defaults.
            foreach (System.Reflection.FieldInfo field in typeof(Beacon_ParamSetting).GetFields())
            {
                field.SetValue(this, iniClass.ReadString("\\" + "ParamSetting.ini", field.Name, Convert.ToString(field.GetValue(this))));
            }
        }

    }

    /// <summary>
    /// NMEA sentence intervals and enable flags. Their names differ from GPS_ParamSetting's
    /// EnadleSendGGA and SendGGAIntelval, so they are read and written under different keys.
    /// </summary>
    public class NMEA_ParamSetting:ParamSetting
    {
        public string GGAInterval;
        public string GSVInterval;
        public string HDTInterval;
        public string VTGInterval;
        public string ZDAInterval;

        public string EnableGGA;
        public string EnableGSV;
        public string EnableHDT;
        public string EnableVTG;
        public string EnableZDA;
            
        public override void Save()
        {
            // Writes all ten interval and enable fields; any field left null makes ToString throw.
            foreach (System.Reflection.FieldInfo field in typeof(NMEA_ParamSetting).GetFields())
            {
                iniClass.WriteValue("\\" + "ParamSetting.ini", field.Name, field.GetValue(this).ToString());
            }
        }

        public override void Load()
        {
            // Reads the ten fields by name, with each field's current value offered as the
            // default.
            foreach (System.Reflection.FieldInfo field in typeof(NMEA_ParamSetting).GetFields())
            {
                field.SetValue(this, iniClass.ReadString("\\" + "ParamSetting.ini", field.Name, Convert.ToString(field.GetValue(this))));
            }
        }
    }

}
