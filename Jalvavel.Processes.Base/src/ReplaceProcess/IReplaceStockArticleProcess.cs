namespace Jalvavel.Processes.Base.ReplaceProcess
{
    /// <summary>
    /// Process that replaces a stock article by another wherever it is used (the screens run it through FormProcess).
    /// </summary>
    public interface IReplaceStockArticleProcess : IApplicationProcess<ReplaceArgs, ReplaceResult>
    {
    }
}
