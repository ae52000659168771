using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;

namespace Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteByStockArticleIds;

/// <summary>
/// Represents a command to delete all storage thresholds associated with the specified stock article IDs.
/// </summary>
/// <param name="StockArticleIds">The stock article IDs.</param>
/// <param name="CompanyId">The company ID.</param>
public sealed record DeleteByStockArticleIdsQueryDto(
    [property: Description("Stock article IDs.")] [property: FromBody]
    IEnumerable<int> StockArticleIds,
    [property: Description("Company ID.")] [property: FromRoute(Name = "companyId")]
    int? CompanyId)
    : ICommand<DeleteResponseDto>
{
    /// <summary>
    /// Parameterless constructor for binders and serializers that need one. Its single zero ID and
    /// null company are placeholders that model binding is expected to replace from the body and
    /// the route.
    /// </summary>
    public DeleteByStockArticleIdsQueryDto()
        : this(new List<int> { 0 }, null)
    {
    }
}
