/*
 * Import options that allow imported files to be deleted.
 */
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Feedback.PSR
{
    public class ImportOptions : LinkImportFilesOptions
    {
        public override bool CanDeleteImportedFiles => true;
    }
}
