using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HCollector.DataSturct;
using Parts.Tests.UserTools;
using QUADATIA.TalsaTec.SounderCollection;
using SounderParams;
using Xunit;

namespace Parts.Tests.SounderParams
{
    public class SettingsTabTests
    {
        private static T Field<T>(object form, string name)
        {
            return ToolHelpers.Field<T>(form, name);
        }

        [Fact]
        public void TheDisplayTabStoresWhatIsShownAndHowTheEchoesAreColoured()
        {
            using (SettingsWindow settings = new SettingsWindow())
            {
                ShowSetForm editor = settings.Open<ShowSetForm>("ShowTab");
                CheckBox grid = Field<CheckBox>(editor, "checkBox1");
                grid.Checked = !grid.Checked;
                Field<ComboBox>(editor, "comboBoxSpeed").SelectedIndex = 3;
                SounderConfig.ColorSet.ColorSingal[11] = Color.FromArgb(255, 0, 0, 255);
                Field<ComboBox>(editor, "comboBoxColorMode").SelectedIndex = 2;
                Assert.Equal(grid.Checked, SounderConfig.ShowSet.IsShowGrid);
                Assert.Equal(-2.0, SounderConfig.ShowSet.WaveVel);
                Assert.Equal(ColorScheme.ColorMode.Colors2, SounderConfig.ColorSet.ColorName);
                // The custom ramp blends from the first colour to the last in eleven equal steps.
                Color first = SounderConfig.ColorSet.ColorSingal[0];
                Assert.Equal(first.B + (255 - first.B) / 11 * 11, SounderConfig.ColorSet.ColorSingal[11].B);
                Assert.True(Field<Button>(editor, "button3").Enabled);

                bool shown = grid.Checked;
                editor = settings.Open<ShowSetForm>("ShowTab");
                Assert.Equal(shown, Field<CheckBox>(editor, "checkBox1").Checked);
                Assert.Equal(3, Field<ComboBox>(editor, "comboBoxSpeed").SelectedIndex);
                Assert.Equal(2, Field<ComboBox>(editor, "comboBoxColorMode").SelectedIndex);
            }
        }

        [Fact]
        public void ACellColouredInTheTraditionalModeKeepsItsColourWhenTheTabOpensAgain()
        {
            using (SettingsWindow settings = new SettingsWindow())
            {
                ShowSetForm editor = settings.Open<ShowSetForm>("ShowTab");
                Field<ComboBox>(editor, "comboBoxColorMode").SelectedIndex = 0;
                // What a click on the fourth cell stores once a colour is picked.
                SounderConfig.ColorSet.ColorSingal[3] = Color.FromArgb(255, 1, 2, 3);

                editor = settings.Open<ShowSetForm>("ShowTab");
                Assert.Equal(Color.FromArgb(255, 1, 2, 3), SounderConfig.ColorSet.ColorSingal[3]);
                Assert.False(Field<Button>(editor, "button3").Enabled);
            }
        }

        [Fact]
        public void TheMarkTabStoresWhatAMarkShows()
        {
            using (SettingsWindow settings = new SettingsWindow())
            {
                SounderConfig.MarkSet.IsShowMark = false;
                MarkSetForm editor = settings.Open<MarkSetForm>("ColorTab");
                Field<CheckBox>(editor, "checkShowMark").Checked = true;
                Field<CheckBox>(editor, "checkShowTime").Checked = false;
                Field<TextBox>(editor, "textHead").Text = "L7";
                Assert.True(SounderConfig.MarkSet.IsShowMark);
                Assert.False(SounderConfig.MarkSet.IsShowMarkTime);
                Assert.Equal("L7", SounderConfig.MarkSet.MarkHeadText);

                editor = settings.Open<MarkSetForm>("ColorTab");
                Assert.True(Field<CheckBox>(editor, "checkShowMark").Checked);
                Assert.False(Field<CheckBox>(editor, "checkShowTime").Checked);
                Assert.Equal("L7", Field<TextBox>(editor, "textHead").Text);
            }
        }

