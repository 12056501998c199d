using System;

namespace RegisterRelateLib
{
    /// <summary>
    /// Stand-in for the GrandDog dongle SDK, a licence service that can't be had here. No dongle is
    /// present: opening fails, and every call returns an error code (0 is success, as HardwareKey reads it).
    /// Only a dongle a test plugs into TestDongle.PluggedGrandDog answers.
    /// </summary>
    internal static class GrandDog
    {
        const uint Ok = 0;
        const uint NoDog = 1;
        const uint BadPassword = 2;
        const uint OutOfRange = 3;

        // The one handle a plugged dongle is opened under (0 means none).
        const uint Handle = 1;

        static TestDongle Find(uint handle)
        {
            return handle == Handle ? TestDongle.PluggedGrandDog : null;
        }

        internal static uint OpenDog(string productName, out uint handle)
        {
            handle = TestDongle.PluggedGrandDog != null ? Handle : 0;
            return handle != 0 ? Ok : NoDog;
        }

        internal static uint CloseDog(uint handle)
        {
            return Find(handle) != null ? Ok : NoDog;
        }

        internal static uint CheckDog(uint handle)
        {
            return Find(handle) != null ? Ok : NoDog;
        }

        internal static uint GetProductCurrentNo(uint handle, out uint number)
        {
            TestDongle dog = Find(handle);
            number = dog != null ? dog.Number : 0;
            return dog != null ? Ok : NoDog;
        }

        internal static uint GetDogInfo(uint handle, out uint number, out uint hardwareId)
        {
            TestDongle dog = Find(handle);
            number = dog != null ? dog.Number : 0;
            hardwareId = dog != null ? dog.HardwareId : 0;
            return dog != null ? Ok : NoDog;
        }

        internal static uint VerifyPassword(uint handle, byte passwordType, string password, out byte retryCount)
        {
            TestDongle dog = Find(handle);
            retryCount = 0;
            if (dog == null)
                return NoDog;
            return password == dog.Password ? Ok : BadPassword;
        }

        internal static uint ChangePassword(uint handle, byte passwordType, string password)
        {
            TestDongle dog = Find(handle);
            if (dog == null)
                return NoDog;
            dog.Password = password;
            return Ok;
        }

        internal static uint CreateDir(uint handle, ushort dirId, uint dirSize)
        {
            return Find(handle) != null ? Ok : NoDog;
        }

        internal static uint CreateFile(uint handle, ushort dirId, ushort fileId, byte fileType, uint fileSize)
        {
            return Find(handle) != null ? Ok : NoDog;
        }

        internal static uint ReadFile(uint handle, ushort fileId, ushort offset, ushort length, byte[] buffer)
        {
            TestDongle dog = Find(handle);
            if (dog == null)
                return NoDog;
            if (offset + length > dog.Memory.Length || length > buffer.Length)
                return OutOfRange;
            Array.Copy(dog.Memory, offset, buffer, 0, length);
            return Ok;
        }

        internal static uint WriteFile(uint handle, ushort fileId, ushort offset, ushort length, byte[] data)
        {
            TestDongle dog = Find(handle);
            if (dog == null)
                return NoDog;
            if (offset + length > dog.Memory.Length || length > data.Length)
                return OutOfRange;
            Array.Copy(data, 0, dog.Memory, offset, length);
            return Ok;
        }
    }
}
