/*
 * Describes the RabbitMQ Server 3.8.x install in the same shape as the other version classes. The
 * constructor fills the inherited SetupList, which CheckSetupFileVersion then searches by file
 * name. CheckOSVersion reports the architectures allowed on the detected Windows release.
 * GetPrerequisites returns the single user profile prerequisite.
 */
using System;
using System.Collections.Generic;
using Jalvavel.RabbitMQInstall.OSVersionInfo;
using Jalvavel.RabbitMQInstall.RabbitMQServerVersion.UserProfile;

namespace Jalvavel.RabbitMQInstall.RabbitMQServerVersion
{
    public class RabbitMQServer3_8_x : RabbitMQServerVersionBase
    {
        public override string Name
        {
            get
            {
                return "RabbitMQ Server 3.8.x";
            }
        }

        public override string DirectoryName
        {
            get
            {
                return @"rabbitmq_server-3.8.16";
            }
        }

        public RabbitMQServer3_8_x() : base(RabbitMQServerVersion.RabbitMQServer3_8_x)
        {
            // Without a product name or version, this entry passes CheckSetupFileVersion for any
            // supplied version.
            SetupList.Add(new SetupFileInfos(@"otp_win64_24.2.exe", @"Sf64", @"/S", null, null));
            // Version 3.8 is compared on Major and Minor only, so any 3.8 build of this file
            // passes.
            SetupList.Add(new SetupFileInfos(@"rabbitmq-server-3.8.16.exe", @"RabbitMQ Server", @"/S", @"RabbitMQ Server", new Version(3, 8)));
        }

        internal override List<SoftwareArchitecture> CheckOSVersion(OSVersion oSVersion)
        {
            List<SoftwareArchitecture> list = new List<SoftwareArchitecture>();

            // Only these six releases qualify, and only when the architecture is X64; anything
            // else returns an empty list.
            if (oSVersion.Name == WindowsName.WindowsServer2012R2 ||
                oSVersion.Name == WindowsName.Windows81 ||
                oSVersion.Name == WindowsName.WindowsServer2012 ||
                oSVersion.Name == WindowsName.Windows8 ||
                oSVersion.Name == WindowsName.WindowsServer10 ||
                oSVersion.Name == WindowsName.Windows10)
            {
                if (oSVersion.Architecture == SoftwareArchitecture.X64)
                {
                    list.Add(SoftwareArchitecture.X64);
                }
            }

            return list;
        }

        /// <summary>
        /// A fresh list is returned on each call.
        /// </summary>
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

            // Lookup is by exact, case-sensitive file name, and the first matching entry wins.
            // Example: rabbitmq-server-3.8.16.exe with 3.8.2 gives true, with 3.7.25 gives false,
            // and an unknown file gives false.
            SetupFileInfos setupInfos = SetupList.Find(item => item.Name == fileName);

            if (setupInfos != null)
            {
                if (setupInfos.Version != null)
                {
                    if (fileVersion.Major == setupInfos.Version.Major && fileVersion.Minor == setupInfos.Version.Minor)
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
