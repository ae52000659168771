/*
 * Serializable options for the nesting export; by default the user is prompted for each file name
 * and profiles are not renamed.
 */
namespace Jalvavel.Interfaces.Dalsanix.NestingExport
{
    using System;
    using Jalvavel.Processes.Api.Model.Link;

    [Serializable]
    public class ExportOptions : LinkOptions
    {
        // Fields
        private bool canChooseFileName = true;
        /// <summary>
        /// When true, wide rectangular tube profiles are exported under a name with the largest
        /// dimension first.
        /// </summary>
        private bool renameProfile;

        // Properties
        public bool CanChooseFileName
        {
            get => this.canChooseFileName;
            set => this.canChooseFileName = value;
        }

        public bool RenameProfile
        {
            get => this.renameProfile;
            set => this.renameProfile = value;
        }
    }
}
