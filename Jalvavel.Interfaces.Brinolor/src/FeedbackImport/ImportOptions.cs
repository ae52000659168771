/*
 * Serializable import options that add the Section used to load the workstation table and always
 * return false for CanDeleteImportedFiles.
 */
using System;
using ElnoRa.Link;
using Jalvavel.Processes.Api.Link;

namespace Jalvavel.Interfaces.Brinolor.FeedbackImport
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        private string section = "Torneria Fromentera";

        public string Section { get => section; set => section = value; }

        public override bool CanDeleteImportedFiles => false;
    }
}
