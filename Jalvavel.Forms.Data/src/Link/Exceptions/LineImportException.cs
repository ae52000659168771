using ValvoNia.Base;
using System;

namespace Jalvavel.Forms.Data.Link.Exceptions
{
    /// <summary>
    /// An error met on one line of one imported file (both numbers 1-based, as the import log shows them), as
    /// ElementImportException is for one named element.
    /// </summary>
    public class LineImportException : Exception
    {
        private int fileNumber;
        private int lineNumber;

        /// <summary>
        /// The inner exception's message, translated, followed by the file and line numbers, for example
        /// "&lt;translated&gt; File 1 Line 12 Error".
        /// </summary>
        public override string Message
        {
            get
            {
                string message = base.Message;

                if (this.InnerException != null)
                    message = this.InnerException.Message;

                return Traduction.TradWord(message) + " File " + this.fileNumber + " Line " + this.lineNumber + " Error";
            }
        }

        public LineImportException(int fileNumber, int lineNumber, Exception innerException)
            : base("", innerException)
        {
            this.fileNumber = fileNumber;
            this.lineNumber = lineNumber;
        }
    }
}
