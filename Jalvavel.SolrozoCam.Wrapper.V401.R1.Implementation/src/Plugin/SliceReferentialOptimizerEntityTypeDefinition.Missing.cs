namespace Jalvavel.SolrozoCam.Plugin.V401.R1.DimensionManagementSample
{
    /// <summary>
    /// The optimisation project entity type key of the engine's dimension-management plug-in (in no part; chosen, as
    /// EntityTypeDefinition's keys).
    /// </summary>
    internal static class SliceReferentialOptimizerEntityTypeDefinition
    {
        public const string SliceReferentialOptimizationProject = "_SLICEREFERENTIALOPTIMIZATIONPROJECT";
    }
}
