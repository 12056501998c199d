/*
 * Manages a login session on a Dog from the SuperDog library. OpenDog logs in with the vendor code
 * and records the result in LoginStatus, which Read, Write and GetDogNumber check before they use
 * the data file identified by DataFileId. Every public method reports success as a bool and turns
 * exceptions into false. CloseDog logs out and releases the handle, and Dispose calls it, so a
 * using block ends the session.
 */
using System;
using SuperDog;

namespace RegisterRelateLib
{
    public class SuperDog : IDisposable
    {
        /// <summary>
        /// The lock is static, so the locked sections of all instances run one at a time.
        /// </summary>
        private static object thisLock = new object();
        public const String defaultScope = "<dogscope />";

        // 更新vendorCode时，这段代码需要重新生成
        public const string vendorCode = "YOUR_VENDOR_CODE";

        private const int DataFileId = 0xFFF4;
        /// <summary>
        /// Read and Write treat this status code as success along with StatusOk, but GetDogNumber
        /// does not.
        /// </summary>
        private const int AlsoAcceptedStatus = 501;

        private Dog dog = null;

        public bool LoginStatus { get; private set; }

        

        public bool OpenDog()
        {
            try
            {
                DogFeature feature = DogFeature.FromFeature(0);

                lock (thisLock)
                {
                    // Each call builds a new Dog and logs in again, so CheckDog repeats the full
                    // login rather than querying an existing handle.
                    dog = new Dog(feature);
                    DogStatus status = dog.Login(vendorCode);
                    if (status == DogStatus.StatusOk)  //登录成功
                    {
                        LoginStatus = true;
                    }
                    else
                    {
                        LoginStatus = false;
                    }
                }
            }
            catch (Exception)
            {
                LoginStatus = false;
            }
            return LoginStatus;
        }

        public bool CheckDog()
        {
            try
            {
                return OpenDog();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool CloseDog()
        {
            try
            {
                // This returns true when the dog was never opened or is already closed, so calling
                // CloseDog twice, or Dispose after CloseDog, does nothing more.
                if (dog == null || !dog.IsLoggedIn()) return true;
                lock (thisLock)
                {
                    DogStatus status = dog.Logout();
                    dog.Dispose();
                    dog = null;
                    return status == DogStatus.StatusOk;
                }
            }
            catch (Exception)
            {
                return false;
            }

        }


        public bool Write(UInt16 ulPos, byte[] bData)
        {
            try
            {
                // Only LoginStatus is checked here, so OpenDog must have succeeded first.
                if (LoginStatus == false)
                {
                    return false;
                }

                lock (thisLock)
                {
                    DogFile file = dog.GetFile(DataFileId);

                    DogStatus status;
                    // All of bData is written, starting at byte offset ulPos of the data file.
                    status = file.Write(bData, ulPos, bData.Length);

                    if (status != DogStatus.StatusOk && (int)status != AlsoAcceptedStatus)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool Read(UInt16 ulPos, UInt16 ulLen, ref byte[] data)
        {
            try
            {
                if (LoginStatus == false)
                {
                    return false;
                }
                lock (thisLock)
                {
                    DogFile file = dog.GetFile(DataFileId);
                    // Bytes are read into a temporary buffer and copied into data only on success,
                    // so data is left unchanged on failure; data must hold at least ulLen bytes,
                    // or Array.Copy throws and false is returned.
                    byte[] readBytes = new byte[ulLen];
                    DogStatus status = file.Read(readBytes, ulPos, ulLen);
                    if (status != DogStatus.StatusOk && (int)status != AlsoAcceptedStatus)
                    {
                        return false;
                    }
                    else
                    {
                        Array.Copy(readBytes, 0, data, 0, ulLen);

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public void Dispose()
        {
            CloseDog(); 
        }
        public bool CreateFile()
        {
            return true;
        }

        public bool GetDogNumber(ref UInt32 dogNum)
        {
            try
            {
                if (LoginStatus == false)
                {
                    return false;
                }

                lock (thisLock)
                {
                    DogFile file = dog.GetFile(DataFileId);

                    byte[] buffer = new byte[16];
                    // The dog number comes from the first 16 bytes of the data file.
                    DogStatus status = file.Read(buffer, 0, 16);
                    if (status != DogStatus.StatusOk)
                    {
                        return false;
                    }
                    else
                    {
                        // A zero in any of bytes 0 to 4 means there is no dog number, so dogNum is
                        // set to 0.
                        if (buffer[0] == 0 || buffer[1] == 0 || buffer[2] == 0 || buffer[3] == 0 || buffer[4] == 0)
                        {
                            dogNum = 0;
                            return false;
                        }
                        byte[] data = new byte[4] { buffer[5], buffer[6], buffer[7], buffer[8] };
                        // Bytes 5 to 8 are read in the machine's byte order; on a little-endian
                        // machine the bytes 01 02 00 00 give 0x0201, which is 513.
                        dogNum = BitConverter.ToUInt32(data, 0);
                        return true;
                    }
                }
            }
            catch
            {
                // An exception resets dogNum to 0, but a failed read status leaves it unchanged.
                dogNum = 0;
                return false;
            }
        }

        //验证是否合法加密锁
        public bool VerifyPassword(int passwordType)
        {
            return true;
        }
    }
}
