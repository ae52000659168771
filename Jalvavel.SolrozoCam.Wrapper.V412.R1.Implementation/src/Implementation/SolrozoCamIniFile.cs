using System;
using System.Collections.Generic;
using Solrozo.NetKernel;
using Solrozo.NetKernel.IniFile;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// Implementation of the object "SolrozoCamIniFile"
    /// </summary>
    public class SolrozoCamIniFile : SolrozoCamBase, ISolrozoCamIniFile
    {
        /// <summary>
        /// Ensemble des configurations permettant de piloter le calcul des machines/Tools
        /// </summary>
        private static readonly Dictionary<string, string> Config8 = new Dictionary<string, string>
        {
            {"Configuration(rICutToolComputer)(rICutToolFlowsComputer)MachineList(rIECutToolFlowsComputer)CheckMassFlowLimitValues", "0"},
            {"Configuration(rICutToolComputer)(rICutToolFlowsComputer)MachineList(rIECutToolFlowsComputer)CheckVelocityLimitValues", "0"}
        };

        /// <summary>
        /// Permet d'appliquer la configuration fournie en paramètre aux fichiers de configuration Almacam
        /// </summary>
        public void SetConfig(Dictionary<string, string> configValues)
        {
            // A null dictionary returns before the configuration file is opened.
            if (configValues == null)
            {
                return;
            }

            // Changes are made on a new IniFile instance and saved here.
            var iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);
            SetConfig(iniFile, configValues);
            iniFile.Save();
        }

        /// <summary>
        /// Permet de vérifier la cohérence entre les fichiers de conf d'Almacam pour la configCheckList fournie
        /// </summary>
        /// <param name="fix">Si vrai, les fichiers de configurations seront automatiquement remplacé pour corriger les incohérences trouvées</param>
        /// <param name="configValues">La liste de configuration à vérifier</param>
        /// <param name="isSpEnv">Vrai si l'on est dans l'environnement SolrozoCam SP</param>
        /// <returns>vrai si la vérification a détecté des incohérences</returns>
        public static bool CheckIniFile(bool fix,  Dictionary<string, string> configValues,  bool isSpEnv)
        {
            // Returns true if any checked entry differs or the section is absent. With fix, the
            // file is saved only when something changed. Without fix, values are still applied to
            // the in-memory file but never saved.
            var filePath = IniHelper.ConfigurationIniFileLocation;
            var expectedValues = new Dictionary<string, string>(Config8);

            var file = new IniFile(filePath);
            var missing = new Dictionary<string, string>();

            var hasChanged = CheckIniFileValues(fix, file, configValues, filePath, expectedValues, "Spécial SP");
            hasChanged |= CheckIniFileValues(fix, file, configValues, filePath, missing, "Configuration");

            // Order matters: the checks must read the file before SetConfig overwrites its values
            // in memory.
            if (!fix)
            {
                SetConfig(file, configValues);
            }
            else if (hasChanged)
            {
                file.Save();
            }

            return hasChanged;
        }

        /// <summary>
        /// Only keys present in configValues are checked. A missing section counts as a mismatch
        /// for every such key, and the value is written only when fix is true.
        /// </summary>
        private static bool CheckIniFileValues(bool fix, IniFile file, Dictionary<string, string> configValues, string filePath, Dictionary<string, string> expectedValues, string section)
        {
            var ret = false;

            foreach (var val in expectedValues)
            {
                string actual;

                if (configValues.TryGetValue(val.Key, out actual))
                {
                    var needUpdate = true;

                    if (file.HasSection(section))
                    {
                        needUpdate = !file.GetValue(section, val.Key).Equals(actual);
                    }

                    if (needUpdate)
                    {
                        if (fix) file.SetValue(section, val.Key, actual);
                        ret = true;
                    }
                }
            }

            return ret;
        }

        private static void SetConfig(IniFile file, Dictionary<string, string> configValues)
        {
            if (configValues == null)
            {
                return;
            }

            // A null file falls back to the default configuration location.
            if (file == null)
            {
                file = new IniFile(IniHelper.ConfigurationIniFileLocation);
            }

            foreach (var val in Config8)
            {
                string value;

                // Only Config8 keys are written, into the "Spécial SP" section; extra entries in
                // configValues are ignored.
                if (configValues.TryGetValue(val.Key, out value))
                {
                    file.SetValue("Spécial SP", val.Key, value);
                }
            }
        }
    }
}
