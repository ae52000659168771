// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.Shared
{
    /// <summary>The format and destination of the next export of a report.</summary>
    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }

        public ExportDestinationType ExportDestinationType { get; set; }

        public object DestinationOptions { get; set; }

        public object ExportFormatOptions { get; set; }
    }
}
