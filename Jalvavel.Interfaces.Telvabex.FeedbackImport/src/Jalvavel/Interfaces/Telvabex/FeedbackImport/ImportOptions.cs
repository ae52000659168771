/*
 * Import options that report imported files as never deletable; Import archives them instead.
 */
using ElnoRa.Link;
using System;
namespace Jalvavel.Interfaces.Telvabex.FeedbackImport
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        public override bool CanDeleteImportedFiles => false;
    }
}
