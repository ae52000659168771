// Stand-in for Actcut.ActcutModelHelper (the CAM engine's model helper), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelHelper
{
    /// <summary>The kind of object the drafter opens.</summary>
    public enum CamObjectType
    {
        None,
        Contour,
        /// <summary>A sheet nesting (the batch runner's object, 4.1.3 wrapper).</summary>
        CamNesting,
        /// <summary>The 4.1.1 wrapper's (040) name of CamNesting.</summary>
        Nest = CamNesting,
        /// <summary>The 4.1.2 R2 wrapper's (102) name of CamNesting (the batch runner's parts to nest).</summary>
        SolrozoCamParts = CamNesting,
        /// <summary>The 4.1.0 wrapper's (067) name of CamNesting (its batch runner's object).</summary>
        Initialize = CamNesting,
        /// <summary>The 4.1.2 wrapper's (178) tube batch's object and its tube tooling's (values chosen).</summary>
        Standard = 3,
        BeamTubeBar = 4,
        /// <summary>The 4.1.2 R2 wrapper's (102) name of its tube tooling's object (178 tools its tubes as BeamTubeBar).</summary>
        Part = BeamTubeBar,
        /// <summary>The 4.1.3 wrapper's (042) tube batch's object (value chosen).</summary>
        Invalid = -1,
        /// <summary>The 4.0.3 wrapper's (080) name of CamNesting (its batch runner's object).</summary>
        Detail = CamNesting,
        /// <summary>The 4.0.3 tube manager's (080) name of Standard (its tube batch's object, as 178 creates it at the same place).</summary>
        BD32_EXETASK = Standard,
        /// <summary>The 4.0.3 tube manager's (080) name of its tubes' object (178 tools its tubes as BeamTubeBar).</summary>
        Tube = BeamTubeBar,
        /// <summary>The 4.0.2 wrapper's (135) name of CamNesting (its batch runner's object).</summary>
        ProductionBill = CamNesting
    }
}
