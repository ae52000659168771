namespace Jalvavel.Rest.FeedbackMobile
{
    /// <summary>
    /// The constants FbkController answers and logs with (another version's; none came with the commit): the
    /// empty text and the lower-case true that their names give; each log label is its key.
    /// </summary>
    internal static class Constants
    {
        internal static class c
        {
            public const string cEMPTY = "";
            public const string cTRUE_TO_LOW = "true";
            public const string cUSER = nameof(cUSER);
            public const string cEMPLOYEE = nameof(cEMPLOYEE);
            public const string cWORKSTATION = nameof(cWORKSTATION);
            public const string cMANUFACTORINGORDERID = nameof(cMANUFACTORINGORDERID);
        }

        /// <summary>
        /// The database's message for a save that would duplicate a name, which the shipping repository turns into a
        /// business error: nothing shows its text, so its key (chosen).
        /// </summary>
        public const string SQL_SERVICE_PROCEDURE_DUPLICATION = nameof(SQL_SERVICE_PROCEDURE_DUPLICATION);
    }
}
