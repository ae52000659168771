using System;
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Plm.Cam
{
    /// <summary>
    /// Liste des options d'importation.
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Pseudo-Propriétés

        /// <summary>
        /// Indique si on peut supprimer les fichiers lors de leur importation.
        /// </summary>
        public override bool CanDeleteImportedFiles => true;

        #endregion
    }
}
