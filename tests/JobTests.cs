using System.IO;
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
    }
}
