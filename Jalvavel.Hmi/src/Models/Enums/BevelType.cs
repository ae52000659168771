namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit; no caller names a member.
    /// <summary>
    /// Bevel type of a cut.
    /// </summary>
    public enum BevelType
    {

    }
}
