/*
 * Compares configuration values supplied by a caller with the WpmIni settings, and either reports
 * the differences or writes the supplied values to the INI file. A static map turns caller keys
 * into INI parameter names, and supplied keys that are not in the map are ignored. CheckIniFile
 * clears the IniFile specific value list before comparing. When it is not fixing, it then sets the
 * mapped values as specific values through SetConfigValue, the same step SetConfig runs on its
 * own.
 */
using Solrozo.NetKernel.IniFile;
using static Solrozo.NetKernel.IniHelper;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public class SolrozoCamIniFile : SolrozoCamBase, ISolrozoCamIniFile
    {
        #region Constantes

        /// <summary>
        /// Each key is a name looked up in configValues, and each value is the parameter name used
        /// in the INI file and in the specific value list.
        /// </summary>
        private static readonly Dictionary<string, string> _regConfigKeys = new Dictionary<string, string>() {
            { global::bu.xn(18161), global::bu.xn(18147) },
            { global::bu.xn(18136), global::bu.xn(18129) }
        };

        #endregion //Constantes

        #region Méthodes

        public void SetConfig(Dictionary<string, string> configValues)
        {
            if (configValues == null) return;

            SetConfigValue(configValues);
        }

        /// <summary>
        /// configValues must not be null here, because the comparison calls TryGetValue on it
        /// without a check. In check mode the result is true when any mapped value differs; in fix
        /// mode it is true when a write returned nonzero.
        /// </summary>
        public static bool CheckIniFile(bool fix, Dictionary<string, string> configValues, bool isSpEnv)
        {
            var filecfgValues = new Dictionary<string, string>();
            Dictionary<string, string> regcfgValues;

            string IniFilePath = WpmIni.Filename;

            IniFile.ClearSpecificValueList();
            // A copy of the static map is passed, so the comparison never works on the shared
            // instance.
            regcfgValues = new Dictionary<string, string>(_regConfigKeys);

            bool hasDiff = CheckForDifference(fix, configValues, IniFilePath, regcfgValues, global::bu.xn(17839));
            // The non-short-circuit |= runs the second comparison even when the first has already
            // found a difference.
            hasDiff |= CheckForDifference(fix, configValues, IniFilePath, filecfgValues, global::bu.xn(17795));

            if (!fix) SetConfigValue(configValues);

            return hasDiff;
        }

        private static bool CheckForDifference(bool fix, Dictionary<string, string> configValues, string filePath, Dictionary<string, string> dictValues, string category)
        {
            bool hasDiff = false;
            foreach (var kvp in dictValues)
            {
                // Map entries whose key is absent from configValues are skipped and never count as
                // a difference.
                if (configValues.TryGetValue(kvp.Key, out string confValue))
                {
                    bool isDifferent = true;
                    // A parameter that is missing from the INI counts as different. For example, a
                    // supplied "1" is a difference both against a stored "2" and against no entry
                    // at all.
                    if (WpmIni.DoesParameterExist(category, kvp.Value))
                    {
                        isDifferent = !WpmIni[category, kvp.Value].Equals(confValue);
                    }

                    if (isDifferent) 
                    { 
                        // In fix mode the result follows the writes, not the differences: a
                        // difference whose write returns 0 leaves hasDiff unchanged.
                        if (fix) hasDiff |= IniFile.WritePrivateProfileString(category, kvp.Value, confValue, filePath) != 0; 
                        else hasDiff = true; 
                    }
                }
            }

            return hasDiff;
        }

        private static void SetConfigValue(Dictionary<string, string> configValues)
        {
            if (configValues == null) return;

            foreach (var kvp in _regConfigKeys)
            {
                // Only map keys present in configValues are applied, and each is set under the
                // single category passed here.
                if (configValues.TryGetValue(kvp.Key, out string confValue)) { IniFile.SetSpecificValue(global::bu.xn(18170), kvp.Value, confValue); };
            }
        }

        #endregion //Méthodes
    }
}
