// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>The step a nesting sent to the workshop is taken back to.</summary>
    public enum RestoreNestingStep
    {
        Nesting,
        Toolpath,
        // The roots the 4.1.2 wrapper takes a nesting back to (the material's, the sub-material's nesting root).
        MaterialNestingRoot,
        SubMaterialNestingRoot,
        // The steps the 4.1.1 wrapper (040) takes a nesting sent to the workshop back to (a whole root, a single nesting).
        RestorePart,
        RestoreFromPart,
        // The steps the 4.1.2 R2 wrapper (102) takes a nesting back to (the optimizer's, the cut nestings').
        Optimizer,
        CutNestings,
        // The 4.1.0 wrapper's (067) names of RestorePart (a whole root) and RestoreFromPart (a single nesting), used at the same
        // place as the 4.1.1 wrapper's.
        restoreRecallNestingSWFast = RestorePart,
        restoreRecallNestingMDXFast = RestoreFromPart,
        // The 4.0.3 wrapper's (080) names of RestoreFromPart (a sub-nesting) and RestorePart (a whole root), used at the same
        // place as the 4.1.1 wrapper's.
        Cutting = RestoreFromPart,
        TransferToMachine = RestorePart,
        // The 4.0.2 wrapper's (135) names of RestorePart (a whole root) and RestoreFromPart (a sub-nesting), used at the same
        // place as the 4.1.1 wrapper's.
        cutNestingToCnc = RestorePart,
        cutNestingToNcPrg = RestoreFromPart
    }
}
