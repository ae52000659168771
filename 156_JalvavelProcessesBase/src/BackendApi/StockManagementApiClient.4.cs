namespace Jalvavel.Processes.Base.BackendApi;

public partial class StockManagementApiClient : BackendApiClientBase
{
    /// <summary>Gets a tracking list for the specified stock article.</summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> GetTrackingListForStockArticleAsync(ZalneBex.Stock.TrackingListFilterDto trackingListFilterDto)
    {
        // The local async function makes any exception from the full overload surface through the
        // returned task, not synchronously from this call; returning the call directly would
        // change that.
        async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockLevelDto>> _()
        {
            // Passing CancellationToken.None means callers of this overload cannot cancel the
            // request; use the overload taking a token when cancellation is needed.
            return await GetTrackingListForStockArticleAsync(trackingListFilterDto, System.Threading.CancellationToken.None);
        }
        return _();
    }

    /// <summary>Deletes a stock article.</summary>
    public System.Threading.Tasks.Task<string> DeleteStockArticleAsync(int stockArticleId)
    {
        async System.Threading.Tasks.Task<string> _()
        {
            // Resolves to the overload taking a token because of the extra argument; without it
            // the call would recurse into this method forever.
            return await DeleteStockArticleAsync(stockArticleId, System.Threading.CancellationToken.None);
        }
        return _();
    }

    /// <summary>Saves a stock article.</summary>
    public System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> SaveStockArticleAsync(ZalneBex.Stock.StockArticleDto dorrevikArticle)
    {
        async System.Threading.Tasks.Task<ZalneBex.Stock.StockArticleDto> _()
        {
            return await SaveStockArticleAsync(dorrevikArticle, System.Threading.CancellationToken.None);
        }
        return _();
    }

    /// <summary>Gets the list of plate offcuts.</summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>> GetPlateOffcutListAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int? treatmentId)
    {
        async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>> _()
        {
            // The nullable treatmentId is passed through unchanged, so null reaches the full
            // overload as is.
            return await GetPlateOffcutListAsync(dateTime, profileId, materialId, storageId, locationId, length, width, treatmentId, System.Threading.CancellationToken.None);
        }
        return _();
    }

    /// <summary>Gets the available quantity for a tracking item.</summary>
    public System.Threading.Tasks.Task<int> GetAvailableQuantityAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int trackingId, int storageId, int locationId, double length, int? treatmentId, double? width, int? plateOffcutId, int? productId)
    {
        async System.Threading.Tasks.Task<int> _()
        {
            // Argument order must match the full overload exactly, because several adjacent
            // parameters share the types int and double and a swap would still compile.
            return await GetAvailableQuantityAsync(dateTime, profileId, materialId, trackingId, storageId, locationId, length, treatmentId, width, plateOffcutId, productId, System.Threading.CancellationToken.None);
        }
        return _();
    }
}
