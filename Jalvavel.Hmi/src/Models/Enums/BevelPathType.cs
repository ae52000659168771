namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Path kind of a bevel cut.
    /// </summary>
    public enum BevelPathType
    {
        SingleStraight = 0,
        SingleTop,
        SingleBottom,
        Multiple,
    }
}
