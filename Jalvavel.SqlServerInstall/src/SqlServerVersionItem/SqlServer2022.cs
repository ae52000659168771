/*
 * Gives the version-specific answers for a newer release: fixed names, a narrow OS rule, two
 * prerequisites and a setup file version check. It also extends the config keys that the base
 * adds. CheckOSVersion returns X64 only for Windows 10 or Server 10 running on a 64-bit OS. In
 * every other case the list is empty.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.SqlServerInstall.SqlServerVersionItem
{
	public class SqlServer2022:SqlServerVersionBase
	{
		public override string Name => "SQL Server 2022";

        public override string DirectoryName { get { return "QL16_RTM"; } }

		public override string ConfigFileSectionName => "OPTIONS";

		public override string DefaultInstanceName => "MSSQLSERVER";

		public override bool ManagementStudioIncluded => false;


        public SqlServer2022()
			: base(SqlServerVersion.SQLServer2022)
		{
		}
        
        /// <summary>
        /// 64-bit only; supported on Windows 10 and Server 10.
        /// </summary>
        public override List<OSVersionInfo.SoftwareArchitecture> CheckOSVersion(OSVersionInfo.OSVersion version)
        {
            List<OSVersionInfo.SoftwareArchitecture> architectures = new List<OSVersionInfo.SoftwareArchitecture>();

            // For example, Windows 10 on x86 fails the architecture test and gets an empty list.
            if ((version.Name == OSVersionInfo.WindowsName.Windows10 || version.Name == OSVersionInfo.WindowsName.WindowsServer10) &&
                version.Architecture == OSVersionInfo.SoftwareArchitecture.X64)
                architectures.Add(OSVersionInfo.SoftwareArchitecture.X64);

            return architectures;
        }

        public override List<SqlServerPrerequisite> GetPrerequisites()
		{
			var result=new List<SqlServerPrerequisite>();
			result.Add(GetMachineDomainControllerPrequisit());
			// Only two prerequisites are listed here: the domain controller check and framework
			// V4_6.
			result.Add(GetFrameworkVersionPrequisit(FrameworkVersion.V4_6));

			return result;
		}

		public override bool CheckSetupFileVersion(Version version)
		{
			if (version == null)
				throw new ArgumentNullException("version");

			// Accepts major 16 with minor 0; for example, 16.0.1000.6 gives true and 16.1 gives
			// false.
			if (version.Major!=16)
				return false;
			
			return version.Minor==0;
		}

		public override void AddingFileKeys(Jalvavel.SqlServerInstall.SqlServerConfigFile.ConfigFile configFile, string instanceName = null)
		{
			// The base runs first, and AddKey keeps the first value stored, so if the base already
			// added FEATURES or BROWSERSVCSTARTUPTYPE, its values are kept.
			base.AddingFileKeys(configFile,instanceName);
			
			// This key is written unquoted as FEATURES=SQLENGINE.
			configFile.AddStringKey("FEATURES", "SQLENGINE", false);
			// AddBoolKey quotes its value, giving BROWSERSVCSTARTUPTYPE="False".
			configFile.AddBoolKey("BROWSERSVCSTARTUPTYPE", false);
		}
	}
	
}
