namespace Jalvavel.Interfaces.Feedback.Renrimex.Import
{
    /// <summary>
    /// The texts of the Renrimex import, read by their names from its CSTR resource (whose .resx did not come with the
    /// commit: a read fails until it is there), as 024's Strings does.
    /// </summary>
    internal static class CSTR
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Feedback.Renrimex.Import.CSTR", typeof(CSTR).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string TimeSheetsImported => ResourceManager.GetString("TimeSheetsImported", Culture);

        internal static string FeedbackAlrRaw_ImportCompleted => ResourceManager.GetString("FeedbackAlrRaw_ImportCompleted", Culture);

        internal static string LinkRenrimexFeedbackImport => ResourceManager.GetString("LinkRenrimexFeedbackImport", Culture);
    }
}
