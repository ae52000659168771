namespace Jalvavel.Processes.Plm.Feedback.ConsistenceAndShaping
{
    /// <summary>
    /// The names QuarantineManager reads the feedback rows (through GroupingManager.GetFbkProp) and the planned-bar rows of
    /// NestBar_Factory.GetBarsItems by; no part holds them and nothing shows their values: each is named after itself (chosen).
    /// </summary>
    internal static class FeedbackFbkPropNames
    {
        internal const string Identifier = "Identifier";
        internal const string NbrId = "NbrId";
        internal const string BrdType = "BrdType";
        internal const string BrdLen = "BrdLen";
        internal const string BrdId = "BrdId";
        internal const string B_IsProd = "B_IsProd";
        internal const string B_Stato = "B_Stato";
        internal const string ItLenQt = "ItLenQt";
        internal const string EndScrRest = "EndScrRest";
        internal const string StartScrRest = "StartScrRest";
        internal const string GrossLength = "GrossLength";
        internal const string NestName = "NestName";
        internal const string Nest = "Nest";
        internal const string OriginalBarID = "OriginalBarID";
    }
}
