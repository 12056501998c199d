using System;
using System.Globalization;
using System.Net;
using System.Reflection;
using HCollector.DataSturct;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// The devices of a project: where each is connected (port or network) and its model. Each device is
    /// kept in the project file under a section named like its member ("DeviceGPS" ...), one key per
    /// setting ("PortName", "Settings.DataBits" ...).
    /// </summary>
    public partial class HiMaxTask
    {
        public GpsDevice DeviceGPS = new GpsDevice();
        public GNSSDeviceNet DeviceParasGNSS = new GNSSDeviceNet();
        public SounderDevice DeviceSounder = new SounderDevice();
        public PRHDevice DevicePRH = new PRHDevice();
        public PRHDevice DevicePRH2 = new PRHDevice();
        public AttitudeDeviceNet DeviceAttitudeNet = new AttitudeDeviceNet();
        public HeadingDeviceNet DeviceHeadingNet = new HeadingDeviceNet();
        public IntegratedDeviceConfig DeviceIntegrated = new IntegratedDeviceConfig();
        public PPSDeviceConfig DevicePPS = new PPSDeviceConfig();
        /// <summary>
        /// True when one integrated unit gives position and attitude.
        /// </summary>
        public bool IsIntegratedDeviece;

        private object[] Devices()
        {
            return new object[] { DeviceGPS, DeviceParasGNSS, DeviceSounder, DevicePRH, DevicePRH2, DeviceAttitudeNet, DeviceHeadingNet, DeviceIntegrated, DevicePPS };
        }

        private static readonly string[] DeviceSections =
        {
            "DeviceGPS", "DeviceParasGNSS", "DeviceSounder", "DevicePRH", "DevicePRH2", "DeviceAttitudeNet", "DeviceHeadingNet", "DeviceIntegrated", "DevicePPS"
        };

        private void LoadDeviceParam(INIClass ini)
        {
            object[] devices = Devices();
            for (int i = 0; i < devices.Length; i++)
            {
                LoadSettings(ini, DeviceSections[i], "", devices[i]);
            }
            bool integrated;
            if (bool.TryParse(ini.ReadString("DeviceIntegrated", "IsIntegratedDeviece"), out integrated))
            {
                IsIntegratedDeviece = integrated;
            }
        }

        private void SaveDeviceParam(INIClass ini)
        {
            object[] devices = Devices();
            for (int i = 0; i < devices.Length; i++)
            {
                SaveSettings(ini, DeviceSections[i], "", devices[i]);
            }
            ini.WriteValue("DeviceIntegrated", "IsIntegratedDeviece", IsIntegratedDeviece.ToString());
        }

        private static void LoadSettings(INIClass ini, string section, string prefix, object target)
        {
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                if (IsSetting(type))
                {
                    object value = ParseSetting(ini.ReadString(section, prefix + field.Name), type);
                    if (value != null)
                    {
                        field.SetValue(target, value);
                    }
                }
                else if (field.GetValue(target) != null && type.IsClass)
                {
                    LoadSettings(ini, section, prefix + field.Name + ".", field.GetValue(target));
                }
            }
        }

        private static void SaveSettings(INIClass ini, string section, string prefix, object source)
        {
            foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = field.GetValue(source);
                if (IsSetting(field.FieldType))
                {
                    ini.WriteValue(section, prefix + field.Name, Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                else if (value != null && field.FieldType.IsClass)
                {
                    SaveSettings(ini, section, prefix + field.Name + ".", value);
                }
            }
        }

        private static bool IsSetting(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(IPAddress);
        }

        /// <summary>
        /// The value a setting's text stands for, or null when it is missing or does not fit the type.
        /// </summary>
        private static object ParseSetting(string text, Type type)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            try
            {
                if (type == typeof(string))
                {
                    return text;
                }
                if (type.IsEnum)
                {
                    return Enum.Parse(type, text);
                }
                if (type == typeof(IPAddress))
                {
                    return IPAddress.Parse(text);
                }
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }
    }
}
