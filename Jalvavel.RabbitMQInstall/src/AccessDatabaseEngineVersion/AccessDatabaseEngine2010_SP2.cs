using Jalvavel.RabbitMQInstall.OSVersionInfo;
using System.Collections.Generic;
using System;
using System.IO;

namespace Jalvavel.RabbitMQInstall.AccessDatabaseEngineVersion
{
    public class AccessDatabaseEngine2010_SP2 : AccessDatabaseEngineVersionBase
    {
        /// <summary>
        /// Gets the name of the application
        /// </summary>
        public override string Name
        {
            get
            {
                return Properties.Resources.AccessDatabaseEngine2010_SP2;
            }
        }

        public override string DirectoryName
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AccessDatabaseEngine2010_SP2()
            : base(AccessDatabaseEngineVersion.AccessDatabaseEngine2010_SP2)
        {
            // The one setup entry carries version 14.0.6119. CheckSetupFileVersion matches only
            // its major and minor parts, so any 14.0 build passes.
            this.SetupList.Add(new SetupFileInfos(Properties.Resources.accesdatabaseengine2010_SP2_FileName, Properties.Resources.accesdatabaseengine2010_SP2_DisplayName, Properties.Resources.accesdatabaseengine2010_SP2_Argument, string.Empty, new System.Version(14, 0, 6119)));
        }


        /// <summary>
        /// Return a list a OS architecture compatible with this Access Database Engine version.
        /// </summary>
        /// <param name="oSVersion">OS version on which the Access Database Engine should be installed.</param>
        /// <returns>A list of OS architecture</returns>
        internal override List<SoftwareArchitecture> CheckOSVersion(OSVersion oSVersion)
        {
            // An empty result means this engine cannot be installed on the given OS. Only 64-bit
            // editions of the listed Windows releases yield X64.
            List<SoftwareArchitecture> compatibleArchitectures = new List<SoftwareArchitecture>();

            if ((oSVersion.Name == WindowsName.WindowsServer2012 && oSVersion.Architecture == SoftwareArchitecture.X64) ||
                (oSVersion.Name == WindowsName.WindowsServer2012R2 && oSVersion.Architecture == SoftwareArchitecture.X64) ||
                (oSVersion.Name == WindowsName.WindowsServer10 && oSVersion.Architecture == SoftwareArchitecture.X64) ||
                (oSVersion.Name == WindowsName.Windows81 && oSVersion.Architecture == SoftwareArchitecture.X64) ||
                (oSVersion.Name == WindowsName.Windows8 && oSVersion.Architecture == SoftwareArchitecture.X64) ||
                (oSVersion.Name == WindowsName.Windows10 && oSVersion.Architecture == SoftwareArchitecture.X64)
                )
            {
                compatibleArchitectures.Add(SoftwareArchitecture.X64);
            }

            return compatibleArchitectures;
        }

        internal override List<AccessDatabaseEngineVersionPrerequisite> GetPrerequisites()
        {
            // This version has no prerequisites, so an empty list is returned rather than null.
            return new List<AccessDatabaseEngineVersionPrerequisite>();
        }


        /// <summary>
        /// Check that a file version can be used with this Access Database Engine version
        /// </summary>
        /// <param name="fileName">File to test</param>
        /// <param name="fileVersion">File version to test</param>
        internal override bool CheckSetupFileVersion(string fileName, System.Version fileVersion)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            if (fileVersion == null)
            {
                throw new ArgumentNullException("fileVersion");
            }


            // Files are matched by exact, case-sensitive name. A name that is not in SetupList is
            // rejected.
            SetupFileInfos file = this.SetupList.Find(delegate (SetupFileInfos item) { return item.Name == fileName; });
            if (file != null)
            {
                // A null version on the entry accepts any file version. Otherwise major and minor
                // must match while build and revision are ignored, so 14.0.7015 passes against
                // 14.0.6119.
                return file.Version == null || (fileVersion.Major == file.Version.Major && fileVersion.Minor == file.Version.Minor);
            }
            else
            {
                return false;
            }
        }
    }
}
