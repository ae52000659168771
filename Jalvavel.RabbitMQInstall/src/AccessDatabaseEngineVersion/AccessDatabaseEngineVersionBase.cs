using Jalvavel.RabbitMQInstall.OSVersionInfo;
using System.Collections.Generic;
using System;
using System.Diagnostics;
using System.IO;
using Jalvavel.RabbitMQServerInstall;

namespace Jalvavel.RabbitMQInstall.AccessDatabaseEngineVersion
{
    public abstract class AccessDatabaseEngineVersionBase
    {
        /// <summary>
        /// Argument that runs the installer without showing any UI.
        /// </summary>
        protected const string SilentMode = "/quiet";

        /// <summary>
        /// Holds the value of the Version property.
        /// </summary>
        private AccessDatabaseEngineVersion remotingServicesServerVersion;
        private SoftwareArchitecture selectedArchitecture;
        private List<SetupFileInfos> setupList;

        /// <summary>
        /// Gets the name of the application
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the name of the directory containing files to execute in order to install the component
        /// </summary>
        public abstract string DirectoryName { get; }

        /// <summary>
        /// Return a list a OS architecture compatible with this Access Database Engine version.
        /// </summary>
        /// <param name="oSVersion">OS version on which the Access Database Engine should be installed.</param>
        /// <returns>A list of OS architecture</returns>
        internal abstract List<SoftwareArchitecture> CheckOSVersion(OSVersion oSVersion);

        /// <summary>
        /// Gets the list of all prerequisites
        /// </summary>
        internal abstract List<AccessDatabaseEngineVersionPrerequisite> GetPrerequisites();

        /// <summary>
        /// Check that a file version can be used with this Access Database Engine version
        /// </summary>
        /// <param name="fileName">File to test</param>
        /// <param name="fileVersion">File version to test</param>
        internal abstract bool CheckSetupFileVersion(string fileName, System.Version fileVersion);

        /// <summary>
        /// Gets the version of the Access Database Engine it representes
        /// </summary>
        public AccessDatabaseEngineVersion Version
        {
            get
            {
                return this.remotingServicesServerVersion;
            }
            internal set
            {
                this.remotingServicesServerVersion = value;
            }
        }

        internal SoftwareArchitecture SelectedArchitecture
        {
            get
            {
                return this.selectedArchitecture;
            }
            set
            {
                this.selectedArchitecture = value;
            }
        }

        public IEnumerable<ProcessStartInfo> SetupFileList
        {
            get
            {
                // Each enumeration builds new ProcessStartInfo objects, so changes made to one do
                // not carry into the next enumeration.
                foreach (var setupFileInfos in this.SetupList)
                {
                    ProcessStartInfo processStartInfo = new ProcessStartInfo(setupFileInfos.Name, setupFileInfos.Arguments);
                    // Adding a key that is already in the environment throws, so each
                    // ProcessStartInfo must be fresh when the display name is added.
                    processStartInfo.EnvironmentVariables.Add(Jalvavel.RabbitMQInstall.Properties.Resources.EnvironmentVariablesComponentName, setupFileInfos.DisplayName);
                    yield return processStartInfo;
                }
            }
        }

        protected List<SetupFileInfos> SetupList { get => setupList; set => setupList = value; }

        public int NbElements
        {
            get
            {
                return this.SetupList.Count;
            }
        }

        public AccessDatabaseEngineVersionBase(AccessDatabaseEngineVersion version)
        {
            this.Version = version;
            this.SetupList = new List<SetupFileInfos>();
        }

        /// <summary>
        /// Every setup file must exist in fileDirectory, carry the expected product name and pass
        /// the version check. The first failure returns false, and an empty SetupList returns true.
        /// </summary>
        internal bool CheckSetupFile(string fileDirectory)
        {
            foreach (var setupFile in this.SetupList)
            {
                string filePath = Path.Combine(fileDirectory, setupFile.Name);
                if (!File.Exists(filePath))
                {
                    return false;
                }

                FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(filePath);

                // The product name is compared exactly, so a file with the same name from another
                // product is rejected before its version is read.
                if (fileInfo.ProductName == setupFile.ProductName)
                {
                    // The version is built from the product version fields, not the file version
                    // fields.
                    Version fileVersion = new Version(fileInfo.ProductMajorPart, fileInfo.ProductMinorPart, fileInfo.ProductBuildPart, fileInfo.ProductPrivatePart);
                    if (!this.CheckSetupFileVersion(setupFile.Name, fileVersion))
                        return false;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        internal string GetArchitectureFilePathComponent()
        {
            return GetArchitectureFilePathComponent(this.SelectedArchitecture);
        }

        /// <summary>
        /// Gets the download Uri depending on the source type and the selected OS architecture
        /// </summary>
        /// <returns>Uri to download</returns>
        internal Uri GetSelbeRelLink(DownloadSourceType source)
        {
            string httpFtp;
            // Only HTTP and FTP are supported; any other source type throws.
            if (source == DownloadSourceType.Http)
            {
                httpFtp = Properties.Resources.HTTP;
            }
            else if (source == DownloadSourceType.Ftp)
            {
                httpFtp = Properties.Resources.FTP;
            }
            else
            {
                throw new InvalidOperationException();
            }

            string archFilePathComponent = GetArchitectureFilePathComponent(this.SelectedArchitecture);
            // The download link format gets the protocol as argument 0 and the architecture
            // component as argument 1.
            return new Uri(string.Format(Properties.Resources.SelbeRelDownloadLink, httpFtp, archFilePathComponent));
        }

        /// <summary>
        /// Gets the name of the local Zip file to download
        /// </summary>
        internal string GetEvnoRenLocalName()
        {
            string archFilePathComponent = GetArchitectureFilePathComponent(this.SelectedArchitecture);
            // For X86 the architecture component is empty, so the name is just the prefix followed
            // by the zip suffix.
            return Properties.Resources.SteelTransactionSnapInFileNamePrefix + archFilePathComponent + Properties.Resources.ZipFileNameSuffix;
        }

        private static string GetArchitectureFilePathComponent(SoftwareArchitecture e)
        {
            // X86 adds no architecture component, and X64 adds its own segment. Any other
            // architecture throws, so SelectedArchitecture must be set before building a link or
            // file name.
            if (e == SoftwareArchitecture.X86)
            {
                return string.Empty;
            }
            else if (e == SoftwareArchitecture.X64)
            {
                return Properties.Resources.SteelTransactionSnapInX64;
            }
            else
                throw new InvalidOperationException();
        }
    }
}
