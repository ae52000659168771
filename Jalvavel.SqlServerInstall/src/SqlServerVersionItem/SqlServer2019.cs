/*
 * Describes SQL Server 2019, which is offered only as X64 and does not include Management Studio.
 * CheckOSVersion supports only Windows 10 and WindowsServer10, and the architecture check applies
 * only to Windows 10. GetPrerequisites asks for a machine that is not a domain controller and .NET
 * 4.6. CheckSetupFileVersion accepts only setup version 15.0.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace Jalvavel.SqlServerInstall.SqlServerVersionItem
{
    public class SqlServer2019 : SqlServerVersionBase
    {
        public override string Name => "SQL Server 2019";
        public override string DirectoryName => "2019SQL";
        public override string ConfigFileSectionName => "SQL19";
        public override string DefaultInstanceName => "MSSQL15";

        public override bool ManagementStudioIncluded => false;

        public SqlServer2019() : base(SqlServerVersion.SQLServer2019)
        {

        }

        public override List<OSVersionInfo.SoftwareArchitecture> CheckOSVersion(OSVersionInfo.OSVersion version)
        {
            List<OSVersionInfo.SoftwareArchitecture> architectures = new List<OSVersionInfo.SoftwareArchitecture>();

            if (version.Name == OSVersionInfo.WindowsName.Windows10)
            {
                // Windows 10 that is not X64 gets an empty list.
                if (version.Architecture != OSVersionInfo.SoftwareArchitecture.X64)
                    return architectures;
            }
            else if (version.Name == OSVersionInfo.WindowsName.WindowsServer10)
            {

            }
            else
            {
                // Every other OS, Windows 8.1 and Server 2012 R2 included, gets an empty list.
                return architectures;
            }

            // WindowsServer10 reaches this line through its empty branch, so it gets [X64]
            // whatever its architecture.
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

            // Only 15.0 passes, e.g. 15.0.2000.5 is true and 14.0 is false; null throws.
            if (version.Major == 15)
                return version.Minor == 0;

            return false;
        }
    }
}
