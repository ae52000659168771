/*
 * Describes SQL Server 2017, which is offered only as X64 and does not include Management Studio.
 * CheckOSVersion returns [X64] for an X64 Windows 8, 8.1, 10, Server 2012, Server 2012 R2 or
 * WindowsServer10, and an empty list otherwise. GetPrerequisites asks for a machine that is not a
 * domain controller and .NET 4.6. CheckSetupFileVersion accepts only setup version 14.0.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace Jalvavel.SqlServerInstall.SqlServerVersionItem
{
    public class SqlServer2017 : SqlServerVersionBase
    {
        public override string Name => "SQL Server 2017";
        public override string DirectoryName => "2017SQL";
        public override string ConfigFileSectionName => "SQL17";
        public override string DefaultInstanceName => "MSSQL14";

        public override bool ManagementStudioIncluded => false;

        public SqlServer2017() : base(SqlServerVersion.SQLServer2017)
        {

        }

        public override List<OSVersionInfo.SoftwareArchitecture> CheckOSVersion(OSVersionInfo.OSVersion version)
        {
            List<OSVersionInfo.SoftwareArchitecture> architectures = new List<OSVersionInfo.SoftwareArchitecture>();

            if (version.Name == OSVersionInfo.WindowsName.WindowsServer2012R2 ||
                version.Name == OSVersionInfo.WindowsName.Windows81 ||
                version.Name == OSVersionInfo.WindowsName.Windows10 ||
                version.Name == OSVersionInfo.WindowsName.WindowsServer2012 ||
                version.Name == OSVersionInfo.WindowsName.Windows8 ||
                version.Name == OSVersionInfo.WindowsName.WindowsServer10)
            {
                // A listed OS that is not X64 returns the empty list, so nothing is offered on
                // 32-bit systems.
                if (version.Architecture != OSVersionInfo.SoftwareArchitecture.X64)
                    return architectures;
            }
            else
            {
                // Any OS outside the list, e.g. Windows 7 or Server 2008 R2, is unsupported.
                return architectures;
            }

            architectures.Add(OSVersionInfo.SoftwareArchitecture.X64);
            return architectures;
        }

        public override List<SqlServerPrerequisite> GetPrerequisites()
        {
            return new List<SqlServerPrerequisite>
            {
                SqlServerVersionBase.GetMachineDomainControllerPrequisit(),
                SqlServerVersionBase.GetFrameworkVersionPrequisit(FrameworkVersion.V4_6, null)
            };
        }

        public override bool CheckSetupFileVersion(Version version)
        {
            if (version == null)
                throw new ArgumentNullException(nameof(version));

            // Only 14.0 passes, e.g. 14.0.1000.169 is true and 13.0 or 14.1 is false; null throws.
            if (version.Major == 14)
                return version.Minor == 0;

            return false;
        }
    }
}
