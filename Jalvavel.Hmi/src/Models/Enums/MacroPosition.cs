namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Where a macro runs.
    /// </summary>
    public enum MacroPosition
    {
        NotSpecified = 0,
        AtBeginning,
        InTheEnd,
        Plate,
        Profile,
    }
}
