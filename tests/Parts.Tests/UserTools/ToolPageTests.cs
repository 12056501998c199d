using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Parts.Tests.DeviceDriver;
using Parts.Tests.UIComponents;
using QUADATIA.CoordLib;
using UserTools;
using Xunit;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.UserTools
{
    /// <summary>The conversion pages of the user tools and the point move, driven through their buttons.</summary>
    public class ToolPageTests
    {
        private readonly CoordConvert coord = NewProjectCoord();

        public ToolPageTests()
        {
            HiMaxSys.ProjectTask = new HiMaxTask();
            coord.SetSevenParams(-15.2, 130.4, 50.1, 1.2, -0.8, 2.5, 1 + 3.2e-6);
        }

        private static double Shown(object form, string box)
        {
            return double.Parse(Field<NumericUpDown>(form, box).Text, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void CoordTransferConvertsOnePointBothWays()
        {
            double x = 0, y = 0, h = 0, X = 0, Y = 0, Z = 0;
            coord.BLHtoxyh(30.5, 114.3, 20, ref x, ref y, ref h);
            Coord.BtoX(6378137, 298.257223563, 30.5 * Math.PI / 180, 114.3 * Math.PI / 180, 20, ref X, ref Y, ref Z);
            using (CoordTransfer form = new CoordTransfer())
            {
                form.Show();
                Field<RadioButton>(form, "localProjectedRadio").PerformClick();
                Field<CoordTextBox>(form, "sourceLatitudeBox").Value = 30.5;
                Field<CoordTextBox>(form, "sourceLongitudeBox").Value = 114.3;
                Field<NumericUpDown>(form, "sourceHeightNumeric").Value = 20;
                Click(form, "toLocalButton");
                Assert.Equal(x, Shown(form, "localNorthNumeric"), 3);
                Assert.Equal(y, Shown(form, "localEastNumeric"), 3);
                Assert.Equal(h, Shown(form, "localHeightNumeric"), 3);
                // The same local point as earth-centred coordinates: a datum shift (metres) from the source's.
                // Windows reads a box's value from the text the code set; Mono only once the box is validated.
                foreach (string box in new[] { "localNorthNumeric", "localEastNumeric", "localHeightNumeric" })
                    Call(Field<NumericUpDown>(form, box), "ValidateEditText");
                Call(form, "LocalType_Click", Field<RadioButton>(form, "localCartesianRadio"), EventArgs.Empty);
                Assert.InRange(Shown(form, "localNorthNumeric"), X - 500, X + 500);
                Assert.InRange(Shown(form, "localHeightNumeric"), Z - 500, Z + 500);
                Call(form, "LocalType_Click", Field<RadioButton>(form, "localProjectedRadio"), EventArgs.Empty);

                // Back from the local point, shown as earth-centred coordinates. The radio button's handler
                // is called as Windows calls it: Mono checks the button before raising Click even with
                // AutoCheck off, and the handler then takes it as already selected.
                Call(form, "SourceType_Click", Field<RadioButton>(form, "sourceCartesianRadio"), EventArgs.Empty);
                Assert.Equal(X, Shown(form, "sourceNorthNumeric"), 3);
                Field<NumericUpDown>(form, "localNorthNumeric").Value = (decimal)x;
                Field<NumericUpDown>(form, "localEastNumeric").Value = (decimal)y;
                Field<NumericUpDown>(form, "localHeightNumeric").Value = (decimal)h;
                Field<NumericUpDown>(form, "sourceNorthNumeric").Value = 0;
                Click(form, "toSourceButton");
                Assert.Equal(X, Shown(form, "sourceNorthNumeric"), 3);
                Assert.Equal(Y, Shown(form, "sourceEastNumeric"), 3);
                Assert.Equal(Z, Shown(form, "sourceHeightNumeric"), 3);
            }
        }

        private static double Convert(UnitConversion form, int category, string from, string to, double value)
        {
            Field<ComboBox>(form, "Type_value").SelectedIndex = category;
            Field<ComboBox>(form, "From_value").SelectedItem = from;
            Field<ComboBox>(form, "To_value").SelectedItem = to;
            Field<NumericUpDown>(form, "SourceValue").Value = (decimal)value;
            Click(form, "Calculate");
            CoordTextBox coordBox = Field<CoordTextBox>(form, "ResultCoord");
            return coordBox.Visible ? coordBox.Value : (double)Field<NumericUpDown>(form, "ResultValue").Value;
        }

        [Fact]
        public void UnitConversionConvertsLengthSpeedAndAngle()
        {
            using (UnitConversion form = new UnitConversion())
            {
                form.Show();
                Assert.Equal(6561.679790, Convert(form, 0, "km", "ft", 2), 5);
                Assert.Equal(10, Convert(form, 1, "km/h", "m/s", 36), 6);
                Assert.Equal(19.4384, Convert(form, 1, "m/s", "kn", 10), 4);
                Assert.Equal(180, Convert(form, 2, "Radian", "Degree-minute-second", Math.PI), 4);
            }
        }

        private static string Gga(double latitude, double longitude, double height, int quality)
        {
            string Angle(double a, string format)
            {
                int d = (int)a;
                return d.ToString(format) + ((a - d) * 60).ToString("00.00000000", CultureInfo.InvariantCulture);
            }
            return Frames.Nmea("GPGGA,080000.00," + Angle(latitude, "00") + ",N," + Angle(longitude, "000") + ",E," + quality + ",12,0.8,"
                + height.ToString("0.000", CultureInfo.InvariantCulture) + ",M,0.000,M,1.0,0001");
        }

        /// <summary>
        /// Sends one fix and waits until the receiver has handed it on (to the form first, then to the count of
        /// fixes), before the next one replaces the receiver's position.
        /// </summary>
        private static void Send(PtyPair pty, string sentence, Func<int> fixes)
        {
            int before = fixes();
            pty.Send(Frames.Bytes(sentence));
            Assert.True(UiDriver.WaitFor(() => fixes() > before));
        }

        [Fact]
        public void CalcPointMoveAveragesGoodFixesAndSavesTheOffset()
        {
            using (TempFolder folder = new TempFolder())
            using (PtyPair pty = new PtyPair())
            {
                HiMaxSys.CurrentProjectPath = folder.File("survey.hmx");
                HiMaxSys.ProjectTask.BoatShape.AntennaHeight = 1.8;
                QuadatiaGpsEx gps = DeviceManager.OpenQuadatiaGps(new GpsDevice { PortName = pty.Device, BaudRate = 9600 }, QuadatiaCommunication.Serial);
                try
                {
                    using (CalcPointMove form = new CalcPointMove(gps))
                    {
                        form.Show();
                        Field<ComboBox>(form, "cbo_Status").SelectedIndex = 3;
                        Field<NumericUpDown>(form, "num_CurrentX").Value = 3375000;
                        Field<NumericUpDown>(form, "num_CurrentY").Value = 529000;
                        Field<NumericUpDown>(form, "num_CurrentH").Value = 10;
                        Click(form, "btn_DesignPoint");
                        int fixes = 0;
                        gps.DataAnalyzer.Msg.Position.GetNewData += p => Interlocked.Increment(ref fixes);
                        // Status 4 takes differential fixes only: the single fixes between them are left out.
                        double sumX = 0, sumY = 0, sumH = 0;
                        for (int i = 0; i < 10; i++)
                        {
                            double lat = 30.5 + i * 1e-6, lon = 114.3 - i * 2e-6, height = 25 + 0.01 * i, x = 0, y = 0, h = 0;
                            coord.BLHtoxyh(lat, lon, height, ref x, ref y, ref h);
                            sumX += x;
                            sumY += y;
                            sumH += h;
                            Send(pty, Gga(lat, lon, height, 2), () => Volatile.Read(ref fixes));
                            Send(pty, Gga(31, 115, 90, 1), () => Volatile.Read(ref fixes));
                        }
                        Assert.True(UiDriver.WaitFor(() => Field<Button>(form, "btn_Confirm").Enabled));

                        AnswerMessageBox();
                        Click(form, "btn_Confirm");

                        ProjectCoord offset = HiMaxSys.ProjectTask.ProjectCoord;
                        Assert.Equal(sumX / 10 - 3375000, offset.TruckX, 3);
                        Assert.Equal(sumY / 10 - 529000, offset.TruckY, 3);
                        Assert.Equal(sumH / 10 - 10 - 1.8, offset.TruckH, 3);
                        HiMaxTask saved = new HiMaxTask().CreateFromFile(HiMaxSys.CurrentProjectPath);
                        Assert.Equal(offset.TruckX, saved.ProjectCoord.TruckX, 6);
                    }
                }
                finally
                {
                    gps.Close();
                }
            }
        }
    }
}
