/*
 * Extends a GPS settings model with the device name and Galileo and QZSS flags, reading them from
 * a device through a protocol object and writing them back in one configuration command. The
 * constructor first queries the device for its version and configuration, then copies base-class
 * fields from the protocol's stored settings. This second step overwrites the queried base-class
 * values, so only the device name and the Galileo and QZSS flags come from the device reply. SetIB
 * with a protocol argument then sends the current values back.
 */
namespace ComDebug
{
    using QUADATIA.CommunicationLibrary;
    using QUADATIA.Data;
    using System;
    using System.Text;

    /// <summary>
    /// 在原有的基础上扩展的模型
    /// </summary>
    public class GpsPropertyEx : GPSProperty
    {
        // Fields
        private string deveice = string.Empty;

        /// <summary>
        /// 使用GALIELO卫星，最多仅可开启4个，增强型8H及其以上版本 
        /// </summary>
        private bool isUseGalileo;

        /// <summary>
        /// 使用准天顶卫星-改进型10H及其以上版本
        /// </summary>
        private bool isUseQZSS;

        /// <summary>
        /// 设置--机身信息
        /// </summary>
        /// <param name="zhdcmd"></param>
        public GpsPropertyEx(ProtocolQuadatiaGps zhdcmd)
        {
            // Must run before SetIB, because the later call copies the stored settings over the
            // base-class values read here.
            this.ReadDevice(zhdcmd);
            this.SetIB((GPSProperty)((QuadatiaGpsSetting)zhdcmd.Setting).GpsProperty);
        }

        /// <summary>
        /// Copies each base-class setting from the given object, including IsUHFMode, which GetIB
        /// never reads from the device.
        /// </summary>
        private void SetIB(GPSProperty e)
        {
            this.AntH = e.AntH;
            this.BasePosition = e.BasePosition;
            this.EcutOff = e.EcutOff;
            this.GGAInterval = e.GGAInterval;
            this.GpsDataType = e.GpsDataType;
            this.IsBase = e.IsBase;
            this.IsUHFMode = e.IsUHFMode;
            this.IsUseBD2 = e.IsUseBD2;
            this.IsUseGLONASS = e.IsUseGLONASS;
            this.IsUseGPS = e.IsUseGPS;
            this.RTKType = e.RTKType;
            this.SupportBD2 = e.SupportBD2;
            this.SupportGLONASS = e.SupportGLONASS;
            this.UndulationHeight = e.UndulationHeight;
        }

        
        public void ReadDevice(ProtocolQuadatiaGps zhdcmd)
        {
            this.GetVc(zhdcmd);
            this.GetIB(zhdcmd);
        }

        public void GetVc(ProtocolQuadatiaGps zhdcmd)
        {
            byte[] buffer = null;
            int num;
            // On send failure Deveice keeps its previous value, and the reply buffer is not
            // examined.
            if (zhdcmd.SendQuadatiaCommand((byte[])ProtocolQuadatiaGps.ConstructCommand(QuadatiaCommandName.VersionCheck, new byte[0]), (byte[])(buffer = new byte[1024]), 4000, 2000))
            {
                // A value of 255 at offset 54 marks that no name is present, so Deveice becomes
                // empty.
                if (buffer[54] != 255)
                {
                    num = 6;
                    char[] chArray = new char[16];
                    // Copies the 16 bytes at offset 54 (6 + 48) into the char array; Trim with a
                    // one-element default array strips '\0' padding.
                    Array.Copy((Array)buffer, num + 48, (Array)chArray, 0, 16);
                    this.Deveice = new string(chArray).Trim(new char[1]);
                }
                else
                {
                    this.Deveice = "";
                }
            }
        }

