namespace Jalvavel.Hmi.Gateway.Api.Model
{
    // Written here: the type did not come with the commit. Its members are those that 082's RensarenEventsAction
    // names (values chosen, in the order it numbers the areas; 0 is no area).
    /// <summary>
    /// Working area of a profiling.
    /// </summary>
    public enum WorkingAreaEnum
    {
        Inspection = 1,
        Working = 2,
        Exit = 3
    }
}
