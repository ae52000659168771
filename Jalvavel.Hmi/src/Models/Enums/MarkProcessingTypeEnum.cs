namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Marking processing class.
    /// </summary>
    public enum MarkProcessingTypeEnum
    {
        NotDefined = 0,
        Soft,
        Hard,
        Film,
    }
}
