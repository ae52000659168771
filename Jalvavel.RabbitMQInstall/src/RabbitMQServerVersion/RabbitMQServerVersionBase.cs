/*
 * Describes one RabbitMQ server version for installation: it holds the version, the chosen CPU
 * architecture and a list of setup files, and turns that list into process start descriptions for
 * launching installers. Subclasses supply the name, directory name, OS compatibility check,
 * prerequisites and the rule for accepting a setup file's version. CheckSetupFile applies that
 * rule after confirming each file exists and carries the expected product name.
 * SelectedArchitecture must be X86 or X64 before GetArchitectureFilePathComponent or
 * GetSelbeRelLink is called, or they throw InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Jalvavel.RabbitMQInstall.OSVersionInfo;
using Jalvavel.RabbitMQServerInstall;

namespace Jalvavel.RabbitMQInstall.RabbitMQServerVersion
{
    #region "Base"

    public abstract class RabbitMQServerVersionBase
    {
        #region "Fields"

        /// <summary>
        /// Silent-mode switch, available to subclasses when they build setup arguments.
        /// </summary>
        protected const string SilentMode = "/S";

        private RabbitMQServerVersion _rabbitMQServerVersion;

        private SoftwareArchitecture _selectedArchitecture;

        private List<SetupFileInfos> _setupFileList;

        private bool _needSpecialLaunch;
        #endregion

        #region "Abstract"

        public abstract string Name { get; }
        public abstract string DirectoryName { get; }

        #endregion

        #region Abstract methods input

        internal abstract List<SoftwareArchitecture> CheckOSVersion(OSVersion oSVersion);

        internal abstract List<RabbitMQServerPrerequisite> GetPrerequisites();

        #endregion
        #region "Properties"

        public RabbitMQServerVersion Version
        {
            get { return this._rabbitMQServerVersion; }
            internal set { this._rabbitMQServerVersion = value; }
        }

        /// <summary>
        /// Gets or sets the selected architecture.
        /// </summary>
        /// <value>
        /// The selected architecture.
        /// </value>
        internal SoftwareArchitecture SelectedArchitecture
        {
            get { return this._selectedArchitecture; }
            set { this._selectedArchitecture = value; }
        }

        /// <summary>
        /// Yields one start description per setup file, built on each enumeration. When the list is
        /// null or empty it yields a single null element rather than nothing, so callers must
        /// handle a null item.
        /// </summary>
        public IEnumerable<ProcessStartInfo> SetupFileList
        {
            get
            {
                if (this._setupFileList != null
                    && this._setupFileList.Count > 0)
                {
                    foreach (SetupFileInfos ok in this._setupFileList)
                    {
                        ProcessStartInfo startInfo;
                        if (this.NeedSpecialLaunch)
                        {
                            // Runs through the command shell with the name and arguments joined by
                            // spaces, e.g. name a.exe and arguments /S give the command line "/c
                            // a.exe /S".
                            startInfo = new ProcessStartInfo("cmd.exe", "/c " + ok.Name + " " + ok.Arguments);
                        }
                        else
                        {
                            startInfo = new ProcessStartInfo(ok.Name, ok.Arguments);
                        }
                        // Passes the entry's display name to the launched process through its
                        // environment.
                        startInfo.EnvironmentVariables.Add("SETUP_DISPLAY_NAME", ok.DisplayName);
                        yield return startInfo;
                    }
                    // Ends the enumeration here so the trailing null is produced only for a null
                    // or empty list.
                    yield break;
                }
                yield return null;
            }
        }

        protected List<SetupFileInfos> SetupList
        {
            get { return this._setupFileList; }
            set { this._setupFileList = value; }
        }

        /// <summary>
        /// Number of setup entries, which equals the number of start descriptions SetupFileList
        /// yields when the list is non-empty.
        /// </summary>
        public int NbElements
        {
            get { return this.SetupList.Count; }
        }

        public virtual bool NeedSpecialLaunch
        {
            get { return this._needSpecialLaunch; }
            set { this._needSpecialLaunch = value; }
        }
        #endregion

        #region "Ctor"
        public RabbitMQServerVersionBase(RabbitMQServerVersion version)
        {
            this.Version = version;
            // Starts with an empty list so CheckSetupFile and NbElements can run before a subclass
            // adds entries.
            this.SetupList = new List<SetupFileInfos>();
        }
        #endregion

        #region "Method"

        /// <summary>
        /// Returns false at the first entry whose file is missing from fileDirectory, whose product
        /// name differs, or whose version the subclass rejects. Returns true only if every entry
        /// passes, and also for an empty list.
        /// </summary>
        internal bool CheckSetupFile(string fileDirectory)
        {
            foreach (SetupFileInfos setupFile in this.SetupList)
            {
                string filePath = Path.Combine(fileDirectory, setupFile.Name);

                if (false == File.Exists(filePath))
                    return false;

                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(filePath);

                if (fileVersionInfo.ProductName == setupFile.ProductName)
                {
                    // Builds a four-part product version from the file's version resource, e.g.
                    // parts 3, 8, 1 and 0 give 3.8.1.0.
                    Version fileVersion = new Version(fileVersionInfo.ProductMajorPart
                        , fileVersionInfo.ProductMinorPart
                        , fileVersionInfo.ProductBuildPart
                        , fileVersionInfo.ProductPrivatePart);
                    if (false == this.CheckSetupFileVersion(setupFile.Name, fileVersion))
                        return false;
                }
                else
                    return false;
            }

            return true;
        }

        internal abstract bool CheckSetupFileVersion(string fileName, Version fileVersion);

        internal string GetArchitectureFilePathComponent()
        {
            return GetStringForArchitectureComponent(this.SelectedArchitecture);
        }

        /// <summary>
        /// Returns the remote address from wich files can be download.
        /// </summary>
        /// <param name="source">the source type</param>
        internal Uri GetSelbeRelLink(DownloadSourceType source)
        {
            // Picks the base address by source type; any other source value throws
            // InvalidOperationException.
            string resourceUrl
                = source switch
                    {
                        DownloadSourceType.Ftp => @"ftp://ftppub.files.example/Pub/RabbitMQInstall/",
                        DownloadSourceType.Http => @"http://www.files.example/RabbitMQInstall/",

                        _ => throw new InvalidOperationException(),
                    };
            string architectureDirectory = GetStringForArchitectureComponent(this.SelectedArchitecture);

            // Joins the base address, DirectoryName and the architecture folder. For X64 the
            // result ends in DirectoryName/64, with no trailing slash.
            return new Uri(string.Format("{0}{1}/{2}", resourceUrl, this.DirectoryName, architectureDirectory));
        }

        /// <summary>
        /// Maps X86 to "32" and X64 to "64" and throws for any other value. Both the file path
        /// component and the download link use this mapping.
        /// </summary>
        private static string GetStringForArchitectureComponent(SoftwareArchitecture softwareArchitecture)
        {
            return softwareArchitecture switch
                        {
                            SoftwareArchitecture.X86 => @"32",
                            SoftwareArchitecture.X64 => @"64",
                            _ => throw new InvalidOperationException(),
                        };
        }
        #endregion
    }
    #endregion
}
