namespace Jalvavel.Processes.Base.BackendApi
{
    // The plate offcut inventories' creation that the stock caller's piece .GetOfflineInventoryDataAsync makes, whose generated body did not come
    // with the commit: 177's POST plateOffcutInventories/create (the company in the query, the lines in the body), which
    // answers the created inventory lines.
    public partial class InventoryApiClient
    {
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventoryDto> CreatePlateOffcutInventories(int companyId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.PlateOffcutInventorySaveDto> plateOffcutInventories)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventoryDto>>(_httpClient, "POST", Query("api/sp/backend/stock/plateOffcutInventories/create", Value("companyId", companyId)), plateOffcutInventories, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
    }
}
