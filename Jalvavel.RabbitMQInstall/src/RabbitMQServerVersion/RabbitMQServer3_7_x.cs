/*
 * Describes the RabbitMQ Server 3.7.x install. The constructor registers two setup files in the
 * inherited SetupList, and CheckSetupFileVersion later looks them up there, so those entries must
 * exist before any version check runs. CheckOSVersion reports which architectures the detected
 * Windows release allows. GetPrerequisites supplies the single user profile prerequisite.
 */
using System;
using System.Collections.Generic;
using Jalvavel.RabbitMQInstall.OSVersionInfo;
using Jalvavel.RabbitMQInstall.RabbitMQServerVersion.UserProfile;

namespace Jalvavel.RabbitMQInstall.RabbitMQServerVersion
{
    public class RabbitMQServer3_7_x : RabbitMQServerVersionBase
    {
        public override string Name
        {
            get
            {
                return "RabbitMQ Server 3.7.x";
            }
        }

        public override string DirectoryName
        {
            get
            {
                return @"rabbitmq_server-3.7.25";
            }
        }

        /// <summary>
        /// The first entry has no product name or version, so CheckSetupFileVersion accepts it at
        /// any version. The second pins version 3.7, and only its Major and Minor are compared.
        /// </summary>
        public RabbitMQServer3_7_x() : base(RabbitMQServerVersion.RabbitMQServer3_7_x)
        {
            SetupList.Add(new SetupFileInfos(@"otp_win64_20.0.exe", @"Otp win64 20.0", @"S", null, null));
            SetupList.Add(new SetupFileInfos(@"rabbitmq-server-3.7.25.exe", @"RabbitMQ Server 3.7.25", @"S", @"RabbitMQ Server 3.7.25", new Version(3, 7)));
        }

        internal override List<SoftwareArchitecture> CheckOSVersion(OSVersion oSVersion)
        {
            List<SoftwareArchitecture> list = new List<SoftwareArchitecture>();

            // Only these six releases qualify, and only on X64; any other name or architecture
            // yields an empty list.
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
        /// A new list is built on each call, so callers may change it without affecting later
        /// calls.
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

            // Matches the exact, case-sensitive file name and takes the first hit. Example:
            // rabbitmq-server-3.7.25.exe with 3.7.9 gives true, with 3.8.0 gives false, and an
            // unregistered name gives false.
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
