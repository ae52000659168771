namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit; no caller names a member.
    /// <summary>
    /// Cutting gas.
    /// </summary>
    public enum GasTypeCut
    {

    }
}
