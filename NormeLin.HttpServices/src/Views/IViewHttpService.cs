using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;
using NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;
using NormeLin.HttpServices.Views.Endpoints.GetForStorageThreshold;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.Views;

/// <summary>
/// Represents the interface for application HTTP service views
/// </summary>
public interface IViewHttpService : IApplicationHttpService, IService
{
    /// <summary>
    /// Gets the stock article view data
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The stock article view data result</returns>
    Task<Result<GetViewForStockArticleResponseDto>> GetViewForStockArticle(GetViewForStockArticleQueryDto query, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the storage thresholds view data
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The storage thresholds view data result</returns>
    Task<Result<GetViewForStorageThresholdResponseDto>> GetViewForStorageThreshold(GetViewForStorageThresholdQueryDto query, CancellationToken cancellationToken = default);
}
