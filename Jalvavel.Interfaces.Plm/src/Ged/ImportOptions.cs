/*
 * Holds the settings for this file-name import: which elements a file name carries, in order, and
 * the text that separates them, a hyphen by default. CanDeleteImportedFiles is fixed to false.
 */
using ElnoRa.Link;
using System;
using System.ComponentModel;

namespace Jalvavel.Interfaces.Plm.Ged
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Order matters: Import maps the i-th name piece to the i-th element.
        /// </summary>
        private BindingList<FileNameElement> fileNameElements = new BindingList<FileNameElement>();

        public BindingList<FileNameElement> FileNameElements
        {
            get
            {
                return this.fileNameElements;
            }
        }

        private string separator = "-";

        public string Separator
        {
            get
            {
                return this.separator;
            }
            set
            {
                this.separator = value;
            }
        }

        public ImportOptions()
        {
        }
    }
}
