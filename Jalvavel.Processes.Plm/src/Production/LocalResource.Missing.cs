namespace Jalvavel.Processes.Plm.Production
{
    /// <summary>
    /// The production export's texts, by their names in the LocalResource resource (whose .resx did not come with the
    /// commit): each its own name in words (chosen).
    /// </summary>
    internal static class LocalResource
    {
        internal static string _006_NO_DATA_TO_BE_SENT_TO_THE_MACHINES => "No data to be sent to the machines";

        internal static string _007_EXPORT_ENABLED => "Export enabled";
    }
}
