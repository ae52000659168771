namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Processing modality of a program (PRC code).
    /// </summary>
    public enum ProcessingModality
    {
        PRC_0 = 0,
        PRC_1 = 1,
        PRC_2 = 2,
        PRC_3 = 3,
        PRC_5 = 5,
        PRC_6 = 6,
        PRC_9 = 9,
        PRC_10 = 10,
        PRC_11 = 11,
    }
}
