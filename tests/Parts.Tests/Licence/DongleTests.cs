using System;
using System.Linq;
using System.Text;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using RegisterRelateLib;
using Xunit;

namespace Parts.Tests.Licence
{
    public class DongleTests : DongleRecords
    {
        const uint Number = 20230517;
        const uint HardwareId = 12345678;

        [Fact]
        public void WithoutDongleEveryCheckRefuses()
        {
            Assert.False(CRegister.CheckDog());
            Assert.False(CRegister.CheckDog(new DateTime(2001, 1, 1)));
            Assert.False(CRegister.CheckDog(0));
            Assert.Equal(RegisterResult.RegisterNoDog, CRegister.Register(RegisterCode(Number, 1, 30, 1, 1)));

            string msg = "";
            Assert.False(HiMaxSys.CurrentDog.CheckDog(new DateTime(2001, 1, 1), ref msg));
            Assert.NotEqual("", msg);
            msg = "";
            Assert.False(HiMaxSys.CurrentDog.CheckFunction(FunctionItem.Chart, ref msg));
            Assert.NotEqual("", msg);
            Assert.False(HiMaxSys.CurrentDog.DogExist());
            Assert.True(HiMaxSys.CurrentDog.DogTimeout());
            Assert.Equal(0, HiMaxSys.CurrentDog.DogNumber);
        }

        [Fact]
        public void RecordsUseTheStandardBlowfish()
        {
            // Published check value: Blowfish of a zero block under a zero key.
            byte[] block = new byte[8];
            new Blowfish(new byte[8]).Encipher(block, 8);
            Assert.Equal("4E-F9-97-45-61-98-DD-78", BitConverter.ToString(block));
        }

        [Fact]
        public void RegisterWritesTheCodesLicenceOntoTheDongle()
        {
            TestDongle dog = PlugSuperDog(SuperDogRecord(Number, 1, 24, 1, 1));

            Assert.Equal(RegisterResult.RegisterOk, CRegister.Register(RegisterCode(Number, 3, 26, 6, 30)));

            byte[] expected = SuperDogRecord(Number, 3, 26, 6, 30);
            Assert.Equal(expected, dog.Memory.Take(16));
            Assert.True(CRegister.CheckDog(new DateTime(2026, 6, 30)));
            Assert.False(CRegister.CheckDog(new DateTime(2026, 7, 1)));
        }

        [Fact]
        public void RegisterRefusesCodesThatDoNotFit()
        {
            TestDongle dog = PlugSuperDog(SuperDogRecord(Number, 1, 26, 6, 30));
            string code = RegisterCode(Number, 1, 27, 1, 1);

            Assert.Equal(RegisterResult.RegisterNumErr, CRegister.Register(code.Substring(1)));
            // One character changed, or a code made for another dongle: the checksum fails.
            Assert.Equal(RegisterResult.RegisterNoVerify, CRegister.Register((code[0] == '0' ? "1" : "0") + code.Substring(1)));
            Assert.Equal(RegisterResult.RegisterNoVerify, CRegister.Register(RegisterCode(Number + 1, 1, 27, 1, 1)));
            // A date earlier than the one on the dongle.
            Assert.Equal(RegisterResult.RegisterTimeOut, CRegister.Register(RegisterCode(Number, 1, 25, 1, 1)));
            Assert.Equal(SuperDogRecord(Number, 1, 26, 6, 30), dog.Memory.Take(16));
        }

        [Fact]
        public void GrandDogRecordIsDecodedForTheDateAndItems()
        {
            TestDongle dog = PlugGrandDog(Number, HardwareId);
            Array.Copy(GrandDogRecord(Number, HardwareId, 1, 0x05, 25, 6, 30), 0, dog.Memory, 50, 16);

            Assert.True(CRegister.CheckDog(new DateTime(2025, 6, 30)));
            Assert.False(CRegister.CheckDog(new DateTime(2025, 7, 1)));
            Assert.True(CRegister.CheckDog(0));
            Assert.False(CRegister.CheckDog(1));
            Assert.True(CRegister.CheckDog(2));
            Assert.False(CRegister.IsNoLimit());
            // The date separators come from the hidden string table, which gives no text.
            Assert.Equal("2025630", CRegister.GetLimitTime());

            string msg = "";
            Assert.True(HiMaxSys.CurrentDog.CheckFunction(FunctionItem.MapENC, ref msg));
            Assert.False(HiMaxSys.CurrentDog.CheckDog(new DateTime(2025, 7, 1), ref msg));
            Assert.Equal((int)Number, HiMaxSys.CurrentDog.DogNumber);
        }

