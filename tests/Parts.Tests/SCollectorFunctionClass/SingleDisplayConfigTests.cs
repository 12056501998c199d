using System.Drawing;
using System.IO;
using SCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.SCollectorFunctionClass
{
    public class SingleDisplayConfigTests
    {
        /// <summary>
        /// The record-display section and key names come from the hidden string table, which gives no
        /// text: the save and the load run, but none of those values reaches the file, so a load gives
        /// their defaults. The base class's own settings (time zone ...) go through.
        /// </summary>
        [Fact]
        public void SaveAndLoadRunButHiddenKeysLeaveTheDefaults()
        {
            using (TempFolder dir = new TempFolder())
            {
                SingleDisplayConfig saved = new SingleDisplayConfig { displayFilePath = dir.File("display.ini") };
                Assert.False(saved.LoadParam());
                saved.TimeZone = 9.5;
                saved.RecordParam.MaxDepth = 55;
                saved.RecordParam.ColorMode = RecordColorMode.ColorTable;
                saved.RecordParam.ColorTable = new[] { new ColorTable { Min = 0, Max = 5, Color = Color.Red } };

                Assert.True(saved.SaveParam());
                Assert.True(File.Exists(saved.displayFilePath));

                SingleDisplayConfig loaded = new SingleDisplayConfig { displayFilePath = saved.displayFilePath };
                Assert.True(loaded.LoadParam());
                Assert.Equal(9.5, loaded.TimeZone);
                Assert.Equal(100.0, loaded.RecordParam.MaxDepth);
                Assert.Equal(20.0, loaded.RecordParam.DepthThreshold);
                Assert.Equal(RecordColorMode.Single, loaded.RecordParam.ColorMode);
                Assert.Equal(RecordDisplayType.Circle, loaded.RecordParam.Type);
                Assert.Equal(new[] { Color.Blue }, loaded.RecordParam.ColorsTemplate);
                Assert.Empty(loaded.RecordParam.ColorTable);
            }
        }
    }
}
