// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeResourceManager
{
    /// <summary>The names of the reference tubes (the 4.1.3 wrapper (042) looks them up by tube number: the reference tubes' type as the
    /// stand-in's reference tube manager keeps them, the tube number the nest detail id the wrapper writes on a tube, the machine field
    /// the cut cell the tube is made for).</summary>
    public static class NestingTubeReferenceAttributes
    {
        public static readonly string EntityName = Actcut.TubeModelManager.ActcutReferenceTubeManager.TubeEntityType;
        public const string TubeNumberName = "nestId";
        public const string LastProducedMachineId = "_CUT_CELL";
    }
}
