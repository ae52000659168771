#region Usings

using System.Collections.Generic;
using Solrozo.NetKernel;
using Solrozo.NetKernel.IniFile;
using Jalvavel.SolrozoCam.Wrapper.Interface;

#endregion

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Inifile
    /// </summary>
    public class SolrozoCamIniFile : SolrozoCamBase, ISolrozoCamIniFile
    {
        #region Variables

        /// <summary>
        /// The options of the [ReadOptionsMachine] section, by name, with their usual value; the
        /// keys of configValues name them. Only these options are ever read or written by this class.
        /// </summary>
        private static readonly Dictionary<string, string> ReadOptionsMachine = new()
        {
            { "blockFriendly", "True" },
            { "skipCadPart", "True" }
        };

        #endregion

        #region Méthodes

        /// <summary>
        /// Set Inifile with dictionary
        /// Override IniFile with dictionary value
        /// Attention, cannot add section or key in file
        /// </summary>
        /// <param name="configValues"></param>
        public void SetConfig(Dictionary<string, string> configValues)
        {
            if (configValues == null)
                return;

            var iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);
            Save(iniFile, configValues);
            iniFile.Save();
        }

        /// <summary>
        /// Check the inifile that is same thant call dictionary
        /// </summary>
        /// <param name="fix"></param>
        /// <param name="configValues"></param>
        /// <param name="isSpEnv"></param>
        /// <returns></returns>
        public static bool CheckIniFile(bool fix, Dictionary<string, string> configValues, bool isSpEnv)
        {
            var isDifferent = false;
            var filePath = IniHelper.ConfigurationIniFileLocation;
            var iniFile = new IniFile(filePath);
            // The check works on copies, so the static map cannot be changed through a section.
            var dico1 = new Dictionary<string, string>(ReadOptionsMachine);
            // No StoragePaths mappings are defined, so that section check always returns false.
            var dico2 = new Dictionary<string, string>();

            // The bitwise |= makes sure both sections are always checked, without
            // short-circuiting.
            isDifferent |= CheckSection(fix, iniFile, configValues, filePath, dico1, "ReadOptionsMachine");
            isDifferent |= CheckSection(fix, iniFile, configValues, filePath, dico2, "StoragePaths");

            // Without fix, the values are set on the loaded file in memory only. With fix, the
            // file is saved only when a value was changed. isSpEnv is not used.
            if (!fix)
            {
                Save(iniFile, configValues);
            }
            else if (isDifferent)
            {
                iniFile.Save();
            }

            return isDifferent;
        }

        /// <summary>
        /// Check a specific ini section
        /// </summary>
        /// <param name="fix"></param>
        /// <param name="iniFile"></param>
        /// <param name="configValues"></param>
        /// <param name="filePath"></param>
        /// <param name="section"></param>
        /// <param name="sectionName"></param>
        /// <returns></returns>
        private static bool CheckSection(bool fix, IniFile iniFile, Dictionary<string, string> configValues, string filePath, Dictionary<string, string> section, string sectionName)
        {
            var isDifferent = false;
            foreach (var option in section)
            {
                // Options with no matching key in configValues are skipped. A null configValues
                // throws here.
                if (!configValues.TryGetValue(option.Key, out var configValue))
                    continue;

                var isSameValue = true;
                // When the section does not exist, the option counts as needing a write.
                if (iniFile.HasSection(sectionName))
                    isSameValue = !iniFile.GetValue(sectionName, option.Key).Equals(configValue);

                if (!isSameValue)
                    continue;

                if (fix)
                    iniFile.SetValue(sectionName, option.Key, configValue);

                isDifferent = true;
            }

            return isDifferent;
        }

        /// <summary>
        /// Call the Ini save function
        /// </summary>
        /// <param name="iniFile"></param>
        /// <param name="values"></param>
        private static void Save(IniFile iniFile, Dictionary<string, string> values)
        {
            if (values == null)
                return;

            // The callers always pass an instance, so a new file is made only if null is passed.
            iniFile ??= new IniFile(IniHelper.ConfigurationIniFileLocation);
            foreach (var item in ReadOptionsMachine)
            {
                if (!values.TryGetValue(item.Key, out var editValueStr))
                    continue;

                iniFile.SetValue("ReadOptionsMachine", item.Key, editValueStr);
            }
        }

        #endregion
    }
}
