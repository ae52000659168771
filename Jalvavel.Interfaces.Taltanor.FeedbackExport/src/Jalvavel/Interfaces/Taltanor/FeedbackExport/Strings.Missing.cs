namespace Jalvavel.Interfaces.Taltanor.FeedbackExport
{
    /// <summary>
    /// The texts of this plug-in, by their names in its Strings resource (whose .resx did not come with the commit):
    /// each its own name in words (chosen).
    /// </summary>
    internal static class Strings
    {
        internal static string FEEDBACK_SINGULAR => "feedback";
    }
}
