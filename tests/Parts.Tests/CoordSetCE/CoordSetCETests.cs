using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using Parts.Tests.UIComponents;
using Xunit;
using static Parts.Tests.TideCorrect.TideHelpers;
using CoordSetControl = QUADATIA.CoordSetCE.CoordSetCE;

namespace Parts.Tests.CoordSetCE
{
    public class CoordSetCETests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "coordsetce-" + Guid.NewGuid().ToString("N"));
        private readonly Form form = new Form();

        public CoordSetCETests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        private CoordSetControl Open()
        {
            CoordSetControl control = new CoordSetControl();
            control.GeoPath = dir;
            control.SysPath = dir;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return control;
        }

        private static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static string Text(QUADATIADatumPar par)
        {
            StringWriter w = new StringWriter();
            par.WriteDatumPar(w, null, true);
            return w.ToString();
        }

        [Fact]
        public void SystemLoadsShowsEditsAndSavedFileLoadsBackEqual()
        {
            QUADATIADatumPar par = new QUADATIADatumPar();
            par.SetLocalEllipsoidPar("Beijing-54");
            par.ProjModel = (int)Coord.ProjectionEnum.G_K带投影坐标系3度分带;
            par.PPs.Lo = 114 * Math.PI / 180;
            par.ConvertModel = (int)Coord.ConvertEnum.Seven;
            par.SPs.DX = -15.5;
            par.SPs.sWZ = 2.5;
            par.HeightModel = 1;
            par.HFixModel = (int)Coord.HFixEnum.Plane;
            par.HPs.A = 1.25;
            string path = Path.Combine(dir, "Port.dam");
            using (StreamWriter w = new StreamWriter(path))
            {
                par.WriteDatumPar(w, null, true);
                w.WriteLine("[船准点--1985年国家高程基准下的BM126之下的水尺面板高程值(m)]");
                w.WriteLine("1.5");
                w.WriteLine("-2.25");
                w.WriteLine("0.75");
            }

            CoordSetControl control = Open();
            Assert.True(control.LoadDamFile(path));
            Assert.True(control.ShowDatum());
            Assert.Equal("Port", Get<TextBox>(control, "txtDatumName").Text);
            Assert.Equal("Beijing-54", Get<ComboBox>(control, "cmbLocalEllipsoid").Text);
            Assert.Equal(par.ProjModel, Get<ComboBox>(control, "cmbProjection").SelectedIndex);
            Assert.Equal("-15.5", Get<Control>(control, "ctlSevenEditor").Controls["txtDX"].Text);
            Assert.Equal("1.25", Get<ListView>(control, "lvHeightPar").Items[0].SubItems[1].Text);
            Assert.Equal("-2.25", Get<TextBox>(control, "txtTruckDy").Text);

            // Edits: local ellipsoid, projection, the seven parameters' DX, the plane four parameters' DX
            // through the list's inline editor, height fitting by surface, the reference point.
            Get<ComboBox>(control, "cmbLocalEllipsoid").SelectedItem = "Xian-80";
            Get<ComboBox>(control, "cmbProjection").SelectedIndex = (int)Coord.ProjectionEnum.UTM;
            Get<TabControl>(control, "tabControl").SelectedIndex = 3;
            Application.DoEvents();
            Get<ComboBox>(control, "cmbPlaneMode").SelectedIndex = (int)Coord.PaneEnum.FourPara;
            ListView plane = Get<ListView>(control, "lvPlanePar");
            plane.Items[0].Selected = true;
            Get<TextBox>(control, "txtPlaneEdit").Text = "12.5";
            plane.Items[0].Selected = false;
            Get<Control>(control, "ctlSevenEditor").Controls["txtDX"].Text = "-16";
            Get<ComboBox>(control, "cmbHFix").SelectedIndex = (int)Coord.HFixEnum.Surface;
            Get<TextBox>(control, "txtTruckDx").Text = "3.5";
            Get<TextBox>(control, "txtDatumName").Text = "Edited";
            Assert.True(control.SaveDatumFromUI());
            Assert.True(control.IsSaved);
            Assert.True(control.SaveDatum(Path.Combine(dir, "Copy.dam")));

            CoordSetControl again = Open();
            Assert.True(again.LoadDamFile(Path.Combine(dir, "Edited.geo")));
            Assert.Equal(Text(control.DatumPar), Text(again.DatumPar));
            Assert.Equal("Xian-80", again.DatumPar.LocalEllipsoid);
            Assert.Equal(-16, again.DatumPar.SPs.DX);
            Assert.Equal((int)Coord.HFixEnum.Surface, again.DatumPar.HFixModel);
            Assert.Equal((int)Coord.ProjectionEnum.UTM, again.DatumPar.ProjModel);
            Assert.Equal((int)Coord.PaneEnum.FourPara, again.DatumPar.PaneModel);
            Assert.Equal(12.5, again.DatumPar.FPs.DX);
            Assert.True(again.LoadDamFile(Path.Combine(dir, "Copy.dam")));
            Assert.Equal(3.5, again.TruckPoint.dx);
            Assert.Equal(-2.25, again.TruckPoint.dy);
        }

        [Fact]
        public void AChosenColFileLoadsTheSystemItNamesAndItsReferencePoint()
        {
            QUADATIADatumPar par = new QUADATIADatumPar();
            par.SPs.DX = -15.5;
            using (StreamWriter w = new StreamWriter(Path.Combine(dir, "Port")))
                par.WriteDatumPar(w, null, true);
            string col = Path.Combine(dir, "Site.COL");
            File.WriteAllLines(col, new[] { "Site", "", "[仪器点，船台线，边拉线，遥测点，测深线，GPS对空点，全站仪位置]:Port",
                "[强制常数],1,2,3,4,5,6,1.5,-2.25,0.75,0" });

            CoordSetControl control = Open();
            Parts.Tests.PlanLine.PlanLineFileTests.AnswerFileDialog(1, col);
            WhenMessageBox();
            Get<Button>(control, "buttonChooseCol").PerformClick();
            Application.DoEvents();
            Assert.Equal("Port", control.DatumName);
            Assert.Equal(-15.5, control.DatumPar.SPs.DX);
            Assert.Equal("-2.25", Get<TextBox>(control, "txtTruckDy").Text);
        }

        [Fact]
        public void SaveIntoAMissingFolderIsNotReportedAsSaved()
        {
            CoordSetControl control = Open();
            control.GeoPath = Path.Combine(dir, "Gone");
            Get<TextBox>(control, "txtDatumName").Text = "Port";
            WhenMessageBox();
            Assert.False(control.SaveDatumFromUI());
            Assert.False(control.IsSaved);
        }

        [Fact]
        public void ANonNumberInThePolynomialFitIsNotSaved()
        {
            CoordSetControl control = Open();
            Get<TabControl>(control, "tabControl").SelectedIndex = 3;
            Application.DoEvents();
            Get<ComboBox>(control, "cmbPlaneMode").SelectedIndex = (int)Coord.PaneEnum.PolyFit;
            Control editor = Get<Control>(control, "ctlPolyFitEditor");
            Get<TextBox>(editor, "txtNR").Text = "2";
            Get<TextBox>(editor, "txtNA1").Text = "x";
            Get<TextBox>(control, "txtDatumName").Text = "Fit";
            WhenMessageBox();
            Assert.False(control.SaveDatumFromUI());
            Assert.False(File.Exists(Path.Combine(dir, "Fit.geo")));
        }

        [Fact]
        public void LeftKeyInAnEmptiedProjectionParameterKeepsTheCaretAtTheStart()
        {
            string path = Path.Combine(dir, "Port.dam");
            using (StreamWriter w = new StreamWriter(path))
                new QUADATIADatumPar().WriteDatumPar(w, null, true);
            // A system with a writable .gef beside it opens for editing.
            File.WriteAllText(Path.Combine(dir, "Port.gef"), "");
            CoordSetControl control = Open();
            Assert.True(control.LoadDamFile(path));
            Assert.True(control.ShowDatum());
            Get<TabControl>(control, "tabControl").SelectedIndex = 1;
            Application.DoEvents();
            Get<ListView>(control, "lvProjection").Items[0].Selected = true;
            TextBox editor = Get<TextBox>(control, "txtEditBox");
            Assert.True(editor.Visible && editor.Enabled);
            editor.Text = "";
            UiDriver.Key(editor, Keys.Left);
            Assert.Equal(0, editor.SelectionStart);
        }
    }
}
