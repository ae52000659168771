namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Profile category of a piece; read from the FNC profile category by member name (Enum.Parse).
    /// </summary>
    public enum ProfileType
    {
        P = 0,
        G,
        K,
        Plate,
        Sector,
        BentStrip,
    }
}
