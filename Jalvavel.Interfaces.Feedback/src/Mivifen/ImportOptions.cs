/*
 * Serializable import options for this interface, built on the shared link import file options. It
 * adds a machine name and a Dalvezo flag, and it reports that imported files cannot be deleted.
 */
using System;

namespace Jalvavel.Interfaces.Feedback.Mivifen
{
    [Serializable]
    public class ImportOptions : ElnoRa.Link.LinkImportFilesOptions
    {
        // Options specific to current interface

        public override bool CanDeleteImportedFiles => false;
        /// <summary>
        /// Starts empty rather than null, so Machine reads as an empty string until it is set.
        /// </summary>
        private string machine = string.Empty;
        public ImportOptions() : base()
        {
        }
        public string Machine
        {
            get { return machine; }
            set { machine = value; }
        }

        private bool isDalvezo;

        public bool IsDalvezo { get => isDalvezo; set => isDalvezo = value; }
    }
}
