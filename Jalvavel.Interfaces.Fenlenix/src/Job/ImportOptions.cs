/*
 * Carries file-import settings on top of LinkImportFilesOptions: whether parts are imported
 * (default true) and a Unite value taken from Param.Unite. It also reports that imported files may
 * not be deleted, since that getter returns false unconditionally.
 */
using ValvoNia.Base;
using ElnoRa.Link;
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Jalvavel.Interfaces.Fenlenix.Job
{
    [Serializable()]
    public class ImportOptions : LinkImportFilesOptions
    {
        public override bool CanDeleteImportedFiles
        {
            get { return false; }
        }

        public bool ImportParts
        {
            get { return this.importParts; }
            set { this.importParts = value; }
        }

        public ValvoNia.Base.Enums.Unite Unit
        {
            get { return this.unit; }
            set { this.unit = value; }
        }


        #region private data

        /// <summary>
        /// Param.Unite is read once per instance, when the field initializer runs at construction.
        /// </summary>
        private ValvoNia.Base.Enums.Unite unit = Param.Unite;
        private bool importParts = true;

        #endregion
    }
}
