using System;
using System.Reflection;
using RegisterRelateLib;

namespace Parts.Tests.Licence
{
    /// <summary>
    /// Builds the dongle records and registration codes the tests hand to the licence library, and plugs
    /// a dongle holding them into the SDK stand-ins' test seam (unplugged again on Dispose).
    /// </summary>
    public class DongleRecords : IDisposable
    {
        public DongleRecords()
        {
            TestDongle.PluggedGrandDog = null;
            TestDongle.PluggedSuperDog = null;
        }

        public void Dispose()
        {
            TestDongle.PluggedGrandDog = null;
            TestDongle.PluggedSuperDog = null;
        }

        /// <summary>A GrandDog dongle answering to HardwareKey's own user password.</summary>
        internal static TestDongle PlugGrandDog(uint number, uint hardwareId)
        {
            string password = (string)typeof(HardwareKey).GetField("m_szUserPassword", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new HardwareKey());
            TestDongle.PluggedGrandDog = new TestDongle { Number = number, HardwareId = hardwareId, Password = password };
            return TestDongle.PluggedGrandDog;
        }

        /// <summary>A SuperDog dongle answering to SuperDog's vendor code, its data file starting with record.</summary>
        internal static TestDongle PlugSuperDog(byte[] record)
        {
            TestDongle.PluggedSuperDog = new TestDongle { Password = RegisterRelateLib.SuperDog.vendorCode };
            Array.Copy(record, TestDongle.PluggedSuperDog.Memory, record.Length);
            return TestDongle.PluggedSuperDog;
        }

        /// <summary>
        /// The 16-byte GrandDog record: software number, item bits, year-2000, month, day, CRC32 of bytes
        /// 0-11 in 12-15, bytes shuffled with the dongle number as seed, Blowfish with the hardware-id key.
        /// </summary>
        internal static byte[] GrandDogRecord(uint number, uint hardwareId, byte softNum, byte items, byte year, byte month, byte day)
        {
            byte[] data = new byte[16];
            data[0] = softNum;
            data[1] = items;
            data[2] = year;
            data[3] = month;
            data[4] = day;
            Array.Copy(BitConverter.GetBytes(CRC32.CalculateDigest(data, 0, 12)), 0, data, 12, 4);
            EncryptTool.ChangeOrder(data, (int)number);
            new Blowfish(EncryptTool.GetHardwareIDKeys((int)hardwareId, softNum)).Encipher(data, 16);
            return data;
        }

        /// <summary>The plain 16-byte SuperDog record: software number, item bits, date, dongle number in 5-8.</summary>
        internal static byte[] SuperDogRecord(uint number, byte items, byte year, byte month, byte day)
        {
            byte[] data = new byte[16];
            data[0] = 1;
            data[1] = items;
            data[2] = year;
            data[3] = month;
            data[4] = day;
            Array.Copy(BitConverter.GetBytes(number), 0, data, 5, 4);
            Array.Copy(BitConverter.GetBytes(CRC32.CalculateDigest(data, 0, 12)), 0, data, 12, 4);
            return data;
        }

        /// <summary>
        /// A registration code: item bits, year-2000, month, day, CRC32 of those four bytes, shuffled with
        /// the dongle number as seed, Blowfish with the dongle-number key, as 16 hexadecimal characters.
        /// </summary>
        internal static string RegisterCode(uint number, byte items, byte year, byte month, byte day)
        {
            byte[] data = new byte[8];
            data[0] = items;
            data[1] = year;
            data[2] = month;
            data[3] = day;
            Array.Copy(BitConverter.GetBytes(CRC32.CalculateDigest(data, 0, 4)), 0, data, 4, 4);
            EncryptTool.ChangeOrder(data, (int)number);
            new Blowfish(EncryptTool.GetDogKeys((int)number, CRegister.SoftNum)).Encipher(data, 8);
            return BitConverter.ToString(data).Replace("-", "");
        }
    }
}
