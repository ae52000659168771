namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client that did not come with the commit: written on the back-end's
    // stock management routes (177's StockManagementController, under api/sp/backend/stock).
    public partial class StockManagementApiClient
    {
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>> GetAvailablePlateOffcutsAsync(System.DateTimeOffset dateTime, int? profileId, int? materialId, int? storageId, int? locationId, double? length, double? width, int? treatmentId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>>(_httpClient, "GET", Query("api/sp/backend/stock/stockarticle/plateoffcuts", Value("dateTime", dateTime), Value("profileId", profileId), Value("materialId", materialId), Value("storageId", storageId), Value("locationId", locationId), Value("length", length), Value("width", width), Value("treatmentId", treatmentId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto>> GetFeedbackBarStocksAsync(int? companyId, ZalneBex.Enums.Feedback.FeedbackBarStockStatusFilter? feedbackBarStockStatusFilter, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Feedback.FeedbackBarStockDto>>(_httpClient, "GET", Query("api/sp/backend/stock/feedbackbarstocks", Value("companyId", companyId), Value("feedbackBarStockStatusFilter", feedbackBarStockStatusFilter)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> GetStockArticleValuationUnitAsync(int? stockArticleId, int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? catalogPartId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.StockArticleDto>(_httpClient, "GET", Query("api/sp/backend/stock/stockarticle/unit", Value("stockArticleId", stockArticleId), Value("profileId", profileId), Value("materialId", materialId), Value("treatmentId", treatmentId), Value("paintingId", paintingId), Value("productId", productId), Value("catalogPartId", catalogPartId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Enums.Stock.StockArticleUsedTypes> GetStockArticleIsUsedAsync(int stockArticleId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Enums.Stock.StockArticleUsedTypes>(_httpClient, "GET", Query("api/sp/backend/stock/stockarticle/isused", Value("stockArticleId", stockArticleId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockToTermDto>> GetStockToTermAsync(int? langNumber, ZalneBex.Stock.StockToTermRequestDto stockToTermRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockToTermDto>>(_httpClient, "PATCH", Query("api/sp/backend/stock/stocktoterm", Value("langNumber", langNumber)), stockToTermRequest, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.StockToTermDetailsResultDto> GetStockToTermDetailsAsync(int? langNumber, ZalneBex.Stock.StockToTermDetailsRequestDto stockToTermDetailsRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.StockToTermDetailsResultDto>(_httpClient, "PATCH", Query("api/sp/backend/stock/stocktoterm/details", Value("langNumber", langNumber)), stockToTermDetailsRequest, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetTrackingListForStockArticleAsync(ZalneBex.Stock.TrackingListFilterDto trackingListFilterDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>>(_httpClient, "PATCH", "api/sp/backend/stock/stockarticle/trackings", trackingListFilterDto, cancellationToken);
        }

        public virtual async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.SupplierImportResultDto>> ImportSuppliersAsync(object dataDto, FileParameter fileToUpload, System.Threading.CancellationToken cancellationToken)
        {
            // The route reads its upload's parts by name (177's FileUploadOperationFilter): the file as "file", the options
            // as JSON in "dto"; it answers the result list, or no content when there is none.
            using (var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, new System.Uri("api/sp/backend/stock/supplier/import", System.UriKind.RelativeOrAbsolute)))
            {
                var content = new System.Net.Http.MultipartFormDataContent();
                if (fileToUpload != null)
                    content.Add(new System.Net.Http.StreamContent(fileToUpload.Data), "file", fileToUpload.FileName ?? "file");
                if (dataDto != null)
                    content.Add(new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(dataDto)), "dto");
                request.Content = content;
                request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                using (var response = await _httpClient.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    var headers = System.Linq.Enumerable.ToDictionary(response.Headers, h => h.Key, h => h.Value);
                    var status = (int)response.StatusCode;
                    if (status == 200)
                        return (await ReadObjectResponseAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.SupplierImportResultDto>>(response, headers, cancellationToken).ConfigureAwait(false)).Object;
                    if (status == 204)
                        return null;

                    var text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, text, headers, null);
                }
            }
        }
    

        // The storage threshold requests that the overloads of piece .CreateStorageThresholdsAsync forward to (177's storagethresholds routes).
        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>> CreateStorageThresholdsAsync(int companyId, int stockArticleId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto> storageThresholds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>>(_httpClient, "POST", Query("api/sp/backend/stock/storagethresholds/create", Value("companyId", companyId), Value("stockArticleId", stockArticleId)), storageThresholds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<string> DeleteStorageThresholdsByStockArticleIdAsync(int id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>(_httpClient, "DELETE", Query("api/sp/backend/stock/storagethresholds/stockarticle", Value("id", id)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>> UpdateStorageThresholdsAsync(int companyId, int stockArticleId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto> storageThresholds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>>(_httpClient, "POST", Query("api/sp/backend/stock/storagethresholds/update", Value("companyId", companyId), Value("stockArticleId", stockArticleId)), storageThresholds, cancellationToken);
        }

        // The threshold save call of the stock caller (BackendApiCallerStockMgr.Thresholds.cs), on 177's save route below
        // (its list call is piece .GetStockLevelsAndBookingsByStaIdsAsync's GetStorageThresholds, over the request in StockManagementApiClient.Levels.Missing.cs).
        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto> SaveStorageThresholds(int companyId, int stockArticleId, bool deleteNotInList, System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto> storageThresholds)
        {
            return System.Threading.Tasks.Task.Run(() => SaveStorageThresholdsAsync(companyId, stockArticleId, deleteNotInList, storageThresholds, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>> SaveStorageThresholdsAsync(int companyId, int stockArticleId, bool deleteNotInList, System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto> storageThresholds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StorageThresholdSaveDto>>(_httpClient, "POST", Query("api/sp/backend/stock/storagethresholds/save", Value("companyId", companyId), Value("stockArticleId", stockArticleId), Value("deleteNotInList", deleteNotInList)), storageThresholds, cancellationToken);
        }
    }
}
