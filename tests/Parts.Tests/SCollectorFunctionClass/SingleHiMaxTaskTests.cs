using System.IO;
using System.IO.Ports;
using System.Net;
using HCollector.FunctionClass;
using SCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.SCollectorFunctionClass
{
    public class SingleHiMaxTaskTests
    {
        [Fact]
        public void NewProjectGetsItsFoldersTemplatesAndASoundVelocity()
        {
            using (TempFolder dir = new TempFolder())
            {
                string project = Path.Combine(dir.Path, "P1");
                Assert.True(new SingleHiMaxTask().CreateNewProject(project, "P1"));

                Assert.True(File.Exists(Path.Combine(project, "大坝", "P1_大坝配置.nmx")));
                Assert.True(File.Exists(Path.Combine(project, "船型", "DefaultShip.nmx")));
                string projectFile = Path.Combine(project, "P1.hmx");
                SingleHiMaxTask task = (SingleHiMaxTask)new SingleHiMaxTask().CreateFromFile(projectFile);
                Assert.Equal("P1", task.ProjectCoord.DamName);
                Assert.Equal("DefaultShip", task.BoatShape.ContourName);
                Assert.Equal(1500.0, task.SounderVelocity.Velocity);

                task.SounderVelocity.Velocity = 1480.4;
                task.BoatShape.AntennaHeight = 2.35;
                task.DeviceSounder.PortName = "COM3";
                task.DeviceSounder.Settings.Parity = Parity.Even;
                task.DevicePPS.remoteIPAddressZDA = IPAddress.Parse("127.0.0.1");
                task.IsIntegratedDeviece = true;
                Assert.True(task.SaveParam(projectFile));

                SingleHiMaxTask reopened = (SingleHiMaxTask)new SingleHiMaxTask().CreateFromFile(projectFile);
                Assert.Equal(1480.0, reopened.SounderVelocity.Velocity);
                Assert.Equal(2.35, reopened.BoatShape.AntennaHeight);
                Assert.Equal("COM3", reopened.DeviceSounder.PortName);
                Assert.Equal(Parity.Even, reopened.DeviceSounder.Settings.Parity);
                Assert.Equal(IPAddress.Parse("127.0.0.1"), reopened.DevicePPS.remoteIPAddressZDA);
                Assert.True(reopened.IsIntegratedDeviece);
                Assert.Null(new SingleHiMaxTask().CreateFromFile(Path.Combine(project, "none.hmx")));
            }
        }
    }
}
