/*
 * Describes SQL Server 2012: its display, directory, config-section and default instance names,
 * and the fact that Management Studio is included. CheckOSVersion maps the detected Windows name,
 * service pack and architecture to the architectures it can be installed for, with service pack
 * thresholds on the older systems and an empty list for any OS it does not name. GetPrerequisites
 * asks for a machine that is not a domain controller, .NET 3.5 with service pack 1 shown, full
 * .NET 4 and PowerShell 2.0. CheckSetupFileVersion accepts only setup files whose version is 11.0.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace Jalvavel.SqlServerInstall.SqlServerVersionItem
{
    public class SqlServer2012 : SqlServerVersionBase
    {
        public override string Name => "SQL Server 2012";
        public override string DirectoryName => "2012SQL";
        public override string ConfigFileSectionName => "SQL12";
        public override string DefaultInstanceName => "MSSQL11";

        public override bool ManagementStudioIncluded => true;

        public SqlServer2012() : base(SqlServerVersion.SQLServer2012)
        {

        }

        public override List<OSVersionInfo.SoftwareArchitecture> CheckOSVersion(OSVersionInfo.OSVersion version)
        {
            // Both thresholds are compared with version.ServicePack using >=; sp620 applies to
            // Vista and Server 2008, sp630 to Windows 7 and Server 2008 R2.
            OSVersionInfo.ServicePackVersion sp630 = new OSVersionInfo.ServicePackVersion(1, 0);
            OSVersionInfo.ServicePackVersion sp620 = new OSVersionInfo.ServicePackVersion(2, 0);
            List<OSVersionInfo.SoftwareArchitecture> architectures = new List<OSVersionInfo.SoftwareArchitecture>();

            // On Vista or Server 2008 below the sp620 threshold, nothing is added and the list
            // comes back empty.
            if (version.Name == OSVersionInfo.WindowsName.WindowsVista ||
                version.Name == OSVersionInfo.WindowsName.WindowsServer2008)
            {
                if (version.ServicePack >= sp620)
                {
                    architectures.Add(OSVersionInfo.SoftwareArchitecture.X86);
                    // X86 is offered on any supported client or Vista-era system, and X64 is added
                    // only when the OS itself is X64.
                    if (version.Architecture == OSVersionInfo.SoftwareArchitecture.X64)
                        architectures.Add(OSVersionInfo.SoftwareArchitecture.X64);
                }
            }
            else if (version.Name == OSVersionInfo.WindowsName.Windows7)
            {
                if (version.ServicePack >= sp630)
                {
                    architectures.Add(OSVersionInfo.SoftwareArchitecture.X86);
                    if (version.Architecture == OSVersionInfo.SoftwareArchitecture.X64)
                        architectures.Add(OSVersionInfo.SoftwareArchitecture.X64);
                }
            }
            else if (version.Name == OSVersionInfo.WindowsName.Windows8 ||
                version.Name == OSVersionInfo.WindowsName.Windows81)
            {
                // Windows 8 and 8.1 have no service pack requirement.
                architectures.Add(OSVersionInfo.SoftwareArchitecture.X86);
                if (version.Architecture == OSVersionInfo.SoftwareArchitecture.X64)
                    architectures.Add(OSVersionInfo.SoftwareArchitecture.X64);
            }
            else if (version.Name == OSVersionInfo.WindowsName.WindowsServer2008R2)
            {
                if (version.ServicePack >= sp630)
                {
                    architectures.Add(OSVersionInfo.SoftwareArchitecture.X86);
                    // Server 2008 R2 gets both architectures without the OS architecture being
                    // checked, once the service pack meets sp630.
                    architectures.Add(OSVersionInfo.SoftwareArchitecture.X64);
                }
            }
            else if (version.Name == OSVersionInfo.WindowsName.WindowsServer2012 ||
              version.Name == OSVersionInfo.WindowsName.WindowsServer2012R2)
            {
                architectures.Add(OSVersionInfo.SoftwareArchitecture.X86);
                architectures.Add(OSVersionInfo.SoftwareArchitecture.X64);
            }

            // Any OS not named above, e.g. Windows 10, falls through every branch and gets an
            // empty list; Windows 7 X64 meeting sp630 gives [X86, X64].
            return architectures;
        }

        public override List<SqlServerPrerequisite> GetPrerequisites()
        {
            // The list order is the order in which the prerequisites are listed: domain
            // controller, .NET 3.5, .NET 4 Full, PowerShell.
            return new List<SqlServerPrerequisite>
            {
                SqlServerVersionBase.GetMachineDomainControllerPrequisit(),
                SqlServerVersionBase.GetFrameworkVersionPrequisit(FrameworkVersion.V35, 1),
                SqlServerVersionBase.GetFrameworkVersionPrequisit(FrameworkVersion.V4Full, null),
                SqlServerVersionBase.GetPowershell2Prequisit()
            };
        }

        public override bool CheckSetupFileVersion(Version version)
        {
            if (version == null)
                throw new ArgumentNullException(nameof(version));

            // Only major 11 with minor 0 passes, e.g. 11.0.2100.60 is true while 11.1 or 12.0 is
            // false; a null version throws.
            if (version.Major == 11)
                return version.Minor == 0;

            return false;
        }
    }
}
