/*
 * Describes the RabbitMQ Server 4.3.x install. The constructor registers two versioned setup files
 * in the inherited SetupList. CheckSetupFileVersion finds an entry by file name and compares
 * versions, treating a registered Minor of 0 as matching any minor. CheckOSVersion limits support
 * to X64 on six Windows releases, and GetPrerequisites returns the user profile prerequisite.
 */
using System;
using System.Collections.Generic;
using Jalvavel.RabbitMQInstall.OSVersionInfo;
using Jalvavel.RabbitMQInstall.RabbitMQServerVersion.UserProfile;

namespace Jalvavel.RabbitMQInstall.RabbitMQServerVersion
{
    public class RabbitMQServer4_3_x : RabbitMQServerVersionBase
    {
        public override string Name
        {
            get
            {
                return "RabbitMQ Server 4.3.x";
            }
        }

        public override string DirectoryName
        {
            get
            {
                return "rabbitmq_server-4.3.0";
            }
        }

        public RabbitMQServer4_3_x() : base(RabbitMQServerVersion.RabbitMQServer4_3_x)
        {
            // Both entries carry a version. Registering 27.0 lets any 27.x installer pass, because
            // a Minor of 0 is not compared, while 4.3 requires Major 4 and Minor 3.
            SetupList.Add(new SetupFileInfos(@"otp_win64_27.6.exe", @"Otp win64 27", @"S", "Erlang/OTP", new Version(27, 0)));
            SetupList.Add(new SetupFileInfos(@"rabbitmq-server-4.3.0.exe", @"RabbitMQ Server 4.3.0", @"S", @"RabbitMQ Server 4.3.0", new Version(4, 3)));
        }

        internal override List<SoftwareArchitecture> CheckOSVersion(OSVersion oSVersion)
        {
            List<SoftwareArchitecture> archs = new List<SoftwareArchitecture>();

            // Any other release, or a non-X64 architecture, leaves the list empty.
            if (oSVersion.Name == WindowsName.WindowsServer2012R2 ||
                oSVersion.Name == WindowsName.Windows81 ||
                oSVersion.Name == WindowsName.WindowsServer2012 ||
                oSVersion.Name == WindowsName.Windows8 ||
                oSVersion.Name == WindowsName.WindowsServer10 ||
                oSVersion.Name == WindowsName.Windows10)
            {
                if (oSVersion.Architecture == SoftwareArchitecture.X64)
                {
                    archs.Add(SoftwareArchitecture.X64);
                }
            }

            return archs;
        }

        internal override List<RabbitMQServerPrerequisite> GetPrerequisites()
        {
            return new List<RabbitMQServerPrerequisite>() {
                UserProfilePrerequisite.GetUserPathPrerequisite()
            };
        }

        internal override bool CheckSetupFileVersion(string fileName, Version fileVersion)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (fileVersion is null)
            {
                throw new ArgumentNullException(nameof(fileVersion));
            }

            // Lookup is by exact, case-sensitive file name, and the first matching entry wins. An
            // unregistered name returns false.
            SetupFileInfos setupInfos = SetupList.Find(item => item.Name == fileName);

            if (setupInfos != null)
            {
                if (setupInfos.Version != null)
                {
                    // A registered Minor of 0 acts as a wildcard. Example: the Erlang entry 27.0
                    // with file version 27.6 gives true and with 26.2 gives false, while the
                    // server entry 4.3 with 4.4 gives false.
                    if (fileVersion.Major == setupInfos.Version.Major && (setupInfos.Version.Minor == 0 || fileVersion.Minor == setupInfos.Version.Minor))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
