using System.IO;
using System.Linq;
using System.Windows.Forms;
using ChartENC;
using Collector;
using Mariner;
using Parts.Tests.UIComponents;
using Xunit;

namespace Parts.Tests.ChartENC
{
    public class ChartImportTests : ChartLibrary
    {
        static readonly byte[] CellKey = { 0xC1, 0xCB, 0x51, 0x8E, 0x9C };

        /// <summary>An S-63 exchange set of one cell and its first update, enciphered with CellKey.</summary>
        string ExchangeSet()
        {
            string root = Temp.File("V01X01/ENC_ROOT");
            Directory.CreateDirectory(Path.Combine(root, "GB5X01SW"));
            S57Files.Cell(Temp.File("GB5X01SW.000"), "2", "0", "20240101", "20240101", 540, 22000, 50.1, -1.5, 50.4, -1.1);
            S57Files.Cell(Temp.File("GB5X01SW.001"), "2", "1", "20240101", "20240301", 540, 22000, 50.1, -1.5, 50.4, -1.1);
            EncipherCell(Temp.File("GB5X01SW.000"), Path.Combine(root, "GB5X01SW", "GB5X01SW.000"), CellKey);
            EncipherCell(Temp.File("GB5X01SW.001"), Path.Combine(root, "GB5X01SW", "GB5X01SW.001"), CellKey);
            S57Files.Catalogue(Path.Combine(root, "CATALOG.031"), "GB5X01SW\\GB5X01SW.001", "BIN", "GB5X01SW\\GB5X01SW.000", "BIN", "README.TXT", "ASC");
            return Temp.Path;
        }

        S63Form OpenS63(MapManager manager, string permit, string exchangeSet)
        {
            File.WriteAllLines(Temp.File("PERMIT.TXT"), new[] { ":DATE 20240101 12:00", ":VERSION 2", ":ENC", permit + ",0,2,GB,", ":ECS" });
            S63Form form = new S63Form(manager);
            form.Show();
            Files.Enqueue(Temp.File("PERMIT.TXT"));
            Field<Button>(form, "bt_selKey").PerformClick();
            Field<FolderBrowserDialog>(form, "folderBrowserDialog").SelectedPath = exchangeSet;
            Field<Button>(form, "bt_selDir").PerformClick();
            return form;
        }

        [Fact]
        public void S63FormImportsThePermitsAndInstallsTheExchangeSet()
        {
            MapManager manager = Open();
            S63Form form = OpenS63(manager, Permit("GB5X01SW", CellKey, HardwareId), ExchangeSet());
            Assert.Empty(Messages);
            Assert.Equal(Temp.Path, Field<TextBox>(form, "textBoxSetupDirectory").Text);

            Button run = Field<Button>(form, "bt_run");
            run.PerformClick();
            TextBox log = Field<TextBox>(form, "textBoxProcessLog");
            Assert.True(UiDriver.WaitFor(() => log.Text.Contains("1 installed") && run.Text == "Run"));

            MapInfo chart = Assert.Single(manager.MapsInformation);
            Assert.Equal("GB5X01SW", chart.MapName);
            Assert.Equal("1", chart.UpdateNumber);
            Assert.Equal(-1.5, chart.ShowRect.ToWest, 6);
            Assert.Equal(File.ReadAllBytes(Temp.File("GB5X01SW.001")), File.ReadAllBytes(Temp.File("ENC/GB5X01SW/GB5X01SW.001")));
            // The window closes once the installation is over.
            form.Close();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void S63FormRefusesAPermitMadeForAnotherSystem()
        {
            MapManager manager = Open();
            S63Form form = OpenS63(manager, Permit("GB5X01SW", CellKey, global::System.Text.Encoding.ASCII.GetBytes("12349")), ExchangeSet());
            Assert.Single(Messages);
            Assert.EndsWith(global::ChartENC.Properties.Resources.MsgFailureImportKey, Messages[0]);

            // Without the cell's key the enciphered cells can't be read: nothing is installed.
            Field<Button>(form, "bt_run").PerformClick();
            TextBox log = Field<TextBox>(form, "textBoxProcessLog");
            Assert.True(UiDriver.WaitFor(() => log.Text.Contains("0 installed, 1 failed")));
            Assert.Empty(manager.MapsInformation);
            form.Close();
        }

        [Fact]
        public void CJ63FormListsTheChartsWithAnUpdateOnTheService()
        {
            MapManager manager = Open();
            S57Files.Cell(Temp.File("GB5X01SW.000"), "2", "0", "20240101", "20240101", 540, 22000, 50.1, -1.5, 50.4, -1.1);
            S57Files.Cell(Temp.File("GB5X01NW.000"), "3", "0", "20240101", "20240101", 540, 22000, 50.4, -1.5, 50.7, -1.1);
            Install(manager, Temp.File("GB5X01SW.000"));
            Install(manager, Temp.File("GB5X01NW.000"));
            Directory.CreateDirectory(Temp.File("service"));
            File.WriteAllLines(Temp.File("service/Catalog.txt"), new[]
            {
                "GB5X01SW,Solent,2,1,20240101,20240301,1.0",
                "GB5X01NW,Southampton,3,0,20240101,20240101,1.0",
                "GB5X01NE,Portsmouth,1,4,20230101,20240201,1.0",
            });
            using (MapUpdateService.MapUpdateServer server = new MapUpdateService.MapUpdateServer(Temp.File("service")))
            {
                string saved = WebServiceClient.ServiceUrl;
                WebServiceClient.ServiceUrl = server.Url;
                try
                {
                    CJ63Form form = new CJ63Form(manager);
                    form.Show();
                    Field<Button>(form, "checkButton").PerformClick();
                    ListView list = Field<ListView>(form, "listView1");
                    Assert.True(UiDriver.WaitFor(() => list.Items.Count > 0 && Field<Button>(form, "updateButton").Enabled));
                    Assert.Empty(Messages);

                    // The installed chart at an older update and the chart not installed; not the one up to date.
                    Assert.Equal(new[] { "GB5X01SW Solent 2 1", "GB5X01NE Portsmouth 1 4" },
                        list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems[0].Text, i.SubItems[1].Text, i.SubItems[3].Text, i.SubItems[4].Text)));
                    form.Close();
                }
                finally
                {
                    WebServiceClient.ServiceUrl = saved;
                }
            }
        }
    }
}