        [Fact]
        public void TheDepthOutputTabSetsThePortAndFormatBeforeItSwitchesTheOutputOn()
        {
            using (SettingsWindow settings = new SettingsWindow())
            {
                SounderConfig.Outputprm.EnableOutput = false;
                string portWhenSwitched = null;
                SounderCollection.DataStructs.OutputParam.OutputParamChangedHandler switched = () => portWhenSwitched = SounderConfig.Outputprm.PortName;
                SounderConfig.Outputprm.OutputParamChanged += switched;
                DepthOutputForm editor = settings.Open<DepthOutputForm>("DepthOutputSetTab");
                Field<ComboBox>(editor, "comboPort").Text = "COM3";
                Field<ComboBox>(editor, "comboBaud").Text = "9600";
                Field<ComboBox>(editor, "comboFormat").SelectedIndex = 8;
                Field<CheckBox>(editor, "checkEnable").Checked = true;
                Assert.Equal("COM3", portWhenSwitched);
                Assert.Equal(9600, SounderConfig.Outputprm.BaundRate);
                Assert.Equal(8, SounderConfig.Outputprm.OutputFormat);
                Assert.True(SounderConfig.Outputprm.EnableOutput);

                editor = settings.Open<DepthOutputForm>("DepthOutputSetTab");
                Assert.Equal("COM3", Field<ComboBox>(editor, "comboPort").Text);
                Assert.Equal("ENMEA_DBT", Field<ComboBox>(editor, "comboFormat").Text);
                Assert.True(Field<CheckBox>(editor, "checkEnable").Checked);
                SounderConfig.Outputprm.OutputParamChanged -= switched;
                SounderConfig.Outputprm.EnableOutput = false;
            }
        }

        [Fact]
        public void TheVelocityTabTakesATypedOrCalculatedVelocityAndTheWizardsResult()
        {
            using (SettingsWindow settings = new SettingsWindow())
            {
                DFVelocitySetForm editor = settings.Open<DFVelocitySetForm>("VelocityTab");
                NumericUpDown velocity = Field<NumericUpDown>(editor, "numericVelocity");
                Field<ComboBox>(editor, "comboBoxVelocitySource").SelectedIndex = 0;
                velocity.Value = 1500;
                Assert.Equal(15000u, SounderConfig.DFControlCMD0.SoundSpeed);
                Assert.Equal(1500, SounderConfig.SounderSet.SounderVelocity);

                // From water temperature and salinity: 10 degrees, 35 per mille.
                Field<ComboBox>(editor, "comboBoxVelocitySource").SelectedIndex = 2;
                Assert.True(Field<GroupBox>(editor, "groupBoxCalculate").Visible);
                Field<NumericUpDown>(editor, "numericTemperature").Value = 10;
                Field<NumericUpDown>(editor, "numericCalcFactor").Value = 35;
                ToolHelpers.Click(editor, "buttonCalculate");
                Assert.Equal(1488.4, SounderConfig.SounderSet.SounderVelocity, 6);
                Assert.Equal(14884u, SounderConfig.DFControlCMD0.SoundSpeed);

                // From a bar check in the wizard: the bar at 10 m reads 10.1 m with 0.5 m draft.
                SettingsWindow.WhenShown<VelocityCount>(wizard =>
                {
                    VelocityForm1 start = Field<GroupBox>(wizard, "groupBox1").Controls.OfType<VelocityForm1>().Single();
                    Field<NumericUpDown>(start, "velocityInput").Value = 1500;
                    Field<NumericUpDown>(start, "draftInput").Value = 0.5m;
                    ToolHelpers.Click(wizard, "secondButton");
                    VelocityForm2 bar = Field<GroupBox>(wizard, "groupBox1").Controls.OfType<VelocityForm2>().Single();
                    Field<NumericUpDown>(bar, "realDepthInput").Value = 10;
                    Field<NumericUpDown>(bar, "sounderDepthInput").Value = 10.1m;
                    bar.Controls.OfType<Button>().Single().PerformClick();
                    ToolHelpers.Click(wizard, "secondButton");
                    VelocityForm3 apply = Field<GroupBox>(wizard, "groupBox1").Controls.OfType<VelocityForm3>().Single();
                    apply.Controls.OfType<Button>().Last().PerformClick();
                });
                Field<ComboBox>(editor, "comboBoxCalculateMode").SelectedIndex = 1;
                Assert.Equal(1500 * 9.5 / 9.6, SounderConfig.SounderSet.SounderVelocity, 6);
                Assert.Equal(1484.4m, decimal.Round(velocity.Value, 1));
                Assert.Equal(14843u, SounderConfig.DFControlCMD0.SoundSpeed);

                editor = settings.Open<DFVelocitySetForm>("VelocityTab");
                Assert.Equal(1484.3m, Field<NumericUpDown>(editor, "numericVelocity").Value);
            }
        }

