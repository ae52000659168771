using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Jalvavel.RabbitMQInstall.AccessDatabaseEngineVersion;
using Jalvavel.RabbitMQInstall.OSVersionInfo;
using Jalvavel.RabbitMQInstall.Properties;
using Jalvavel.RabbitMQInstall.RabbitMQServerVersion;
using Jalvavel.RabbitMQServerInstall;
using Xunit;

namespace Jalvavel.RabbitMQInstall.Tests
{
    public class RabbitMQInstallTests
    {
        [Fact]
        public void RabbitMQ43FitsOnly64BitWindows10()
        {
            RabbitMQServer4_3_x version = new RabbitMQServer4_3_x();

            Assert.Equal(new List<SoftwareArchitecture> { SoftwareArchitecture.X64 }, version.CheckOSVersion(new OSVersion(WindowsName.Windows10, SoftwareArchitecture.X64)));
            Assert.Empty(version.CheckOSVersion(new OSVersion(WindowsName.Windows10, SoftwareArchitecture.X86)));
        }

        [Fact]
        public void RabbitMQ37DoesNotFitWindows7()
        {
            Assert.Empty(new RabbitMQServer3_7_x().CheckOSVersion(new OSVersion(WindowsName.Windows7, SoftwareArchitecture.X64)));
        }

        [Fact]
        public void SetupFileCheckMatchesNameThenMajorAndMinor()
        {
            RabbitMQServer3_7_x version = new RabbitMQServer3_7_x();

            Assert.True(version.CheckSetupFileVersion("rabbitmq-server-3.7.25.exe", new Version(3, 7, 0)));
            Assert.False(version.CheckSetupFileVersion("rabbitmq-server-3.7.25.exe", new Version(3, 8, 16)));
            Assert.True(version.CheckSetupFileVersion("otp_win64_20.0.exe", new Version(9, 9)));
            Assert.False(version.CheckSetupFileVersion("RABBITMQ-SERVER-3.7.25.EXE", new Version(3, 7)));
        }

        [Fact]
        public void RabbitMQ43TakesTheShippedErlang27Point6Setup()
        {
            RabbitMQServer4_3_x version = new RabbitMQServer4_3_x();

            Assert.True(version.CheckSetupFileVersion("otp_win64_27.6.exe", new Version(27, 6, 0, 0)));
            Assert.False(version.CheckSetupFileVersion("otp_win64_27.6.exe", new Version(26, 2)));
        }

        [Fact]
        public void FtpLinkPointsToTheVersionFolderOfTheArchitecture()
        {
            RabbitMQServer3_8_x version = new RabbitMQServer3_8_x();
            version.SelectedArchitecture = SoftwareArchitecture.X64;

            Assert.Equal("ftp://ftppub.files.example/Pub/RabbitMQInstall/rabbitmq_server-3.8.16/64", version.GetSelbeRelLink(DownloadSourceType.Ftp).ToString());
        }

        [Fact]
        public void AccessDatabaseEngineFitsOnly64BitWindows8AndLater()
        {
            AccessDatabaseEngine2010_SP2 engine = new AccessDatabaseEngine2010_SP2();

            Assert.Equal(new List<SoftwareArchitecture> { SoftwareArchitecture.X64 }, engine.CheckOSVersion(new OSVersion(WindowsName.Windows81, SoftwareArchitecture.X64)));
            Assert.Empty(engine.CheckOSVersion(new OSVersion(WindowsName.Windows7, SoftwareArchitecture.X64)));
        }

        [Fact]
        public void AccessDatabaseEngineSetupRunsWithItsArgumentAndDisplayName()
        {
            ProcessStartInfo setup = new AccessDatabaseEngine2010_SP2().SetupFileList.Single();

            Assert.Equal(Resources.accesdatabaseengine2010_SP2_FileName, setup.FileName);
            Assert.Equal(Resources.accesdatabaseengine2010_SP2_Argument, setup.Arguments);
            Assert.Equal(Resources.accesdatabaseengine2010_SP2_DisplayName, setup.EnvironmentVariables[Resources.EnvironmentVariablesComponentName]);
        }
    }
}
