using System.Reflection;
using Xunit;

namespace GarteVia.Cn.API.Tests
{
    public class ProgramSwitchTests
    {
        [Fact]
        public void ProgramReadsTheSwitchesItsInstallerWrites()
        {
            // The installer writes "/{SwitchNameForceIp}:ip" and "/{SwitchNameForcePort}:port" into the service's command line;
            // Main must read the whole value after "/F:" and "/P:".
            var args = new[] { $"/{Startup.SwitchNameForceIp}:127.0.0.1", $"/{Startup.SwitchNameForcePort}:5124" };
            var program = typeof(GarteVia.Cn.API.Program);
            object ip = program.GetMethod("ForcedIpParameter", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            object port = program.GetMethod("ForcedPortParameter", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            Assert.Equal("127.0.0.1", ip?.ToString().Trim());
            Assert.Equal((ushort)5124, port);
        }
    }
}
