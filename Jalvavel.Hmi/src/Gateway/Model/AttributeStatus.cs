namespace Jalvavel.Hmi.Gateway.Model
{
    // Written here: the type did not come with the commit; no caller names a member.
    /// <summary>
    /// Status of an attribute of the gateway.
    /// </summary>
    public enum AttributeStatus
    {
    }
}
