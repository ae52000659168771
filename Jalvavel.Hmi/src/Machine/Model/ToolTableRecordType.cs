namespace Jalvavel.Hmi.Machine.Model
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen.
    /// <summary>
    /// Kind of a machine tool table; sent to the gateway as PLMToolTableFilter.RecordType.
    /// </summary>
    public enum ToolTableRecordType
    {
        Punch,
        Drill,
        Oxycut,
        Plasma,
    }
}
