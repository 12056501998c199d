using System;
using System.IO;
using System.Windows.Forms;
using Collector;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using Survey;
using Survey.Controls;
using Xunit;

namespace Parts.Tests.Survey
{
    public class SurveyDialogTests
    {
        private static T Field<T>(object owner, string name) { return MapWindow.Field<T>(owner, name); }

        private static void Select(ComboBox box, object data)
        {
            foreach (ComboxItem item in box.Items)
            {
                if (item.Data.Equals(data))
                    box.SelectedItem = item;
            }
        }

        [Fact]
        public void SystemSettingsAreSavedOnCloseAndReadBack()
        {
            DisplayConfig old = HiMaxSys.CurrentDisplayConfig;
            using (TempFolder folder = new TempFolder())
            {
                DisplayConfig config = new DisplayConfig { displayFilePath = folder.File("DisplayConfig.ini") };
                HiMaxSys.CurrentDisplayConfig = config;
                try
                {
                    SysParamForm form = new SysParamForm();
                    int northChanged = 0;
                    form.NorthChanged += (s, e) => northChanged++;
                    form.Show();
                    Select(Field<ComboBox>(form, "comboBoxDistanceUnit"), DistanceUnits.NM);
                    Select(Field<ComboBox>(form, "comboBoxAreaUnit"), AreaUnits.SM);
                    Select(Field<ComboBox>(form, "comboBoxCoordUnit"), CoordUnits.DMS);
                    Select(Field<ComboBox>(form, "comboBoxNorthType"), NorthType.Grid);
                    Field<CheckBox>(form, "checkBoxShallowAlarm").Checked = true;
                    Field<NumericUpDown>(form, "numericShallowLimit").Value = 3.5m;
                    Field<CheckBox>(form, "checkBoxSpeedAlarm").Checked = true;
                    // The limit is typed in the speed unit shown and kept in metres per second.
                    Select(Field<ComboBox>(form, "comboBoxSpeedUnit"), SpeedUnits.KMH);
                    Field<NumericUpDown>(form, "numericSpeedLimit").Value = 36m;
                    Select(Field<ComboBox>(form, "comboBoxSpeedUnit"), SpeedUnits.KTS);
                    Assert.Equal(19.44, (double)Field<NumericUpDown>(form, "numericSpeedLimit").Value, 2);
                    form.Close();
                    Assert.True(northChanged > 0);

                    DisplayConfig read = new DisplayConfig { displayFilePath = config.displayFilePath };
                    Assert.True(read.LoadParam());
                    Assert.Equal(DistanceUnits.NM, read.DisplayUnits.DistanceUnit);
                    Assert.Equal(AreaUnits.SM, read.DisplayUnits.AreaUnit);
                    Assert.Equal(CoordUnits.DMS, read.DisplayUnits.CoordUnit);
                    Assert.Equal(SpeedUnits.KTS, read.DisplayUnits.SpeedUnit);
                    Assert.Equal(NorthType.Grid, read.NorthType);
                    Assert.True(read.AlarmsParam.ShallowAlarm);
                    Assert.Equal(3.5, read.AlarmsParam.ShallowLimit);
                    Assert.True(read.AlarmsParam.SpeedAlarm);
                    Assert.Equal(10.0, read.AlarmsParam.SpeedLimit, 6);
                }
                finally
                {
                    HiMaxSys.CurrentDisplayConfig = old;
                }
            }
        }

        [Fact]
        public void TheSurveyLineNameIsBuiltFromItsPartsAndItsNamingKeptWithTheProject()
        {
            using (SurveyProject project = new SurveyProject())
            {
                project.Task.SurveyLineNameConfig.Code = 4;
                project.Task.SurveyLineNameConfig.Increase = 2;
                RecordNameFrm form = new RecordNameFrm();
                form.Show();
                // The number offered is one step past the one last used.
                Assert.Equal("6", Field<NumericUpDown>(form, "numCode").Text);
                // What the window writes into its number boxes as text, Mono's NumericUpDown takes only once edited.
                Field<NumericUpDown>(form, "numCode").Value = 6;
                Field<NumericUpDown>(form, "numIncreate").Value = 2;
                Field<TextBox>(form, "TxtHead").Text = "L";
                Field<CheckBox>(form, "ChkHead").Checked = true;
                Assert.Equal("L6", form.LineName);
                Field<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);

                HiMaxTask read = new HiMaxTask();
                Assert.True(read.LoadParam(HiMaxSys.CurrentProjectPath));
                Assert.True(read.SurveyLineNameConfig.UseHead);
                Assert.Equal("L", read.SurveyLineNameConfig.Head);
                Assert.Equal(6, read.SurveyLineNameConfig.Code);
                Assert.Equal(2, read.SurveyLineNameConfig.Increase);
            }
        }

