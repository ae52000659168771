#region Using Directives

using System;

#endregion

namespace Jalvavel.Interfaces.Dalsanix.NestingExport
{
    /// <summary>
    /// Carries both names so that a handler can detect a nesting file whose header name differs
    /// from the name it was saved under. The values are fixed at construction.
    /// </summary>
    public class CheckFileNameEventArgs : EventArgs
    {
        #region Constructor Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fileNameInHeader">Name of file in header of nesting file</param>
        /// <param name="fileNameUsed">Name of nesting file</param>
        public CheckFileNameEventArgs(string fileNameInHeader, string fileNameUsed)
        {
            this.FileNameInHeader = fileNameInHeader;
            this.FileNameUsed = fileNameUsed;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Name of file in header of nesting file
        /// </summary>
        public string FileNameInHeader { get; }
        /// <summary>
        /// Name of nesting file
        /// </summary>
        public string FileNameUsed { get; }
        #endregion
    }
}