        public void GetIB(ProtocolQuadatiaGps zhdcmd)
        {
            byte[] buffer = null;
            byte[] inData = (byte[])ProtocolQuadatiaGps.ConstructCommand(QuadatiaCommandName.GPSConfigQuery, new byte[0]);
            // Fields are read only when the send succeeds; otherwise every property keeps its old
            // value.
            if (zhdcmd.SendQuadatiaCommand(inData, (byte[])(buffer = new byte[1024]), 4000, 2000))
            {
                // Byte 6 is 0 for a base station; any other value means not a base.
                this.IsBase = buffer[6] == 0;
                this.EcutOff = buffer[9];
                this.RTKType = (BaseType)buffer[7];
                this.GpsDataType = (RefType)buffer[8];
                // Doubles are decoded in machine byte order: B, L and H at offsets 12, 20 and 28,
                // undulation at 36, antenna height at 44.
                this.AntH = BitConverter.ToDouble(buffer, 44);
                this.UndulationHeight = BitConverter.ToDouble(buffer, 36);
                this.GGAInterval = buffer[11];
                BLH blh = new BLH
                {
                    B = BitConverter.ToDouble(buffer, 12),
                    L = BitConverter.ToDouble(buffer, 20),
                    H = BitConverter.ToDouble(buffer, 28)
                };
                this.BasePosition = blh;
                // Byte 63 holds support bits: bit 0 is GLONASS and bit 1 is BD2.
                this.SupportGLONASS = (buffer[0x3f] & 1) == 1;
                this.SupportBD2 = (buffer[0x3f] & 2) == 2;
                // Byte 10 holds the in-use bits: 1 is GLONASS, 2 is BD2, 4 is GPS, 16 is Galileo
                // and 32 is QZSS.
                this.IsUseGLONASS = (buffer[10] & 1) == 1;
                this.IsUseBD2 = (buffer[10] & 2) == 2;
                this.IsUseGPS = (buffer[10] & 4) == 4;
               
                //增加卫星系统参数
                this.IsUseQZSS = ((int)buffer[10] & 32) == 32;
                this.IsUseGalileo = ((int)buffer[10] & 16) == 16;
            }
        }

        public bool SetIB(ProtocolQuadatiaGps zhdcmd)
        {
            // The payload uses the reply layout shifted down six bytes, so reply offset 12 (B)
            // becomes payload offset 6.
            byte[] buffer = new byte[60];
            byte[] b = (byte[])BitConverter.GetBytes(this.BasePosition.B);
            Array.Copy(b, 0, buffer, 6, b.Length);
            b = (byte[])BitConverter.GetBytes(this.BasePosition.L);
            Array.Copy(b, 0, buffer, 14, b.Length);
            b = (byte[])BitConverter.GetBytes(this.BasePosition.H);
            Array.Copy(b, 0, buffer, 0x16, b.Length);
            b = (byte[])BitConverter.GetBytes(this.UndulationHeight);
            Array.Copy(b, 0, buffer, 30, b.Length);
            b = (byte[])BitConverter.GetBytes(this.AntH);
            Array.Copy(b, 0, buffer, 0x26, b.Length);
            buffer[1] = (byte)this.RTKType;
            buffer[2] = (byte)this.GpsDataType;
            buffer[3] = (byte)this.EcutOff;
            // Packs the flags into the same bit positions GetIB reads; for example GPS, GLONASS
            // and QZSS give 4 + 1 + 32 = 37.
            buffer[4] = (byte)(((this.IsUseQZSS ? 1 : 0) << 5) + ((this.IsUseGalileo ? 1 : 0) << 4) + ((this.IsUseGPS ? 1 : 0) << 2) + ((this.IsUseBD2 ? 1 : 0) << 1) + (this.IsUseGLONASS ? 1 : 0));
            buffer[5] = (byte)this.GGAInterval;
            // This inverts the base flag the same way GetIB decodes it: 0 means base.
            buffer[0] = (byte)(this.IsBase ? 0 : 1);
            buffer[0x3a] = (byte)(this.IsUHFMode ? 1 : 0);
            // Returns only whether the send succeeded; the reply buffer is not inspected.
            return zhdcmd.SendQuadatiaCommand((byte[])ProtocolQuadatiaGps.ConstructCommand(QuadatiaCommandName.GPSConfigSet, buffer), (byte[])(buffer = new byte[1024]), 4000, 2000);
        }

        // Properties
        public string Deveice
        {
            get
            {
                return this.deveice;
            }
            set
            {
                this.deveice = value;
            }
        }
        
        /// <summary>
        /// 使用GALIELO卫星，最多仅可开启4个，增强型8H及其以上版本 
        /// </summary>
        public bool IsUseGalileo
        {
            get
            {
                return this.isUseGalileo;
            }
            set
            {
                this.isUseGalileo = value;
            }
        }

        /// <summary>
        /// 使用准天顶卫星-改进型10H及其以上版本
        /// </summary>
        public bool IsUseQZSS
        {
            get
            {
                return this.isUseQZSS;
            }
            set
            {
                this.isUseQZSS = value;
            }
        }
    }
}
