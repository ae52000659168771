// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeModelManager
{
    /// <summary>What a restore of a cut tube nesting goes back to.</summary>
    public enum RestoreNestingTubeStep { UpdateNestedTubeStatus, Save, /* the 4.1.3 tube manager's (042) step: the nested tubes restored with their solids (chosen) */ Solid, /* the 4.1.2 R2 tube manager's (102) name of Save (178 restores with Save at that place) */ Step2_TubeGroupGeometry = Save, /* the 4.0.3 tube manager's (080) name of Save (as 178 and 102 restore at that place) */ Tube = Save }
}
