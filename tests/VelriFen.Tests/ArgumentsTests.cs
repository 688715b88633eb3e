/*
 * Checks how Arguments reads start switches: a name=value pair, a name followed by its value, a
 * bare switch as "true", and null for an absent one.
 */
using VelriFen;
using Xunit;

namespace VelriFen.Tests
{
    public class ArgumentsTests
    {
        [Fact]
        public void StartSwitchesAreReadAsProgramAndMainFormReadThem()
        {
            var args = new Arguments(new[]
            {
                "-c=/abs/dir", "-remotecontrol=tcpex://127.0.0.1:9142/X",
                "-displayindex", "2", "-extra", "-c=/other", "-nochecks"
            });

            // With "-c" given twice, the first value is the one expected.
            Assert.Equal("/abs/dir", args["c"]);
            Assert.Equal("tcpex://127.0.0.1:9142/X", args["remotecontrol"]);
            Assert.Equal("2", args["displayindex"]);
            Assert.Equal("true", args["extra"]);
            Assert.Equal("true", args["nochecks"]);
            Assert.Null(args["remoteport"]);
        }
    }
}
