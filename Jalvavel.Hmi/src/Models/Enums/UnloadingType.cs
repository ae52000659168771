namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Unloading of a piece (FNC codes 15 and 16).
    /// </summary>
    public enum UnloadingType
    {
        None = 0,
        Automatic,
        Manual,
    }
}
