using System;
using System.Linq;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;
using Xunit;

namespace Parts.Tests.SounerDataIO
{
    /// <summary>
    /// Wave records as a sounder gives them, and the dialogs a sounder window's job opens.
    /// </summary>
    internal static class Waves
    {
        public static readonly DateTime Start = new DateTime(2024, 5, 6, 7, 8, 9, 120);

        /// <summary>Record i: one second after record i-1, a mark point every fourth record from the fourth.</summary>
        public static WaveData Make(int i)
        {
            return new WaveData
            {
                Time = Start.AddSeconds(i),
                DataType = i % 2 == 0 ? WaveDataType.High : WaveDataType.Low,
                DepthValid = i % 5 != 0,
                DepthOutput = 1200 + 10 * i,
                ElementList = Enumerable.Range(0, 20).Select(k => new WaveDataElement { Depth = 1000 + 20 * k + i, Hardness = (k * 3 + i) % 64 + 1 }).ToArray(),
                Gate = new Range(1100 + i, 1300 + i),
                Threshold = 1 + i % 10,
                Power = 1 + i % 15,
                Gain = i % 60,
                Pulse = i % 7,
                Heave = i - 10,
                SoundVelocity = 1480 + i,
                Draft = 50,
                IsMarkPoint = i % 4 == 3,
                PositionBLH = new PointBLH(30.5 + i * 1e-5, 114.25 + i * 1e-5, 12.5f),
                RecordNumber = i,
            };
        }

        /// <summary>The fields a record file keeps (the mark number, whose reading is switched by a hidden table, aside).</summary>
        public static void AssertSame(WaveData expected, WaveData actual)
        {
            Assert.Equal(expected.Time, actual.Time);
            Assert.Equal(expected.DataType, actual.DataType);
            Assert.Equal(expected.DepthValid, actual.DepthValid);
            Assert.Equal(expected.DepthOutput, actual.DepthOutput);
            Assert.Equal(expected.ElementList, actual.ElementList);
            Assert.Equal(expected.Gate, actual.Gate);
            Assert.Equal(new[] { expected.Threshold, expected.Power, expected.Gain, expected.Pulse, expected.Heave, expected.Draft },
                new[] { actual.Threshold, actual.Power, actual.Gain, actual.Pulse, actual.Heave, actual.Draft });
            Assert.Equal(expected.SoundVelocity, actual.SoundVelocity);
            Assert.Equal(expected.IsMarkPoint, actual.IsMarkPoint);
            Assert.Equal(expected.PositionBLH, actual.PositionBLH);
            Assert.Equal(expected.RecordNumber, actual.RecordNumber);
        }

        /// <summary>Runs act on the next window of type T once it shows (a modal dialog included).</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            UIComponents.UiDriver.WhenShown(act);
        }
    }
}
