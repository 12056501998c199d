/*
 * Wraps a hardware key handle, passing the stored handle to the GrandDog native calls and mostly
 * turning their status codes into booleans, where zero means success. The handle starts at 0. The
 * passwords, directory id, file id and size used by those calls come from constructor defaults,
 * and the password and product-name fields can be replaced through setters. Dispose closes the
 * handle.
 */
using System;

namespace RegisterRelateLib
{

    public partial class HardwareKey : IDisposable
    {
        //加密锁句柄
        private UInt32 m_hDog = 0;

        //用户密码
        private string m_szUserPassword;

        //管理密码
        private string m_szAdminPassword;

        //加密锁文件属性
        private ushort m_usPID;


        /// <summary>
        /// File id that CreateFile uses, placed inside the directory given by m_usPID.
        /// </summary>
        private ushort m_usFileId;
        /// <summary>
        /// Size passed unchanged to both directory and file creation; the constructor sets 0x190,
        /// which is 400.
        /// </summary>
        private uint m_ul_Size;
        private string m_szSUPIPProductName;
        /// <summary>
        /// 用户密码
        /// </summary>
        public string UserPassWord
        {
            // Write-only; VerifyPassword reads the stored value.
            set
            {
                m_szUserPassword = value;
            }
        }
        /// <summary>
        /// 管理密码
        /// </summary>
        public string ManagerPassword
        {
            set
            {
                m_szAdminPassword = value;
            }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            set
            {
                m_szSUPIPProductName = value;
            }
        }
        /// <summary>
        /// 构造
        /// </summary>
        public HardwareKey()
        {
            // Defaults that the setters can override before VerifyPassword or file creation is
            // called.
            m_szSUPIPProductName = "PelraNia_SUPIP";
            m_szUserPassword = "GO2CC)CpVktyp92EQm;L";
            m_szAdminPassword = "<jQMN7JsDKKf0RgNywjrM*6hu2.Zul-VO+W6+7<BaD8w3KxR_umt=";

            m_usPID = 0x3f00;
            m_usFileId = 0x87;
            m_ul_Size = 0x190;
        }

        /// <summary>
        /// 关闭加密锁
        /// </summary>
        public bool CloseDog()
        {
            bool bRet = false;
            // Any nonzero native status gives false; the status value itself is dropped.
            if (GrandDog.CloseDog(m_hDog) == 0)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// 获取产品序列号
        /// </summary>
        public bool GetProductCurrentNo(ref uint number)
        {
            uint currentNo = 0;
            // On failure, number is left unchanged and false is returned.
            if (GrandDog.GetProductCurrentNo(m_hDog, out currentNo) != 0)
            {
                return false;
            }
            number = currentNo;
            return true;
        }

        /// <summary>
        /// 验证锁
        /// </summary>
        public bool CheckDog()
        {
            return GrandDog.CheckDog(m_hDog) == 0;
        }
        /// <summary>
        /// 验证锁密码
        /// </summary>
        /// <param name="passwordType">验证的密码类型</param>
        public bool VerifyPassword(byte passwordType)
        {
            bool bRet = false;
            byte bRetryCount;
            uint ulRet;
            // Type 1 checks the user password; every other value, not only an admin type, checks
            // the admin password. The retry count the call reports is discarded.
            if (passwordType == 1)
            { 
                ulRet = GrandDog.VerifyPassword(m_hDog, passwordType, m_szUserPassword, out bRetryCount);
            }
            else
            {
                ulRet = GrandDog.VerifyPassword(m_hDog, passwordType, m_szAdminPassword, out bRetryCount);
            }
            if (ulRet == 0)
            {
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// 获取硬件号或序列号
        /// </summary>
        public bool GetHardwareNum(ref uint number)
        {
            uint info = 0;
            // Passes GetDogInfo's result through and drops its info output, so only number reaches
            // the caller.
            return this.GetDogInfo(ref info, ref number);
        }

        /// <summary>
        /// 获取设备序列号
        /// </summary>
        public bool GetDogNumber(ref uint number)
        {
            // Same result as calling GetProductCurrentNo directly.
            bool flag = this.GetProductCurrentNo(ref number);
            return flag;
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        public bool ChangePassword(byte passwordType, string password)
        {
            // The new password is not stored back in the fields, so VerifyPassword keeps using the
            // old value until a setter is called.
            return GrandDog.ChangePassword(m_hDog, passwordType, password) == 0;
        }
        /// <summary>
        /// 创建文件夹
        /// </summary>
        private bool CreateDirectory()
        {
            // m_usPID serves as the directory id, sized by m_ul_Size.
            return HardwareKey.CreateDirectoryNative(m_hDog, m_usPID, m_ul_Size) == 0;
        }
        //创建文件
        /// <summary>
        /// 创建dog文件
        /// </summary>
        public bool CreateFile()
        {
            // File type is fixed at 1 and uses the same size as the directory.
            return HardwareKey.CreateFileNative(m_hDog, m_usPID, m_usFileId, 1, m_ul_Size) == 0;
        }

        /// <summary>
        /// 释放 
        /// </summary>
        public void Dispose()
        {
            // The close result is ignored, so Dispose never reports failure.
            this.CloseDog();
        }

        /// <summary>
        /// Returns the raw native status rather than a boolean.
        /// </summary>
        internal static uint CreateDirectoryNative(uint DogHandle, ushort usDirID, uint ulDirSize)
        {
            return GrandDog.CreateDir(DogHandle, usDirID, ulDirSize);
        }

        internal static uint CreateFileNative(uint DogHandle, ushort usDirID, ushort usFileID, byte bFiletype, uint ulFileSize)
        {
            return GrandDog.CreateFile(DogHandle, usDirID, usFileID, bFiletype, ulFileSize);
        }
    }
}
