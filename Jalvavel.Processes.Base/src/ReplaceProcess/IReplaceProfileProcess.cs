namespace Jalvavel.Processes.Base.ReplaceProcess
{
    /// <summary>
    /// Process that replaces a profile by another wherever it is used (the screens run it through FormProcess).
    /// </summary>
    public interface IReplaceProfileProcess : IApplicationProcess<ReplaceArgs, ReplaceResult>
    {
    }
}
