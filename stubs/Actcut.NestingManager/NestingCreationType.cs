// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants
{
    /// <summary>How a nesting was made.</summary>
    public enum NestingCreationType
    {
        Automatic,
        Manual,
        // A nesting made attached to its source (the 4.1.2 wrapper's form).
        CreateAttached,
        // A plain nesting (the 4.1.1 wrapper's form).
        ncNormal,
        // A nesting cut with kerfs (the 4.1.2 R2 wrapper's (102) form).
        WithKerfs,
        // A nesting of optimized parts (the 4.1.0 wrapper's (067) form).
        OptimizedParts,
        // A nesting imported from a nesting result (the 4.0.3 wrapper's (080) form).
        IMPORTED
    }
}
