//--- Using directives ---

using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Sysaro.Feedback.Import {
    /// <summary>
    /// Options d'dllImport d'élement.
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions {

        #region Attributes

        private Unite unit = Param.Unite;
        /// <summary>
        /// MinValue means no cutoff yet, so the first run imports every entry.
        /// </summary>
        private DateTime lastPartImported = DateTime.MinValue;
        /// <summary>
        /// The same value as DefaultWorkstationName. Changing one without the other makes them
        /// differ.
        /// </summary>
        private string workstationName = "TECNOMA";

        /// <summary>
        /// Valeur par défaut du nom du poste
        /// </summary>
        public const string DefaultWorkstationName = "TECNOMA";
        #endregion

        #region Public Properties

        /// <summary>
        /// Obtient ou définie le nom du poste.
        /// </summary>
        public string WorkstationName {
            get { return workstationName; }
            set { workstationName = value; }
        }

        /// <summary>
        /// Obtient ou définie la date de la dernière pièce importée.
        /// </summary>
        public DateTime LastPartImported {
            get { return lastPartImported; }
            set { lastPartImported = value; }
        }

        /// <summary>
        /// Obtient ou définit si les données importées peuvent etre supprimées.
        /// </summary>
        public override bool CanDeleteImportedFiles => false;

        /// <summary>
        /// Obtient ou définit l'unite des dimensions.
        /// </summary>
        public Unite Unit {
            get { return unit; }
            set { unit = value; }
        }
        #endregion

    }
}
