// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManager
{
    /// <summary>What a restore of a cut tube nesting goes back to.</summary>
    public enum RestoreNestingTubeStep { UpdateNestedTubeStatus, Save, /* the 4.1.3 tube manager's (042) step: the nested tubes restored with their solids (chosen) */ Solid }
}
