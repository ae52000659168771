namespace Jalvavel.Processes.Base.ReplaceProcess
{
    /// <summary>
    /// Process that replaces a material by another wherever it is used (the screens run it through FormProcess).
    /// </summary>
    public interface IReplaceMaterialProcess : IApplicationProcess<ReplaceArgs, ReplaceResult>
    {
    }
}
