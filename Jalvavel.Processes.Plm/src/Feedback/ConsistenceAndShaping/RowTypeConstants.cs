namespace Jalvavel.Processes.Plm.Feedback.ConsistenceAndShaping
{
    /// <summary>
    /// The FFR_TYP values QuarantineManager tells bar rows and bar-part rows apart by; no part holds them and nothing shows
    /// their values: each is named after itself (chosen).
    /// </summary>
    internal static class RowTypeConstants
    {
        internal const string BarRowType = "BarRowType";
        internal const string BarPartRowType = "BarPartRowType";
    }
}
