using System;
namespace Jalvavel.Interfaces.Lorralix.Import
{
    /// <summary>
    /// classe de gestion des options
    /// </summary>
    [Serializable]
    public class ImportOptions : ElnoRa.Link.LinkImportFilesOptions
    {
        #region Properties
        /// <summary>
        /// gets a value indicating whether the imported files can be deleted
        /// </summary>
        /// <remarks>returns false to disable the "Delete" option</remarks>
        public override bool CanDeleteImportedFiles
        {
            // Imported files are never deleted by this plugin.
            get { return false; }
        }

        /// <summary>
        /// lit ou ecrit le nom du client
        /// </summary>
        public string ComNam
        {
            get { return comNam; }
            set { comNam = value; }
        }

        /// <summary>
        /// lit ou ecrit l'identifiant de l'objet Communication
        /// </summary>
        public int ComId
        {
            get { return comId; }
            set { comId = value; }
        }
        #endregion

        #region Fields
        // Values
        private string comNam = string.Empty;
        /// <summary>
        /// -1 marks no client chosen; IsValid requires a positive identifier.
        /// </summary>
        private int comId = -1;
        #endregion

        #region Methods
        public ImportOptions()
        { }

        /// <summary>
        /// retourne true si les options sont ok (utilise pour le bouton valider)
        /// </summary>
        public bool IsValid()
        {
            // Both a name and a resolved identifier are needed, so a typed name never matched to a
            // client is still invalid.
            if (string.IsNullOrEmpty(comNam))
                return false;
            if (comId <= 0)
                return false;
            return true;
        }

        #endregion
    }
}
