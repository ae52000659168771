namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Face(s) an operation works on.
    /// </summary>
    public enum OperationSide
    {
        Undefined = 0,
        A,
        B,
        C,
        D,
        AB,
        CD,
    }
}
