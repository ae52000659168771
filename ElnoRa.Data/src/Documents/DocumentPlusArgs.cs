/*
 * Event argument types for the document list: one carries a document collection, and a shared
 * WorkKind base is extended with a Cancel flag for before-work notifications and an Error for
 * completion.
 */
using System;
using System.Collections.Generic;
using ZalneBex.Documents;

namespace ElnoRa.Data.Documents
{
    public class DocumentListEventArgs : EventArgs
    {
        #region

        public IEnumerable<DocumentDto> Documents { get; set; }

        #endregion
    }

    public class WorkKindEventArgs : EventArgs
    {
        #region

        public WorkKind WorkKind { get; set; }
        #endregion
    }

    public class BeforeStartWorkEventArgs : WorkKindEventArgs
    {
        #region

        /// <summary>
        /// Stays false unless a handler sets it.
        /// </summary>
        public bool Cancel { get; set; }
        #endregion
    }

    public class WorkCompletedEventArgs : WorkKindEventArgs
    {
        #region

        public Exception Error { get; set; }
        #endregion
    }
}
