// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.Shared
{
    /// <summary>Where an export to disk writes its file.</summary>
    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }
}
