/*
 * Deletes documents kept as files under one folder, in two steps a caller runs: Prepare checks
 * write access to each file and logs each pass, then Commit deletes each file and logs the
 * outcome. Both steps build each path from the folder and an entry of the name array given to the
 * constructor.
 */
using System;
using System.IO;
using Jalvavel.Logic.Repositories.Base.Interfaces;

namespace Jalvavel.Logic.Repositories.Documents
{
    [System.Diagnostics.DebuggerDisplay("edmFolderPath={this.edmFolderPath}")]
    internal sealed class DocumentDeletingOperation : IDocumentOperation, Jalvavel.Logic.Repositories.Base.Interfaces.IRollbackableOperation, System.IDisposable
    {
        #region Fields

        private string edmFolderPath;

        private string[] docsGuidDeleted;

        #endregion Fields

        #region Constructors

        public DocumentDeletingOperation(string edmFolderPath, string[] docsGuidDeleted)
        {
            this.edmFolderPath = edmFolderPath;
            this.docsGuidDeleted = docsGuidDeleted;
        }

        #endregion Constructors

        #region Methods

        public void Prepare()
        {
            // Empty or whitespace-only folders are rejected like null, before any file is touched.
            if (string.IsNullOrWhiteSpace(this.edmFolderPath))
            {
                throw new ArgumentNullException(nameof(edmFolderPath));
            }

            // An empty array makes this loop do nothing. Path.Combine puts each entry under the
            // folder, but an entry that is itself an absolute path replaces the folder.
            foreach (string docGuid in this.docsGuidDeleted)
            {
                string doc = Path.Combine(this.edmFolderPath, docGuid);
                DocumentOperationManager.CheckFileWriteAccess(doc);
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "Vérification réussie: le document suivant peut être supprimé : " + doc);
            }
        }

        public void Commit()
        {
            // Checked again so Commit does not rely on Prepare having run first.
            if (string.IsNullOrWhiteSpace(this.edmFolderPath))
            {
                throw new ArgumentNullException(nameof(edmFolderPath));
            }

            for(int current = 0; current < this.docsGuidDeleted.Length; current ++)
            {
                string docGuid = this.docsGuidDeleted[current];
                string doc = Path.Combine(this.edmFolderPath, docGuid);
                // A false result only logs, so the remaining files are still tried and the caller
                // gets no signal that a file was left.
                bool deleted = ZalneBex.IO.FileStreamHelper.TryDeleteFile(doc);
                if (deleted == true)
                {
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, doc + " : le document a été supprimé avec succès.");
                }
                else
                {
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, doc + " : le document ne peut pas être supprimé. Il n'existe peut-être plus");
                }
            }
        }

        public void Rollback()
        {
        }

        public void Dispose()
        {
        }

        #endregion Methods
    }
}
