namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Kind of a NODE operation.
    /// </summary>
    public enum NodeType
    {
        Origin = 0,
        WorkingArea,
        Marking,
        EdgeMilling,
        EdgeRoughing,
        ProfilingMilling,
        TapperMilling,
        WeldFlattening,
        WeldProfiling,
        MagnetProfiling,
        MagnetPositionRaw,
        MagnetPositionTuning,
        MagnetPositionFineTuning,
        RunOffProfiling,
        RunOffRemoveAll,
    }
}
