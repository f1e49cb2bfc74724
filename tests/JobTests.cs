using System.IO;
using System.Threading;
using Xunit;

namespace Gyrator.Tests
{
    [Collection("program")]
    public class JobTests
    {
        private readonly ProgramFixture program;

        public JobTests(ProgramFixture program)
        {
            this.program = program;
            File.Delete("device.log");
        }

        [Fact]
        public void startShowsTheOrientationOfTheGSensor()
        {
            program.tilt("0,0,0", "Indeterminate");
            program.tilt("0,9.8,0", "Portrait");
        }

        [Fact]
        public void orientationRuleRotatesTheScreen()
        {
            program.tilt("0,9.8,0", "Portrait");
            program.tilt("-9.8,0,0", "Reverse_Landscape");

            Assert.True(program.logged("ScreenOrientation Angle270"));
        }

        [Fact]
        public void moveWithinTheSensitivityLeavesTheOrientation()
        {
            float sensitivity = SensorInfo.Sensitivity;
            program.tilt("0,0,0", "Indeterminate");
            program.ui(() => SensorInfo.Sensitivity = 2f);
            try
            {
                program.tilt("0,6.5,0", "Portrait");
                File.WriteAllText("gsensor.txt", "0,5.5,0");
                Thread.Sleep(3 * SensorInfo.PollingInterval);
                Assert.Equal("Portrait", program.display("orientation_Display"));

                program.tilt("0,3,0", "Indeterminate");
            }
            finally
            {
                program.ui(() => SensorInfo.Sensitivity = sensitivity);
            }
        }
    }
}
