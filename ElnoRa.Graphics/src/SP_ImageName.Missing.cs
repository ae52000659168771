// The image names of another version that 053's production plan (FormProductionPlanManager) gives its critical-path,
// monitoring and maintenance image columns as their names, written from that caller: each name is its own (chosen).
namespace ElnoRa.Graphics
{
    public static class SP_ImageName
    {
        public const string CriticalPath = nameof(CriticalPath);
        public const string HighFrequency = nameof(HighFrequency);
        public const string Maintenance = nameof(Maintenance);
    }
}
