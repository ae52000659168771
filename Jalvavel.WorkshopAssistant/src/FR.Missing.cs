namespace Jalvavel.WorkshopAssistant
{
    /// <summary>
    /// Written piece (no part holds it): the keys of the feedback screen's texts (its operation errors, its worked-time
    /// label, its multi-user checking confirmation), read through the translation table (TradWord). Each key is its own
    /// name; the texts did not come with the commit.
    /// </summary>
    internal static class FR
    {
        internal const string cFEEDBACK_ERR_WS = nameof(cFEEDBACK_ERR_WS);
        internal const string cFEEDBACK_ERR_OPCOUNT = nameof(cFEEDBACK_ERR_OPCOUNT);
        internal const string cSTR_TIME_TMM = nameof(cSTR_TIME_TMM);
        internal const string cFEEDBACK_MSG_SAVE_MULTI_CHECKING = nameof(cFEEDBACK_MSG_SAVE_MULTI_CHECKING);
        internal const string cSTR_TYPE_TOOLFEEDBACK = nameof(cSTR_TYPE_TOOLFEEDBACK);
    }
}
