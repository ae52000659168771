using ElnoRa.Link;
using System;

namespace Jalvavel.Interfaces.Job.Jalnevia.Imp1
{
    [global::System.Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Permet de préciser si l'on doit reconnaitre l'import DTP de l'import barre
        /// </summary>
        public bool ImportBars
        { get; set; }

        /// <summary>
        /// Indique si on peut supprimer les fichiers importés
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            // Always true for this import, so the base import may remove the files once they have
            // been read.
            get { return true; }
        }

        /// <summary>
        /// S'il l'on doit cocher ou pas l'objet par défaut
        /// </summary>
        public override bool DefaultCheck
        {
            // Always false, so imported objects start unchecked.
            get { return false; }
        }

        /// <summary>
        /// Initialise tout
        /// </summary>
        public ImportOptions()
        {
            // Bars import is on unless changed after construction.
            ImportBars = true;
        }
    }
}