        [Fact]
        public void GrandDogRecordThatDoesNotDecodeRefuses()
        {
            TestDongle dog = PlugGrandDog(Number, HardwareId);
            // Another software's record, and a record made with another hardware id.
            Array.Copy(GrandDogRecord(Number, HardwareId, 2, 0xFF, 30, 1, 1), 0, dog.Memory, 50, 16);
            Assert.False(CRegister.CheckDog(new DateTime(2001, 1, 1)));
            Array.Copy(GrandDogRecord(Number, HardwareId + 1, 1, 0xFF, 30, 1, 1), 0, dog.Memory, 50, 16);
            Assert.False(CRegister.CheckDog(new DateTime(2001, 1, 1)));
            Assert.False(CRegister.CheckDog(0));
            Assert.True(CRegister.CheckDog());
        }

        [Fact]
        public void YearByte45OrMoreMeansNoExpiry()
        {
            TestDongle dog = PlugGrandDog(Number, HardwareId);
            Array.Copy(GrandDogRecord(Number, HardwareId, 1, 0x01, 60, 0, 0), 0, dog.Memory, 50, 16);

            Assert.True(CRegister.IsNoLimit());
            Assert.True(CRegister.CheckDog(new DateTime(2044, 12, 31)));
        }

        [Fact]
        public void TrialCountIsReadAndReducedOnTheGrandDog()
        {
            TestDongle dog = PlugGrandDog(Number, HardwareId);
            dog.Memory[66] = 2;

            Assert.Equal(2, CRegister.GetTrialNum());
            Assert.True(CRegister.ReduceTrialNum());
            Assert.True(CRegister.ReduceTrialNum());
            Assert.Equal(0, CRegister.GetTrialNum());
            Assert.False(CRegister.ReduceTrialNum());
            // More than 6000 means the file does not fit: no trials.
            dog.Memory[66] = 0x71;
            dog.Memory[67] = 0x17;
            Assert.Equal(0, CRegister.GetTrialNum());
        }

        [Fact]
        public void RegisterOnTheGrandDogAddsTrialsForTheDaysGained()
        {
            TestDongle dog = PlugGrandDog(Number, HardwareId);
            Array.Copy(GrandDogRecord(Number, HardwareId, 1, 0x01, 25, 1, 1), 0, dog.Memory, 50, 16);

            Assert.Equal(RegisterResult.RegisterOk, CRegister.Register(RegisterCode(Number, 1, 25, 1, 11)));

            Assert.Equal(4800, CRegister.GetTrialNum());
            Assert.True(CRegister.CheckDog(new DateTime(2025, 1, 11)));
            Assert.False(CRegister.CheckDog(new DateTime(2025, 1, 12)));
        }

        [Fact]
        public void DogInfoReadsTypeFunctionsAndDeadline()
        {
            TestDongle dog = PlugGrandDog(0xA1B2, HardwareId);
            Array.Copy(GrandDogRecord(0xA1B2, HardwareId, (byte)DogType.MultiSurvey, 5, 27, 3, 4), 0, dog.Memory, 50, 16);

            DogInfo info = new DogInfo();
            Assert.True(info.ReadDogInfo());
            Assert.Equal("0000A1B2", info.DogNumber);
            Assert.Equal(DogType.MultiSurvey, info.SoftType);
            Assert.Equal(new[] { 2, 0 }, info.Functions);
            Assert.Equal(new DateTime(2027, 3, 4), info.DeadLine);

            Array.Copy(GrandDogRecord(0xA1B2, HardwareId, (byte)DogType.SingleSurver, 1, 45, 1, 1), 0, dog.Memory, 50, 16);
            Assert.True(info.ReadDogInfo());
            Assert.Equal(new DateTime(4096, 12, 12), info.DeadLine);

            TestDongle.PluggedGrandDog = null;
            Assert.False(new DogInfo().ReadDogInfo());
        }
    }
}