        [Fact]
        public void CoordinateDialogsGiveTheTypedPointOnTheGrid()
        {
            using (SurveyProject project = new SurveyProject())
            {
                double x = 0, y = 0;
                HiMaxSys.CurrentCoord.BLtoxy(30.001, 120.002, ref x, ref y);

                CoordInputForm input = new CoordInputForm(new PointXY(3320000, 500000));
                input.Show();
                Field<RadioButton>(input, "radBLH").Checked = true;
                Field<CoordTextBoxEx>(input, "txtCrdB_1").Value = 30.001;
                Field<CoordTextBoxEx>(input, "txtCrdL_1").Value = 120.002;
                Field<Button>(input, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, input.DialogResult);
                Assert.Equal(x, input.Pos.dNorth, 3);
                Assert.Equal(y, input.Pos.dEast, 3);
                input.Close();

                CoordInputExForm inputEx = new CoordInputExForm(new PointXY(3320000, 500000));
                inputEx.Show();
                Field<RadioButton>(inputEx, "rbXY").Checked = true;
                Field<NumericUpDown>(inputEx, "nudx").Value = (decimal)x;
                Field<NumericUpDown>(inputEx, "nudy").Value = (decimal)y;
                Field<Button>(inputEx, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, inputEx.DialogResult);
                Assert.Equal(x, inputEx.Pos.dNorth, 3);
                Assert.Equal(y, inputEx.Pos.dEast, 3);
                inputEx.Close();

                CircleCoordInputForm circle = new CircleCoordInputForm(new PointXY(3320000, 500000), 50);
                circle.Show();
                Field<NumericUpDown>(circle, "northBox").Value = (decimal)x;
                Field<NumericUpDown>(circle, "eastBox").Value = (decimal)y;
                Field<NumericUpDown>(circle, "radiusBox").Value = 75;
                Field<Button>(circle, "okButton").PerformClick();
                Assert.Equal(DialogResult.OK, circle.DialogResult);
                Assert.Equal(75, circle.Radius);
                Assert.Equal(x, circle.Pos.dNorth, 3);
                circle.Close();
            }
        }

        [Fact]
        public void ThePlanLineSetFormSavesTheVerticesInsertedAndDeletedInThePlaneView()
        {
            using (SurveyProject project = new SurveyProject())
            {
                global::SurveyLib.CommonBaseLine line = new global::SurveyLib.CommonBaseLine();
                line.AddBasePoints(new[] { new PointXY(30.0, 120.0), new PointXY(30.01, 120.0), new PointXY(30.01, 120.01) });
                CommonLineSetForm form = new CommonLineSetForm(line);
                form.Show();
                // Rows inserted and deleted while the plane coordinates are shown reach the saved line.
                Field<RadioButton>(form, "rbXY").Checked = true;
                DataGridView grid = Field<DataGridView>(form, "dgvCoords");
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Parts.Tests.UserTools.ToolHelpers.Call(form, "tsmiInsert_Click", null, EventArgs.Empty);
                form.Save();
                Assert.Equal(4, line.BaseLines.Length);

                grid.CurrentCell = grid.Rows[3].Cells[0];
                Parts.Tests.UserTools.ToolHelpers.Call(form, "tsmiDelete_Click", null, EventArgs.Empty);
                form.Save();
                Assert.Equal(3, line.BaseLines.Length);
                Assert.Equal(120.0, line.BaseLines[2].dEast, 9);
                form.Close();
            }
        }

        [Fact]
        public void NavigationSwitchedOnHandsOverTheTypedPointAndRadius()
        {
            using (SurveyProject project = new SurveyProject())
            {
                double x = 0, y = 0;
                HiMaxSys.CurrentCoord.BLtoxy(30.001, 120.002, ref x, ref y);
                NavigationForm form = new NavigationForm(new UserEventArgs());
                UserEventArgs handed = null;
                form.NavigationStateChange += (s, e) => handed = e;
                form.Show();
                Field<TextBox>(form, "textBoxNorth").Text = x.ToString("R");
                Field<TextBox>(form, "textBoxEast").Text = y.ToString("R");
                Field<TextBox>(form, "textBoxRadius").Text = "40";
                Field<CheckBox>(form, "checkBoxSearchTask").Checked = true;
                Assert.NotNull(handed);
                Assert.True(handed.IsOpen);
                Assert.Equal(40, handed.Radius);
                Assert.Equal(30.001, handed.NavigationCoord.B, 6);
                Assert.Equal(120.002, handed.NavigationCoord.L, 6);
                Field<CheckBox>(form, "checkBoxSearchTask").Checked = false;
                Assert.False(handed.IsOpen);
                form.Close();
            }
        }

        [Fact]
        public void TheDeleteToolTellsWhatToDelete()
        {
            DeleteToolForm form = new DeleteToolForm();
            form.Show();
            UiDriver.Click(Field<LinkLabel>(form, "linkLabelDeletePlanLine"), 5, 5);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(DeleteToolForm.DeleteToolResult.DeletePlanLine, form.ToolResult);
        }
    }
}
