/*
 * Reads and writes application settings and a user settings section through the .NET configuration
 * system, holding at most one opened Configuration object in static fields. Each GetAttribute or
 * SetAttribute call opens the file through ensureUserConfigFileOpen, works on it and clears it
 * again through HandleClose, and _configIsValid is true in between, so a second open while one is
 * held throws. BeginMassUpdate keeps one object open across many SetAttribute calls until
 * EndMassUpdate saves it. FixOldConfigFile rewrites known old entries in the roaming user file,
 * moves renamed folders and copies a user.config from an older version folder when the current
 * file lacks the PlmContracts section. No locking is done, so calls from several threads share the
 * same fields.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using ValvoNia.Base.Tools;

namespace ValvoNia.Base.Configuration
{
    /// <summary>
    /// Access to the user and application configuration files based on the .NET framework configuration system.
    /// The configuration object is opened for each call and closed afterwards; a mass update keeps it open until EndMassUpdate.
    /// </summary>
    public static class SpConfiguration
    {
        #region Attributes

        /// <summary>
        /// The one configuration object currently held open; null after HandleClose.
        /// </summary>
        private static System.Configuration.Configuration _configFile;
        /// <summary>
        /// The userSettings section of _configFile, set only when the file was opened for user
        /// settings.
        /// </summary>
        private static UserSettingsSection _configUserSettings;
        /// <summary>
        /// True while _configFile is held open. Despite the "closed" wording in their messages, the
        /// guards in the public methods throw when this is true, that is, when something is still
        /// open.
        /// </summary>
        private static bool _configIsValid;
        /// <summary>
        /// Null outside a mass update; otherwise the user flag BeginMassUpdate was called with,
        /// which every SetAttribute in that update has to match.
        /// </summary>
        private static bool? _keepingMassUpdate = null;
        /// <summary>
        /// Once set to true by loadConfiguration, it is never reset, so every later load in the
        /// process uses the mapped file.
        /// </summary>
        private static bool _mapConfigFileForUser;

        #endregion

        #region Public constants



        #region Device Settings
        #region Plm Profile
        /// <summary>
        /// Setting key names. Each value equals its constant name, except the three edition paths,
        /// whose values drop the Edition prefix.
        /// </summary>
        public const string GeneralUserSettings = "GeneralUserSettings";
        #region Part: View
        public const string PartView_SelectedID = "PartView_SelectedID";
        public const string PartView_SelectedName = "PartView_SelectedName";
        public const string PartView_ShowBar = "PartView_ShowBar";
        public const string PartView_SortString = "PartView_SortString";
        #endregion // Part: View

        #region Assembly: View
        public const string AssemblyView_SelectedID = "AssemblyView_SelectedID";
        public const string AssemblyView_SelectedName = "AssemblyView_SelectedName";
        public const string AssemblyView_ShowBar = "AssemblyView_ShowBar";
        public const string AssemblyView_SortString = "AssemblyView_SortString";
        #endregion // Assembly: View

        #region Drawing: View
        public const string DrawingView_SelectedID = "DrawingView_SelectedID";
        public const string DrawingView_SelectedName = "DrawingView_SelectedName";
        public const string DrawingView_ShowBar = "DrawingView_ShowBar";
        public const string DrawingView_SortString = "DrawingView_SortString";
        #endregion // Drawing: View

        #region Project: View
        public const string ProjectView_SelectedID = "ProjectView_SelectedID";
        public const string ProjectView_SelectedName = "ProjectView_SelectedName";
        public const string ProjectView_ShowBar = "ProjectView_ShowBar";
        public const string ProjectView_SortString = "ProjectView_SortString";
        #endregion // Project: View

        #region Contract: View
        public const string ContractView_SelectedID = "ContractView_SelectedID";
        public const string ContractView_SelectedName = "ContractView_SelectedName";
        public const string ContractView_ShowBar = "ContractView_ShowBar";
        public const string ContractView_SortString = "ContractView_SortString";
        #endregion // Contract: View

        #region Manager
        public const string Manager_SelectedLevel = "Manager_SelectedLevel";
        #endregion // Manager

        #region Editions
        public const string EditionDefaultExportPath1 = "DefaultExportPath1";
        public const string EditionDefaultExportPath2 = "DefaultExportPath2";
        public const string EditionDefaultExportPath3 = "DefaultExportPath3";
        #endregion // Editions
        #endregion //Plm Profile
        #endregion //Device Settings

        #region License Settings
        #region LicenceServer
        /// <summary>
        /// License keys are internal and upper case, unlike the public view keys above.
        /// </summary>
        internal const string ServerCle = "SERVER_CLE";
        internal const string LicenseServer = "LICENSE_SERVER";
        #endregion // LicenceServer
        #endregion // License Settings
        #endregion // Public constants

        #region Interface

        /// <summary>
        /// Reads/loads the user configuration and returns a configuration object.
        /// </summary>
        public static System.Configuration.Configuration UserConfigFile
        {
            // The file stays open after this getter returns, so the caller has to call Close or
            // Save before any GetAttribute, SetAttribute or BeginMassUpdate, or those throw.
            get
            {
                // Always opens the user variant, and throws if a configuration is already held.
                ensureUserConfigFileOpen(true);
                _configIsValid = true;

                return _configFile;
            }
        }

        /// <summary>
        /// Close the current configuration object.
        /// </summary>
        public static void Close(ref System.Configuration.Configuration file)
        {
            // Only clears the static state and does not save; pending changes on the object are
            // discarded unless Save was called first.
            HandleClose();

            file = null;
        }

        /// <summary>
        /// Get the given attribut from the application or user configuration file
        /// If the attribut is empty or not defined, the given value is stored and returned.
        /// </summary>
        public static string GetAttribute(string attribut, string value, bool user = true)
        {
            // Opens and closes the file once for the read, and SetAttribute below opens it a
            // second time. Both throw while a mass update or the UserConfigFile object is open.
            string retValue = GetAttribute(attribut, user);

            // A stored empty string counts as missing, so it is overwritten with the given value.
            // Example: stored "" and value "C:\\Out" stores and returns "C:\\Out".
            if (string.IsNullOrEmpty(retValue))
            {
                retValue = value;

                SetAttribute(attribut, retValue, user);
            }

            return retValue;
        }

        /// <summary>
        /// Get the given attribut from the application or user configuration file
        /// An empty string is returned if the configuration file is not found or if the requested attribut is not defined.
        /// </summary>
        public static string GetAttribute(string attribut, bool user = true)
        {
            // Throws while anything is open, including during a mass update.
            if (_configIsValid)
                throw new Exception("Tried to GET configuration attribut while closed!");

            try
            {
                ensureUserConfigFileOpen(user);

                string retValue = string.Empty;

                // User settings come from the userSettings section, and everything else comes from
                // appSettings. A key that is not present leaves retValue empty.
                if (user)
                {
                    if (_configUserSettings.UserSettings[attribut] != null)
                        retValue = _configUserSettings.UserSettings[attribut].Value.ToString();
                }
                else
                {
                    if (_configFile.AppSettings.Settings[attribut] != null)
                        retValue = _configFile.AppSettings.Settings[attribut].Value.ToString();
                }

                if (retValue == null)
                    retValue = string.Empty;

                return retValue;
            }
            finally
            {
                // Runs on success and on exceptions alike, so a failed read never leaves the file
                // marked as open.
                HandleClose();
            }
        }

        /// <summary>
        /// Get the default value of the given attribut from the application or user configuration file
        /// An empty string is returned if the configuration file is not found or if the requested attribut is not defined.
        /// </summary>
        public static string GetAttributeDefaultValue(string attribut, bool user = true)
        {
            // Same guard and open/close pattern as GetAttribute; only the value that is read
            // differs.
            if (_configIsValid)
                throw new Exception("Tried to GET configuration attribut default value while closed!");

            try
            {
                ensureUserConfigFileOpen(user);

                string retValue = string.Empty;

                if (user)
                {
                    // Reads the declared default of the element's "value" property, not the stored
                    // value. Any null in the chain yields null, which is turned into an empty
                    // string below.
                    if (_configUserSettings.UserSettings[attribut] != null)
                        retValue = _configUserSettings.UserSettings[attribut].ElementInformation?.Properties?["value"]?.DefaultValue?.ToString();
                }
                else
                {
                    if (_configFile.AppSettings.Settings[attribut] != null)
                        retValue = _configFile.AppSettings.Settings[attribut].ElementInformation?.Properties?["value"]?.DefaultValue?.ToString();
                }

                if (retValue == null)
                    retValue = string.Empty;

                return retValue;
            }
            finally
            {
                HandleClose();
            }
        }

        /// <summary>
        /// Set the given attribut from the application or user configuration file
        /// </summary>
        public static void SetAttribute(string attribut, string value, bool user = true)
        {
            // Outside a mass update this is the same open-file guard as in GetAttribute. Inside
            // one, the held file is expected and reused.
            if (_keepingMassUpdate == null && _configIsValid)
                throw new Exception("Tried to SET configuration attribut while closed!");

            try
            {
                if (_keepingMassUpdate == null)
                {
                    ensureUserConfigFileOpen(user);
                }
                else
                {
                    // A mass update opened for user settings cannot take appSettings writes, and
                    // the reverse also holds. A mismatch throws before anything is changed.
                    if (_keepingMassUpdate.Value != user)
                        throw new ArgumentNullException("There is a MassUpdate running, but it is otherwise configured!");
                }

                if (user)
                {
                    // An existing user setting is changed in place, and an unknown key is appended
                    // as a new UserSetting.
                    if (_configUserSettings.UserSettings[attribut] != null)
                    {
                        _configUserSettings.UserSettings[attribut].Value = value;
                    }
                    else
                    {
                        UserSetting userNew = new UserSetting(attribut, value);
                        _configUserSettings.UserSettings.Add(userNew);
                    }
                }
                else
                {
                    // Remove followed by Add replaces any earlier entry, so the key ends up once
                    // with the new value.
                    _configFile.AppSettings.Settings.Remove(attribut);
                    _configFile.AppSettings.Settings.Add(attribut, value);
                }

                // Inside a mass update nothing is written here; EndMassUpdate saves all changes at
                // once.
                if (_keepingMassUpdate == null)
                {
                    // Save the modified configuration file !
                    _configFile.Save();
                }
            }
            finally
            {
                // Inside a mass update the file has to stay open for the next SetAttribute, so it
                // is closed only in the single-call case.
                if (_keepingMassUpdate == null)
                    HandleClose();
            }
        }

        /// <summary>
        /// Saves with ConfigurationSaveMode.Full and then closes. When nothing is open, the call
        /// does nothing at all.
        /// </summary>
        public static void Save()
        {
            if (_configIsValid)
            {
                try
                {
                    _configFile.Save(ConfigurationSaveMode.Full);
                }
                finally
                {
                    HandleClose();
                }
            }
        }

        /// <summary>
        /// Opens the file once and keeps it open until EndMassUpdate. Throws if a file is already
        /// open or a mass update is already running, so updates cannot be nested.
        /// </summary>
        public static void BeginMassUpdate(bool user = true)
        {
            if (_keepingMassUpdate == null)
            {
                if (_configIsValid)
                    throw new Exception("Tried to change configuration while closed!");

                ensureUserConfigFileOpen(user);
                _keepingMassUpdate = user;
            }
            else
            {
                throw new InvalidOperationException("Tried to initialize multiple mass update in one sequence.");
            }
        }

        /// <summary>
        /// The finally block clears the open state and the mass update flag even when Save throws,
        /// so a new mass update can start afterwards.
        /// </summary>
        public static void EndMassUpdate()
        {
            if (_keepingMassUpdate != null)
            {
                try
                {
                    _configFile.Save();
                }
                finally
                {
                    HandleClose();
                    _keepingMassUpdate = null;
                }
            }
            else
            {
                throw new InvalidOperationException("Tried to complete a mass update not existing");
            }
        }

        /// <summary>
        /// Updates the user configuration file and copies it from an older version folder if required.
        /// </summary>
        /// <param name="checkAltDir"></param>
        /// <returns>True, if the calling program is supposed to EXIT</returns>
        public static bool FixOldConfigFile(bool checkAltDir = false)
        {
            // The path is filled by GetUserConfigPath even when it returns false, and the copy
            // below works on that path.
            string strPathConfigFile = "";
            bool blnExit = false;

            // A false result means the user file is missing, could not be parsed, or lacks the
            // PlmContracts section. Only then is a copy from an older version folder tried.
            if (!GetUserConfigPath(out strPathConfigFile, checkAltDir))
            {
                if (ConfigFileContentIsModified(strPathConfigFile))
                {
                    // After a copy the running program still holds the old settings, so the entry
                    // assembly is set as RunOnExit.ProcessToRun and true tells the caller to exit.
                    blnExit = true;
                    RunOnExit.ProcessToRun = new System.Diagnostics.ProcessStartInfo(Variables.GetEntryAssembly().Location);
                }
            }

            return blnExit;
        }

        #endregion // Interface

        #region Tools
        /// <summary>
        /// Opens the configuration file and, for user settings, the user settings section.
        /// </summary>
        private static void ensureUserConfigFileOpen(bool user)
        {
            // Every open goes through this guard, so two open calls without HandleClose in between
            // throw.
            if (_configIsValid)
                throw new Exception("Tried to LOAD configuration while open!");

            if (user)
            {
                // Both branches pass the current mapping flag rather than the caller's choice, so
                // whether the mapped file is used depends on what an earlier loadConfiguration
                // call decided.
                _configFile = loadConfiguration(_mapConfigFileForUser);

                // Write / Read the user Settings container
                if ((_configUserSettings = (UserSettingsSection)_configFile.Sections["userSettings"]) == null)
                {
                    // A file without the section gets a new one that may be defined down to the
                    // local user level, and it is saved at once. This first open therefore writes
                    // to disk.
                    _configUserSettings = new UserSettingsSection();
                    _configUserSettings.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;

                    _configFile.Sections.Add("userSettings", _configUserSettings);

                    _configFile.Save();
                }
            }
            else
            {
                _configFile = loadConfiguration(_mapConfigFileForUser);
            }

            // Set on both paths. It is cleared only by HandleClose or by GetUserConfigPath.
            _configIsValid = true;
        }

        /// <summary>
        /// Drops the references without saving. Every method that opens the file ends here, except
        /// SetAttribute during a mass update.
        /// </summary>
        private static void HandleClose()
        {
            _configUserSettings = null;

            _configFile = null;

            _configIsValid = false;
        }

        private static bool GetUserConfigPath(out string userConfigPath, bool checkAlternatives = false)
        {
            bool ret = false;

            // Throws while a file is held. Otherwise the finally block below always leaves the
            // state closed.
            if (_configIsValid)
                throw new Exception("Tried to reference configuration while closed!");

            try
            {
                // checkAlternatives decides whether mapping is allowed, and on a matching user
                // name this sets _mapConfigFileForUser for the rest of the process.
                _configFile = loadConfiguration(checkAlternatives);

                userConfigPath = _configFile.FilePath;
                if (!_configFile.HasFile)
                {
                    // Check framework for older version of the user configuration file:
                    string dirUserConfig = System.IO.Directory.GetParent(Path.GetDirectoryName(_configFile.FilePath)).ToString();

                    // Migration is tried only when the whole app folder is missing, not when just
                    // the version folder is.
                    if (!new DirectoryInfo(dirUserConfig).Exists)
                    {
                        // Find a possibly valid alternative to the current version of the user configuration file

                        Dictionary<string, string> dictConnectionBox = new Dictionary<string, string>
                        {
                            { @"PLM50ONLINE\", @"PLM5bONLINE\"},
                            { @"P5b3CLIENT\", @"P5b3CLIENT\"},
                            { @"PLM5bMASTER\", @"PLM5AKTUELL\"}
                        };

                        KeyValuePair<string, string>? connectionFolderConversionFound = null;
                        // The loop does not stop at a match, so the last matching entry in
                        // enumeration order wins.
                        foreach (var item in dictConnectionBox)
                        {
                            if (_configFile.FilePath.Contains(item.Key))
                            {
                                connectionFolderConversionFound = item;
                            }
                        }

                        if (connectionFolderConversionFound.HasValue)
                        {
                            // Builds the path the app folder had under the old folder name. For
                            // the entry whose key equals its value, this gives the same folder
                            // that was just found missing, so nothing is moved.
                            string currentAppDirParent = System.IO.Directory.GetParent(Path.GetDirectoryName(_configFile.FilePath.Replace(connectionFolderConversionFound.Value.Key, connectionFolderConversionFound.Value.Value))).ToString();

                            if (new DirectoryInfo(currentAppDirParent).Exists)
                            {
                                try
                                {
                                    // Migration!
                                    // Move the old version of the user configuration folder to where the framework now expects it.
                                    System.IO.Directory.Move(currentAppDirParent, dirUserConfig);
                                }
                                catch (Exception ex)
                                {
                                    // A failed move is only logged. The configuration is reloaded
                                    // anyway and may still have no file.
                                    Log.WriteLog(ex);
                                }

                                // Reload!
                                _configFile = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
                                userConfigPath = _configFile.FilePath;
                            }
                        }
                    }
                }

                // The rewrites below are plain text replacements. They match only the exact quoted
                // text, including attribute order and spacing, and the file is written back even
                // if nothing changed.
                if (_configFile.HasFile)
                {
                    string content = File.ReadAllText(userConfigPath);

                    //Fix the DB path
                    content = content.Replace(@"<add key=""REMOTE_DB_USER"" value=""dbuser01"" />", @"<add key=""REMOTE_DB_USER"" value=""appuser"" />");
                    content = content.Replace(@"<add key=""REMOTE_DB_HOST"" value=""contracthistory.customer.example"" />", @"<add key=""REMOTE_DB_HOST"" value=""dbserver.example\SQLEXPRESS"" />");
                    content = content.Replace(@"<add key=""LOCAL_DB_USER"" value=""dbuser01"" />", @"<add key=""LOCAL_DB_USER"" value=""appuser"" />");
                    content = content.Replace(@"<add key=""LOCAL_DB_HOST"" value=""contracthistory.customer.example"" />", @"<add key=""LOCAL_DB_HOST"" value=""dbserver.example\SQLEXPRESS"" />");

                    //StandardDateTime --> DoNotConvertToLocalDateTime
                    content = content.Replace(@"name=""StandardDateTime""", @"name=""DoNotConvertToLocalDateTime""");

                    //Setting.CeilingGroundMaintained
                    content = content.Replace(@"<userSetting name=""Contract_CeilingGroundMaintained""", @"<userSetting name=""CeilingGroundMaintained_ByPartHeight""");

                    File.WriteAllText(userConfigPath, content);

                    // Reopened from disk so that the section check sees the rewritten content.
                    _configFile = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);

                    // True only when the rewritten file parses and contains a PlmContracts
                    // section.
                    ret = _configFile.Sections["PlmContracts"] != null;
                }

                _configFile = null;
                _configIsValid = false;

                return ret;
            }
            catch (ConfigurationErrorsException cx)
            {
                // A file that cannot be parsed is renamed to .bak so that the next load starts
                // without it. An existing .bak file of that name is replaced.
                userConfigPath = cx.Filename;
                // The .bak copy overwrites an existing one, and userConfigPath returns the path of
                // the now deleted file.
                File.Copy(userConfigPath, userConfigPath + ".bak", true);
                File.Delete(userConfigPath);

                return ret;
            }
            catch (System.Exception)
            {
                // Any other failure gives an empty path. FixOldConfigFile still passes that path
                // on to ConfigFileContentIsModified.
                userConfigPath = "";
                return ret;
            }
            finally
            {
                _configFile = null;
                _configIsValid = false;
            }
        }

        private static System.Configuration.Configuration loadConfiguration(bool loadMapped)
        {
            System.Configuration.Configuration config = null;

            // While mapping has not been chosen, the roaming per-user file is used, unless
            // loadMapped is true and the lower-cased USERNAME starts with "nx".
            if (!_mapConfigFileForUser)
            {
                if (!loadMapped || !Environment.GetEnvironmentVariable("USERNAME").ToLower().StartsWith("nx"))
                {
                    config = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
                    return config;
                }
            }

            // Reached either because mapping was chosen earlier or because of the user name test
            // above. From here on, mapping stays on.
            _mapConfigFileForUser = true;
            string dummyConfigFilePath = @"c:\aaa21_" + AppDomain.CurrentDomain.FriendlyName + @"22_bbb213";

            // All three levels point at one file built from the application domain's friendly
            // name, so machine and user settings are read from and saved to that same file.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap
            {
                ExeConfigFilename =  dummyConfigFilePath,
                LocalUserConfigFilename = dummyConfigFilePath,
                RoamingUserConfigFilename = dummyConfigFilePath
            };

            // ConfigurationUserLevel.None opens the mapped file as the exe configuration, so user
            // and application settings go to that one file.
            config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);


            return config;
        }

        /// <summary>
        /// Copies the user configuration file of the newest older version folder to the given path.
        /// </summary>
        /// <param name="comparePath"></param>
        /// <returns>True if the file is copied</returns>
        private static bool ConfigFileContentIsModified(string comparePath)
        {
            string dirAppHolder, dirAssembly, dirAssemblyFileNew;

            dirAppHolder = Path.GetDirectoryName(comparePath);
            var currentVersionDir = new DirectoryInfo(dirAppHolder);
            var dirCompareParent = new DirectoryInfo(dirAppHolder).Parent;

            if (dirCompareParent.Exists)
            {
                var dirAppVersions = dirCompareParent.GetDirectories();

                if (dirAppVersions != null && dirAppVersions.Length != 0)
                {
                    // Only sibling folders other than the current one that contain a user.config
                    // are candidates.
                    dirAppVersions = Array.FindAll(dirAppVersions, di => di.Name != currentVersionDir.Name && new FileInfo(Path.Combine(di.FullName, "user.config")).Exists);

                    if (dirAppVersions.Length != 0)
                    {
                        Array.Sort(dirAppVersions, (di1, di2) => {
                            Version v1;
                            try { v1 = new Version(di1.Name); } catch { v1 = new Version(0, 0, 0, 0); }
                            Version v2;
                            try { v2 = new Version(di2.Name); } catch { v2 = new Version(0, 0, 0, 0); }

                            return CompareBuildVersion(v1, v2);
                        });

                        //Init source data
                        Version versionFound;
                        // A Version parsed from only three parts has Revision -1, which makes the
                        // revision comparison throw ArgumentOutOfRangeException. Within Array.Sort
                        // this surfaces wrapped in an InvalidOperationException.
                        try { versionFound = new Version(dirAppVersions[0].Name); } catch { versionFound = new Version(0, 0, 0, 0); }
                        Version versionCurrent;
                        try { versionCurrent = new Version(currentVersionDir.Name); } catch { versionCurrent = new Version(0, 0, 0, 0); }

                        if (CompareBuildVersion(versionFound, versionCurrent) > 0)
                        {
                            dirAssembly = dirAppVersions[0].FullName;
                            dirAssemblyFileNew = Path.Combine(dirAssembly, @"user.config");

                            try { //Prepare target file system
                                if (!currentVersionDir.Exists)
                                    currentVersionDir.Create();

                                // Copies without overwrite, so an existing target file throws and
                                // false is returned.
                                File.Copy(dirAssemblyFileNew, comparePath);
                            }
                            catch { return false; }
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reversed ordering: 1 when v1 is lower, -1 when v1 is higher. Major, minor and build are
        /// compared first, and the revision decides only when all three match.
        /// </summary>
        private static int CompareBuildVersion(Version v1, Version v2)
        {
            if (v1.Major < v2.Major) return 1;
            if (v1.Major > v2.Major) return -1;
            if (v1.Minor < v2.Minor) return 1;
            if (v1.Minor > v2.Minor) return -1;
            if (v1.Build < v2.Build) return 1;
            if (v1.Build > v2.Build) return -1;
            // Reached only when all three leading parts are equal, so checking v1 alone covers
            // both versions. For 1.22.0 the revisions are compared with the threshold 60000.
            if (v1.Major == 1 && v1.Minor == 22 && v1.Build == 0) return CompareBuildVersion(v1.Revision, v2.Revision, 60000); //Normalize version string if required
            else return CompareBuildVersion(v1.Revision, v2.Revision);
        }

        /// <summary>
        /// Params val1 and val2 are revision numbers. Returns 
        /// -1 if val1 > val2
        ///  0 if val1 = val2
        ///  1 if val1 &lt; val2
        /// </summary>
        private static int CompareBuildVersion(int val1, int val2, int normalizer = 0)
        {
            // Negative revisions, such as the -1 of a three-part Version, are rejected.
            if (val1 < 0)
                throw new ArgumentOutOfRangeException("value1");

            if (val2 < 0)
                throw new ArgumentOutOfRangeException("value2");

            if (normalizer < 0)
                throw new ArgumentOutOfRangeException("normalizer");

            // With the default normalizer 0 both flags are false, and the order is simply the
            // reversed numeric one.
            bool val1Lower = val1 < normalizer;
            bool val2Lower = val2 < normalizer;

            // A revision below the normalizer ranks higher than one at or above it, whatever the
            // numbers. Example with 60000: 100 against 60500 returns -1, so revision 100 counts as
            // the higher version.
            if (val1Lower && !val2Lower)
                return -1;
            if (!val1Lower && val2Lower)
                return 1;
            if (val1 < val2)
                return 1;
            if (val1 > val2)
                return -1;

            return 0;
        }

        /// <summary>
        /// Searches the user.config of every version folder under the app folders matching the name
        /// pattern, newest version first. It returns true at the first folder whose key holds a
        /// value other than its declared default.
        /// </summary>
        public static bool BorrowPlmUserSetting(string key, out string value)
        {
            value = null;

            // GetDirectories throws if the PriroBex folder does not exist, and that exception
            // reaches the caller.
            DirectoryInfo di1 = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PriroBex"));
            IEnumerable<DirectoryInfo> di2 = di1.GetDirectories("PriroBex.ClientPro4*");

            // Version folders of all matching app folders are merged and sorted together by
            // version, and names that do not parse sort last. The query is deferred, so the
            // GetDirectories calls in SelectMany run when the loop starts.
            var listConfigFolders = di2.SelectMany(appDir => appDir.GetDirectories()).OrderByDescending(verDir => {
                try
                {
                    return new Version(verDir.Name);
                }
                catch
                {
                    return new Version(0, 0, 0, 0);
                }
            });

            Exception e = null;
            
            foreach (var confDir in listConfigFolders)
            {
                try
                {
                    if (confDir == null)
                        continue;

                    string configFile = Path.Combine(confDir.FullName, "user.config");
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap
                    {
                        ExeConfigFilename = configFile
                    };
                    var exception = false;
                    try
                    {
                        // A file without a userSettings section makes the cast yield null, and the
                        // following access throws. That exception is caught below, and the search
                        // goes on with the next folder.
                        var us = ((UserSettingsSection)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).Sections["userSettings"]).UserSettings;

                        if (us[key] != null)
                        {
                            // A key that still holds its default value leaves value set and the
                            // loop goes on. The method can therefore return false while value
                            // holds the default from the last folder where the key was found.
                            value = us[key].Value.ToString();

                            if (value != us[key].ElementInformation?.Properties?["value"]?.DefaultValue?.ToString())
                                exception = true;
                        }
                    }
                    finally {}
                    if (exception)
                        return exception;
                }
                catch (Exception ex)
                {
                    // Only the most recent failure is kept, and it is rethrown after the loop only
                    // when no folder returned true.
                    e = ex;
                }
            }

            if (e != null)
                throw e;

            // False with no error means that no scanned folder holds the key with a value other
            // than its default.
            return false;
        }


        #endregion //Tools
    }
}
