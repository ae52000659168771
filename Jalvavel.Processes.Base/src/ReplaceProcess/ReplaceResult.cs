namespace Jalvavel.Processes.Base.ReplaceProcess
{
    /// <summary>
    /// Result of a replace process; the processes hand back no values.
    /// </summary>
    public class ReplaceResult
    {
    }
}
