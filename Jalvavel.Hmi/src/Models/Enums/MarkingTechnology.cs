namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit; no caller names a member.
    /// <summary>
    /// Marking technology.
    /// </summary>
    public enum MarkingTechnology
    {

    }
}
