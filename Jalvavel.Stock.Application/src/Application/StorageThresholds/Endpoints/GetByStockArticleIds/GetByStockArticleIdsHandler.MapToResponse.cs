using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;
using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.GetByStockArticleIds;

public partial class GetByStockArticleIdsHandler
{
    /// <summary>
    /// Maps the thresholds in the order the service returned them.
    /// </summary>
    private GetByStockArticleIdsResponseDto MapToResponse(IReadOnlyList<StorageThresholdLink> storageThresholds)
        => new(storageThresholds.Select(Mapper.Map<StorageThresholdDto>).ToList());
}
