namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit; no caller names a member.
    /// <summary>
    /// Drilling tool selection of a program.
    /// </summary>
    public enum DrillingToolSelection
    {

    }
}
