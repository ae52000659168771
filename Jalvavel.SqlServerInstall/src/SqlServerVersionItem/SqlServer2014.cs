/*
 * Supplies the version-specific answers the shared base needs: fixed names, which OS architectures
 * setup may target, the prerequisite list and which setup file versions match. CheckOSVersion
 * tests the OS name one group at a time and returns as soon as a group matches. It returns an
 * empty list when the OS is not supported.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.SqlServerInstall.SqlServerVersionItem
{
	public class SqlServer2014:SqlServerVersionBase
	{
		public override string Name => "SQL Server 2014";

		public override string DirectoryName => "QL12_RTM";

		public override string ConfigFileSectionName => "OPTIONS";

		public override string DefaultInstanceName => "MSSQLSERVER";

		public override bool ManagementStudioIncluded => true;
		

		public SqlServer2014()
			:base(SqlServerVersion.SQLServer2014)
		{
		}

		public override List<OSVersionInfo.SoftwareArchitecture> CheckOSVersion(OSVersionInfo.OSVersion version)
		{
			// Each service pack bound is created only in the branch that compares against it.
			OSVersionInfo.ServicePackVersion win7Sp1=null;
			OSVersionInfo.ServicePackVersion win2008Sp2=null;

			List<OSVersionInfo.SoftwareArchitecture> result=new List<OSVersionInfo.SoftwareArchitecture>();

			if (version.Name==OSVersionInfo.WindowsName.WindowsServer2008)
			{
				win2008Sp2=new OSVersionInfo.ServicePackVersion(2,0);
				// Below SP2 the list stays empty. For example, Server 2008 SP2 on x64 yields [X86,
				// X64], and on x86 it yields [X86].
				if (version.ServicePack>=win2008Sp2)
				{
					//Win2008 x86, SP2
					result.Add(OSVersionInfo.SoftwareArchitecture.X86);
					//Win2008 x64, SP2
					if (version.Architecture==OSVersionInfo.SoftwareArchitecture.X64)
						result.Add(OSVersionInfo.SoftwareArchitecture.X64);
				}

				return result;
			}

			if (version.Name == OSVersionInfo.WindowsName.Windows7)
			{
				win7Sp1 = new OSVersionInfo.ServicePackVersion(1,0);
				// Windows 7 needs at least SP1 and follows the same x86 and x64 rule as Server
				// 2008.
				if (version.ServicePack >= win7Sp1)
				{
					//Windows 7  SP1 (x86)
					result.Add(OSVersionInfo.SoftwareArchitecture.X86);
					//Windows 7 SP1 (x64)
					if(version.Architecture == OSVersionInfo.SoftwareArchitecture.X64)
						result.Add(OSVersionInfo.SoftwareArchitecture.X64);
				}
				return result;
			}

			// These names have no service pack check; x64 is added only when the OS itself is
			// 64-bit.
			if (version.Name == OSVersionInfo.WindowsName.Windows8
				|| version.Name == OSVersionInfo.WindowsName.Windows81
				|| version.Name == OSVersionInfo.WindowsName.Windows10
				|| version.Name == OSVersionInfo.WindowsName.WindowsServer2008R2)
			{

				result.Add(OSVersionInfo.SoftwareArchitecture.X86);
				if (version.Architecture == OSVersionInfo.SoftwareArchitecture.X64)
					result.Add(OSVersionInfo.SoftwareArchitecture.X64);

				return result;
			}

			if (version.Name == OSVersionInfo.WindowsName.WindowsServer10)
			{
				// Only 64-bit targets are allowed here, so an x86 OS gets an empty list.
				if (version.Architecture != OSVersionInfo.SoftwareArchitecture.X64)
					return result;
				
				result.Add(OSVersionInfo.SoftwareArchitecture.X64);
				return result;
			}

			if (version.Name == OSVersionInfo.WindowsName.WindowsServer2012
				|| version.Name == OSVersionInfo.WindowsName.WindowsServer2012R2)
			{
				// Both architectures are added without checking version.Architecture.
				result.Add(OSVersionInfo.SoftwareArchitecture.X86);
				result.Add(OSVersionInfo.SoftwareArchitecture.X64);
			}

			// Any OS name not matched above reaches this line with an empty list.
			return result;
		}

		public override List<SqlServerPrerequisite> GetPrerequisites()
		{
			var result=new List<SqlServerPrerequisite>();
			// The list holds four entries in a fixed order: domain controller, framework V35 with
			// an extra argument of 1, framework V4Full, and PowerShell 2.
			result.Add(GetMachineDomainControllerPrequisit());
			result.Add(GetFrameworkVersionPrequisit(FrameworkVersion.V35,1));
			result.Add(GetFrameworkVersionPrequisit(FrameworkVersion.V4Full));
			result.Add(GetPowershell2Prequisit());

			return result;
		}

		public override bool CheckSetupFileVersion(Version version)
		{
			if (version == null)
				throw new ArgumentNullException("version");

			// Only version 12.0 matches; for example, 12.0.2000.8 gives true, while 12.1 and 11.0
			// give false.
			if (version.Major!=12)
				return false;
			
			return version.Minor==0;
		}
	}
}
