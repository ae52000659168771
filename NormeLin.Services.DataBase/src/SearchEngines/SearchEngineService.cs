/*
 * Builds a location URL from a city, country and two address lines using the static SearchEngine
 * helper, and returns it as a success result or, when no URL comes back, as an invalid-response
 * failure.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using NormeLin.SearchEngines;
using ObvaTec.Errors;
using Microsoft.Extensions.Logging;



namespace NormeLin.Services.DataBase.SearchEngines;

public class SearchEngineService : ISearchEngineService, IService
{
    private readonly ILogger<SearchEngineService> _logger;

    public SearchEngineService(ILogger<SearchEngineService> logger)
    {
        // Rejecting a null logger here means later calls can log without checking.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<Result<GetLocationUrlResponse>> GetLocationUrl(string city, string country, string address1,
        string address2, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("");
        var url = SearchEngine.GetLocationUrl(city, country, address1, address2);
        // Only a null URL produces the failure; every non-null URL is wrapped in a
        // GetLocationUrlResponse.
        return await Task.FromResult(url is null
            ? Result.Failure<GetLocationUrlResponse>(Error.InvalidResponse())
            : Result.Success(new GetLocationUrlResponse { Url = url }));
    }
}
