/*
 * Reads and writes the context settings held in the configuration ini file at
 * IniHelper.ConfigurationIniFileLocation. SpEnvParameters maps configuration keys supplied by
 * callers to ini key names taken from Context. SetConfig writes the supplied values under the
 * SpACCONTEXT section and saves, while CheckIniFile compares supplied values with what the file
 * holds and, when asked to fix, writes the differences and saves. Keys absent from the caller's
 * dictionary are skipped by both.
 */
using Solrozo.NetKernel;
using Solrozo.NetKernel.IniFile;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamIniFile : SolrozoCamBase, ISolrozoCamIniFile
    {
        /// <summary>
        /// Built once when the type is initialised; keys are caller configuration keys and values
        /// are the ini key names they are stored under.
        /// </summary>
        private static readonly Dictionary<string, string> SpEnvParameters = new Dictionary<string, string>
        {
            { SolrozoCamHelper.Param_SolrozoCamContextName, Context.ContextName},
            { SolrozoCamHelper.Param_VersionToUse,  Context.Version}
        };
        /// <summary>
        /// Modify a config File with new Values
        /// </summary>
        /// <param name="configValues"></param>
        public void SetConfig(Dictionary<string, string> configValues)
        {
            // A null dictionary leaves the file untouched and unsaved.
            if (configValues == null)
            {
                return;
            }

            // set config
            var iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);
            SetConfig(iniFile, configValues);
            iniFile.Save();
        }

        /// <summary>
        /// Check the ini file, saving the missing values when fix is set
        /// </summary>
        public static bool CheckIniFile(bool fix, Dictionary<string, string> configValues, bool isSpEnv)
        {
            bool updated = false;
            IniFile iniFile = null;
            Dictionary<string, string> additionalParameters;
            Dictionary<string, string> customEnvParameters;
            string customEnvPath = IniHelper.ConfigurationIniFileLocation;
            iniFile = new IniFile(customEnvPath);
            additionalParameters = new Dictionary<string, string>(SpEnvParameters);
            customEnvParameters = new Dictionary<string, string>();
            // get ini file current values
            updated |= CheckParameters(fix, iniFile, configValues, customEnvPath, additionalParameters, ContextSection);
            // check SpEnv
            updated |= CheckParameters(fix, iniFile, configValues, customEnvPath, customEnvParameters, SolrozoCamHelper.Section_SpACCONTEXT);

            // Without fix the values are still applied, but only to the SpACCONTEXT section of the
            // in-memory file and nothing is saved; with fix, the file is saved only when a
            // mismatch was found.
            if (!fix)
            {
                SetConfig(iniFile, configValues);
            }
            else
            {
                if (updated)
                {
                    // set config
                    if (fix)
                    {
                        iniFile.Save();
                    }
                }
            }

            // True when any supplied value differed from the file or its section was missing,
            // whether or not it was written.
            return updated;
        }

        /// <summary>
        /// Checks paramters
        /// </summary>
        /// <param name="fix"></param>
        /// <param name="iniFile"></param>
        /// <param name="values"></param>
        /// <param name="customEnvPath"></param>
        /// <param name="additionalParameters"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        private static bool CheckParameters(bool fix, IniFile iniFile, Dictionary<string, string> values, string customEnvPath, Dictionary<string, string> additionalParameters, string section)
        {
            bool updated = false;

            // For each mapped key the caller supplied, a missing section or a stored value that
            // differs under case-sensitive comparison counts as a mismatch. Example: supplied
            // "Prod" against stored "Test" sets updated and, with fix, writes "Prod" into the
            // section.
            foreach (var info in additionalParameters)
            {
                if (!values.TryGetValue(info.Key, out string value))
                {
                    continue;
                }

                bool delete = true;

                if (iniFile.HasSection(section))
                {
                    delete = !iniFile.GetValue(section, info.Value).Equals(value);
                }

                if (!delete)
                {
                    continue;
                }

                if (fix)
                {
                    // add missed key with the value
                    iniFile.SetValue(section, info.Value, value);
                }

                updated = true;
            }
            return updated;
        }

        private static void SetConfig(IniFile iniFile, Dictionary<string, string> configValues)
        {
            if (configValues == null)
            {
                return;
            }

            if (iniFile == null)
            {
                iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);
            }

            // Only keys in SpEnvParameters are written, always into the SpACCONTEXT section, and
            // the caller must save the file afterwards.
            foreach (var info in SpEnvParameters)
            {
                if (configValues.TryGetValue(info.Key, out string value))
                {
                    iniFile.SetValue(SolrozoCamHelper.Section_SpACCONTEXT, info.Value, value);
                }
            }
        }
    }
}
