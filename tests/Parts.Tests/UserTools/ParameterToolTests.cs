using System;
using System.IO;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CoordLib;
using UserTools;
using Xunit;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.UserTools
{
    /// <summary>
    /// The parameter tools (seven/four parameters, height fitting) on control points made from a known
    /// transformation: their Calc button computes, OK in the result window applies the parameters to the
    /// project's coordinate system, which then converts like the known transformation.
    /// </summary>
    public class ParameterToolTests : IDisposable
    {
        private readonly TempFolder folder = new TempFolder();
        private readonly PointFiles pointFiles = new PointFiles();
        private readonly CoordConvert coord = NewProjectCoord();

        public ParameterToolTests()
        {
            pointFiles.DataPath = folder.Path + Path.DirectorySeparatorChar;
            pointFiles.Load();
        }

        public void Dispose()
        {
            folder.Dispose();
        }

        private static void AssertSameConversion(QUADATIADatumPar truth, QUADATIATempPar tempPar)
        {
            double B, L, H, x = 0, y = 0, h = 0, x1 = 0, y1 = 0, h1 = 0;
            Position(11, out B, out L, out H);
            Coord.BLHtoxyh(truth, tempPar, B, L, H, ref x, ref y, ref h);
            HiMaxSys.CurrentCoord.BLHtoxyh(B * 180 / Math.PI, L * 180 / Math.PI, H, ref x1, ref y1, ref h1);
            Assert.Equal(x, x1, 3);
            Assert.Equal(y, y1, 3);
            Assert.Equal(h, h1, 3);
        }

        private DataStruct.CalcSevenPoint[] SevenPoints(QUADATIADatumPar truth, int count)
        {
            DataStruct.CalcSevenPoint[] points = new DataStruct.CalcSevenPoint[count];
            for (int i = 0; i < count; i++)
            {
                QUADATIACalusSeven p = default(QUADATIACalusSeven);
                Position(i, out p.B, out p.L, out p.H);
                Coord.BLHtoxyh(truth, coord.TempPar, p.B, p.L, p.H, ref p.x, ref p.y, ref p.h);
                points[i] = new DataStruct.CalcSevenPoint { Name = "P" + i, IsChecked = true, CalusSeven = p };
            }
            return points;
        }

        private CalcSeven OpenCalcSeven(DataStruct.CalcSevenPoint[] points, int method)
        {
            pointFiles.SetSevenData(points);
            CalcSeven form = new CalcSeven(pointFiles);
            form.Show();
            Field<ComboBox>(form, "comboConvertArith").SelectedIndex = method;
            return form;
        }

        [Theory]
        [InlineData(0, Coord.ConvertEnum.Seven)]
        [InlineData(2, Coord.ConvertEnum.OneStep)]
        public void CalcSevenFindsTheSevenParametersAndKeepsItsPoints(int listIndex, Coord.ConvertEnum method)
        {
            QUADATIADatumPar truth = coord.DatumPar.Clone();
            truth.ConvertModel = (int)method;
            truth.SPs = new QUADATIASevenPar { DX = -15.2, DY = 130.4, DZ = 50.1, K = 1 + 3.2e-6, sWX = 1.2, sWY = -0.8, sWZ = 2.5 };
            CalcSeven form = OpenCalcSeven(SevenPoints(truth, 5), listIndex);

            AnswerOk<CalcSevenResult>();
            Click(form, "buttonCalc");

            QUADATIASevenPar found = HiMaxSys.CurrentCoord.DatumPar.SPs;
            Assert.Equal((int)method, HiMaxSys.CurrentCoord.DatumPar.ConvertModel);
            Assert.Equal(-15.2, found.DX, 3);
            Assert.Equal(2.5, found.sWZ, 3);
            Assert.Equal(1 + 3.2e-6, found.K, 9);
            AssertSameConversion(truth, coord.TempPar);

            // Closing writes the list, unticked points included, to SevenPoints.prm.
            Field<ListView>(form, "listPoints").Items[4].Checked = false;
            form.Close();
            PointFiles reread = new PointFiles { DataPath = pointFiles.DataPath };
            reread.Load();
            Assert.Equal(5, reread.SevenPointList.Length);
            Assert.False(reread.SevenPointList[4].IsChecked);
            Assert.Equal(pointFiles.SevenPointList[2].CalusSeven.x, reread.SevenPointList[2].CalusSeven.x, 6);
        }

        [Fact]
        public void CalcSevenThreeParametersUseOnePoint()
        {
            QUADATIADatumPar truth = coord.DatumPar.Clone();
            truth.ConvertModel = (int)Coord.ConvertEnum.Three;
            truth.SPs = new QUADATIASevenPar { DX = -12.5, DY = 118.25, DZ = 47.75 };
            CalcSeven form = OpenCalcSeven(SevenPoints(truth, 1), 1);

            AnswerOk<CalcSevenResult>();
            Click(form, "buttonCalc");

            Assert.Equal((int)Coord.ConvertEnum.Three, HiMaxSys.CurrentCoord.DatumPar.ConvertModel);
            AssertSameConversion(truth, coord.TempPar);
            form.Close();
        }

        [Fact]
        public void CalcSevenFourParametersWithSurfaceFittingNeedSixPoints()
        {
            QUADATIADatumPar truth = coord.DatumPar.Clone();
            truth.PaneModel = (int)Coord.PaneEnum.FourPara;
            truth.FPs = new QUADATIAFourPar { DX = 120.5, DY = -80.25, T = 0.0004, K = 1.00002 };
            truth.HeightModel = 1;
            truth.HFixModel = (int)Coord.HFixEnum.Surface;
            truth.HPs = new ZHDHFixPar { A = 12.3, B = 2e-5, C = -3e-5, D = 1e-10, E = -2e-10, F = 5e-11, X0 = 3370000, Y0 = 480000 };
            CalcSeven form = OpenCalcSeven(SevenPoints(truth, 5), 3);
            Field<ComboBox>(form, "comboHFixArith").SelectedIndex = 2;

            // Five ticked points are too few for a surface: the tool says so and changes nothing.
            AnswerMessageBox();
            Click(form, "buttonCalc");
            Assert.Equal(0, HiMaxSys.CurrentCoord.DatumPar.HeightModel);
            form.Close();

            form = OpenCalcSeven(SevenPoints(truth, 8), 3);
            Field<ComboBox>(form, "comboHFixArith").SelectedIndex = 2;
            AnswerOk<CalcFourResult>();
            Click(form, "buttonCalc");

            Assert.Equal((int)Coord.HFixEnum.Surface, HiMaxSys.CurrentCoord.DatumPar.HFixModel);
            AssertSameConversion(truth, coord.TempPar);
            form.Close();
        }

        [Fact]
        public void CalcFourFindsThePlaneParameters()
        {
            QUADATIAFourPar truth = new QUADATIAFourPar { DX = -350.5, DY = 240.25, T = -0.0012, K = 0.99997 };
            DataStruct.CalcFourPoint[] points = new DataStruct.CalcFourPoint[4];
            for (int i = 0; i < points.Length; i++)
            {
                QUADATIACalusFour p = new QUADATIACalusFour { SX = 3350000 + 1500 * i, SY = 470000 + 2100 * (i % 3) };
                p.DX = p.SX;
                p.DY = p.SY;
                Coord.xtox(truth, ref p.DX, ref p.DY);
                points[i] = new DataStruct.CalcFourPoint { Name = "F" + i, IsChecked = true, CalusFour = p };
            }
            pointFiles.SetFourData(points);
            CalcFour form = new CalcFour(pointFiles);
            form.Show();

            AnswerOk<CalcFourResult>();
            Click(form, "calculateButton");

            QUADATIAFourPar found = HiMaxSys.CurrentCoord.DatumPar.FPs;
            Assert.Equal((int)Coord.PaneEnum.FourPara, HiMaxSys.CurrentCoord.DatumPar.PaneModel);
            Assert.Equal(truth.DX, found.DX, 4);
            Assert.Equal(truth.DY, found.DY, 4);
            Assert.Equal(truth.T, found.T, 10);
            Assert.Equal(truth.K, found.K, 10);
            // Closing writes the points, also when their file has gone meanwhile.
            File.Delete(pointFiles.DataPath + PointFiles.fourName);
            form.Close();
            PointFiles reread = new PointFiles { DataPath = pointFiles.DataPath };
            reread.Load();
            Assert.Equal(4, reread.FourPointList.Length);
        }

        [Fact]
        public void CalcHFixFitsTheHeightSurface()
        {
            ZHDHFixPar truth = new ZHDHFixPar { A = -8.5, B = 4e-5, C = 1e-5, D = -3e-10, E = 2e-10, F = 1e-10, X0 = 3360000, Y0 = 490000 };
            DataStruct.CalcHFixPoint[] points = new DataStruct.CalcHFixPoint[7];
            for (int i = 0; i < points.Length; i++)
            {
                QUADATIACalusH p = new QUADATIACalusH { X = 3355000 + 1700 * i + 900 * (i * i % 5), Y = 482000 + 2300 * (i * 3 % 7), H = 20 + i };
                p.Z = p.H + Coord.HFixCalus(Coord.HFixEnum.Surface, truth, p.X, p.Y);
                points[i] = new DataStruct.CalcHFixPoint { Name = "H" + i, IsChecked = true, CalusHFix = p };
            }
            pointFiles.SetHFixData(points);
            CalcHFix form = new CalcHFix(pointFiles);
            form.Show();
            Field<ComboBox>(form, "comb_CalcType").SelectedIndex = 2;

            AnswerOk<CalcHFixResult>();
            Click(form, "btn_CalcHFix");

            QUADATIADatumPar found = HiMaxSys.CurrentCoord.DatumPar;
            Assert.Equal(1, found.HeightModel);
            Assert.Equal((int)Coord.HFixEnum.Surface, found.HFixModel);
            Assert.Equal(Coord.HFixCalus(Coord.HFixEnum.Surface, truth, 3363000, 487000), Coord.HFixCalus(Coord.HFixEnum.Surface, found.HPs, 3363000, 487000), 6);
            File.Delete(pointFiles.DataPath + PointFiles.hfixNmae);
            form.Close();
            PointFiles reread = new PointFiles { DataPath = pointFiles.DataPath };
            reread.Load();
            Assert.Equal(7, reread.HFixPointList.Length);
        }
    }
}
