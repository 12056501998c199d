using System.IO;
using System.Linq;
using System.Windows.Forms;
using ChartENC;
using Collector;
using Mariner;
using Parts.Tests.Licence;
using Parts.Tests.UIComponents;
using RegisterRelateLib;
using Xunit;

namespace Parts.Tests.ChartENC
{
    public class ChartFormTests : ChartLibrary
    {
        const uint DogNumber = 20230517, DogHardwareId = 12345678;

        public override void Dispose()
        {
            TestDongle.PluggedGrandDog = null;
            base.Dispose();
        }

        /// <summary>The chart manager window behind a dongle licensing the chart function without expiry.</summary>
        ChartForm OpenLicensed()
        {
            TestDongle dog = DongleRecords.PlugGrandDog(DogNumber, DogHardwareId);
            DongleRecords.GrandDogRecord(DogNumber, DogHardwareId, 1, 0x01, 60, 1, 1).CopyTo(dog.Memory, 50);
            ChartForm form = new ChartForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ChartFormSaysTheLicenceIsMissingAndGoesNoFurther()
        {
            ChartForm form = new ChartForm();
            form.Show();
            Application.DoEvents();

            string message = "";
            HCollector.DataSturct.HiMaxSys.CurrentDog.CheckFunction(HCollector.FunctionClass.FunctionItem.MapENC, ref message);
            Assert.Equal(new[] { message }, Messages);
            Assert.True(form.IsDisposed);
            Assert.Null(Field<Form>(form, "m_SubForm"));
        }

        [Fact]
        public void ChartListListsRenamesHidesShowsAndDeletesTheInstalledCharts()
        {
            S57Files.Cell(Temp.File("GB5X01SW.000"), "2", "0", "20240101", "20240101", 540, 22000, 50.1, -1.5, 50.4, -1.1);
            S57Files.Cell(Temp.File("GB5X01SW.001"), "2", "1", "20240101", "20240301", 540, 22000, 50.1, -1.5, 50.4, -1.1);
            S57Files.Cell(Temp.File("GB5X01NW.000"), "3", "0", "20230101", "20230101", 540, 45000, 50.4, -1.5, 50.7, -1.1);
            MapManager setup = Open();
            Install(setup, Temp.File("GB5X01SW.000"), Temp.File("GB5X01SW.001"));
            Install(setup, Temp.File("GB5X01NW.000"));

            ChartForm form = OpenLicensed();
            ChartListForm charts = Assert.IsType<ChartListForm>(Field<Form>(form, "m_SubForm"));
            ListView list = Field<ListView>(charts, "listView");
            Assert.Equal(new[] { "GB5X01SW|GB5X01SW|22000|20240101|2|1|20240301|540", "GB5X01NW|GB5X01NW|45000|20230101|3|0|20230101|540" },
                list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));

            // Rename: a click on the title cell opens its editor; Enter keeps the new title.
            global::System.Drawing.Rectangle title = list.Items[0].SubItems[1].Bounds;
            UiDriver.Click(list, title.X + 5, title.Y + 3);
            TextBox editor = list.Controls.OfType<TextBox>().Single();
            editor.Text = "Solent";
            UiDriver.Send(editor, UiDriver.WM_KEYDOWN, (int)Keys.Enter);
            Assert.Equal(new[] { "Solent", "GB5X01NW" }, Open().MapsInformation.Select(m => m.MapName));

            // Hide and show the checked charts; the view is handed the library each time.
            MapManager manager = Field<MapManager>(form, "m_MapManager");
            MapInfo[] shown = null;
            manager.MapLibChangedEvent += maps => shown = maps;
            list.Items[1].Checked = true;
            Field<Button>(charts, "removeAllButton").PerformClick();
            Assert.Equal(new[] { true, false }, Open().MapsInformation.Select(m => m.IsShow));
            Assert.Equal(new[] { true, false }, shown.Select(m => m.IsShow));
            Assert.Equal(1, list.Items[1].ImageIndex);
            Field<Button>(charts, "selectAllButton").PerformClick();
            Assert.True(Open().MapsInformation.All(m => m.IsShow));

            // Go to the selected chart: its centre at its scale.
            PointXY centre = default(PointXY);
            int scale = 0;
            manager.ViewToChangedEvent += (pos, s) => { centre = pos; scale = s; };
            list.Items[1].Selected = true;
            Field<Button>(charts, "showPositionButton").PerformClick();
            Assert.Equal(45000, scale);
            Assert.Equal(50.55, centre.dNorth, 6);
            Assert.Equal(-1.3, centre.dEast, 6);

            // Delete the checked chart once the user says yes; its files go too.
            MessageAnswer = DialogResult.Yes;
            Field<Button>(charts, "deleteButton").PerformClick();
            Assert.Single(Messages);
            Assert.Equal(new[] { "Solent" }, Open().MapsInformation.Select(m => m.MapName));
            Assert.Equal(new[] { "GB5X01SW" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.False(Directory.Exists(Temp.File("ENC/GB5X01NW")));
            form.Close();
        }

        [Fact]
        public void ChartFormOpensTheImportChosen()
        {
            ChartForm form = OpenLicensed();
            TabControl tabs = Field<TabControl>(form, "tabControl");
            tabs.SelectedIndex = 1;
            Assert.IsType<S63Form>(Field<Form>(form, "m_SubForm"));
            Field<RadioButton>(form, "radioButton_CJ63").Checked = true;
            Form import = Field<Form>(form, "m_SubForm");
            Assert.IsType<CJ63Form>(import);
            Assert.Same(Field<Panel>(form, "panel1"), import.Parent);
            tabs.SelectedIndex = 0;
            Assert.IsType<ChartListForm>(Field<Form>(form, "m_SubForm"));
            Assert.True(import.IsDisposed);
            form.Close();
            Assert.True(form.IsDisposed);
        }
    }
}
