using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HCollector.FunctionClass;
using Parts.Tests.UIComponents;
using Parts.Tests.UserTools;
using QUADATIA.TalsaTec.SounderCollection;
using SounerDataIO._1.DataRecord;
using SounerDataIO._3.Forms;
using XComponent.SliderBar;
using Xunit;

namespace Parts.Tests.SounerDataIO
{
    public class ReplayTests
    {
        private const int Count = 24;

        private static string Record(TempFolder folder)
        {
            string path = folder.File("L001.wav");
            SounderDataRecord record = new SounderDataRecord(path, OpenMode.Write);
            Assert.True(record.StartRecord());
            for (int i = 0; i < Count; i++)
            {
                Assert.True(record.AddRecord(Waves.Make(i)));
            }
            Assert.True(record.StopRecord());
            Assert.True(record.EndRecord());
            Assert.Equal(DataRecordStatus.End, record.Status);
            return path;
        }

        [Fact]
        public void RecordedWavesPlayBackEqualInTheReplayWindow()
        {
            using (TempFolder folder = new TempFolder())
            {
                string path = Record(folder);
                List<WaveData> played = new List<WaveData>();
                List<int> marks = new List<int>();
                DataIOForm form = new DataIOForm(path);
                form.PlayBackTick += (data, seek) => played.Add(data);
                form.MarkNumChanged += mark => marks.Add(mark);
                form.Show();
                try
                {
                    Label progress = form.Controls.OfType<Label>().Single();
                    Assert.True(UiDriver.WaitFor(() => progress.Text == "Finished"));
                    Assert.Equal(Count, played.Count);
                    for (int i = 0; i < Count; i++)
                    {
                        Waves.AssertSame(Waves.Make(i), played[i]);
                    }
                    // The first mark of the file is where playing started; the end puts the host back on mark 1.
                    Assert.Equal(new[] { 1, 1 }, marks);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void RangeChosenByMarkOrTimePlaysFromItsFirstToOnePastItsLastMark()
        {
            using (TempFolder folder = new TempFolder())
            {
                string path = Record(folder);
                List<int> played = new List<int>();
                List<int> marks = new List<int>();
                DataIOForm form = new DataIOForm(path);
                form.Show();
                try
                {
                    Label progress = form.Controls.OfType<Label>().Single();
                    Assert.True(UiDriver.WaitFor(() => progress.Text == "Finished"));
                    form.PlayBackTick += (data, seek) => played.Add(data.RecordNumber);
                    form.MarkNumChanged += mark => marks.Add(mark);

                    // Marks 2 to 4 by number: records 7 (mark 2) to 15 (mark 4) and the one after it.
                    Waves.WhenShown<PlayBackSetForm>(dialog =>
                    {
                        ToolHelpers.Field<RadioButton>(dialog, "PinRB").Checked = true;
                        Assert.Equal(new[] { "1", "6" }, new[] { ToolHelpers.Field<TextBox>(dialog, "StartPinTB").Text, ToolHelpers.Field<TextBox>(dialog, "EndPinTB").Text });
                        ToolHelpers.Field<TextBox>(dialog, "StartPinTB").Text = "2";
                        ToolHelpers.Field<TextBox>(dialog, "EndPinTB").Text = "4";
                        ToolHelpers.Click(dialog, "OKBtn");
                    });
                    ToolHelpers.Click(form, "PlayBackTypeBox");
                    Assert.True(UiDriver.WaitFor(() => progress.Text == "Finished" && played.Count > 0));
                    Assert.Equal(Enumerable.Range(7, 10), played);
                    Assert.Equal(2, marks.First());

                    // By time: from the time of record 10 to that of record 19, so marks 3 (record 11) to 5 (record 19).
                    played.Clear();
                    Waves.WhenShown<PlayBackSetForm>(dialog =>
                    {
                        ToolHelpers.Field<RadioButton>(dialog, "TimeRB").Checked = true;
                        ToolHelpers.Field<TextBox>(dialog, "StartPinTB").Text = HCollector.DataSturct.Units.ToDateTime(Waves.Make(10).Time);
                        ToolHelpers.Field<TextBox>(dialog, "EndPinTB").Text = HCollector.DataSturct.Units.ToDateTime(Waves.Make(19).Time);
                        ToolHelpers.Click(dialog, "OKBtn");
                    });
                    ToolHelpers.Click(form, "PlayBackTypeBox");
                    Assert.True(UiDriver.WaitFor(() => progress.Text == "Finished" && played.Count > 0));
                    Assert.Equal(Enumerable.Range(11, 10), played);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void SliderSeeksByPercentAndSpeedButtonsChangeTheRate()
        {
            using (TempFolder folder = new TempFolder())
            {
                string path = Record(folder);
                List<KeyValuePair<int, bool>> played = new List<KeyValuePair<int, bool>>();
                DataIOForm form = new DataIOForm(path);
                form.PlayBackTick += (data, seek) => played.Add(new KeyValuePair<int, bool>(data.RecordNumber, seek));
                form.Show();
                try
                {
                    Assert.True(UiDriver.WaitFor(() => played.Count > 0));
                    ToolHelpers.Click(form, "butPlay");
                    int before = played.Count;
                    Application.DoEvents();

                    // A press at the middle of the slider seeks to half of the file: record 12 plays next, flagged as a seek.
                    MACTrackBar slider = ToolHelpers.Field<MACTrackBar>(form, "trackBar1");
                    UiDriver.Click(slider, slider.Width / 2, slider.Height / 2);
                    Assert.Equal(50, slider.Value);
                    ToolHelpers.Click(form, "butPlay");
                    Assert.True(UiDriver.WaitFor(() => played.Count > before));
                    Assert.Equal(new KeyValuePair<int, bool>(12, true), played[before]);

                    // Faster halves the tick interval's factor step by step; the tool tips show the rate.
                    ToolTip tips = ToolHelpers.Field<ToolTip>(form, "toolTip2");
                    Button faster = ToolHelpers.Field<Button>(form, "butspeedup");
                    Assert.Equal("Faster x1", tips.GetToolTip(faster));
                    for (int i = 0; i < 5; i++)
                        ToolHelpers.Click(form, "butspeedup");
                    Assert.Equal("Faster x2", tips.GetToolTip(faster));
                    ToolHelpers.Click(form, "butspeed");
                    Assert.Equal("Faster x1.67", tips.GetToolTip(faster));
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
