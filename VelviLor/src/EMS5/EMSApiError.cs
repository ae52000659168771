namespace VelviLor.EMS5
{
    /// <summary>
    /// Immutable carrier for an error returned by the licensing service; values are fixed at
    /// construction because the setters are private.
    /// </summary>
    internal class EMSApiError
    {
        /// <summary>
        /// Gets or Sets HttpStatus
        /// </summary>
        internal int HttpStatus { get; private set; }

        /// <summary>
        /// Gets or Sets ErrorCode
        /// </summary>
        internal int ErrorCode { get; private set; }

        /// <summary>
        /// Gets or Sets ErrorMessage
        /// </summary>
        internal string ErrorMessage { get; private set; }

        /// <summary>
        /// Stores the arguments as given, with no range or null checks, so a null message stays
        /// null.
        /// </summary>
        internal EMSApiError(int status, int code, string message)
        {
            HttpStatus = status;
            ErrorCode = code;
            ErrorMessage = message;
        }
    }
}
