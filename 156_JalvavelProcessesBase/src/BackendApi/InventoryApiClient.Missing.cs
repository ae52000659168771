namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated body of this client's inventory export did not come with the commit: written on the back-end's
    // route (177's InventoryController, GET api/sp/backend/stock/inventoriesDownload), read as DocumentApiClient's download
    // is: a 200 answer is the file, a 204 (nothing to export) gives no file, any other status throws ApiException.
    public partial class InventoryApiClient
    {
        public virtual FileResponse DownloadInventories(int companyId, System.DateTimeOffset inventoryDate, int langNumber, bool withCombinationNotInStock, bool withProductsNotInStock)
        {
            var url = Query("api/sp/backend/stock/inventoriesDownload", Value("companyId", companyId), Value("inventoryDate", inventoryDate), Value("langNumber", langNumber), Value("withCombinationNotInStock", withCombinationNotInStock), Value("withProductsNotInStock", withProductsNotInStock));
            using (var response = System.Threading.Tasks.Task.Run(() => _httpClient.GetAsync(url)).GetAwaiter().GetResult())
            {
                var status = (int)response.StatusCode;
                if (status == 204)
                    return null;
                var data = response.Content == null ? new byte[0] : response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (status != 200)
                    throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, System.Text.Encoding.UTF8.GetString(data), null, null);
                return new FileResponse(new System.IO.MemoryStream(data));
            }
        }
    }
}
