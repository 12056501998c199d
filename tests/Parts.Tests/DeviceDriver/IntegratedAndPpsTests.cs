using System;
using System.Collections.Concurrent;
using DeviceDriver;
using DeviceDriver.IntegratedDriver;
using DeviceDriver.PPS;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.DeviceDriver
{
    public class IntegratedAndPpsTests
    {
        [Fact]
        public void IntegratedUnitGivesItsSolution()
        {
            using (PtyPair pty = new PtyPair())
            {
                IntegratedDevice unit = DeviceManager.OpenIntegratedDevice(
                    new IntegratedDeviceConfig { PortName = pty.Device, BaudRate = 9600, DeviceType = IntegratedDeviceType.UINO30 });
                BlockingCollection<IntegratedInfo> got = new BlockingCollection<IntegratedInfo>();
                unit.DataAnalyzer.Msg.GetNewData += info => got.Add(info);
                try
                {
                    pty.Send(Frames.Bytes(Frames.Nmea("GINSSAG,2000,3600.5,31.5,121.25,10.5,0.1,0.2,0.3,1.5,-2.5,180.25,12,INSCNS,0,INSGV,INSIGV,INSSNV,1.0")));
                    IntegratedInfo solution;
                    Assert.True(got.TryTake(out solution, 30000));
                    Assert.Equal(new DateTime(2018, 5, 6, 1, 0, 0, 500), solution.Time);
                    Assert.Equal(31.5, solution.Latitude);
                    Assert.Equal(0.2, solution.Vn);
                    Assert.Equal(-2.5, solution.Pitch);
                    Assert.Equal(180.25, solution.Heading);
                    Assert.Equal(12, solution.Nsv);
                    Assert.Equal(IntegratedInfo.IntegratedQuality.Navigation, solution.GINSStatus);
                    Assert.Equal(IntegratedInfo.OdoStatus.True, solution.VodoStatus);
                }
                finally
                {
                    unit.Close();
                }
            }
        }

        [Fact]
        public void ZdaGivesThePulseTimeAndDropsABadChecksum()
        {
            using (PtyPair pty = new PtyPair())
            {
                PPSZDADevice zda = PPSZDAFactory.CreatePPSDevice(PPSType.ZDA, QuadatiaCommunication.SerialPort);
                zda.DeviceSetting = pty.Device + ":9600";
                BlockingCollection<DateTime> got = new BlockingCollection<DateTime>();
                zda.DataAnalyzer.Msg.GetNewData += info => got.Add(info.Time);
                Assert.True(zda.Open());
                try
                {
                    pty.Send(Frames.Bytes(Frames.Nmea("GPZDA,101010.00,14,06,2024,00,00").Replace("*", "1*")
                        + Frames.Nmea("GPZDA,123456.25,15,06,2024,00,00")));
                    DateTime time;
                    Assert.True(got.TryTake(out time, 30000));
                    Assert.Equal(new DateTime(2024, 6, 15, 12, 34, 56, 250), time);
                    Assert.True(zda.DataAnalyzer.Msg.Valid);
                }
                finally
                {
                    zda.Close();
                }
            }
        }

        [Fact]
        public void PosMvGroup7GivesThePulseTime()
        {
            using (PtyPair pty = new PtyPair())
            {
                PPSPulseDevice pulse = PPSPulseFactory.CreatePPSDevice(PPSType.ReachPro);
                pulse.DeviceSetting = pty.Device + ":9600";
                BlockingCollection<DateTime> got = new BlockingCollection<DateTime>();
                pulse.DataAnalyzer.Msg.GetPPSPulse = group => got.Add(pulse.DataAnalyzer.Msg.Time);
                Assert.True(pulse.Open());
                try
                {
                    // The record: "$", group 7 and "GRP", then the group from byte 6: the GPS seconds of the week
                    // as a double (216000.25, Tuesday noon) and the GPS week (2286); "$#" ends it.
                    byte[] record = new byte[52];
                    new byte[] { 0x24, 0x07, 0x00, 0x47, 0x52, 0x50 }.CopyTo(record, 0);
                    BitConverter.GetBytes(216000.25).CopyTo(record, 6);
                    BitConverter.GetBytes(2286u).CopyTo(record, 14);
                    record[50] = 0x24;
                    record[51] = 0x23;
                    pty.Send(record);
                    DateTime time;
                    Assert.True(got.TryTake(out time, 30000));
                    Assert.Equal(new DateTime(2023, 10, 31, 12, 0, 0, 250), time);
                }
                finally
                {
                    pulse.Close();
                }
            }
        }
    }
}
