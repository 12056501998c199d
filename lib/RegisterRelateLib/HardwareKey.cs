using System;

namespace RegisterRelateLib
{
    /// <summary>
    /// HardwareKey's other half (RegisterRelateLib holds the rest; CRegister and DogInfo name it CDog): opening the
    /// GrandDog dongle, reading and writing its data file, and its number and hardware id.
    /// </summary>
    public partial class HardwareKey
    {
        /// <summary>
        /// 打开加密锁
        /// </summary>
        public bool OpenDog()
        {
            return GrandDog.OpenDog(m_szSUPIPProductName, out m_hDog) == 0;
        }

        /// <summary>
        /// 读取加密锁文件: fills data (at least ulLen bytes) in place from offset ulPos.
        /// </summary>
        public bool Read(UInt16 ulPos, UInt16 ulLen, ref byte[] data)
        {
            byte[] readBytes = new byte[ulLen];
            if (GrandDog.ReadFile(m_hDog, m_usFileId, ulPos, ulLen, readBytes) != 0)
            {
                return false;
            }
            Array.Copy(readBytes, 0, data, 0, ulLen);
            return true;
        }

        /// <summary>
        /// 写加密锁文件
        /// </summary>
        public bool Write(UInt16 ulPos, byte[] bData)
        {
            return GrandDog.WriteFile(m_hDog, m_usFileId, ulPos, (ushort)bData.Length, bData) == 0;
        }

        /// <summary>
        /// 获取加密锁信息: its number and its hardware id.
        /// </summary>
        public bool GetDogInfo(ref uint number, ref uint hardwareId)
        {
            uint dogNumber, dogHardwareId;
            if (GrandDog.GetDogInfo(m_hDog, out dogNumber, out dogHardwareId) != 0)
            {
                return false;
            }
            number = dogNumber;
            hardwareId = dogHardwareId;
            return true;
        }
    }
}
