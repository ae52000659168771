namespace NormeLin.Plm.Feedback.ViewWsWorkload
{
    /// <summary>
    /// The bits of a workstation's mode flags (WS_MOD_FLAG) that the workload read tests; the read names
    /// only the cnc bit, whose position nothing in the tree shows (chosen).
    /// </summary>
    public enum WorkStationMode
    {
        CncMode = 0
    }
}
