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
    }
}
