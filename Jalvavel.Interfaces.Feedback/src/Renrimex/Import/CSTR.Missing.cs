namespace Jalvavel.Interfaces.Feedback.Renrimex.Import
{
    /// <summary>
    /// The texts of the Renrimex import, by their names in its CSTR resource (whose .resx did not come with the
    /// commit): each its own name in words (chosen), with the placeholders its callers format.
    /// </summary>
    internal static class CSTR
    {
        internal static string TimeSheetsImported => "{0} time sheets imported";

        internal static string FeedbackAlrRaw_ImportCompleted => "Alarm feedback import completed: {0} rows";

        internal static string LinkRenrimexFeedbackImport => "Renrimex feedback import";
    }
}
