namespace Jalvavel.SolrozoCam.Plugin.V401.R1.DimensionManagementSample
{
    /// <summary>
    /// The entity type keys of the engine's dimension-management plug-in that the context's minimal backup saves; the plug-in
    /// is in no part, so its keys are written here (chosen: each the engine's key spelling of its name).
    /// </summary>
    internal static class EntityTypeDefinition
    {
        public const string SteelconnectionEntityTypeKey = "_STEELCONNECTION";
        public const string PolyshapeEntityTypeKey = "_POLYSHAPE";
        public const string ProfileEntityTypeKey = "_PROFILE";
        public const string ManufacturingEntityTypeKey = "_MANUFACTURING";
        public const string PlateEntityTypeKey = "_PLATE";
        public const string ProfilereferentialEntityTypeKey = "_PROFILEREFERENTIAL";
        public const string ManufacturingreferentialEntityTypeKey = "_MANUFACTURINGREFERENTIAL";
    }
}
