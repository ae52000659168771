/*
 * Fetches two read-only views, stock article and storage threshold, from the data back-end over
 * HTTP. Each method turns its query object into URL query parameters appended to a relative route.
 * It then passes that URL and the query to the inherited CallEndpoint as a GET, which yields a
 * Result wrapping the response DTO. The HTTP service and user context are only handed on to the
 * DataHttpService base.
 */
using Microsoft.AspNetCore.WebUtilities;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;
using NormeLin.HttpServices.Views.Endpoints.GetForStorageThreshold;
using System.Net.Http.Json;

namespace NormeLin.HttpServices.Views;
public class ViewHttpService(IHttpService httpService, IUserContext userContext) : DataHttpService(httpService, userContext), IViewHttpService {
    public async Task<Result<GetViewForStockArticleResponseDto>> GetViewForStockArticle(GetViewForStockArticleQueryDto query,
          CancellationToken cancellationToken) {
        // The two view queries have a route each under Views (below the data back-end's api/ address).
        var endpoint = "Views/StockArticle";

        // QueryHelpers.AddQueryString skips entries whose value is null, so an unset optional id
        // leaves its parameter out of the URL entirely.
        var dict = new Dictionary<string, string?>();
        dict.Add("stockArticleId", query.StockArticleId?.ToString());
        dict.Add("profileId", query.ProfileId?.ToString());
        dict.Add("materialId", query.MaterialId?.ToString());
        dict.Add("treatmentId", query.TreatmentId?.ToString());
        dict.Add("paintingId", query.PaintingId?.ToString());
        dict.Add("productId", query.ProductId?.ToString());
        dict.Add("partId", query.PartId?.ToString());
        // Flags are always sent, because bool.ToString gives "True" or "False", for example
        // withProfile=False.
        dict.Add("withProfile", query.WithProfile.ToString());
        dict.Add("withMaterial", query.WithMaterial.ToString());
        dict.Add("withTreatment", query.WithTreatment.ToString());
        dict.Add("withPainting", query.WithPainting.ToString());
        dict.Add("withProduct", query.WithProduct.ToString());
        dict.Add("withFunctionalFamily", query.WithFunctionalFamily.ToString());
        dict.Add("withValuationUnit", query.WithValuationUnit.ToString());
        // AddQueryString URL-encodes each key and value and starts the string with ? because the
        // route has no query yet.
        var newUrl = dict is not null ? QueryHelpers.AddQueryString(endpoint, dict) : endpoint;
        return await CallEndpoint<GetViewForStockArticleQueryDto, GetViewForStockArticleResponseDto>(ObvaTec.Enums.HttpMethodType.Get, newUrl, query, cancellationToken);
    }

    public async Task<Result<GetViewForStorageThresholdResponseDto>> GetViewForStorageThreshold(GetViewForStorageThresholdQueryDto query,
        CancellationToken cancellationToken) {
        var endpoint = "Views/StorageThreshold";

        // Same scheme as the stock article view: with only CompanyId set to 5, the URL becomes
        // Views/StorageThreshold?companyId=5&withStorage=False&withLocation=False&withStockArticleProfile=False.
        var dict = new Dictionary<string, string?>();
        dict.Add("companyId", query.CompanyId?.ToString());
        dict.Add("stockArticleId", query.StockArticleId?.ToString());
        dict.Add("storageId", query.StorageId?.ToString());
        dict.Add("locationId", query.LocationId?.ToString());
        dict.Add("withStorage", query.WithStorage.ToString());
        dict.Add("withLocation", query.WithLocation.ToString());
        dict.Add("withStockArticleProfile", query.WithStockArticleProfile.ToString());
        var newUrl = dict is not null ? QueryHelpers.AddQueryString(endpoint, dict) : endpoint;
        return await CallEndpoint<GetViewForStorageThresholdQueryDto, GetViewForStorageThresholdResponseDto>(ObvaTec.Enums.HttpMethodType.Get, newUrl, query, cancellationToken);
    }
}
