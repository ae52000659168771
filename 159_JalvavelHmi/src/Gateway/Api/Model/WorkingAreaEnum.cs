namespace Jalvavel.Hmi.Gateway.Api.Model
{
    // Written here: the type did not come with the commit; no caller names a member.
    /// <summary>
    /// Working area of a profiling.
    /// </summary>
    public enum WorkingAreaEnum
    {
    }
}
