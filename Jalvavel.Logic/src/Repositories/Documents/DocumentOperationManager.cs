using System.IO;

namespace Jalvavel.Logic.Repositories.Documents
{
    /// <summary>
    /// The checks that the document operations run before they touch the stored files.
    /// </summary>
    internal static class DocumentOperationManager
    {
        /// <summary>
        /// Opens the file for writing, shared with nobody, and closes it again: a file that is missing, read-only or
        /// held by another process throws here (DocumentDeletingOperation.Prepare stops at the first such file).
        /// </summary>
        internal static void CheckFileWriteAccess(string path)
        {
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
            }
        }
    }
}
