using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Jalvavel.SqlServerInstall;
using Jalvavel.SqlServerInstall.OSVersionInfo;
using Jalvavel.SqlServerInstall.SqlServerConfigFile;
using Jalvavel.SqlServerInstall.SqlServerVersionItem;
using Xunit;

namespace Jalvavel.SqlServerInstall.Tests
{
    public class SqlServerInstallTests
    {
        private static OSVersion Os(WindowsName name, SoftwareArchitecture architecture, int servicePack = 0)
        {
            return new OSVersion(name, architecture, new ServicePackVersion(servicePack, 0), OSProductType.Workstation);
        }

        [Fact]
        public void Version2012FitsWindows7Sp1InBothArchitectures()
        {
            List<SoftwareArchitecture> result = new SqlServer2012().CheckOSVersion(Os(WindowsName.Windows7, SoftwareArchitecture.X64, 1));

            Assert.Equal(new List<SoftwareArchitecture> { SoftwareArchitecture.X86, SoftwareArchitecture.X64 }, result);
        }

        [Fact]
        public void Version2014DoesNotFitWindows7WithoutServicePack()
        {
            Assert.Empty(new SqlServer2014().CheckOSVersion(Os(WindowsName.Windows7, SoftwareArchitecture.X64)));
        }

        [Fact]
        public void Version2016DoesNotFit32BitWindows10()
        {
            Assert.Empty(new SqlServer2016().CheckOSVersion(Os(WindowsName.Windows10, SoftwareArchitecture.X86)));
        }

        [Fact]
        public void Version2019TakesOnlyItsOwnSetupMajorAndMinor()
        {
            SqlServer2019 version = new SqlServer2019();

            Assert.True(version.CheckSetupFileVersion(new Version(15, 0, 2000, 5)));
            Assert.False(version.CheckSetupFileVersion(new Version(15, 1)));
        }

        [Fact]
        public void ConfigFileOf2022HoldsBaseKeysThenItsOwn()
        {
            ConfigFile configFile = new ConfigFile("[OPTIONS]");

            new SqlServer2022().AddingFileKeys(configFile);

            string nl = Environment.NewLine;
            Assert.Equal("[OPTIONS]" + nl + "ACTION=\"Install\"" + nl + "INSTANCENAME=\"MSSQLSERVER\"" + nl + "INSTANCEID=\"MSSQLSERVER\"" + nl
                + "FEATURES=SQLENGINE" + nl + "BROWSERSVCSTARTUPTYPE=\"False\"" + nl, configFile.ToString());
        }

        [Fact]
        public void ConfigFileNamesTheGivenInstanceAndKeepsTheFirstValueOfAKey()
        {
            ConfigFile configFile = new ConfigFile("[SQL12]");

            new SqlServer2012().AddingFileKeys(configFile, "SQLEXPRESS");
            configFile.AddStringKey("INSTANCENAME", "OTHER");

            Assert.Contains("INSTANCENAME=\"SQLEXPRESS\"", configFile.ToString());
            Assert.DoesNotContain("OTHER", configFile.ToString());
        }

        [Fact]
        public void ConfigFileIsSavedAsUtf16WithoutByteOrderMark()
        {
            ConfigFile configFile = new ConfigFile("[OPTIONS]");
            configFile.AddIntKey("TCPENABLED", 1);
            string fileName = Path.GetTempFileName();
            try
            {
                configFile.Save(fileName);

                byte[] bytes = File.ReadAllBytes(fileName);
                Assert.Equal((byte)'[', bytes[0]);
                Assert.Equal(configFile.ToString(), Encoding.Unicode.GetString(bytes));
            }
            finally
            {
                File.Delete(fileName);
            }
        }
    }
}
