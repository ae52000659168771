namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client did not come with the commit: written on the back-end's
    // purchase request routes (177's PurchaseRequestController, under api/sp/backend/stock).
    public partial class PurchaseRequestApiClient
    {
        public virtual System.Threading.Tasks.Task<global::ZalneBex.Stock.PurchaseRequestDto> SavePurchaseRequestAndDetailsAsync(global::ZalneBex.Stock.PurchaseRequestAndDetailsSaveDto saveDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<global::ZalneBex.Stock.PurchaseRequestDto>(_httpClient, "POST", "api/sp/backend/stock/purchaserequest/savepurchaserequestanddetails", saveDto, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<global::ZalneBex.Stock.PurchaseRequestDto> DuplicatePurchaseRequestAsync(int id, string newNumber, global::System.Nullable<int> employeeId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<global::ZalneBex.Stock.PurchaseRequestDto>(_httpClient, "POST", Query("api/sp/backend/stock/purchaserequest/duplicate", Value("id", id), Value("newNumber", newNumber), Value("employeeId", employeeId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<global::ZalneBex.Stock.PurchaseRequestToProcessProductionChangeDto> GetPurchaseRequestDetailToProcessProductionChangeAsync(global::System.Nullable<int> purId, global::System.Nullable<int> pudId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<global::ZalneBex.Stock.PurchaseRequestToProcessProductionChangeDto>(_httpClient, "GET", Query("api/sp/backend/stock/purchaserequest/gettoprocessproductionchange", Value("purId", purId), Value("pudId", pudId)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<bool> ProcessProductionChangeForPurchaseRequestAsync(global::System.Nullable<int> purId, global::System.Nullable<int> pudId, global::System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.ProcessProductionChangeDto> pudToProcessList, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<bool>(_httpClient, "POST", Query("api/sp/backend/stock/purchaserequest/processproductionchange", Value("purId", purId), Value("pudId", pudId)), pudToProcessList, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> UpdatePurchaseRequestAsync(ZalneBex.Stock.PurchaseRequestDto purchaseRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.OrderDto>(_httpClient, "PUT", "api/sp/backend/stock/purchaserequest", purchaseRequest, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> GetPurchaseRequestByNumberAsync(int companyId, string number, ZalneBex.Enums.Stock.PurchaseRequestExpandMode? purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode? purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus? detailImportStatus, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.PurchaseRequestDto>(_httpClient, "GET", Query("api/sp/backend/stock/purchaserequestnumber", Value("companyId", companyId), Value("number", number), Value("purchaseRequestExpandMode", purchaseRequestExpandMode), Value("purchaseRequestDetailExpandMode", purchaseRequestDetailExpandMode), Value("detailImportStatus", detailImportStatus), Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>> GetPurchaseRequestsAsync(int? companyId, int? contractId, int? projectId, int? nestingId, ZalneBex.Enums.Stock.PurchaseRequestStatusFilter? purchaseRequestStatusFilter, ZalneBex.Enums.Stock.PurchaseRequestProductionChangeFilter? purchaseRequestProductionChangeFilter, ZalneBex.Enums.Stock.PurchaseRequestExpandMode? purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode? purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus? importStatus, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>>(_httpClient, "GET", Query("api/sp/backend/stock/purchaserequests", Value("companyId", companyId), Value("contractId", contractId), Value("projectId", projectId), Value("nestingId", nestingId), Value("purchaseRequestStatusFilter", purchaseRequestStatusFilter), Value("purchaseRequestProductionChangeFilter", purchaseRequestProductionChangeFilter), Value("purchaseRequestExpandMode", purchaseRequestExpandMode), Value("purchaseRequestDetailExpandMode", purchaseRequestDetailExpandMode), Value("importStatus", importStatus), Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<string> DeletePurchaseRequestByIdsAsync(System.Collections.Generic.IEnumerable<int> purchaseRequestIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>(_httpClient, "DELETE", "api/sp/backend/stock/purchaserequests", purchaseRequestIds, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> GetPurchaseRequestAsync(int purchaseRequestId, ZalneBex.Enums.Stock.PurchaseRequestExpandMode? purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode? purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus? detailImportStatus, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.PurchaseRequestDto>(_httpClient, "GET", Query("api/sp/backend/stock/purchaserequest", Value("purchaseRequestId", purchaseRequestId), Value("purchaseRequestExpandMode", purchaseRequestExpandMode), Value("purchaseRequestDetailExpandMode", purchaseRequestDetailExpandMode), Value("detailImportStatus", detailImportStatus), Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> CreatePurchaseRequestAsync(ZalneBex.Stock.PurchaseRequestDto purchaseRequestDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.PurchaseRequestDto>(_httpClient, "POST", "api/sp/backend/stock/purchaserequest", purchaseRequestDto, cancellationToken);
        }
        public virtual ZalneBex.Stock.PurchaseRequestDto SavePurchaseRequest(ZalneBex.Stock.PurchaseRequestDto purchaseRequestDto)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<ZalneBex.Stock.PurchaseRequestDto>(_httpClient, "POST", "api/sp/backend/stock/purchaserequest/save", purchaseRequestDto, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual bool DeletePurchaseRequestsByIds(System.Collections.Generic.IEnumerable<int> purchaseRequestIds)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<bool>(_httpClient, "DELETE", "api/sp/backend/stock/purchaserequests", purchaseRequestIds, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto> SavePurchaseRequestDetails(int purchaseRequestId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto> purchaseRequestDetails)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto>>(_httpClient, "POST", Query("api/sp/backend/stock/purchaserequestdetails/save", Value("purchaseRequestId", purchaseRequestId)), purchaseRequestDetails, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto> GetPurchaseRequestDetailListForStockArticle(int companyId, int stockArticleId, double length, double? width)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto>>(_httpClient, "GET", Query("api/sp/backend/stock/purchaserequestdetails/stockarticle", Value("companyId", companyId), Value("stockArticleId", stockArticleId), Value("length", length), Value("width", width)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual System.Collections.Generic.List<ZalneBex.Stock.IPurchaseRequestDto> UpdatePurchaseRequestStatus(System.Collections.Generic.IEnumerable<int> purchaseRequestIds, ZalneBex.Enums.Stock.PurchaseRequestStatusValue purchaseRequestStatusValue, System.DateTime dateTime, int? employeeId)
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<ZalneBex.Stock.IPurchaseRequestDto>(System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.List<ZalneBex.Stock.PurchaseRequestDto>>(_httpClient, "POST", Query("api/sp/backend/stock/purchaserequest/updatestatus", Value("purchaseRequestStatusValue", purchaseRequestStatusValue), Value("dateTime", dateTime), Value("employeeId", employeeId)), purchaseRequestIds, System.Threading.CancellationToken.None)).GetAwaiter().GetResult()));
        }

        public virtual System.Collections.Generic.List<ZalneBex.Stock.IPurchaseRequestDto> GetPurchaseRequestByIds(System.Collections.Generic.IEnumerable<int> purchaseRequestIds, ZalneBex.Enums.Stock.PurchaseRequestExpandMode purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus importStatus, ZalneBex.Enums.Stock.StockArticleExpandMode stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode productExpandMode)
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<ZalneBex.Stock.IPurchaseRequestDto>(System.Threading.Tasks.Task.Run(() => SendAsync<System.Collections.Generic.List<ZalneBex.Stock.PurchaseRequestDto>>(_httpClient, "PATCH", Query("api/sp/backend/stock/purchaserequest/ids", Value("purchaseRequestExpandMode", purchaseRequestExpandMode), Value("purchaseRequestDetailExpandMode", purchaseRequestDetailExpandMode), Value("importStatus", importStatus), Value("stockArticleExpandMode", stockArticleExpandMode), Value("productExpandMode", productExpandMode)), purchaseRequestIds, System.Threading.CancellationToken.None)).GetAwaiter().GetResult()));
        }
    

        // The requests that the overloads of piece .SavePurchaseRequestAsync forward to, on 177's PurchaseRequestController routes. Its
        // GetPurchaseRequestsAsync(status, datetime, employeeId, ids) carries the status change's arguments: the route
        // purchaserequest/updatestatus (the ids in the body; piece .ReadPurchaseRequestWithPurIdAndPudIdForProductionChangeAsync calls the same request UpdatePurchaseRequestStatusAsync, in PurchaseRequestApiClient.Status.Missing.cs),
        // which answers the changed requests.
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> SavePurchaseRequestAsync(ZalneBex.Stock.PurchaseRequestDto purchaseRequestDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ZalneBex.Stock.PurchaseRequestDto>(_httpClient, "POST", "api/sp/backend/stock/purchaserequest/save", purchaseRequestDto, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto>> SavePurchaseRequestDetailsAsync(int purchaseRequestId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto> purchaseRequestDetails, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto>>(_httpClient, "POST", Query("api/sp/backend/stock/purchaserequestdetails/save", Value("purchaseRequestId", purchaseRequestId)), purchaseRequestDetails, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto>> GetPurchaseRequestDetailListForStockArticleAsync(int companyId, int stockArticleId, double length, double? width, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto>>(_httpClient, "GET", Query("api/sp/backend/stock/purchaserequestdetails/stockarticle", Value("companyId", companyId), Value("stockArticleId", stockArticleId), Value("length", length), Value("width", width)), null, cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>> GetPurchaseRequestsAsync(ZalneBex.Enums.Stock.PurchaseRequestStatusValue purchaseRequestStatusValue, System.DateTimeOffset datetime, int? employeeId, System.Collections.Generic.IEnumerable<int> purchaseRequestIds, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>>(_httpClient, "POST", Query("api/sp/backend/stock/purchaserequest/updatestatus", Value("purchaseRequestStatusValue", purchaseRequestStatusValue), Value("datetime", datetime), Value("employeeId", employeeId)), purchaseRequestIds, cancellationToken);
        }
    }
}
