using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Parts.Tests.SounderMain;
using Parts.Tests.UIComponents;
using Parts.Tests.UserTools;
using QUADATIA.TalsaTec.SounderCollection;
using RendaTo;
using SounderGraph._1.WaveImage;
using Xunit;

namespace Parts.Tests.RendaTo
{
    public class PrintTests
    {
        // The USB printer's device as the WMI stand-in names it, in the working folder: a FIFO the test
        // reads plays the printer.
        private const string Device = "USB#ROOT_HUB#0#{a5dcbf10-6530-11d2-901f-00c04fb951ed}";

        [Fact]
        public void ThePrintWindowsCommandsPrintTheEchogramAsRowsOnTheUsbPrinter()
        {
            string device = Path.Combine(Environment.CurrentDirectory, Device);
            Process.Start("mkfifo", "'" + device + "'").WaitForExit();
            List<byte> printed = new List<byte>();
            Thread printer = new Thread(() =>
            {
                using (FileStream stream = new FileStream(device, FileMode.Open, FileAccess.Read))
                {
                    byte[] buffer = new byte[4096];
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                        lock (printed)
                            printed.AddRange(buffer.Take(count));
                }
            });
            printer.IsBackground = true;
            printer.Start();
            try
            {
                using (Form container = new Form())
                using (SounderWindow w = new SounderWindow(SounderModle.Hydrography))
                {
                    // The print window opens inside the survey program's container.
                    container.Show();
                    w.Form.ContainerHandle = container.Handle;
                    w.Field<ToolStripButton>("gpsButton").PerformClick();
                    PrintForm print = w.Field<PrintForm>("printForm");
                    ToolHelpers.Click(print, "btnConnect");
                    ToolHelpers.Click(print, "btnPrint");
                    w.SendPings(10, withLow: false);
                    Assert.True(UiDriver.WaitFor(() => { lock (printed) return printed.Count >= 8 * 420; }));
                    ToolHelpers.Click(print, "btnPrint");
                    ToolHelpers.Click(print, "btnDisconnect");
                    Assert.True(printer.Join(30000));

                    Assert.Equal(0, printed.Count % 420);
                    byte[][] rows = Enumerable.Range(0, printed.Count / 420).Select(i => printed.Skip(i * 420).Take(420).ToArray()).ToArray();
                    // The ruler's solid line, drawn at the first rows after printing started.
                    Assert.Contains(rows, row => row.Skip(10).Take(401).All(b => b == 0xFF));
                    // The echo at 301 (hundredths of a metre) of the pings' gathers, a dot across the 3200 dots of the ruler range.
                    Range ruler = w.Field<EchoDisplay>("echoDisplay").RulerRange;
                    double depth = 301 * SounderConfig.SounderSet.SounderVelocity / 1500.0 + (int)SounderConfig.SounderSet.Draft - (int)SounderConfig.SounderSet.Heave;
                    int dot = (int)((depth - ruler.Min) / (ruler.Max - ruler.Min) * 3200);
                    Assert.Contains(rows, row => (row[410 - dot / 8] & (1 << dot % 8)) != 0);
                    // The grid's heavy line at the top of the range (dots 0 to 2).
                    Assert.All(rows, row => Assert.Equal(0x07, row[410] & 0x07));
                }
            }
            finally
            {
                File.Delete(device);
            }
        }
    }
}
