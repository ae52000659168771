namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated request bodies of this client did not come with the commit: the overloads its
    // other pieces call throw.
    public partial class PurchaseRequestApiClient
    {
        public virtual System.Threading.Tasks.Task<global::ZalneBex.Stock.PurchaseRequestDto> SavePurchaseRequestAndDetailsAsync(global::ZalneBex.Stock.PurchaseRequestAndDetailsSaveDto saveDto, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.SavePurchaseRequestAndDetailsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<global::ZalneBex.Stock.PurchaseRequestDto> DuplicatePurchaseRequestAsync(int id, string newNumber, global::System.Nullable<int> employeeId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.DuplicatePurchaseRequestAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<global::ZalneBex.Stock.PurchaseRequestToProcessProductionChangeDto> GetPurchaseRequestDetailToProcessProductionChangeAsync(global::System.Nullable<int> purId, global::System.Nullable<int> pudId, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.GetPurchaseRequestDetailToProcessProductionChangeAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<bool> ProcessProductionChangeForPurchaseRequestAsync(global::System.Nullable<int> purId, global::System.Nullable<int> pudId, global::System.Collections.Generic.IEnumerable<global::ZalneBex.Stock.ProcessProductionChangeDto> pudToProcessList, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.ProcessProductionChangeForPurchaseRequestAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.OrderDto> UpdatePurchaseRequestAsync(ZalneBex.Stock.PurchaseRequestDto purchaseRequest, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.UpdatePurchaseRequestAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> GetPurchaseRequestByNumberAsync(int companyId, string number, ZalneBex.Enums.Stock.PurchaseRequestExpandMode? purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode? purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus? detailImportStatus, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.GetPurchaseRequestByNumberAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDto>> GetPurchaseRequestsAsync(int? companyId, int? contractId, int? projectId, int? nestingId, ZalneBex.Enums.Stock.PurchaseRequestStatusFilter? purchaseRequestStatusFilter, ZalneBex.Enums.Stock.PurchaseRequestProductionChangeFilter? purchaseRequestProductionChangeFilter, ZalneBex.Enums.Stock.PurchaseRequestExpandMode? purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode? purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus? importStatus, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.GetPurchaseRequestsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<string> DeletePurchaseRequestByIdsAsync(System.Collections.Generic.IEnumerable<int> purchaseRequestIds, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.DeletePurchaseRequestByIdsAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> GetPurchaseRequestAsync(int purchaseRequestId, ZalneBex.Enums.Stock.PurchaseRequestExpandMode? purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode? purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus? detailImportStatus, ZalneBex.Enums.Stock.StockArticleExpandMode? stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode? productExpandMode, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.GetPurchaseRequestAsync: its body did not come with the commit");
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.PurchaseRequestDto> CreatePurchaseRequestAsync(ZalneBex.Stock.PurchaseRequestDto purchaseRequestDto, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.CreatePurchaseRequestAsync: its body did not come with the commit");
        }
        public virtual ZalneBex.Stock.PurchaseRequestDto SavePurchaseRequest(ZalneBex.Stock.PurchaseRequestDto purchaseRequestDto)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.SavePurchaseRequest: its body did not come with the commit");
        }

        public virtual bool DeletePurchaseRequestsByIds(System.Collections.Generic.IEnumerable<int> purchaseRequestIds)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.DeletePurchaseRequestsByIds: its body did not come with the commit");
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto> SavePurchaseRequestDetails(int purchaseRequestId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto> purchaseRequestDetails)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.SavePurchaseRequestDetails: its body did not come with the commit");
        }

        public virtual System.Collections.Generic.IEnumerable<ZalneBex.Stock.PurchaseRequestDetailDto> GetPurchaseRequestDetailListForStockArticle(int companyId, int stockArticleId, double length, double? width)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.GetPurchaseRequestDetailListForStockArticle: its body did not come with the commit");
        }

        public virtual System.Collections.Generic.List<ZalneBex.Stock.IPurchaseRequestDto> UpdatePurchaseRequestStatus(System.Collections.Generic.IEnumerable<int> purchaseRequestIds, ZalneBex.Enums.Stock.PurchaseRequestStatusValue purchaseRequestStatusValue, System.DateTime dateTime, int? employeeId)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.UpdatePurchaseRequestStatus: its body did not come with the commit");
        }

        public virtual System.Collections.Generic.List<ZalneBex.Stock.IPurchaseRequestDto> GetPurchaseRequestByIds(System.Collections.Generic.IEnumerable<int> purchaseRequestIds, ZalneBex.Enums.Stock.PurchaseRequestExpandMode purchaseRequestExpandMode, ZalneBex.Enums.Stock.PurchaseRequestDetailExpandMode purchaseRequestDetailExpandMode, ZalneBex.Enums.Stock.ImportStatus importStatus, ZalneBex.Enums.Stock.StockArticleExpandMode stockArticleExpandMode, ZalneBex.Enums.Base.ProductExpandMode productExpandMode)
        {
            throw new System.NotSupportedException("PurchaseRequestApiClient.GetPurchaseRequestByIds: its body did not come with the commit");
        }
    }
}
