using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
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
    }
}
