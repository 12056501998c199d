using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SCollector.FunctionClass;
using SingleSurvey.Controls;
using Xunit;

namespace Parts.Tests.SingleSurvey
{
    public class ParameterTests
    {
        [Fact]
        public void SurveyParametersAreSavedWithTheProjectAndReadBack()
        {
            using (SurveyWindow window = new SurveyWindow())
            {
                SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonSurveyParam").PerformClick();
                ParamsForm parameters = SurveyWindow.Field<ParamsForm>(window.Form, "currentToolForm");
                Form page = SurveyWindow.Field<Form>(parameters, "child");
                SurveyWindow.Field<ComboBox>(page, "comboInterval").SelectedIndex = (int)MarkInterval.ByTimer;
                SurveyWindow.Field<NumericUpDown>(page, "numDistance").Value = 25;
                parameters.Close();

                HiMaxTask read = new HiMaxTask();
                Assert.True(read.LoadParam(HiMaxSys.CurrentProjectPath));
                Assert.Equal(MarkInterval.ByTimer, read.RecordParam.Interval);
                Assert.Equal(25.0, read.RecordParam.DistanceInterval);
            }
        }
        [Fact]
        public void DisplayPageSwitchesTheGridAndTheSettingIsReadBack()
        {
            using (SurveyWindow window = new SurveyWindow())
            {
                SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonSurveyParam").PerformClick();
                ParamsForm parameters = SurveyWindow.Field<ParamsForm>(window.Form, "currentToolForm");
                SurveyWindow.Field<TabControl>(parameters, "tabControl1").SelectedTab = SurveyWindow.Field<TabPage>(parameters, "tabPage2");
                DisplayParamForm page = SurveyWindow.Field<DisplayParamForm>(parameters, "child");
                // The grid item of the display list, switched (the list acts on the item selected).
                CheckedListBox shown = SurveyWindow.Field<CheckedListBox>(page, "checkBox2");
                bool grid = shown.GetItemChecked(1);
                shown.SetItemChecked(1, !grid);
                shown.SelectedIndex = 1;
                Assert.Equal(!grid, SurveyWindow.Field<global::SurveyLib.GridLayer>(window.Form, "gridLayer").Visible);
                parameters.Close();

                SingleDisplayConfig read = new SingleDisplayConfig();
                read.displayFilePath = HiMaxSys.CurrentDisplayConfig.displayFilePath;
                Assert.True(read.LoadParam());
                Assert.Equal(!grid, read.IsShowGrid);
            }
        }
    }
}
