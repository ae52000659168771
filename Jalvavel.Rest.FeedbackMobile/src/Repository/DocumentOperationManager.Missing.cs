using System.IO;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// The file step of another version's document operations, which the shipping repository's CreateDocument makes
    /// and runs just before its transaction completes (062's DocumentOperationManager of this version is an internal
    /// static class holding only the write-access check its deleting operation makes). By then CreateDocument has
    /// written the file to its path: SaveFiles makes sure each file stands there whole and free, opening it for
    /// writing shared with nobody as 062's check does, and throws otherwise, so the document rows do not commit
    /// without their file.
    /// </summary>
    internal sealed class DocumentOperationManager
    {
        internal void SaveFiles(params string[] filePaths)
        {
            foreach (var filePath in filePaths)
            {
                using (new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
            }
        }
    }
}
