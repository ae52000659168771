using System.IO;
using System.ServiceProcess;
using TeldaRia;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Xunit;

namespace TeldaRiaTests
{
    public class ServiceProgramTests
    {
        // Started outside the Windows service manager (Mono reports no interactive session), Run takes the service
        // path: it parses the arguments, builds the service app from them and hands it to ServiceBase.Run.
        private sealed class App : ServiceBase, IServiceApp
        {
            public void DoStart() { }
            public void DoStop() { }
            public void TryRecurringTask() { }
        }

        private sealed class Program : BaseServiceProgram<App>
        {
            public IPAddress Ip;
            public int Port = -1;
            public override bool UseSpWin32 => false;
            public override string ServiceName => "TeldaRia.Tests";
            public override bool CheckReccurencyTask => false;
            public override string GetLogFilePath(string serviceName) => Path.Combine(Path.GetTempPath(), serviceName + ".log");

            protected override App GetNewServiceApp(IPAddress ipAddress, int PortNumber)
            {
                Ip = ipAddress;
                Port = PortNumber;
                return new App();
            }
        }

        [Fact]
        public void Run_HandsTheAddressAndPortOfTheArgumentsToTheServiceApp()
        {
            var program = new Program();
            Variables.LogArgs = false;

            program.Run(new[] { "/ip= 10.1.2.3", "/Port=9001", "/PORT=9002", "/debug" });

            Assert.Equal("10.1.2.3", program.Ip.ToString());
            Assert.Equal(9001, program.Port);
            Assert.True(Variables.LogArgs);
        }

        [Fact]
        public void Run_WithoutArgumentsUsesNoAddressAndPort8001_AndABadAddressIsDropped()
        {
            var program = new Program();
            program.Run(new string[0]);
            Assert.Null(program.Ip);
            Assert.Equal(8001, program.Port);

            program.Run(new[] { "/IP=10.1.2" });
            Assert.Null(program.Ip);
        }
    }
}
