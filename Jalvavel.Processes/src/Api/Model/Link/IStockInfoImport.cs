namespace Jalvavel.Processes.Api.Model.Link
{
    /// <summary>
    /// Stock information link (LinkType.StockInfoImport, slot 15 of LinkDllLoader's interface list): a stock import that is
    /// also the stock info manager the feedback asks for bar and plate information. Written from its callers: 015's
    /// BranoLia StockInfoManager implements it with these two interfaces' members.
    /// </summary>
    public interface IStockInfoImport : ILinkStockImport, IStockInfoManager
    {
    }
}
