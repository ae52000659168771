/*
 * Reads and updates the configuration ini file at IniHelper.ConfigurationIniFileLocation through a
 * fixed map from incoming config keys to ini keys. SetConfig loads the file, writes each mapped
 * value found in the given dictionary and saves it. CheckIniFile compares the given values with
 * the file through SetAlteredConfigValues and reports whether any of them differ. Only when fix is
 * true are the differences written and the file saved. SetChanges is the shared step that copies
 * mapped values onto a loaded IniFile.
 */
using System;
using System.Collections.Generic;
using Solrozo.NetKernel;
using Solrozo.NetKernel.IniFile;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public class SolrozoCamIniFile : SolrozoCamBase, ISolrozoCamIniFile
    {
        /// <summary>
        /// Each entry maps a key looked up in the caller's dictionary to the ini key that receives
        /// its value.
        /// </summary>
        private static readonly Dictionary<string, string> IniConfigurationFileValues = new Dictionary<string, string>()
        {
            {"", ""},
            {"", ""}
        };

        /// <summary>
        /// Actualisation des configurations
        /// </summary>
        /// <param name="configValues"></param>
        public void SetConfig(Dictionary<string, string> configValues)
        {
            // A null dictionary leaves the file untouched and unsaved.
            if (configValues == null)
            {
                return;
            }
            var iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);
            SetChanges(iniFile, configValues);
            iniFile.Save();
        }

        /// <summary>
        /// Vérification de la config du fichier ini de la clé d'install
        /// </summary>
        public static bool CheckIniFile(bool fix, Dictionary<string, string> configValues, bool isSpEnv)
        {
            var iniFilePath = IniHelper.ConfigurationIniFileLocation;

            var jasonConfigurationFile = new IniFile(iniFilePath);
            var preservedValues = new Dictionary<string, string>(IniConfigurationFileValues);
            var alteredValues = new Dictionary<string, string>();

            var altered = SetAlteredConfigValues(fix, jasonConfigurationFile, configValues, iniFilePath, preservedValues, "");
            altered |= SetAlteredConfigValues(fix, jasonConfigurationFile, configValues, iniFilePath, alteredValues, "");

            // Without fix, the values are applied only to the in-memory IniFile, which is never
            // saved here.
            if (!fix)
            {
                SetChanges(jasonConfigurationFile, configValues);
            }
            else
            {
                // Saving happens only when something differed, so an up-to-date file is not
                // rewritten.
                if (altered)
                {
                    if (fix)
                    {
                        jasonConfigurationFile.Save();
                    }
                }
            }

            return altered;
        }

        /// <summary>
        /// The loop keeps going after the first difference, so that with fix every differing value
        /// is written, and the method returns true if any one differed.
        /// </summary>
        private static bool SetAlteredConfigValues(bool fix, IniFile jasonConfigurationFile, Dictionary<string, string> configValues, string iniFilePath, Dictionary<string, string> preservedValues, string section)
        {
            var altered = false;

            if (configValues == null)
            {
                return altered;
            }

            foreach (var file in preservedValues)
            {
                //si on la trouve on la remplace 
                if (configValues.TryGetValue(file.Key, out var v))
                {
                    var saveThisIni = true;

                    // If the section is missing, the value counts as changed; otherwise it counts
                    // only when the stored value differs from the new one, so a stored 1 against a
                    // new 2 counts and a stored 2 against a new 2 does not.
                    if (jasonConfigurationFile.HasSection(section))
                    {
                        saveThisIni = !jasonConfigurationFile.GetValue(section, file.Value).Equals(v);
                    }

                    if (saveThisIni)
                    {
                        if (fix)
                        {
                            jasonConfigurationFile.SetValue(section, file.Value, v);
                        }

                        altered = true;
                    }
                }
            }
            return altered;
        }

        private static void SetChanges(IniFile config, Dictionary<string, string> values)
        {
            if (values == null)
            {
                return;
            }
            // A null file is replaced by a freshly loaded one, and changes made to it stay local
            // because this method never saves.
            config = config ?? new IniFile(IniHelper.ConfigurationIniFileLocation);
            
            foreach (var key in IniConfigurationFileValues)
            {
                if (values.TryGetValue(key.Key, out var v))
                {
                    config.SetValue("", key.Value, v);
                }
            }
        }

    }
}
