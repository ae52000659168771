/*
 * Serializable import options that wrap the Elrarel-specific settings. The constructor creates a
 * default settings object, so Import is non-null unless a caller assigns null.
 */
namespace Jalvavel.Interfaces.Plm.Elrarel.Import
{
    using ElnoRa.Link;
    using ValvoNia.Cad.Elrarel.Import;
    using System;

    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region Constructors

        public ImportOptions()
        {
            this.import = new ElrarelImportOptions();
        }
        #endregion

        #region Attributes

        private ElrarelImportOptions import;
        #endregion

        #region Properties

        /// <summary>
        /// Always reports that imported source files cannot be deleted.
        /// </summary>
        public override Boolean CanDeleteImportedFiles
        {
            get { return false; }
        }

        public ElrarelImportOptions Import
        {
            get { return this.import; }
            set { this.import = value; }
        }
        #endregion
    }
}
