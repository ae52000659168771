namespace Jalvavel.Processes.Base.ReplaceProcess
{
    /// <summary>
    /// Process that replaces a painting by another wherever it is used (the screens run it through FormProcess).
    /// </summary>
    public interface IReplacePaintingProcess : IApplicationProcess<ReplaceArgs, ReplaceResult>
    {
    }
}