        [Fact]
        public void TheLiteSounderTabEditsTheSingleFrequencySettingsAndTheirTvg()
        {
            using (SettingsWindow settings = new SettingsWindow(HiMaxType.LiteSounder))
            {
                SounderSetForm editor = settings.Open<SounderSetForm>("SounderTab");
                Field<NumericUpDown>(editor, "num_HFrequency").Value = 210;
                Field<NumericUpDown>(editor, "num_Draft").Value = 1.5m;
                Assert.Equal(210, SounderConfig.SounderSet.H_Frequency);
                Assert.Equal(150, SounderConfig.SounderSet.Draft, 6);
                SettingsWindow.WhenShown<TVGForm>(dialog =>
                {
                    dialog.trackBarh.Value = 30;
                    dialog.trackBarTVG.Value = 6;
                    dialog.AcceptButton.PerformClick();
                });
                ToolHelpers.Click(editor, "button_HTVG");
                Assert.Equal(30, SounderConfig.SounderSet.H_ShallowGain);
                Assert.Equal(6, SounderConfig.SounderSet.H_TVG);

                editor = settings.Open<SounderSetForm>("SounderTab");
                Assert.Equal(210, Field<NumericUpDown>(editor, "num_HFrequency").Value);
                Assert.Equal(1.5m, Field<NumericUpDown>(editor, "num_Draft").Value);

                // A switch of unit keeps the draft and shows it in the new unit.
                Field<ComboBox>(editor, "comboBox_Unit").SelectedIndex = 1;
                Assert.Equal(150, SounderConfig.SounderSet.Draft, 3);
                Assert.Equal(4.92m, Math.Round(Field<NumericUpDown>(editor, "num_Draft").Value, 2));
            }
        }

        [Fact]
        public void TheLiteSounderTabOpenedInFeetKeepsTheDualFrequencyModelsValidRange()
        {
            using (SettingsWindow settings = new SettingsWindow(HiMaxType.LiteSounder))
            {
                SounderConfig.SounderSet.SounderM = SounderModle.Double;
                SounderConfig.SounderSet.RulerUnit = Unit.foot;
                SounderConfig.SounderSet.ValidRange = new Range { Min = 50, Max = 60000 };
                SounderSetForm editor = settings.Open<SounderSetForm>("SounderTab");
                Assert.Equal(50, SounderConfig.SounderSet.ValidRange.Min, 3);
                Assert.Equal(1.64m, Math.Round(Field<NumericUpDown>(editor, "num_MinRange").Value, 2));
            }
        }

        [Fact]
        public void TheSingleFrequencyDialogEditsTheTransducersTheirTvgAndTheVelocity()
        {
            using (new SettingsWindow())
            {
                // This dialog offers a fixed velocity or a profiler's only.
                SounderConfig.SounderSet.VelocityFrom = SounderParam.VelocityChoose.Fix;
                FormSounderSet form = new FormSounderSet();
                form.Show();
                Field<NumericUpDown>(form, "gainUpDown").Value = 300;
                Field<ComboBox>(form, "comboFrequency").SelectedIndex = 1;
                Assert.Equal(300, SounderConfig.SounderSet.H_Frequency);
                Assert.Equal(SounderModle.SingleHigh, SounderConfig.SounderSet.SounderM);
                Assert.True(Field<GroupBox>(form, "groupBoxRange").Enabled);
                SettingsWindow.WhenShown<TVGForm>(dialog =>
                {
                    dialog.trackBarh.Value = 30;
                    dialog.trackBarTVG.Value = 6;
                    dialog.AcceptButton.PerformClick();
                });
                ToolHelpers.Click(form, "buttonDepthApply");
                Assert.Equal(30, SounderConfig.SounderSet.H_ShallowGain);
                Assert.Equal(6, SounderConfig.SounderSet.H_TVG);
                // The velocity from water temperature and salinity, on its own page.
                Field<TabControl>(form, "tabControl").SelectedTab = Field<TabPage>(form, "tabVelocity");
                Field<ComboBox>(form, "comboUnitMode").SelectedIndex = 0;
                Field<NumericUpDown>(form, "numericSpeedB").Value = 10;
                Field<NumericUpDown>(form, "numericSpeedA").Value = 35;
                ToolHelpers.Click(form, "buttonVelocityA");
                Assert.Equal(1488.4, SounderConfig.SounderSet.SounderVelocity, 6);
                form.Close();

                form = new FormSounderSet();
                form.Show();
                Assert.Equal(300, Field<NumericUpDown>(form, "gainUpDown").Value);
                Assert.Equal(1, Field<ComboBox>(form, "comboFrequency").SelectedIndex);
                Assert.Equal(1488.4m, Field<NumericUpDown>(form, "numericVelocityMax").Value);
                form.Close();
            }
        }
    }
}
