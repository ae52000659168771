// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeResourceManager
{
    /// <summary>The names of the tube nesting filter (the 4.1.3 wrapper (042) reads its sheet definition from it; values chosen).</summary>
    public static class NestFliterAttributes
    {
        public const string EntityName = "_TUBE_NEST_FILTER";
        public const string JobSheetDefinitionId = "_JOB_SHEET_DEFINITION";
    }
}
