/*
 * Reads and writes registry settings for an installed version, whose enum description is appended
 * to root path constants to form each key path. SetLocalMachineKeys and SetCurrentUserKeys store
 * application, resource and drawing directories, normalized by
 * StringFunctions.AddSlashToDirectory, under HKLM and HKCU. GetPresentTechnologies lists
 * technology names, either from the running resource editor or from per-machine subkeys under
 * HKCU, and IsTechnologyPresent searches that list. GetDictRegDump and WriteDictRegDump move
 * values between a key and a dictionary, or from a TechnologyRegDump object into a key tree.
 */
using Microsoft.Win32;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System.Xml.Schema;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;

namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class SolrozoHelper
    {
        #region Subs technology registry key names

        private static string _currentDefaultTechnology;

        public static string CurrentDefaultTechnology
        {
            get
            {
                return _currentDefaultTechnology;
            }
            private set
            {
                _currentDefaultTechnology = value;
            }
        }

        private static string _currentSolrozoCamTechnology;

        public static string CurrentSolrozoCamTechnology
        {
            get
            {
                return _currentSolrozoCamTechnology;
            }
            private set
            {
                _currentSolrozoCamTechnology = value;
            }
        }


        /// <summary>
        /// Builds root + version description + machines constant + DefaultRegKeys and opens that
        /// HKCU key writable. OpenSubKey returns null when the key is absent, so callers must test
        /// for null, and the caller owns and disposes the returned key.
        /// </summary>
        private static RegistryKey GetTechnologyRegistryKey(ActcutVersion actcutVersion)
        {
            var subKey = string.Format("{0}{1}", Constants.RegSolrozoCutMachines, Constants.DefaultRegKeys);

            return Registry.CurrentUser.OpenSubKey(Constants.RegSolrozoCutRoot + actcutVersion.GetDescription() + subKey, true);
        }


        #endregion

        #region Technology register manipulation

        /// <summary>
        /// Copies each value of the key into the dictionary as a string, using Convert.ToString for
        /// non-string kinds. Entries already in the dictionary under the same name are overwritten,
        /// so the key's values win. If either argument is null, nothing happens.
        /// </summary>
        private static void GetDictRegDump(Dictionary<string, string> regDumpDictionary, RegistryKey localRegKey)
        {
            if (regDumpDictionary != null && localRegKey != null)
            {
                string[] RealValueNames = localRegKey.GetValueNames();
                string subKey;

                for (int kvNum = 0; kvNum < RealValueNames.Length; kvNum++)
                {
                    subKey = RealValueNames[kvNum];
                    if (!regDumpDictionary.ContainsKey(subKey))
                    {
                        regDumpDictionary.Add(subKey, Convert.ToString(localRegKey.GetValue(subKey)));
                    }
                    else
                    {
                        regDumpDictionary[subKey] = Convert.ToString(localRegKey.GetValue(subKey));
                    }
                }
            }
        }

        /// <summary>
        /// Creates or opens the subkey named by regDump.GetRegKeyName() under parent. Every
        /// Dictionary&lt;string, string&gt; property becomes a child subkey named after the
        /// property, holding one string value per entry, and a null dictionary is skipped. Every
        /// other property except RemoteCutMachinesNames is written as a string value on the subkey
        /// itself. A property holding null makes RegistryKey.SetValue throw.
        /// </summary>
        private static void WriteDictRegDump(RegistryKey parent, TechnologyRegDump regDump)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }
            if (regDump == null)
            {
                throw new ArgumentNullException("obj");
            }
            if (parent != null)
            {
                RegistryKey regKey = parent.CreateSubKey(regDump.GetRegKeyName());
                try
                {
                    // Properties are taken from TechnologyRegDump itself rather than
                    // regDump.GetType(), so extra properties declared on a derived instance are
                    // not written.
                    PropertyInfo[] RealPropertyInfoArray = typeof(TechnologyRegDump).GetProperties();
                    for (int kvNum = 0; kvNum < RealPropertyInfoArray.Length; kvNum++)
                    {
                        PropertyInfo prop = RealPropertyInfoArray[kvNum];
                        if (prop.PropertyType == typeof(Dictionary<string, string>))
                        {
                            var dict = (Dictionary<string, string>)prop.GetValue(regDump, null);
                            if (dict != null)
                            {
                                RegistryKey dumpKey = regKey.CreateSubKey(prop.Name);
                                try
                                {
                                    foreach (KeyValuePair<string, string> item in dict)
                                    {
                                        dumpKey.SetValue(item.Key, item.Value, RegistryValueKind.String);
                                    }
                                    dumpKey.Close();
                                }
                                finally
                                {
                                    if (dumpKey != null)
                                    {
                                        dumpKey.Dispose();
                                    }
                                }
                            }
                        }
                        else if (prop.Name != "RemoteCutMachinesNames")
                        {
                            regKey.SetValue(prop.Name, prop.GetValue(regDump, null), RegistryValueKind.String);
                        }
                    }
                    regKey.Close();
                }
                finally
                {
                    if (regKey != null)
                    {
                        regKey.Dispose();
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Opens the version root under HKLM through SolrozoPathHelper and compares each stored
        /// directory with the normalized argument. A value is rewritten through
        /// SetLocalMachineKeyValue only when the two strings differ. If the root key is missing,
        /// nothing is written or logged. If one of the three values is missing, GetValue returns
        /// null, ToString throws, and the exception is rethrown.
        /// </summary>
        public static void SetLocalMachineKeys(ActcutVersion actcutVersion, string contextPath, string rscPath)
        {
            try
            {
                using (RegistryKey techRegKey = SolrozoPathHelper.GetRegistryKey(Constants.RegHKEYLocalMachine, Constants.RegSolrozoCutRoot + actcutVersion.GetDescription()))
                {
                    if (techRegKey != null)
                    {
                        string dirValue = techRegKey.GetValue(Constants.RegNameSolrozoCutAppDir).ToString();
                        string fiValue = StringFunctions.AddSlashToDirectory(contextPath);
                        if (dirValue != fiValue)
                        {
                            SetLocalMachineKeyValue(actcutVersion, Constants.RegNameSolrozoCutAppDir, fiValue);
                        }

                        dirValue = techRegKey.GetValue(Constants.RegNameSolrozoCutResourceDir).ToString();
                        fiValue = StringFunctions.AddSlashToDirectory(rscPath);
                        if (dirValue != fiValue)
                        {
                            SetLocalMachineKeyValue(actcutVersion, Constants.RegNameSolrozoCutResourceDir, fiValue);
                        }

                        dirValue = techRegKey.GetValue(Constants.RegNameSolrozoCutDefaultDrawingDir).ToString();
                        // The default drawing directory is always derived from rscPath joined with
                        // a fixed subfolder constant, so changing the resource path also moves the
                        // drawing directory.
                        fiValue = StringFunctions.AddSlashToDirectory(Path.Combine(rscPath, Constants.RegNameSolrozoCutDefaultDrawingDirDefSubDir));
                        if (dirValue != fiValue)
                        {
                            SetLocalMachineKeyValue(actcutVersion, Constants.RegNameSolrozoCutDefaultDrawingDir, fiValue);
                        }

                        techRegKey.Close();

                        Log.WriteLog(LogEventType.Verbose, "LocalMachineKeys valued.", String.Empty, String.Empty);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets a single string value on the version root under HKLM. OpenSubKey returns null when
        /// that root does not exist, so SetValue then throws and the exception propagates to the
        /// caller. A 32-bit process uses Registry.LocalMachine as is.
        /// </summary>
        private static void SetLocalMachineKeyValue(ActcutVersion actcutVersion, string key, string value)
        {
            try
            {
                Microsoft.Win32.RegistryHive key1 = RegistryHive.LocalMachine;

                RegistryKey key2 = Microsoft.Win32.Registry.LocalMachine;

                // A 64-bit process would otherwise see the 64-bit view of HKLM; the 32-bit view is
                // opened so writes land where the values are read from by
                // SolrozoPathHelper.GetRegistryKey.
                if (Environment.Is64BitProcess)
                {
                    key2 = RegistryKey.OpenBaseKey(key1, RegistryView.Registry32);
                }
                using (RegistryKey techRegKey = key2.OpenSubKey(Constants.RegSolrozoCutRoot + actcutVersion.GetDescription(), true))
                {
                    techRegKey.SetValue(key, value, Microsoft.Win32.RegistryValueKind.String);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unconditionally writes the app directory, the resource directory and the splash flag,
        /// stored as its decimal text with a default of "0", under the HKCU root for the version.
        /// The measure unit is written only when setUnit is true and Param.Unite is known. If the
        /// root key is missing, nothing is written or logged.
        /// </summary>
        public static void SetCurrentUserKeys(ActcutVersion actcutVersion, string contextPath, string rscPath, int showSplashScreen = 0, bool setUnit = true)
        {
            try
            {
                using (RegistryKey actcutRegKey = Registry.CurrentUser.OpenSubKey(Constants.RegSolrozoCutRootCurrentUser + actcutVersion.GetDescription(), true))
                {
                    if (actcutRegKey != null)
                    {
                        actcutRegKey.SetValue(Constants.RegNameSolrozoCutAppDir, StringFunctions.AddSlashToDirectory(contextPath), RegistryValueKind.String);
                        actcutRegKey.SetValue(Constants.RegNameSolrozoCutResourceDir, StringFunctions.AddSlashToDirectory(rscPath), RegistryValueKind.String);
                        actcutRegKey.SetValue(Constants.RegNameSolrozoCutDialogSplashScreen, showSplashScreen.ToString(), RegistryValueKind.String);

                        if (setUnit && Param.Unite != Unite.Unknow)
                        {
                            string unit = SolrozoPathHelper.GetUnitValue(actcutVersion);
                            // actcutRegKey.Name is the full path beginning with the HKCU hive
                            // name, which the static Registry.SetValue needs to pick the root. It
                            // creates the measure subkey if it does not yet exist.
                            Microsoft.Win32.Registry.SetValue(actcutRegKey.Name + Constants.RegNameSolrozoCutDefaultDrawingDefaultMeasure, Constants.RegNameSolrozoCutDefaultDrawingDefaultMeasureMacro, unit, RegistryValueKind.String);
                        }
                        actcutRegKey.Close();
                        Log.WriteLog(LogEventType.Verbose, "CurrentUserKeys updated", String.Empty, String.Empty);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For the resource editor, the list comes from the running editor instance and is kept
        /// exactly as returned. Otherwise each subkey of the technology key contributes its default
        /// technology value, and blank or missing values are skipped. The result is null, not an
        /// empty array, when the editor or key is absent or no value is found. A technology named
        /// in two subkeys appears twice.
        /// </summary>
        public static string[] GetPresentTechnologies(ActcutVersion actcutVersion)
        {
            List<string> technologies = null;

            if (actcutVersion == ActcutVersion.RscEditor)
            {
                IRscEditorApplication editor = ActcutManager.GetRscEditorInstance();
                if (editor != null)
                {
                    technologies = editor.GetCutMachineList(false);
                }

            }
            else
            {
                using (RegistryKey techRegKey = GetTechnologyRegistryKey(actcutVersion))
                {
                    if (techRegKey != null)
                    {
                        string[] SubKeyNames = techRegKey.GetSubKeyNames();
                        for (int i = 0; i < SubKeyNames.Length; i++)
                        {
                            string subKey = SubKeyNames[i];
                            // Registry.GetValue returns null when the key or value is absent, and
                            // Convert.ToString turns that into an empty string that the whitespace
                            // check then drops.
                            string value = Convert.ToString(Registry.GetValue(techRegKey.Name + Constants.DefaultRegKeys + subKey, Constants.RegNameSolrozoCutDefaultTechnology, null));
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                if (technologies == null)
                                {
                                    technologies = new List<string>();
                                }
                                // Values are upper-cased so lookups in IsTechnologyPresent can
                                // compare against a single casing. For example, a stored "Laser"
                                // becomes "LASER".
                                technologies.Add(value.ToUpperInvariant());
                            }
                        }
                        techRegKey.Close();
                    }
                }
            }

            return technologies != null ? technologies.ToArray() : null;
        }

        /// <summary>
        /// Uses the version detected by ActcutManager and discards the technology list.
        /// </summary>
        public static bool IsTechnologyPresent(string technology)
        {
            string[] technologies = null;
            return IsTechnologyPresent(ActcutManager.DetectedVersion, technology, out technologies);
        }

        /// <summary>
        /// Contains uses the default ordinal string comparison, so with registry-sourced names
        /// "laser" does not match a stored "Laser", which was upper-cased to "LASER". Callers
        /// should pass upper-case names. The out array is null when no technologies were found, and
        /// the method then returns false.
        /// </summary>
        public static bool IsTechnologyPresent(ActcutVersion actcutVersion, string technology, out string[] technologies)
        {
            technologies = GetPresentTechnologies(actcutVersion);
            return technologies != null && technologies.Contains(technology);
        }

        #endregion
    }
}
