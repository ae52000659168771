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

    // The list, save, process and upload requests of the stock caller's inventory calls (053's inventories screen), whose
    // generated bodies did not come: written on the back-end's routes (177's InventoryController, under api/sp/backend/stock).
    // The process request is the synchronous form of piece .GetOfflineInventoryDataAsync's GetAll3Async (the route that takes the same five values).
    public partial class InventoryApiClient
    {
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.IInventoryDto> GetInventories(int companyId, int inventoryId, ZalneBex.Enums.Stock.InventoryExpandMode inventoryExpandMode, ZalneBex.Enums.Stock.StockArticleExpandMode stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode productExpandMode)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventoryDto>>(_httpClient, "GET", Query("api/sp/backend/stock/inventories", Value("companyId", companyId), Value("inventoryId", inventoryId), Value("inventoryExpandMode", inventoryExpandMode), Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventoryDto> SaveInventories(int companyId, bool deleteNotInList, bool resetErrorMessage, System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventorySaveDto> inventorySaveDtoList)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventoryDto>>(_httpClient, "POST", Query("api/sp/backend/stock/inventories/save", Value("companyId", companyId), Value("deleteNotInList", deleteNotInList), Value("resetErrorMessage", resetErrorMessage)), inventorySaveDtoList, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventoryDto> ProcessInventory(int companyId, System.DateTime? inventoryDate, bool processAllProfileStock, bool processAllProductStock, bool processAllPlateStock)
        {
            return System.Threading.Tasks.Task.Run(() => GetAll3Async(companyId, inventoryDate, processAllProfileStock, processAllProductStock, processAllPlateStock, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual ZalneBex.Stock.ImportInventoryDetailsResponse UploadInventories(int companyId, int langNumber, ValvoNia.Base.Enums.Unite unite, FileParameter fileToUpload)
        {
            // The route reads the file from the request's multipart content (177's GetFileFromRequestContent); it answers
            // the import result, or no content (null here) when nothing was imported.
            var url = Query("api/sp/backend/stock/inventoriesUpload", Value("companyId", companyId), Value("langNumber", langNumber), Value("unite", unite));
            using (var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, new System.Uri(url, System.UriKind.RelativeOrAbsolute)))
            {
                var content = new System.Net.Http.MultipartFormDataContent();
                if (fileToUpload != null)
                    content.Add(new System.Net.Http.StreamContent(fileToUpload.Data), "file", fileToUpload.FileName ?? "file");
                request.Content = content;
                request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));
                using (var response = System.Threading.Tasks.Task.Run(() => _httpClient.SendAsync(request)).GetAwaiter().GetResult())
                {
                    var status = (int)response.StatusCode;
                    if (status == 204)
                        return null;
                    var text = response.Content == null ? null : response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (status != 200)
                        throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, text, null, null);
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<ZalneBex.Stock.ImportInventoryDetailsResponse>(text);
                }
            }
        }
    }
}
