using System.Collections.Generic;
using Solrozo.NetKernel;
using IniFile = Solrozo.NetKernel.IniFile.IniFile;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public class SolrozoCamIniFile : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamIniFile
    {
        /// <summary>
        /// Config keys this class will write, each paired with its expected value; keys outside this
        /// table are ignored.
        /// </summary>
        private static readonly Dictionary<string, string> ams = new Dictionary<string, string>
        {
              {"ShowComponentInfosForSearch", "yes"},
              {"WriteIdentFromInfoToolTip", "yes"}
        };

        /// <summary>
        /// Ecrit l'ensemble des valeurs contenues dans le dictionnaire dans le fichier ini
        /// </summary>
        /// <param name="configValues">Dictionnare de valeur à vérifier</param>
        public void SetConfig(Dictionary<string, string> configValues)
        {
            // A null dictionary writes nothing and does not open the ini file.
            if (configValues == null)
                return;

            var iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);
            SetConfig(iniFile, configValues);
            iniFile.Save();
        }

        /// <summary>
        /// Contrôle le fichier Ini
        /// </summary>
        /// <param name="fix">Réalise une correction automatique si la valeur n'est pas la bonne</param>
        /// <param name="configValues">Dictionnare de valeur à vérifier</param>
        /// <param name="isSpEnv">Si on souhaite vérifier l'environnement aussi on défini isSpEnv à true</param>
        /// <returns>vrai si le fichier ini est erroné sinon false</returns>
        public static bool CheckIniFile(bool fix, Dictionary<string, string> configValues, bool isSpEnv)
        {
            var err = false;
            var iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);

            // checking dictionary test (Avec une notion de priorité)
            Dictionary<string, string> confValuesMerged = new Dictionary<string, string>(ams);
            // This dictionary stays empty, so the first check loops over nothing and never reports
            // an error.
            Dictionary<string, string> files = new Dictionary<string, string>();
            string baseIniFile = IniHelper.ConfigurationIniFileLocation;

            err |= ensureEssentialValueCorrectness(fix, iniFile, configValues, baseIniFile, files, "MODIFICATION DES ECRAN FROMS CHAMPS CUSTOM COUTEAUX desktop");
            // Checks the keys from the table above against the priority section; a missing section
            // counts every key present in configValues as wrong.
            err |= ensureEssentialValueCorrectness(fix, iniFile, configValues, baseIniFile, confValuesMerged, "MODIFICATION DES ECRAN FROMS CHAMPS CUSTOM COUTEAUX desktopPrio");

            // Without fix, the values are written through SetConfig but the file is not saved
            // here; with fix, the file is saved only when a value differed.
            if (!fix)
                SetConfig(iniFile, configValues);
            else
            {
                if (err)
                {
                    if (fix) iniFile.Save();
                }
            }

            // True means at least one checked value differed or its section was missing, whether
            // or not it was fixed.
            return err;
        }

        /// <summary>
        /// Prépare le catalogue mise à jour du fichier ini(dictionnaire)
        /// </summary>
        /// <param name="fix">Réalise une correction automatique si la valeur n'est pas la bonne</param>
        /// <param name="iniFile">Fichier Ini</param>
        /// <param name="configValues">Dictionnare de valeur à vérifier</param>
        /// <param name="baseIniFile">file path contenants la source de l'ensemble des clefs sections valeurs</param>
        /// <param name="files">Les différentes fichiers présent</param>
        /// <param name="section">Section du Ini</param>
        /// <returns>Vrai si le fichier est pas à jour sinon faux</returns>
        private static bool ensureEssentialValueCorrectness(bool fix, IniFile iniFile, Dictionary<string, string> configValues,
            string baseIniFile,
            Dictionary<string, string> files, string section)
        {
            var err = false;

            foreach (var kv in files)
            {
                string v;
                // Keys absent from configValues are skipped, so only values the caller supplies
                // are compared or written.
                if (!configValues.TryGetValue(kv.Key, out v)) continue;

                var isNotValid = true;
                if (iniFile.HasSection(section))
                    isNotValid = !(iniFile.GetValue(section, kv.Key).Equals(v));

                if (!isNotValid) continue;

                if (fix)
                    iniFile.SetValue(section, kv.Key, v);

                // The error flag is set even when fix is false, so callers learn the file is out
                // of date without changing it.
                err = true;
            }

            return err;
        }

        /// <summary>
        /// Mise à jour du fichier Ini
        /// </summary>
        /// <param name="iniFile">Fichier Ini à mettre à jour</param>
        /// <param name="configValues">Dictionnare de valeur à vérifier</param>
        private static void SetConfig(IniFile iniFile, Dictionary<string, string> configValues)
        {
            if (configValues == null)
                return;

            // A null ini file is replaced by one opened at the configured location, so the values
            // still have a target.
            if (iniFile == null)
                iniFile = new IniFile(IniHelper.ConfigurationIniFileLocation);

            foreach (var kv in ams)
            {
                string v;
                if (!configValues.TryGetValue(kv.Key, out v)) continue;

                // Written into the section that CheckIniFile checks these keys against.
                iniFile.SetValue("MODIFICATION DES ECRAN FROMS CHAMPS CUSTOM COUTEAUX desktopPrio", kv.Key, v);
            }
        }
    }
}
